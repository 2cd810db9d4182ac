using System;
using System.Windows.Forms;
using QuavoVia.Properties;
using System.Collections.Generic;
using QuavoVia.EntityModels;
using Newtonsoft.Json.Linq;
using QuavoVia.Popups;
using System.Drawing;
using QuavoVia.Core;
using QuavoVia.Libraries;

namespace QuavoVia.UserControls
{
    public partial class PanelDetailRoom : UserControl
    {
        public readonly FrmMain mainParent;

        /// <summary>
        /// One tooltip per icon. Each hover handler sets its style and text again before showing.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip_copy_id = new ToolTip(), toolTip_clear_password = new ToolTip(), toolTip_edit_name = new ToolTip(), toolTip_edit_password = new ToolTip(),
                                                                toolTip_devices = new ToolTip(), toolTip_choose_location = new ToolTip();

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

        public PanelDetailRoom(FrmMain _frmMain)
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
            // LoadLangText never reads mainParent, so it can run before the assignment. With
            // roomObj still null, only the fixed texts and the disconnected button state are set.
            LoadLangText();
            mainParent = _frmMain;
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

                var protocol = Models.GetProtocolByCode(Constants.vpnProtocols, roomObj.vpnProtocol);
                if (protocol != null)
                {
                    lbl_protocol.Text = protocol.protocolText;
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
            lbl_ft_hidden_ip.Text = roomObj.hidden_ip_address == 1 ? Constants.featureHiddenRooms["HIDDEN_IP"] : Constants.featureHiddenRooms["NOT_HIDDEN_IP"];
            lbl_ft_static_ip.Text = roomObj.static_ip_address == 1 ? Constants.featureStaticIpRooms["STATIC_IP"] : Constants.featureStaticIpRooms["NOT_STATIC_IP"];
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
                && LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.isConnected && LogInInfor.connectionInfosUsing.connectViaRoom
                && LogInInfor.connectionInfosUsing.roomObj != null && LogInInfor.connectionInfosUsing.roomObj.hashString == roomObj.hashString)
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

                    var protocol = Models.GetProtocolByCode(Constants.vpnProtocols, roomObj.vpnProtocol);
                    if (protocol != null)
                    {
                        lbl_protocol.Text = protocol.protocolText;
                    }

                    SettingPassword();
                    SettingFeatures();

                    lbl_manager.Text = roomObj.managerUserEmail;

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
                    // last. When not connected, the label is enabled whatever myStatus or
                    // isManager say, unless the server list below turns out empty. When connected,
                    // it is always disabled.
                    if (this.isConnected == false)
                    {
                        this.lbl_change_server.Enabled = true;
                        // The server list is refreshed only while no connect, connected-post or
                        // disconnect-post is in progress.
                        if (this.mainParent.GetIsConnectingValue() == false && this.mainParent.GetIsPostingConnected() == false && this.mainParent.GetIsPostingDisConn() == false) Utils.UpdateServerForCreateLAN();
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
            mainParent.panelChangePasswordRoom.LoadCurrentData(roomObj.hashString, roomObj.roomName);
            mainParent.panelLeftSett.SetWhatIsActive("Room-changePassword");
            mainParent.panelLeftSett.ShowAllComponent();
        }

        private void Lbl_change_name_Click(object sender, EventArgs e)
        {
            mainParent.panelChangeNameRoom.LoadCurrentData(roomObj.hashString, roomObj.roomName);
            mainParent.panelLeftSett.SetWhatIsActive("Room-changeName");
            mainParent.panelLeftSett.ShowAllComponent();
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
            // AutoReset false makes the timer fire once, 2000 ms after the copy. Each click makes
            // a new timer.
            this._timer = new System.Timers.Timer
            {
                Interval = 2000,
                AutoReset = false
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
                AutoReset = false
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
                mainParent.panelDeleteRoom.LoadCurrentData(roomObj.hashString, roomObj.roomName, isRoomReady);
                mainParent.panelLeftSett.SetWhatIsActive("Room-delete");
                mainParent.panelLeftSett.ShowAllComponent();
            }
            else
            {
                // The leave panel always receives false for the ready flag, whatever the room
                // state.
                mainParent.panelLeaveRoom.LoadCurrentData(roomObj.hashString, roomObj.roomName, false);
                mainParent.panelLeftSett.SetWhatIsActive("Room-leave");
                mainParent.panelLeftSett.ShowAllComponent();
            }
        }

        private void Btn_close_Click(object sender, EventArgs e)
        {
            // Settings runs only once, guarded by GetIsSetting. The room list is reloaded every
            // time the panel closes.
            if (mainParent.panelListRoom.GetIsSetting() == false) mainParent.panelListRoom.Settings();
            mainParent.panelListRoom.ReloadListRoom();
            mainParent.panelLeftSett.SetWhatIsActive("Room-list");
            mainParent.panelLeftSett.ShowAllComponent();
        }

        private void Lbl_change_server_Click(object sender, EventArgs e)
        {
            FrmSelectServer popSelectServer = new FrmSelectServer(mainParent, roomObj.serverCode);
            popSelectServer.LoadDatas(LogInInfor.listServersCreateLAN, 2, "none");
            popSelectServer.ShowDialog();
        }

        private void ConnectProcess()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
                {
                    string titlePopupAlert = Utils.lg("msg_not_internet_content");
                    string contentPopupAlert = Utils.lg("msg_connect_via_room");
                    Utils.Popup(this.mainParent, titlePopupAlert, contentPopupAlert, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // With the kill switch on and the room's IP not hidden, this method never
                // connects. Yes opens the Connection settings, and any other answer ends here.
                if(LogInInfor.userSetting.InternetKill == 1 && roomObj.hidden_ip_address == 0)
                {
                    System.Windows.Forms.DialogResult showAlert = Utils.Popup(this.mainParent, Utils.lg("dialog_alert_expose_room"), Utils.lg("msg_connect_via_room"), MessageBoxButtons.YesNo);
                    if(showAlert == System.Windows.Forms.DialogResult.Yes)
                    {
                        mainParent.panelLeftSett.SetWhatIsActive("Connection");
                        mainParent.panelLeftSett.ShowAllComponent();
                    }
                    else if(showAlert == System.Windows.Forms.DialogResult.No) {
                        return;
                    }
                }
                else
                {
                    mainParent.ShowMainScreens();
                    mainParent.panelLeftSett.Hide();
                    this.Hide();
                    // The panels are already hidden at this point, so returning while a connection
                    // is in progress leaves the main screen showing.
                    if (this.mainParent.GetIsConnectingValue() == true) return;
                    // connectionInfosTemp is created on first use. It is then marked as a room
                    // connection and given this roomObj before EstablishNewConnection reads it.
                    if (LogInInfor.connectionInfosTemp == null) LogInInfor.connectionInfosTemp = new ConnectionInfors();
                    LogInInfor.connectionInfosTemp.connectViaRoom = true;
                    LogInInfor.connectionInfosTemp.ipGateway = BaseUtils.GetGetwayIpByNetworkIP(roomObj.vpnNetwork);
                    LogInInfor.connectionInfosTemp.roomObj = roomObj;
                    this.mainParent.EstablishNewConnection(false, false);
                }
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
            mainParent.ShowMainScreens();
            mainParent.panelLeftSett.Hide();
            this.Hide();
            this.mainParent.ProcessDisconnect(false, true, true, true);
        }

        private void Lbl_devices_Click(object sender, EventArgs e)
        {
            mainParent.panelDevicesOnRoom.LoadCurrentData(roomObj);
            mainParent.panelLeftSett.SetWhatIsActive("Room-devices");
            mainParent.panelLeftSett.ShowAllComponent();
        }

        private void Lbl_clear_password_Click(object sender, EventArgs e)
        {
            if(roomObj == null)
            {
                return;
            }
            string titlePopupAlert = Utils.lg("dialg_confirm_clear_password");
            string contentPopupAlert = Utils.lg("dialg_confirm_clear_password_title");
            System.Windows.Forms.DialogResult showAlert = Utils.Popup(this.mainParent, titlePopupAlert, contentPopupAlert, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (showAlert == System.Windows.Forms.DialogResult.Yes)
            {
                // On any error the handler simply returns and local state is left unchanged. This
                // covers error_content, a missing or empty response, and error_server.
                Dictionary<string, string> dicResponse = Libraries.APIConnectionBase.PostData(null, roomObj, null, null, Constants.clearPasswordRoomLink, false, "");
                if (dicResponse.ContainsKey("error_content"))
                {
                    return;
                }
                if (dicResponse.ContainsKey("jsonResponseString") == false) return;
                if (dicResponse["jsonResponseString"] == "") return;
                string strResponse = dicResponse["jsonResponseString"];
                JObject jsonResponse = JObject.Parse(strResponse);
                if (jsonResponse.ContainsKey("error_server"))
                {
                    return;
                }
                // UpdatePassword does not touch isRequiredPassword, so the flag is cleared here
                // and then pushed into listRooms.
                UpdatePassword(0, null);
                this.roomObj.isRequiredPassword = 0;
                LogInInfor.listRooms = Utils.updateListRooms(LogInInfor.listRooms, roomObj);
            }
        }

        /// <summary>
        /// isUPdateSuccess is assigned on every path. codeError is filled only when the server
        /// returns error_server, and stays empty after an exception.
        /// </summary>
        private RoomEntity UpdateVpnServerForRoom(RoomEntity roomObj, out bool isUPdateSuccess, out string codeError)
        {
            codeError = string.Empty;
            try
            {
                var dicResponse = Libraries.APIConnectionBase.PostData(null, roomObj, null, null, Constants.updateRoomByHashLink, false, "");
                if (dicResponse.ContainsKey("error_content"))
                {
                    lbl_alert_change_server.Text = Utils.lg("server_error_msg");
                    lbl_alert_change_server.ForeColor = Color.Red;
                    isUPdateSuccess = false;
                    return roomObj;
                }
                if (dicResponse.ContainsKey("jsonResponseString") == false)
                {
                    lbl_alert_change_server.Text = Utils.lg("server_error_msg");
                    lbl_alert_change_server.ForeColor = Color.Red;
                    isUPdateSuccess = false;
                    return roomObj;
                }
                if (dicResponse["jsonResponseString"] == "")
                {
                    lbl_alert_change_server.Text = Utils.lg("server_error_msg");
                    lbl_alert_change_server.ForeColor = Color.Red;
                    isUPdateSuccess = false;
                    return roomObj;
                }
                string strResponse = dicResponse["jsonResponseString"];
                JObject jsonResponse = JObject.Parse(strResponse);

                if (jsonResponse.ContainsKey("error_server"))
                {
                    codeError = jsonResponse["error_server"].ToString();
                    lbl_alert_change_server.Text = Utils.lg("server_error_msg") + " " + jsonResponse["error_server"].ToString() ;
                    lbl_alert_change_server.ForeColor = Color.Red;
                    isUPdateSuccess = false;
                    return roomObj;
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
                mainParent.panelListRoom.UpdatePercentRowByHashString(roomObj.hashString, LogInInfor.listExecutingRooms[roomObj.hashString].percent, "");
                isUPdateSuccess = true;
                return roomObj;
            }
            catch(Exception)
            {
                isUPdateSuccess = false;
                return roomObj;
            }
        }

        private void ExecuteUpdateVpnServerRoom(ServerEntity _selectedServer)
        {
            try
            {
                // Every action is locked while the synchronous server call runs. Each exit from
                // the call re-enables them, except the exception path.
                this.lbl_change_password.Enabled = false;
                this.lbl_change_server.Enabled = false;
                this.lbl_change_name.Enabled = false;
                this.btn_close.Enabled = false;
                this.btn_connect.Enabled = false;
                this.btn_delete.Enabled = false;
                this.btn_delete.Enabled = false;

                RoomEntity roomObjClone = roomObj;
                roomObjClone.serverCode = _selectedServer.serverCode;
                roomObjClone.regionName = _selectedServer.regionName;
                roomObjClone.ipAddressServer = _selectedServer.ipAddressServer;
                roomObjClone.vpnProtocol = roomObj.vpnProtocol;
                roomObjClone.hidden_ip_address = roomObj.hidden_ip_address;
                roomObjClone.static_ip_address = roomObj.static_ip_address;
                roomObjClone.ft_limit_bandwidth = LogInInfor.planUser.ft_limit_bandwidth;
                roomObjClone.ft_simutaneous_connections = LogInInfor.planUser.ft_simutaneous_connections;
                roomObjClone.hashString = roomObj.hashString;
                bool isUpdateSuccess;
                string codeError;
                
                roomObjClone = UpdateVpnServerForRoom(roomObjClone, out isUpdateSuccess, out codeError);
                if (isUpdateSuccess == false)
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
                this.mainParent.panelLeftSett.SetWhatIsActive("Room-list");
                this.mainParent.panelLeftSett.ShowAllComponent();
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
        /// Used after a password change or a clear; a null password goes with isRequiredPassword 0.
        /// The icons switch between edit/delete and add to match SettingPassword.
        /// </summary>
        public void UpdatePassword(int isRequiredPassword, string _newPassword)
        {
            roomObj.roomPassword = _newPassword;
            if(isRequiredPassword == 1)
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
            if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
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
