using System;
using System.Windows.Forms;
using QuavoVia.Properties;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavoVia.EntityModels;
using QuavoVia.Extended;
using Newtonsoft.Json.Linq;
using System.Drawing;
using QuavoVia.Libraries;

namespace QuavoVia.UserControls
{
    public partial class BoxDetailRoom : UserControl
    {
        public readonly MainForm mainParent;

        /// <summary>
        /// One tooltip per icon. Each hover handler sets its style and text again before showing.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip_copy_id = new ToolTip(), toolTip_clear_password = new ToolTip(), toolTip_edit_name = new ToolTip(), toolTip_edit_password = new ToolTip(),
                                                                toolTip_devices = new ToolTip(), toolTip_choose_location = new ToolTip(), toolTip_users = new ToolTip();

        private static NLog.Logger logger = NLog.LogManager.GetLogger("Detail-ROOM");
        private System.Timers.Timer _timer;
        public RoomEntity roomObj = null;

        private bool isManager = false, isConnected = false;
        /// <summary>
        /// Room state derived in SettingStatusRoom. 0 means not yet computed, 1 ready, 2 created
        /// but VPN pending, 3 processing and 4 failed. Only 1 unlocks the edit and connect controls
        /// in SettingRoomByStatus.
        /// </summary>
        private int myStatus = 0;

        public BoxDetailRoom(MainForm _mainForm)
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
            // LoadLangText never reads mainParent, so it can run before the assignment. With
            // roomObj still null, only the fixed texts and the disconnected button state are set.
            LoadLangText();
            mainParent = _mainForm;
            // Sized as the other setting boxes; version B's taller panel scrolls inside it.
            this.Size = new Size((int)(655 * mainParent.GetCurrentScale()), (int)(473 * mainParent.GetCurrentScale()));
            this.AutoScroll = true;
        }

        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    ShowHide(_visible);
                }));
                return;
            }
            if (_visible)
            {
                this.BringToFront();
                this.Show();
                // Each opening starts at the top, with the scroll bar laid out again.
                this.AutoScrollPosition = new Point(0, 0);
                this.PerformLayout();
            }
            else
            {
                this.Hide();
            }
        }

        /// <summary>
        /// roomObj is kept as it is. Only the shown values and isManager are reset.
        /// </summary>
        public void ClearData()
        {
            pn_status_connection.Visible = false;
            lbl_protocol.Text = "";
            txb_password_room.Text = "";
            lbl_ip.Text = "";
            lbl_status.Text = "";
            lbl_manager.Text = "";
            lbl_room_name.Text = "";
            lbl_hashstring.Text = "";
            this.lbl_current_location.Text = "";
            this.isManager = false;
        }

        public void LoadLangText()
        {
            lbl_title_protocol.Text = Utils.lg("protocol_room_title") + ":";
            lbl_password_title.Text = Utils.lg("pass_room_title") + ":";
            lbl_name_title.Text = Utils.lg("name_room_title") + ":";
            lbl_location_title.Text = Utils.lg("pn_detail_room_current_location") + ":";
            lbl_manager_title.Text = Utils.lg("room_manager_title") + ":";
            lbl_status_title.Text = Utils.lg("title_status") + ":";
            btn_connect.Text = Utils.lg("btn_connet_title");
            btn_close.Text = Utils.lg("btn_close_title");
            lbl_infors_title.Text = Utils.lg("grb_room_title");
            lbl_alert_change_server.Text = Utils.lg("pn_detail_room_alert_change_server");
            lbl_alert_password.Text = Utils.lg("pn_detail_room_alert_pass");
            lbl_alert_id.Text = Utils.lg("pn_detail_room_alert_id");
            lbl_copy_clipboard.Text = Utils.lg("copied_clipboard");
            lbl_copied_password.Text = Utils.lg("copied_clipboard");
            chk_approve.Text = Utils.lg("pn_detail_room_mode_approve");

            SettingStatusConn();

            if (roomObj != null)
            {
                if (roomObj.managerUserEmail != LogInInfor.userLogin.userEmail)
                {
                    this.isManager = false;
                    btn_delete.Text = Utils.lg("btn_leave_room");
                }
                else
                {
                    this.isManager = true;
                    btn_delete.Text = Utils.lg("btn_delete_room");
                }

                SettingFeatures();

                ComboBoxItem protocol = ExtendModels.GetProtocolByCode(Constants.vpnProtocols, roomObj.vpnProtocol);
                if (protocol != null)
                {
                    lbl_protocol.Text = protocol.Display;
                }

                // Shows the stored password only when one is required. Otherwise the "no password"
                // text is shown.
                if (roomObj.isRequiredPassword == 1)
                {
                    txb_password_room.Text = roomObj.roomPassword;
                }
                else
                {
                    txb_password_room.Text = Utils.lg("pn_detail_room_txb_pass_no");
                }

                lbl_manager.Text = roomObj.managerUserEmail;

                // The IP label shows vpnNetwork, but only once ipAddressServer is non-empty. Until
                // then it shows the "being updated" text.
                if (roomObj.ipAddressServer != null && roomObj.ipAddressServer != string.Empty)
                {
                    lbl_ip.Text = roomObj.vpnNetwork;
                }
                else
                {
                    lbl_ip.Text = Utils.lg("msg_being_update");
                }

                SettingStatusRoom();
            }
        }

        public void LoadCurrentData(RoomEntity _roomObj)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.lbl_ft_static_ip.Text = "";
            this.lbl_ft_hidden_ip.Text = "";
            this.lbl_room_name.Text = "";
            this.lbl_hashstring.Text = "";
            // SettingsData writes lbl_protocol only when the protocol code is found. Clearing it
            // here stops the previous room's protocol from remaining on screen.
            this.lbl_protocol.Text = "";
            this.lbl_current_location.Text = "";
            this.lbl_copy_clipboard.Visible = false;
            this.lbl_copied_password.Visible = false;
            this.roomObj = _roomObj;
            // The copy icon hides when no password is required, because the text box then holds
            // the "no password" text. With a null room it stays visible.
            if (roomObj != null && roomObj.isRequiredPassword == 0)
            {
                this.lbl_copy_password.Visible = false;
            }
            else
            {
                this.lbl_copy_password.Visible = true;
            }
            SettingsData();
        }

        /// <summary>
        /// Updates only the label, and only when the shown room has this hashString. Unlike
        /// UpdateName, it leaves roomObj.roomName as it is.
        /// </summary>
        public void ChangedRoomName(string _hashString, string _newName)
        {
            if(this.roomObj != null)
            {
                if(this.roomObj.hashString == _hashString)
                {
                    this.lbl_room_name.Text = _newName;
                }
            }
        }

        /// <summary>
        /// Enables or locks the edit, clear, connect and delete controls from myStatus and
        /// isManager. It needs SettingStatusRoom to have run first.
        /// </summary>
        private void SettingRoomByStatus()
        {
            if (this.myStatus != 1)
            {
                lbl_change_password.Enabled = false;
                lbl_change_server.Enabled = false;
                lbl_change_name.Enabled = false;
                // When the room is not ready, a non-manager may still leave it unless it failed
                // (status 4). For the manager, btn_delete keeps whatever Enabled value it already
                // had.
                if (this.myStatus != 4)
                {
                    if (roomObj.managerUserEmail != LogInInfor.userLogin.userEmail)
                    {
                        btn_delete.Enabled = true;
                    }
                }
                lbl_clear_password.Enabled = false;
                btn_connect.Enabled = false;
            }
            else
            {
                lbl_change_password.Enabled = true;
                lbl_change_server.Enabled = true;
                lbl_change_name.Enabled = true;
                btn_delete.Enabled = true;
                lbl_clear_password.Enabled = true;
                btn_connect.Enabled = true;
                // Non-managers can connect and leave a ready room, but cannot edit its name,
                // password or server.
                if (!this.isManager)
                {
                    lbl_change_password.Enabled = false;
                    lbl_change_server.Enabled = false;
                    lbl_change_name.Enabled = false;
                    lbl_clear_password.Enabled = false;
                }
            }
        }

        private void SettingStatusRoom()
        {
            string statusDetail;
            // A room with an entry in listExecutingRooms counts as processing no matter what its
            // own flags say. UpdateVpnServerForRoom adds such an entry after a server change.
            if(LogInInfor.listExecutingRooms != null && LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString))
            {
                myStatus = 3;
                // A non-empty statusExtend shows the generic processing text. Otherwise the
                // percent is shown, so an entry with percent 40 displays "40%".
                if (LogInInfor.listExecutingRooms[roomObj.hashString].statusExtend != "")
                {
                    statusDetail = Utils.lg("room_status_processing");
                }
                else
                {
                    statusDetail = LogInInfor.listExecutingRooms[roomObj.hashString].percent.ToString() + "%";
                }
            }
            else
            {
                // waiting_created 1 or 2 means still processing. 3, or created_lan_status 2, means
                // failed. These are checked in this order, so waiting_created wins over
                // created_lan_status.
                if (roomObj.waiting_created == 1 || roomObj.waiting_created == 2)
                {
                    myStatus = 3;
                    statusDetail = Utils.lg("room_status_processing");
                }
                else if (roomObj.waiting_created == 3 || roomObj.created_lan_status == 2)
                {
                    myStatus = 4;
                    statusDetail = Utils.lg("room_status_failed");
                }
                else
                {
                    // If creation has finished but the VPN is pending, or the LAN is not created,
                    // the status text reads "done" yet myStatus stays 2. That keeps editing and
                    // connecting locked.
                    if (roomObj.is_pending_vpn == 1 || roomObj.created_lan_status == 0)
                    {
                        myStatus = 2;
                        statusDetail = Utils.lg("room_status_done");
                    }
                    else
                    {
                        myStatus = 1;
                        statusDetail = Utils.lg("room_status_ready");
                    }
                }
            }
            lbl_status.Text = statusDetail;
        }

        private void SettingFeatures()
        {
            // A flag value of 1 picks the enabled feature text. Any other value picks the disabled
            // text.
            lbl_ft_hidden_ip.Text = roomObj.hidden_ip_address == 1 ? Constants.featureHiddenRooms["HIDDEN_IP_DESP"] : Constants.featureHiddenRooms["NOT_HIDDEN_IP_DESP"];
            lbl_ft_static_ip.Text = roomObj.static_ip_address == 1 ? Constants.featureStaticIpRooms["STATIC_IP_DESP"] : Constants.featureStaticIpRooms["NOT_STATIC_IP_DESP"];
        }

        private void SettingPassword()
        {
            if (roomObj.isRequiredPassword == 1)
            {
                txb_password_room.Text = roomObj.roomPassword;
                lbl_change_password.Image = Resources.edit;
                lbl_clear_password.Image = Resources.delete;
                lbl_clear_password.Visible = true;
            }
            else
            {
                txb_password_room.Text = Utils.lg("pn_detail_room_txb_pass_no");
                lbl_change_password.Image = Resources.add;
                lbl_clear_password.Visible = false;
            }
        }

        private void ProcessSettingStatusConn()
        {
            // The panel counts as connected only when the active connection was made through a
            // room and that room's hashString equals this one. The room must also have
            // waiting_created 0.
            if (roomObj != null && roomObj.waiting_created == 0
                && mainParent.boxConnection.connectionInfosUsing != null && mainParent.boxConnection.connectionInfosUsing.isConnected && mainParent.boxConnection.connectionInfosUsing.connectViaRoom
                && mainParent.boxConnection.connectionInfosUsing.roomObj != null && mainParent.boxConnection.connectionInfosUsing.roomObj.hashString == roomObj.hashString)
            {
                lbl_status_conn_detail.Text = Utils.lg("status_connection_connected").ToUpper();
                pn_status_connection.Visible = true;
                btn_connect.Text = Utils.lg("status_connection_disconnect");
                this.isConnected = true;
            }
            else
            {
                this.isConnected = false;
                pn_status_connection.Visible = false;
                btn_connect.Text = Utils.lg("btn_connet_title");
            }
        }

        /// <summary>
        /// May be called from a non-UI thread, so the update is marshalled with Invoke. Any
        /// exception is logged and not rethrown.
        /// </summary>
        public void SettingStatusConn()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ProcessSettingStatusConn();
                    }));
                }
                else
                {
                    ProcessSettingStatusConn();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while load status of connection in room: " + ex.Message);
            }
        }

        private void SettingsData()
        {
            try
            {
                if (roomObj != null)
                {
                    if (roomObj.managerUserEmail != LogInInfor.userLogin.userEmail)
                    {
                        this.isManager = false;
                        btn_delete.Text = Utils.lg("btn_leave_room");
                    }
                    else
                    {
                        this.isManager = true;
                        btn_delete.Text = Utils.lg("btn_delete_room");
                    }

                    // This sets isConnected, which the block at the end of this method reads, so
                    // it must stay before that block.
                    SettingStatusConn();
                    lbl_room_name.Text = roomObj.roomName;

                    ComboBoxItem protocol = ExtendModels.GetProtocolByCode(Constants.vpnProtocols, roomObj.vpnProtocol);
                    if (protocol != null)
                    {
                        lbl_protocol.Text = protocol.Display;
                    }

                    SettingPassword();
                    SettingFeatures();

                    lbl_manager.Text = roomObj.managerUserEmail;
                    // Only the manager may switch the approval mode.
                    chk_approve.Checked = roomObj.requiredApprove == 1;
                    chk_approve.Enabled = this.isManager;

                    if (roomObj.ipAddressServer != null && roomObj.ipAddressServer != string.Empty)
                    {
                        lbl_ip.Text = roomObj.vpnNetwork;
                    }
                    else
                    {
                        lbl_ip.Text = Utils.lg("msg_being_update");
                    }

                    SettingStatusRoom();

                    lbl_alert_password.Text = Utils.lg("pn_detail_room_alert_pass");
                    lbl_hashstring.Text = roomObj.hashString;
                    lbl_alert_id.Text = Utils.lg("pn_detail_room_alert_id");
                    lbl_alert_change_server.Text = Utils.lg("pn_detail_room_alert_change_server");
                    this.lbl_current_location.Text = roomObj.regionName + " (" + roomObj.serverCode + ")";
                    // This must come after SettingStatusRoom, which sets myStatus, and after the
                    // isManager assignment above, because SettingRoomByStatus reads both.
                    SettingRoomByStatus();

                    // This runs after SettingRoomByStatus, so it decides the change-server label
                    // last. When not connected, the label is enabled for the manager of a ready
                    // room, as SettingRoomByStatus set it, unless the server list below turns out
                    // empty. When connected, it is always disabled.
                    if (this.isConnected == false)
                    {
                        this.lbl_change_server.Enabled = this.isManager && this.myStatus == 1;
                        // The server list is refreshed only while no connect, connected-post or
                        // disconnect-post is in progress.
                        if (this.mainParent.boxConnection.IsConnecting == false && this.mainParent.boxConnection.IsPostingConnected == false && this.mainParent.boxConnection.IsPostingDisConnection == false) Utils.UpdateServerForCreateLAN();
                        // A null or empty server list means no server can take the room. The
                        // change label is locked and the alert shows the busy message.
                        if (LogInInfor.listServersCreateLAN == null || LogInInfor.listServersCreateLAN.Count <= 0)
                        {
                            lbl_change_server.Enabled = false;
                            lbl_alert_change_server.Text = Utils.lg("msg_server_busy");
                        }
                    }
                    else
                    {
                        this.lbl_change_server.Enabled = false;
                    }                    
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while setting data for detail room, with: " + ex.Message);
            }
        }

        private void Lbl_change_password_Click(object sender, EventArgs e)
        {
            mainParent.boxChangePassword.LoadCurrentData(roomObj);
            mainParent.boxChangePassword.ShowHide(true);
        }

        private void Lbl_change_name_Click(object sender, EventArgs e)
        {
            mainParent.boxChangeName.LoadCurrentData(roomObj);
            mainParent.boxChangeName.ShowHide(true);
        }

        private void Lbl_copy_id_Click(object sender, EventArgs e)
        {
            if(this.lbl_hashstring.Text == null)
            {
                return;
            }
            Clipboard.SetText(this.lbl_hashstring.Text);
            this.lbl_copy_clipboard.Visible = true;
            this.lbl_copy_clipboard.Text = Utils.lg("copied_clipboard");
            // AutoReset false makes the timer fire once, 2000 ms after the copy, on the UI thread. Each
            // click makes a new timer.
            this._timer = new System.Timers.Timer
            {
                Interval = 2000,
                AutoReset = false,
                SynchronizingObject = this
            };
            _timer.Elapsed += (object sender1, System.Timers.ElapsedEventArgs e1) => _timer_Tick(sender1, e1);
            this._timer.Start();
        }

        private void Lbl_copy_password_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.txb_password_room.Text);
            this.lbl_copied_password.Visible = true;
            this.lbl_copied_password.Text = Utils.lg("copied_clipboard");
            this._timer = new System.Timers.Timer
            {
                Interval = 2000,
                AutoReset = false,
                SynchronizingObject = this
            };
            _timer.Elapsed += (object sender1, System.Timers.ElapsedEventArgs e1) => _timer_Tick(sender1, e1);
            this._timer.Start();
        }

        /// <summary>
        /// Hides both "copied" notices, whichever copy started the timer.
        /// </summary>
        private void _timer_Tick(object source, System.Timers.ElapsedEventArgs e)
        {
            this.lbl_copied_password.Visible = false;
            this.lbl_copy_clipboard.Visible = false;
        }

        private void Btn_delete_Click(object sender, EventArgs e)
        {
            // isRoomReady stays true only when waiting_created is 0, is_pending_vpn is 0 and
            // created_lan_status is 1. It also stays true when roomObj is null.
            bool isRoomReady = true;
            if(roomObj != null)
            {
                if(roomObj.waiting_created != 0 || roomObj.is_pending_vpn != 0 || roomObj.created_lan_status != 1)
                {
                    isRoomReady = false;
                }
            }
            if (this.isManager == true)
            {
                // Status 1 (ready) makes the delete box show its warning notes.
                mainParent.boxConfirmDelete.LoadCurrentData(roomObj, isRoomReady ? 1 : 0);
                mainParent.boxConfirmDelete.ShowHide(true);
            }
            else
            {
                mainParent.boxConfirmLeave.LoadCurrentData(roomObj.hashString, roomObj.roomName);
                mainParent.boxConfirmLeave.ShowHide(true);
            }
        }

        private void Btn_close_Click(object sender, EventArgs e)
        {
            // The room list is reloaded every time the panel closes.
            mainParent.GotoListRoom();
        }

        private void Lbl_change_server_Click(object sender, EventArgs e)
        {
            // Source 2 makes the select box call back InitializingChangedServer. The room's own
            // server is left out of the list.
            mainParent.boxSelectServer.LoadServers(LogInInfor.listServersCreateLAN, 2, roomObj.serverCode, -1, false, "none");
            mainParent.boxSelectServer.ShowHide(true);
        }

        private async void ConnectProcess()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (!mainParent.IsInternetAvailable())
                {
                    string titlePopupAlert = Utils.lg("msg_not_internet_content");
                    string contentPopupAlert = Utils.lg("msg_connect_via_room");
                    Utils.Popup(this.mainParent, titlePopupAlert, contentPopupAlert, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A member without access to a LAN that needs approval first sends an access
                // request; the connection is tried afterwards all the same, as on the dashboard.
                if (!this.isManager && roomObj.requiredApprove == 1 && roomObj.accessible == 0 && roomObj.permitApprove == 0)
                {
                    await ProcessRequestAccessToLAN(roomObj, true);
                }

                mainParent.GotoDashboardConnections();
                // The panels are already hidden at this point, so returning while a connection
                // is in progress leaves the main screen showing.
                if (this.mainParent.boxConnection.IsConnecting == true) return;
                ConnectionInfors _connInfos = APIConnection.SettingConnInforsByRoom(roomObj);
                LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
                this.mainParent.boxConnection.EstablishNewConnection(_connInfos);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while connect from detail-lan: " + ex.Message);
            }
        }

        private void Btn_connect_Click(object sender, EventArgs e)
        {
            if (this.isConnected == false) this.ConnectProcess();
            else DisconnectProcess();
        }

        private void DisconnectProcess()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            mainParent.GotoDashboardConnections();
            LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
            this.mainParent.boxConnection.ProcessDisconnect(true);
        }

        private void Lbl_devices_Click(object sender, EventArgs e)
        {
            mainParent.boxDevicesOnRoom.LoadCurrentData(roomObj);
            mainParent.boxMenuSetting.SetActivedItem(6);
        }

        private void Lbl_users_Click(object sender, EventArgs e)
        {
            mainParent.boxUsersOnRoom.LoadCurrentData(roomObj);
            mainParent.boxMenuSetting.SetActivedItem(8);
        }

        /// <summary>
        /// AutoCheck is off, so the box changes only after the server accepted the new mode.
        /// </summary>
        private async void Chk_approve_Click(object sender, EventArgs e)
        {
            if (roomObj == null || !this.isManager)
            {
                return;
            }
            if (LogInInfor.isProcessATask)
            {
                mainParent.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 5);
                return;
            }
            if (!mainParent.IsInternetAvailable())
            {
                mainParent.boxConfirmUser.MaybeCloseAuto = false;
                mainParent.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_not_internet_content"), 1, "");
                return;
            }
            try
            {
                LogInInfor.isProcessATask = true;
                int _newMode = roomObj.requiredApprove == 1 ? 0 : 1;
                Dictionary<string, string> _data = new Dictionary<string, string>();
                _data["app_token"] = Constants.tokenLoggedIn;
                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                _data["hashString"] = roomObj.hashString;
                _data["requiredApprove"] = _newMode.ToString();
                Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.changeApproveRoomLink, _data, Constants.timeoutPostRequest);
                string _code = GetErrorCode(resultPost);
                if (_code != null)
                {
                    mainParent.boxConfirmUser.MaybeCloseAuto = false;
                    mainParent.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg(_code), 1, "");
                }
                else
                {
                    ChangeModeApprove(_newMode);
                    LogInInfor.listRooms = Utils.updateListRooms(LogInInfor.listRooms, roomObj);
                    mainParent.boxConfirmUser.MaybeCloseAuto = false;
                    mainParent.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_update_success"), 2);
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while change approval mode of room: " + ex.Message);
            }
            LogInInfor.isProcessATask = false;
        }

        /// <summary>
        /// Shows the approval mode (1 = joins and devices need approval) of the shown room.
        /// </summary>
        public void ChangeModeApprove(int _mode)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    ChangeModeApprove(_mode);
                }));
                return;
            }
            if (roomObj != null)
            {
                roomObj.requiredApprove = _mode;
            }
            chk_approve.Checked = _mode == 1;
        }

        /// <summary>
        /// Asks the LAN's manager to let this device in. Errors are always shown; the success
        /// popup only when _showSuccess is true, so a caller may show its own. Returns true when
        /// the request was sent.
        /// </summary>
        public async Task<bool> ProcessRequestAccessToLAN(RoomEntity _roomObj, bool _showSuccess)
        {
            try
            {
                Dictionary<string, string> _data = new Dictionary<string, string>();
                _data["app_token"] = Constants.tokenLoggedIn;
                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                _data["computerName"] = LogInInfor.computerName;
                _data["appType"] = Constants.appType.ToUpper();
                _data["hashString"] = _roomObj.hashString;
                Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.requestAccessLAN, _data, Constants.timeoutPostRequest);
                string _code = GetErrorCode(resultPost);
                if (_code != null)
                {
                    mainParent.boxConfirmUser.MaybeCloseAuto = false;
                    mainParent.boxConfirmUser.ShowPopup(Utils.lg("msg_request_access_lan"), Utils.lg(_code), 1, "");
                    return false;
                }
                if (_showSuccess)
                {
                    mainParent.boxConfirmUser.MaybeCloseAuto = false;
                    mainParent.boxConfirmUser.ShowPopup(Utils.lg("msg_request_access_lan"), Utils.lg("msg_success_sent_request"), 2);
                }
                return true;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while request access to room: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Null when the post was answered without error. Otherwise the language key to show: the
        /// code part of a "code.number" error_server, or the generic 0EX00x4.
        /// </summary>
        private static string GetErrorCode(Dictionary<string, string> _resultPost)
        {
            if (_resultPost.ContainsKey("has_error") || !_resultPost.ContainsKey("jsonResponseString") || _resultPost["jsonResponseString"].Trim() == "")
            {
                return "0EX00x4";
            }
            JObject oResult = JObject.Parse(_resultPost["jsonResponseString"]);
            if (oResult.ContainsKey("error_server"))
            {
                string[] _arrCodes = oResult["error_server"].ToString().Split('.');
                return _arrCodes.Length == 2 ? _arrCodes[0] : "0EX00x4";
            }
            return null;
        }

        private void Lbl_clear_password_Click(object sender, EventArgs e)
        {
            if(roomObj == null)
            {
                return;
            }
            // The confirm box posts the clear and calls back UpdatePasswordAndQrcode.
            mainParent.boxConfirmClearPassword.LoadCurrentData(roomObj);
            mainParent.boxConfirmClearPassword.ShowHide(true);
        }

        /// <summary>
        /// Returns null when the server accepted the move. Otherwise returns the server's
        /// error_server text, or an empty string when there was none (failed post, empty answer or
        /// exception).
        /// </summary>
        private async Task<string> UpdateVpnServerForRoom(RoomEntity roomObj)
        {
            try
            {
                Dictionary<string, string> _data = new Dictionary<string, string>();
                _data["app_token"] = Constants.tokenLoggedIn;
                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                _data["hashString"] = roomObj.hashString;
                _data["serverCode"] = roomObj.serverCode;
                _data["regionName"] = roomObj.regionName;
                _data["vpnProtocol"] = roomObj.vpnProtocol;
                _data["hidden_ip_address"] = roomObj.hidden_ip_address.ToString();
                _data["static_ip_address"] = roomObj.static_ip_address.ToString();
                _data["ft_limit_bandwidth"] = roomObj.ft_limit_bandwidth.ToString();
                _data["ft_simutaneous_connections"] = roomObj.ft_simutaneous_connections.ToString();
                var dicResponse = await APIConnectionBase.PostData(Constants.updateRoomByHashLink, _data, Constants.timeoutPostRequest);
                if (dicResponse.ContainsKey("has_error"))
                {
                    lbl_alert_change_server.Text = Utils.lg("server_error_msg");
                    lbl_alert_change_server.ForeColor = Color.Red;
                    return string.Empty;
                }
                if (dicResponse.ContainsKey("jsonResponseString") == false)
                {
                    lbl_alert_change_server.Text = Utils.lg("server_error_msg");
                    lbl_alert_change_server.ForeColor = Color.Red;
                    return string.Empty;
                }
                if (dicResponse["jsonResponseString"] == "")
                {
                    lbl_alert_change_server.Text = Utils.lg("server_error_msg");
                    lbl_alert_change_server.ForeColor = Color.Red;
                    return string.Empty;
                }
                string strResponse = dicResponse["jsonResponseString"];
                JObject jsonResponse = JObject.Parse(strResponse);

                if (jsonResponse.ContainsKey("error_server"))
                {
                    lbl_alert_change_server.Text = Utils.lg("server_error_msg") + " " + jsonResponse["error_server"].ToString() ;
                    lbl_alert_change_server.ForeColor = Color.Red;
                    return jsonResponse["error_server"].ToString();
                }
                roomObj.vpnserverCode = jsonResponse.ContainsKey("vpnServerCode") ? jsonResponse["vpnServerCode"].ToString() : "";
                // Setting waiting_created to 1 and adding the listExecutingRooms entry below makes
                // SettingStatusRoom report this room as processing.
                roomObj.waiting_created = 1;
                Dictionary<string, Object> dicChanged = new Dictionary<string, Object>();
                dicChanged["vpnserverCode"] = roomObj.vpnserverCode;
                dicChanged["waitingCreated"] = roomObj.waiting_created;
                dicChanged["percenComplete"] = Constants.percentAfterCreateOrChange;
                LogInInfor.listRooms = Models.UpdateRoomByHashString(roomObj.hashString, LogInInfor.listRooms, dicChanged);
                ProcessInforsEntity pInfor = new ProcessInforsEntity
                {
                    countLoop = 0,
                    percent = Constants.percentAfterCreateOrChange,
                    statusExtend = ""
                };
                // The indexer adds or replaces the entry for this hashString, so a repeated change
                // does not throw.
                LogInInfor.listExecutingRooms[roomObj.hashString] = pInfor;
                mainParent.boxRoomSetting.UpdateStatusByRoomObj(roomObj, false);
                return null;
            }
            catch(Exception)
            {
                return string.Empty;
            }
        }

        private async void ExecuteUpdateVpnServerRoom(ServerEntity _selectedServer)
        {
            try
            {
                // Every action is locked while the server call runs. Each exit from the call
                // re-enables them, except the exception path.
                this.lbl_change_password.Enabled = false;
                this.lbl_change_server.Enabled = false;
                this.lbl_change_name.Enabled = false;
                this.btn_close.Enabled = false;
                this.btn_connect.Enabled = false;
                this.btn_delete.Enabled = false;
                this.btn_delete.Enabled = false;

                RoomEntity roomObjClone = Newtonsoft.Json.JsonConvert.DeserializeObject<RoomEntity>(Newtonsoft.Json.JsonConvert.SerializeObject(roomObj));
                roomObjClone.serverCode = _selectedServer.serverCode;
                roomObjClone.regionName = _selectedServer.regionName;
                roomObjClone.ipAddressServer = _selectedServer.ipAddressServer;
                roomObjClone.vpnProtocol = roomObj.vpnProtocol;
                roomObjClone.hidden_ip_address = roomObj.hidden_ip_address;
                roomObjClone.static_ip_address = roomObj.static_ip_address;
                roomObjClone.ft_limit_bandwidth = LogInInfor.planUser.ft_limit_bandwidth;
                roomObjClone.ft_simutaneous_connections = LogInInfor.planUser.ft_simutaneous_connections;
                roomObjClone.hashString = roomObj.hashString;

                string codeError = await UpdateVpnServerForRoom(roomObjClone);
                if (codeError != null)
                {
                    this.lbl_current_location.Text = roomObj.regionName + " (" + roomObj.serverCode + ")";
                    this.lbl_change_password.Enabled = true;
                    this.lbl_change_server.Enabled = true;
                    this.lbl_change_name.Enabled = true;
                    this.btn_close.Enabled = true;
                    this.btn_connect.Enabled = true;
                    this.btn_delete.Enabled = true;
                    this.btn_delete.Enabled = true;

                    string titlePopupAlert = Utils.lg("msg_server_busy");
                    // The server error code, when present, is appended to the busy message.
                    if(codeError != string.Empty)
                    {
                        titlePopupAlert += " " + codeError;
                    }
                    string contentPopupAlert = Utils.lg("msg_title_change_server");
                    Utils.Popup(this.mainParent, titlePopupAlert, contentPopupAlert, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                roomObj = roomObjClone;
                // The background thread is started only after a successful update, with the room
                // that the update returned.
                StartThreadChangeServerRoom(roomObj);

                this.lbl_change_password.Enabled = true;
                this.lbl_change_name.Enabled = true;
                this.lbl_change_server.Enabled = true;
                this.btn_close.Enabled = true;
                this.btn_connect.Enabled = true;
                this.btn_delete.Enabled = true;
                this.btn_delete.Enabled = true;
                this.mainParent.GotoListRoom();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while start to change server of room, with: " + ex.Message);
            }
        }

        private void StartThreadChangeServerRoom(RoomEntity _roomObj)
        {
            ChangeServerLanThread changeServerLanThread = new ChangeServerLanThread(mainParent, _roomObj, Constants.timeIntervalForWaitingCheck);
            changeServerLanThread.StartThread();
        }

        /// <summary>
        /// Used after a password change or a clear (isRequiredPassword 0). The shown room takes the
        /// new password, flag and QR code; the icons switch between edit/delete and add to match
        /// SettingPassword.
        /// </summary>
        public void UpdatePasswordAndQrcode(RoomEntity _roomObj)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    UpdatePasswordAndQrcode(_roomObj);
                }));
                return;
            }
            if (roomObj == null)
            {
                return;
            }
            roomObj.roomPassword = _roomObj.roomPassword;
            roomObj.isRequiredPassword = _roomObj.isRequiredPassword;
            roomObj.qrCodeBase64 = _roomObj.qrCodeBase64;
            SettingPassword();
            this.lbl_copy_password.Visible = roomObj.isRequiredPassword != 0;
        }

        public void UpdateName(string _newName)
        {
            this.roomObj.roomName = _newName;
            lbl_room_name.Text = _newName;
        }

        /// <summary>
        /// The label shows the picked server before the internet check and the server call run.
        /// </summary>
        public void InitializingChangedServer(string selectedServerCode)
        {
            var selectedServer = Models.GetServerByCode(selectedServerCode, LogInInfor.listServersCreateLAN);
            this.lbl_current_location.Text = selectedServer.regionName + " (" + selectedServer.serverCode + ")";
            if (!mainParent.IsInternetAvailable())
            {
                string titlePopupAlert = Utils.lg("msg_not_internet_content");
                string contentPopupAlert = Utils.lg("msg_title_change_server");
                Utils.Popup(this.mainParent, titlePopupAlert, contentPopupAlert, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                this.ExecuteUpdateVpnServerRoom(selectedServer);
        }

        #region Event Mouse Hover

        private void Lbl_devices_MouseHover(object sender, EventArgs e)
        {
            this.toolTip_devices.IsBalloon = true;
            this.toolTip_devices.InitialDelay = 0;
            this.toolTip_devices.ShowAlways = false;
            this.toolTip_devices.SetToolTip(this.lbl_devices, Utils.lg("tooltip_devices"));
        }

        private void Lbl_users_MouseHover(object sender, EventArgs e)
        {
            this.toolTip_users.IsBalloon = true;
            this.toolTip_users.InitialDelay = 0;
            this.toolTip_users.ShowAlways = false;
            this.toolTip_users.SetToolTip(this.lbl_users, Utils.lg("pn_users_room_title"));
        }

        private void Lbl_change_name_MouseHover(object sender, EventArgs e)
        {
            this.toolTip_edit_name.IsBalloon = true;
            this.toolTip_edit_name.InitialDelay = 0;
            this.toolTip_edit_name.ShowAlways = false;
            this.toolTip_edit_name.SetToolTip(this.lbl_change_name, Utils.lg("tooltip_edit_name"));
        }

        private void Lbl_copy_password_MouseHover(object sender, EventArgs e)
        {
            this.toolTip_edit_password.IsBalloon = true;
            this.toolTip_edit_password.InitialDelay = 0;
            this.toolTip_edit_password.ShowAlways = false;
            this.toolTip_edit_password.SetToolTip(this.lbl_copy_password, Utils.lg("tooltip_copy_password"));
        }

        private void Lbl_clear_password_MouseHover(object sender, EventArgs e)
        {
            this.toolTip_clear_password.IsBalloon = true;
            this.toolTip_clear_password.InitialDelay = 0;
            this.toolTip_clear_password.ShowAlways = false;
            this.toolTip_clear_password.SetToolTip(this.lbl_clear_password, Utils.lg("tooltip_clear_password"));
        }

        /// <summary>
        /// Shares the tooltip object with the copy-password icon. The text depends on whether a
        /// password already exists.
        /// </summary>
        private void ProcessChangePasswordMouseHover()
        {
            this.toolTip_edit_password.IsBalloon = true;
            this.toolTip_edit_password.InitialDelay = 0;
            this.toolTip_edit_password.ShowAlways = false;
            if (this.roomObj.isRequiredPassword == 1)
            {
                this.toolTip_edit_password.SetToolTip(this.lbl_change_password, Utils.lg("tooltip_edit_password"));
            }
            else
            {
                this.toolTip_edit_password.SetToolTip(this.lbl_change_password, Utils.lg("tooltip_create_password"));
            }
        }

        private void Lbl_change_password_MouseHover(object sender, EventArgs e)
        {
            ProcessChangePasswordMouseHover();
        }

        private void Lbl_copy_id_MouseHover(object sender, EventArgs e)
        {
            this.toolTip_copy_id.IsBalloon = true;
            this.toolTip_copy_id.InitialDelay = 0;
            this.toolTip_copy_id.ShowAlways = false;
            this.toolTip_copy_id.SetToolTip(this.lbl_copy_id, Utils.lg("tooltip_copy_id"));
        }

        private void Lbl_change_server_MouseHover(object sender, EventArgs e)
        {
            this.toolTip_choose_location.IsBalloon = true;
            this.toolTip_choose_location.InitialDelay = 0;
            this.toolTip_choose_location.ShowAlways = false;
            this.toolTip_choose_location.SetToolTip(this.lbl_change_server, Utils.lg("tooltip_choose_location"));
        }

        #endregion
    }
}
