/*
 * Provides the room-creation form: it collects a room name, optional password, VPN protocol,
 * server and two on/off options, checks them with Validation.ValidateRoomForm, and posts the room
 * to Constants.createRoomLink. On success the room is added to the shared LogInInfor.listRooms and
 * listExecutingRooms, a CreateLANThread is started, and the main form switches back to the room
 * list. LoadCurrentData resets the form before it is shown, and ProcessChangedServer is the
 * outside entry for picking a server. While a create request runs, the main form is disabled, and
 * each return path of the create flow turns it back on. Shared state is the static LogInInfor data
 * (user setting, server list, rooms) and the selectedServerCode and selectedRegionName fields.
 */
namespace QuavoVia.UserControls
{
    using QuavoVia.Core;
    using QuavoVia.EntityModels;
    using QuavoVia.Libraries;
    using QuavoVia.Popups;
    using QuavoVia.Validations;
    using Newtonsoft.Json.Linq;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Create lan room.
    /// </summary>
    public partial class PanelCreateRoom : UserControl
    {
        /// <summary>
        /// Static, so all instances of this panel log under the same "CREATE-ROOM" logger name.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("CREATE-ROOM");
        /// <summary>
        /// Owning main form, used to reach panelListRoom and panelLeftSett and to toggle Enabled
        /// while a room is being created.
        /// </summary>
        private FrmMain mainParent;
        /// <summary>
        /// Both tooltips are created once and reconfigured on every hover in the MouseHover
        /// handlers.
        /// </summary>
        private ToolTip toolTip_gen_random = new ToolTip();
        private ToolTip toolTip_choose_localtion = new ToolTip();
        /// <summary>
        /// Empty means no server chosen. It is set by LoadCurrentData (when given a server) or
        /// ProcessChangedServer, and cleared by InitializingDatas and by a protocol change; only a
        /// non-empty value is copied into the new room.
        /// </summary>
        private string selectedServerCode;
        /// <summary>
        /// Only ProcessChangedServer sets this, so a server preselected through LoadCurrentData
        /// leaves the region empty.
        /// </summary>
        private string selectedRegionName;

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelCreateRoom"/> class.
        /// </summary>
        /// <param name="_frmMain"> Main form.</param>
        public PanelCreateRoom(FrmMain _frmMain)
        {
            // Must run first, because LoadLangText writes into the controls created here.
            this.InitializeComponent();
            this.LoadLangText();
            this.mainParent = _frmMain;
            // The designer gives the message labels placeholder text; they stay hidden until a
            // validation or system error fills them in.
            this.lbl_msg_name.Visible = false;
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_server.Visible = false;
            this.lbl_msg_system.Visible = false;
        }

        /// <summary>
        /// Load data for two radio.
        /// </summary>
        private void LoadRadiosData()
        {
            // Re-enables the hidden-IP radio, which SettingFeatureByProto disables for "wg-udp".
            // The texts set here replace the "radio_on_title" texts, because LoadLangText calls
            // this method last.
            this.rdo_hidden_ip.Enabled = true;
            this.rdo_not_hidden_ip.Text = Constants.featureHiddenRooms["NOT_HIDDEN_IP"];
            this.rdo_hidden_ip.Text = Constants.featureHiddenRooms["HIDDEN_IP"];
            this.rdo_static_ip.Text = Constants.featureStaticIpRooms["STATIC_IP"];
            this.rdo_non_static_ip.Text = Constants.featureStaticIpRooms["NOT_STATIC_IP"];
        }

        /// <summary>
        /// Reload protocol datas.
        /// </summary>
        private void ReloadDataProtocols()
        {
            // Rebinding the data source resets the selection, so the saved protocol is chosen
            // again below.
            this.cbo_protocol.DataSource = Constants.vpnProtocols;

            // set selected protocol
            /* Get choosed data before. */
            var choosedCodeProtocol = LogInInfor.userSetting != null && LogInInfor.userSetting.VpnProtocol != null && LogInInfor.userSetting.VpnProtocol != string.Empty ? LogInInfor.userSetting.VpnProtocol : "wg-udp";
            // Names of ProtocolEntity members: protocolText is shown in the list, and protocolCode
            // is the value.
            this.cbo_protocol.DisplayMember = "protocolText";
            this.cbo_protocol.ValueMember = "protocolCode";
            // The loop does not break, so with duplicate codes the last match wins. With no match,
            // the selection the binding made is kept.
            foreach (ProtocolEntity protocolObj in this.cbo_protocol.Items)
            {
                if (protocolObj.protocolCode == choosedCodeProtocol)
                {
                    this.cbo_protocol.SelectedItem = protocolObj;
                }
            }
        }

        /// <summary>
        /// Loading language text.
        /// </summary>
        public void LoadLangText()
        {
            // Called from the constructor. Because it is public, any later call also reloads the
            // protocol list, which discards the user's protocol choice, and hides all messages.
            this.lbl_title_basic.Text = Utils.lg("grb_room_title");
            this.lbl_protocol.Text = Utils.lg("protocol_room_title");
            this.lbl_password.Text = Utils.lg("pass_room_title");
            this.lbl_location.Text = Utils.lg("pn_create_room_grb_location");
            this.btn_create.Text = Utils.lg("btn_create_room_ok");
            this.btn_close.Text = Utils.lg("btn_no_title");
            this.lbl_room_name.Text = Utils.lg("name_room_title");

            // These four texts are overwritten by LoadRadiosData at the end of this method.
            this.rdo_hidden_ip.Text = Utils.lg("radio_on_title");
            this.rdo_not_hidden_ip.Text = Utils.lg("radio_on_title");
            this.rdo_static_ip.Text = Utils.lg("radio_on_title");
            this.rdo_non_static_ip.Text = Utils.lg("radio_on_title");

            this.ReloadDataProtocols();

            this.lbl_msg_system.Visible = false;
            this.lbl_msg_name.Visible = false;
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_server.Visible = false;

            // feature radio.
            this.LoadRadiosData();
        }

        /// <summary>
        /// Change label data.
        /// </summary>
        /// <param name="_label">Label object.</param>
        /// <param name="_text">Text.</param>
        /// <param name="_color">Color.</param>
        /// <param name="_isVisiable">Is visiable.</param>
        private void ChangeUxLabel(Label _label, string _text, Color _color, bool _isVisiable)
        {
            // Sets text, color and visibility together; every error display in this panel goes
            // through here or ShowLabel.
            _label.Text = _text;
            _label.ForeColor = _color;
            _label.Visible = _isVisiable;
        }

        /// <summary>
        /// Init datas.
        /// </summary>
        private void InitializingDatas()
        {
            // Resets the form to its defaults each time LoadCurrentData runs.
            this.lbl_msg_name.Visible = false;
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_server.Visible = false;
            this.lbl_msg_system.Visible = false;

            this.LoadRadiosData();
            // Each radio sits alone in its own panel, so WinForms does not group them. The
            // CheckedChanged handlers keep each pair opposite. After these lines, hidden is on,
            // not-hidden is off, static is on and non-static is off.
            this.rdo_hidden_ip.Checked = true;
            this.rdo_non_static_ip.Checked = false;
            this.rdo_static_ip.Checked = true;
            this.rdo_non_static_ip.Checked = false;

            this.txb_room_name.Text = "";
            this.txb_room_password.Text = "";
            this.txb_server.Text = "";

            this.selectedServerCode = string.Empty;
            this.selectedRegionName = string.Empty;

            // Focusing raises Enter and GotFocus, which hide the name and system messages. The
            // busy message below is set after this, so it stays visible.
            this.txb_room_name.Focus();

            // Updating list server create lan, in used an delete server that we can't use.
            Utils.UpdateServerForCreateLAN();

            // A null or empty server list gives 0, which disables the server picker and shows the
            // busy message.
            var totalItem = 0;
            if (LogInInfor.listServersCreateLAN != null && LogInInfor.listServersCreateLAN.Count > 0)
            {
                totalItem = LogInInfor.listServersCreateLAN.Count;
            }

            if (totalItem > 0)
            {
                this.lbl_select_server.Enabled = true;
            }
            else
            {
                this.lbl_select_server.Enabled = false;
                this.ChangeUxLabel(this.lbl_msg_system, Utils.lg("msg_server_busy"), Color.Red, true);
            }
        }

        /// <summary>
        /// Load data.
        /// </summary>
        /// <param name="_serverObj">Server object.</param>
        public void LoadCurrentData(ServerEntity _serverObj = null)
        {
            // Entry point for showing the form. A non-null server is preselected and displayed as
            // "region (code)"; for example, region "Region A" and code "S1" show as "Region A
            // (S1)".
            try
            {
                // Wait cursor while the server list is refreshed and the form is reset.
                Cursor.Current = Cursors.WaitCursor;

                this.InitializingDatas();
                if (_serverObj != null)
                {
                    this.txb_server.Text = _serverObj.regionName + " (" + _serverObj.serverCode + ")";
                    this.selectedServerCode = _serverObj.serverCode;
                }

                // Reselects the protocol from the current user setting after the reset.
                this.ReloadDataProtocols();

                // setting feature
                var protocolItem = (ProtocolEntity)this.cbo_protocol.SelectedItem;
                // A null selection would throw here; the catch below only logs it, and the user
                // sees nothing.
                var proto = protocolItem.protocolCode;
                this.SettingFeatureByProto(proto);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 2, "Error while load data: " + ex.Message);
            }
        }

        /// <summary>
        /// Setting featunre base on wg or openvpn or greip.
        /// </summary>
        /// <param name="proto">Protocol.</param>
        private void SettingFeatureByProto(string proto)
        {
            // For "wg-udp", hidden IP is forced off and its radio disabled, and non-static is
            // forced on. The static radio stays enabled, so the user can still switch it. Other
            // protocols only re-enable the hidden radio and keep the current checks.
            if (proto == "wg-udp")
            {
                // select no need.
                this.rdo_hidden_ip.Checked = false;
                // Unchecking the hidden radio above already sets this through
                // Rdo_hidden_ip_CheckedChanged; this line sets it directly as well.
                this.rdo_not_hidden_ip.Checked = true;
                this.rdo_hidden_ip.Enabled = false;

                this.rdo_non_static_ip.Checked = true;
                this.rdo_static_ip.Checked = false;
            }
            else
            {
                this.rdo_hidden_ip.Enabled = true;
            }
        }

        /// <summary>
        /// On click close.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event.</param>
        private void Btn_close_Click(object sender, EventArgs e)
        {
            // Returns to the room list: it runs Settings on the list panel only when GetIsSetting
            // is false, then reloads the list and switches the left menu to "Room-list".
            var roomPanel = this.mainParent.panelListRoom;
            if (!roomPanel.GetIsSetting())
            {
                roomPanel.Settings();
            }

            roomPanel.ReloadListRoom();

            this.mainParent.panelLeftSett.SetWhatIsActive("Room-list");
            this.mainParent.panelLeftSett.ShowAllComponent();
        }

        /// <summary>
        /// Creating room.
        /// </summary>
        /// <param name="roomObj">Room object.</param>
        /// <param name="isCreateSuccess">Is creatubg success or not.</param>
        /// <param name="codeError">Code error if have.</param>
        /// <returns>Data of room.</returns>
        private RoomEntity CreateNewRom(RoomEntity roomObj, out bool isCreateSuccess, out string codeError)
        {
            // Assigned before the try so the out value is set on every path, including the catch.
            // The same roomObj is always returned, and isCreateSuccess tells the caller whether it
            // was accepted.
            codeError = string.Empty;

            try
            {
                // merge with account info
                roomObj.macAddress = LogInInfor.macAddressDevice;
                // The response is read as a string-keyed map. "error_content" is checked first,
                // then "jsonResponseString", which must exist and be non-empty; these give codes
                // 1CR03, 1CR02 and 1CR01.
                var response = APIConnectionBase.PostData(null, roomObj, null, null, Constants.createRoomLink, false, "");

                // handle response
                if (response.ContainsKey("error_content"))
                {
                    Utils.writeLog(logger, 0, response["error_content"]);

                    isCreateSuccess = false;
                    codeError = "1CR03";
                    return roomObj;
                }

                if (!response.ContainsKey("jsonResponseString"))
                {
                    isCreateSuccess = false;
                    codeError = "1CR02";
                    return roomObj;
                }

                if (response["jsonResponseString"] == string.Empty)
                {
                    isCreateSuccess = false;
                    codeError = "1CR01";
                    return roomObj;
                }

                var jsonResponseString = response["jsonResponseString"];
                // Invalid JSON throws here and ends in the catch, with codeError left empty.
                var jsonResponse = JObject.Parse(jsonResponseString);

                // Response error from server.
                if (jsonResponse.ContainsKey("error_server"))
                {
                    // A server-side error code is passed through as-is and later appended to the
                    // busy message.
                    codeError = jsonResponse["error_server"].ToString();
                    isCreateSuccess = false;
                    return roomObj;
                }

                // If either key is missing, creation fails with an empty code, so the caller shows
                // the busy message with no code.
                if (!jsonResponse.ContainsKey("hashString") || !jsonResponse.ContainsKey("vpnServerCode"))
                {
                    isCreateSuccess = false;
                    return roomObj;
                }

                // set data
                /* Assign for waiting created. */
                roomObj.hashString = jsonResponse.ContainsKey("hashString") ? jsonResponse["hashString"].ToString() : string.Empty;
                roomObj.vpnserverCode = jsonResponse.ContainsKey("vpnServerCode") ? jsonResponse["vpnServerCode"].ToString() : string.Empty;
                // Marks the room as pending creation with the fixed progress value that is also
                // stored in the executing-rooms entry below.
                roomObj.waiting_created = 1;
                roomObj.percentComplete = Constants.percentAfterCreateOrChange;

                /* Add to ListExecutingRooms. */
                var processInforObj = new ProcessInforsEntity()
                {
                    countLoop = 0,
                    percent = Constants.percentAfterCreateOrChange,
                    statusExtend = string.Empty,
                };
                // Keyed by the hashString the server returned, so the background work can find its
                // progress entry.
                LogInInfor.listExecutingRooms[roomObj.hashString] = processInforObj;

                if (LogInInfor.listRooms == null)
                {
                    LogInInfor.listRooms = new List<RoomEntity>();
                }

                // Adding to the shared list lets the ReloadListRoom call in ExecuteCreateNewRoom
                // show the new room at once.
                LogInInfor.listRooms.Add(roomObj);
                isCreateSuccess = true;
                return roomObj;
            }
            catch (Exception ex)
            {
                // Any exception counts as a failure with an empty error code.
                isCreateSuccess = false;
                Utils.writeLog(logger, 0, "Error while initializing to create new room, with: " + ex.Message);
                return roomObj;
            }
        }

        /// <summary>
        /// Show label error.
        /// </summary>
        /// <param name="_label">Laebl.</param>
        /// <param name="_isVisible">is visiable.</param>
        private void ShowLabel(Label _label, bool _isVisible = true)
        {
            // Only toggles visibility; the label's text and color are kept.
            _label.Visible = _isVisible;
        }

        /// <summary>
        /// Process create room.
        /// </summary>
        private void ProcessCreateRoom()
        {
            try
            {
                // Disabling the main form blocks a second submit (button or Enter key) while the
                // request runs. Each return below, and ExecuteCreateNewRoom, enables it again.
                this.mainParent.Enabled = false;

                // check internet.
                if (BaseUtils.IsInternetAvailable(Constants.addressCheckInternet) == false)
                {
                    this.mainParent.Enabled = true;
                    string message = Utils.lg("msg_not_internet_content");
                    string title = Utils.lg("create_room_title");
                    Utils.Popup(this.mainParent, message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                RoomEntity roomObj = new RoomEntity();
                roomObj.roomName = this.txb_room_name.Text.Trim();

                // assign password
                var isHasPassword = 0;
                var textPassHolder = Utils.lg("p_holder_pass");
                // The password counts only when it is neither empty nor the localized placeholder.
                // A whitespace-only entry such as "  " gives isRequiredPassword 1 with
                // roomPassword "" after Trim.
                if (this.txb_room_password.Text != textPassHolder && this.txb_room_password.Text != string.Empty && this.txb_room_password.Text != string.Empty)
                {
                    isHasPassword = 1;
                    roomObj.roomPassword = this.txb_room_password.Text.Trim();
                }

                roomObj.isRequiredPassword = isHasPassword;

                // Assgin hidden hide or not.
                roomObj.hidden_ip_address = this.rdo_hidden_ip.Checked ? 1 : 0;

                // assign static ip or not.
                roomObj.static_ip_address = this.rdo_static_ip.Checked ? 1 : 0;

                // Assign vpn server code.
                if (this.selectedServerCode != string.Empty && this.selectedServerCode != null)
                {
                    roomObj.serverCode = this.selectedServerCode;
                }

                if (this.selectedRegionName != string.Empty && this.selectedRegionName != null)
                {
                    roomObj.regionName = this.selectedRegionName;
                }

                // Assign vpn protocol.
                var protocolItem = (ProtocolEntity)this.cbo_protocol.SelectedItem;
                // Precedence is: default "wg-udp", then the saved setting unless it is "none",
                // then the combo selection unless it is null or "none". For example, a saved "X"
                // with a combo value of "none" gives "X".
                roomObj.vpnProtocol = "wg-udp";
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.VpnProtocol != null && LogInInfor.userSetting.VpnProtocol != "none")
                {
                    roomObj.vpnProtocol = LogInInfor.userSetting.VpnProtocol;
                }

                if (protocolItem != null && protocolItem.protocolCode != null && protocolItem.protocolCode != "none")
                {
                    roomObj.vpnProtocol = protocolItem.protocolCode;
                }

                // validation.
                RoomValidation roomValidation = Validation.ValidateRoomForm(roomObj);
                if (!roomValidation.isValid)
                {
                    if (roomValidation.roomNameError != string.Empty)
                    {
                        this.ChangeUxLabel(this.lbl_msg_name, roomValidation.roomNameError, Color.Red, true);
                    }
                    else
                    {
                        this.ShowLabel(this.lbl_msg_name, false);
                    }

                    if (roomValidation.roomPasswordError != string.Empty)
                    {
                        this.ChangeUxLabel(this.lbl_msg_password, roomValidation.roomPasswordError, Color.Red, true);
                    }
                    else
                    {
                        this.ShowLabel(this.lbl_msg_password, false);
                    }

                    if (roomValidation.roomServerError != string.Empty)
                    {
                        this.ChangeUxLabel(this.lbl_msg_server, roomValidation.roomServerError, Color.Red, true);
                    }
                    else
                    {
                        this.ShowLabel(this.lbl_msg_server, false);
                    }

                    this.mainParent.Enabled = true;
                    return;
                }

                // Assign email.
                roomObj.managerUserEmail = LogInInfor.userLogin.userEmail;

                // limit bandwidth.
                roomObj.ft_limit_bandwidth = LogInInfor.planUser.ft_limit_bandwidth;
                roomObj.ft_simutaneous_connections = LogInInfor.planUser.ft_simutaneous_connections;

                // From here, ExecuteCreateNewRoom is responsible for enabling the main form again.
                this.ExecuteCreateNewRoom(roomObj);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while start creating room, with: " + ex.Message);
                this.ChangeUxLabel(this.lbl_msg_system, Utils.lg("msg_server_busy"), Color.Red, true);
                this.mainParent.Enabled = true;
            }
        }

        /// <summary>
        /// Click for submit creating room.
        /// </summary>
        /// <param name="sender">Buýtton create.</param>
        /// <param name="e">Event.</param>
        private void Btn_create_Click(object sender, EventArgs e)
        {
            // Same path as pressing Enter in the name or password box.
            this.ProcessCreateRoom();
        }

        /// <summary>
        /// Execute create new room.
        /// </summary>
        /// <param name="roomObj">Room object.</param>
        public void ExecuteCreateNewRoom(RoomEntity roomObj)
        {
            // Public, so a prepared RoomEntity can be submitted without going through the form; it
            // still writes to this panel's labels and the main form.
            try
            {
                // create ...
                bool isCreateSuccess;
                string codeError;
                roomObj = this.CreateNewRom(roomObj, out isCreateSuccess, out codeError);

                // check created in server
                if (!isCreateSuccess)
                {
                    // With a code the message reads busy text plus the code, for example "<busy
                    // text> 1CR01"; without a code only the busy text is shown.
                    string content = Utils.lg("msg_server_busy");
                    if (codeError != string.Empty)
                    {
                        content += " " + codeError;
                    }

                    if (content != string.Empty)
                    {
                        // Sets text and visibility directly, keeping the red color from the
                        // designer.
                        this.lbl_msg_system.Visible = true;
                        this.lbl_msg_system.Text = content;
                    }

                    this.mainParent.Enabled = true;
                }
                else
                {
                    // start thread.
                    var isSuccessThread = this.StartThreadCreateRoom(roomObj);

                    if (isSuccessThread)
                    {
                        // On success the left menu switches to the room list, which is reloaded so
                        // the room added by CreateNewRom appears.
                        this.mainParent.panelLeftSett.SetWhatIsActive("Room-list");
                        this.mainParent.panelLeftSett.ShowAllComponent();
                        this.mainParent.panelListRoom.ReloadListRoom();
                        this.mainParent.Enabled = true;
                    }
                    else
                    {
                        // The "(CR-TH01)" suffix marks a failure to start the background thread,
                        // as opposed to a server error.
                        var message = Utils.lg("msg_server_busy") + " (CR-TH01)";
                        this.ChangeUxLabel(this.lbl_msg_system, message, Color.Red, true);
                        this.mainParent.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while start creating room, with: " + ex.Message);
                this.ChangeUxLabel(this.lbl_msg_system, Utils.lg("msg_server_busy"), Color.Red, true);
                this.mainParent.Enabled = true;
            }
        }

        /// <summary>
        /// Start thread.
        /// </summary>
        /// <param name="_roomObj">Room object.</param>
        /// <returns>True or false.</returns>
        private bool StartThreadCreateRoom(RoomEntity _roomObj)
        {
            // start thread.
            var thread = new CreateLANThread(this.mainParent, _roomObj, Constants.timeIntervalForWaitingCheck);
            // Any exception from StartThread propagates to the catch in ExecuteCreateNewRoom.
            thread.StartThread();
            return true;
        }

        /// <summary>
        /// On change server.
        /// </summary>
        /// <param name="_selectedServerCode">Select server code.</param>
        public void ProcessChangedServer(string _selectedServerCode)
        {
            // No try here: if the lookup returns null, the next line throws to the caller. The
            // display format matches LoadCurrentData, "region (code)".
            var selectedServerObj = Models.GetServerByCode(_selectedServerCode, LogInInfor.listServersCreateLAN);
            this.txb_server.Text = selectedServerObj.regionName + " (" + selectedServerObj.serverCode + ")";
            this.selectedRegionName = selectedServerObj.regionName;
            this.selectedServerCode = _selectedServerCode;
        }

        /// <summary>
        /// Handle clidk select server.
        /// </summary>
        /// <param name="sender">Text box.</param>
        /// <param name="e">Event.</param>
        private void Lbl_select_server_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Opens the server picker modally with the create-LAN server list; ShowDialog blocks
            // until it closes.
            var formSelectServer = new FrmSelectServer(this.mainParent, string.Empty);
            formSelectServer.LoadDatas(LogInInfor.listServersCreateLAN, (int)Enums.OPTION_SELECT_SERVER.IN_CREATE_ROOM, "none");
            formSelectServer.ShowDialog();
        }

        /// <summary>
        /// Hide label error.
        /// </summary>
        /// <param name="sender">Laebl messages.</param>
        /// <param name="e">Event.</param>
        private void FocusTxbRoomName(object sender, EventArgs e)
        {
            // GotFocus and Enter are both wired, so these messages hide on either event.
            this.lbl_msg_name.Visible = false;
            this.lbl_msg_system.Visible = false;
        }

        /// <summary>
        /// Hide label error.
        /// </summary>
        /// <param name="sender">Laebl messages.</param>
        /// <param name="e">Event.</param>
        private void FocusTxbRoomPassword(object sender, EventArgs e)
        {
            // Clears the text only when it exactly equals the localized placeholder, so a real
            // password is kept.
            var textPassHolder = Utils.lg("p_holder_pass");
            if (this.txb_room_password.Text == textPassHolder)
            {
                this.txb_room_password.Text = string.Empty;
            }

            this.lbl_msg_password.Visible = false;
            this.lbl_msg_system.Visible = false;
        }

        /// <summary>
        /// Enter event.
        /// </summary>
        /// <param name="sender">Text box object.</param>
        /// <param name="e">Event.</param>
        private void EnterTxbRoomName(object sender, EventArgs e)
        {
            this.lbl_msg_name.Visible = false;
            this.lbl_msg_system.Visible = false;
        }

        /// <summary>
        /// Enter event.
        /// </summary>
        /// <param name="sender">Text box object.</param>
        /// <param name="e">Event.</param>
        private void EnterTxbRoomPassword(object sender, EventArgs e)
        {
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_system.Visible = false;
        }

        /// <summary>
        /// Chaned event.
        /// </summary>
        /// <param name="sender">Radio.</param>
        /// <param name="e">Event data.</param>
        private void Rdo_hidden_ip_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the partner radio to the opposite value. The partner's handler then writes this
            // radio's current value back, which changes nothing, so no further event is raised and
            // the chain stops. For example: hidden turns on, not-hidden is set off, and its
            // handler sets hidden to on, which it already is.
            this.rdo_not_hidden_ip.Checked = !this.rdo_hidden_ip.Checked;
        }

        /// <summary>
        /// Chaned event.
        /// </summary>
        /// <param name="sender">Radio.</param>
        /// <param name="e">Event data.</param>
        private void Rdo_not_hidden_ip_CheckedChanged(object sender, EventArgs e)
        {
            this.rdo_hidden_ip.Checked = !this.rdo_not_hidden_ip.Checked;
        }

        /// <summary>
        /// Chaned event.
        /// </summary>
        /// <param name="sender">Radio.</param>
        /// <param name="e">Event data.</param>
        private void Rdo_static_ip_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the static pair opposite, the same way as the hidden-IP pair.
            this.rdo_non_static_ip.Checked = !this.rdo_static_ip.Checked;
        }

        /// <summary>
        /// Chaned event.
        /// </summary>
        /// <param name="sender">Radio.</param>
        /// <param name="e">Event data.</param>
        private void Rdo_non_static_ip_CheckedChanged(object sender, EventArgs e)
        {
            this.rdo_static_ip.Checked = !this.rdo_non_static_ip.Checked;
        }

        /// <summary>
        /// Gen random password.
        /// </summary>
        /// <param name="sender">Lable.</param>
        /// <param name="e">Event.</param>
        private void Lbl_gen_password_Click(object sender, EventArgs e)
        {
            // Replaces the password with 8 characters drawn from Constants.charsForRandom.
            this.txb_room_password.Text = BaseUtils.RandomString(8, Constants.charsForRandom);
        }

        /// <summary>
        /// Key down event.
        /// </summary>
        /// <param name="sender"> Text box.</param>
        /// <param name="e">Event.</param>
        private void Txb_room_name_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits the form through the same disable-and-validate path as the create
            // button.
            if (e.KeyCode == Keys.Enter)
            {
                this.ProcessCreateRoom();
            }
        }

        /// <summary>
        /// Key down event.
        /// </summary>
        /// <param name="sender"> Text box.</param>
        /// <param name="e">Event.</param>
        private void Txb_room_password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.ProcessCreateRoom();
            }
        }

        /// <summary>
        /// On hỏe random gen.
        /// </summary>
        /// <param name="sender">Button.</param>
        /// <param name="e">Event.</param>
        private void Lbl_gen_password_MouseHover(object sender, EventArgs e)
        {
            // Reapplied on each hover, so the tooltip text follows the current language.
            this.toolTip_gen_random.IsBalloon = true;
            this.toolTip_gen_random.InitialDelay = 0;
            this.toolTip_gen_random.ShowAlways = false;
            this.toolTip_gen_random.SetToolTip(this.lbl_gen_password, Utils.lg("tooltip_random_create"));
        }

        /// <summary>
        /// On hỏe label select server.
        /// </summary>
        /// <param name="sender">Label.</param>
        /// <param name="e">Event.</param>
        private void Lbl_select_server_MouseHover(object sender, EventArgs e)
        {
            this.toolTip_choose_localtion.IsBalloon = true;
            this.toolTip_choose_localtion.InitialDelay = 0;
            this.toolTip_choose_localtion.ShowAlways = false;
            this.toolTip_choose_localtion.SetToolTip(this.lbl_select_server, Utils.lg("tooltip_choose_location"));
        }

        /// <summary>
        /// On chang protocol seclect.
        /// </summary>
        /// <param name="sender">Combo</param>
        /// <param name="e">Event.</param>
        private void Cbo_protocol_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A new protocol clears the chosen server and region, so the user has to pick a server
            // again.
            this.txb_server.Text = string.Empty;
            this.selectedRegionName = string.Empty;
            this.selectedServerCode = string.Empty;

            // setting feature
            var protocolItem = (ProtocolEntity)this.cbo_protocol.SelectedItem;
            // SelectionChangeCommitted fires only on user changes, not when ReloadDataProtocols
            // sets SelectedItem. That is why LoadCurrentData calls SettingFeatureByProto itself.
            var proto = protocolItem.protocolCode;
            this.SettingFeatureByProto(proto);
        }
    }
}
