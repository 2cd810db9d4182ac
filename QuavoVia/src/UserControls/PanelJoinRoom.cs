/*
 * Lets the user look up a room by its ID string, see the room's details, and then either join it
 * through the server or connect to it over the VPN. ProcessSearchRoom runs when Enter is pressed
 * in the ID box or the search icon is clicked. It posts the ID, fills roomObj from the JSON reply
 * and reveals the details panel. The join and connect handlers then read that roomObj, and the
 * join button stays disabled and the connect button hidden until a search finds a supported
 * protocol. Errors go to lbl_msg_system and lbl_msg_password, and navigation to other panels goes
 * through mainParent.
 */
namespace QuavoVia.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QuavoVia.EntityModels;
    using QuavoVia.Libraries;
    using NLog;
    using QuavoVia.Core;
    // json.net
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class PanelJoinRoom : UserControl
    {
        /// <summary>
        /// Owning main form, used to reach the room list, room detail and left-side panels and to
        /// start connections; set once in the constructor.
        /// </summary>
        private readonly FrmMain mainParent;
        /// <summary>
        /// Room from the last successful search, read by the join, connect, rename and language
        /// handlers; ProcessSearchRoom replaces it with a new instance rather than editing it.
        /// </summary>
        private RoomEntity roomObj;

        /// <summary>
        /// The components.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Details panel holding the room fields and the join, close and connect buttons;
        /// LoadCurrentData hides it and a successful search shows it.
        /// </summary>
        private Panel pn_infors_lan;
        private Label label3;
        private Label lbl_grv_title;
        private Label lbl_ft_static_ip;
        private Label lbl_static_title;
        private Label lbl_description;
        private Label lbl_type_title;
        private Label lbl_server;
        private Label lbl_room_name;
        private Label lbl_location_title;
        private Label lbl_name_title;
        private Label lbl_msg_password;
        private TextBox txb_room_password;
        private Label lbl_password_title;
        private Button btn_join;
        private Button btn_close;
        /// <summary>
        /// Shared error and status label for search and join; its colour is set per message, not
        /// reset between them.
        /// </summary>
        private Label lbl_msg_system;
        private TextBox txb_hashstring;
        private Label lbl_id_lan;
        private Panel pn_id_search;
        private Label lbl_search_room;
        private Label lbl_back_detail;
        /// <summary>
        /// Hidden at start and by LoadCurrentData; shown when a search finds a supported protocol
        /// or when the join reply reports the user is already in the room.
        /// </summary>
        private Button btn_connect;
        private Label lbl_protocol;
        private Label lbl_protocol_title;

        #region Init
        /// <summary>
        /// LoadLangText runs before roomObj is assigned, so on this first call the field is still
        /// null and the room-dependent branch is skipped. The constructor then hides both message
        /// labels and the connect button and sets roomObj to an empty RoomEntity, so the handlers
        /// below do not meet a null room.
        /// </summary>
        public PanelJoinRoom(FrmMain _frmMain)
        {
            this.InitializeComponent();
            this.mainParent = _frmMain;
            // update ux by language
            this.LoadLangText();
            this.lbl_msg_password.Text = "";
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_system.Text = "";
            this.lbl_msg_system.Visible = false;
            this.btn_connect.Visible = false;
            this.roomObj = new RoomEntity();
        }

        /// <summary>
        /// Sets every caption from the localized table via Utils.lg and can be called again after a
        /// language change; when a room is loaded it also rebuilds the type, static IP and protocol
        /// labels in the new language.
        /// </summary>
        public void LoadLangText()
        {
            this.lbl_protocol_title.Text = Utils.lg("protocol_room_title");
            this.lbl_password_title.Text = Utils.lg("pass_room_title");
            this.btn_join.Text = Utils.lg("btn_join_room_title");
            this.btn_close.Text = Utils.lg("btn_no_title");
            this.lbl_static_title.Text = Utils.lg("feature_static_title");
            this.lbl_type_title.Text = Utils.lg("type_room");
            this.lbl_location_title.Text = Utils.lg("pn_create_room_grb_location");
            this.lbl_name_title.Text = Utils.lg("name_room_title");
            this.lbl_grv_title.Text = Utils.lg("grb_room_title");
            this.lbl_id_lan.Text = Utils.lg("id_room_title");
            this.btn_connect.Text = Utils.lg("btn_connet_title");
            if (this.roomObj != null)
            {
                // Only the value 1 selects the HIDDEN_IP or STATIC_IP text; 0 or any other value
                // picks the NOT_ variant.
                this.lbl_description.Text = roomObj.hidden_ip_address == 1 ? Constants.featureHiddenRooms["HIDDEN_IP"] : Constants.featureHiddenRooms["NOT_HIDDEN_IP"];
                this.lbl_ft_static_ip.Text = roomObj.static_ip_address == 1 ? Constants.featureStaticIpRooms["STATIC_IP"] : Constants.featureStaticIpRooms["NOT_STATIC_IP"];
                // A protocol code not found in Constants.vpnProtocols shows the not-supported text
                // in red; the found branch leaves ForeColor as it was, and it is LoadCurrentData
                // that puts it back to ControlText.
                ProtocolEntity validProtocol = Models.GetProtocolByCode(Constants.vpnProtocols, roomObj.vpnProtocol);
                if (validProtocol != null)
                {
                    this.lbl_protocol.Text = validProtocol.protocolText;
                }
                else
                {
                    this.lbl_protocol.Text = Utils.lg("msg_notsupport_proto");
                    this.lbl_protocol.ForeColor = System.Drawing.Color.Red;
                }
            }
            this.lbl_msg_system.Visible = false;
            this.lbl_msg_password.Visible = false;
        }
        #endregion

        #region Event for page display

        /// <summary>
        /// Settings() is called only when the room list is not already in that state; then the list
        /// is reloaded and the left panel switches to Room-list. Lbl_back_detail_Click does the
        /// same steps without the Settings call.
        /// </summary>
        private void Btn_close_Click(object sender, EventArgs e)
        {
            if (!this.mainParent.panelListRoom.GetIsSetting())
            {
                this.mainParent.panelListRoom.Settings();
            }
            this.mainParent.panelListRoom.ReloadListRoom();
            this.mainParent.panelLeftSett.SetWhatIsActive("Room-list");
            this.mainParent.panelLeftSett.ShowAllComponent();
        }

        /// <summary>
        /// Resets the control for a fresh search: clears every room label and both text boxes,
        /// hides the details panel and disables join. roomObj itself is kept, so LoadLangText and
        /// ChangedRoomName still refer to the previously found room.
        /// </summary>
        public void LoadCurrentData()
        {
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_system.Visible = false;
            this.lbl_room_name.Text = "";
            this.lbl_ft_static_ip.Text = "";
            this.lbl_protocol.Text = "";
            this.lbl_protocol.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_description.Text = "";
            this.lbl_server.Text = "";
            this.txb_hashstring.Text = "";
            this.txb_hashstring.Focus();
            // reset textbox
            this.txb_room_password.Text = "";
            this.btn_connect.Visible = false;
            this.btn_join.Enabled = false;
            this.pn_infors_lan.Visible = false;
        }

        #endregion

        #region Events for textbox

        /// <summary>
        /// This and the three handlers below all hide both message labels, so any error disappears
        /// as soon as the user focuses or enters either text box.
        /// </summary>
        private void FocusTxbHashString(object sender, EventArgs e)
        {
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_system.Visible = false;
        }

        private void FocusTxbRoomPassword(object sender, EventArgs e)
        {
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_system.Visible = false;
        }

        private void EnterTxbHashString(object sender, EventArgs e)
        {
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_system.Visible = false;
        }

        private void EnterTxbRoomPassword(object sender, EventArgs e)
        {
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_system.Visible = false;
        }
        #endregion

        #region Main process
        /// <summary>
        /// Looks up the typed ID on the server and fills the details panel. Each failure shows a
        /// message and returns early, in this order: no internet, empty ID, transport error,
        /// missing or empty reply, then a server error code. Any exception, for example from
        /// JObject.Parse on malformed text or from an int cast, is only logged, and the labels stay
        /// as they were.
        /// </summary>
        private void ProcessSearchRoom()
        {
            try
            {
                // Writes the trimmed text back into the box so the user sees the exact ID that is
                // sent.
                if (this.txb_hashstring.Text != null && this.txb_hashstring.Text != "")
                {
                    this.txb_hashstring.Text = this.txb_hashstring.Text.Trim();
                }
                Cursor.Current = Cursors.WaitCursor;
                // check data
                this.lbl_msg_system.Visible = false;
                // The internet check runs before the ID is validated, so an empty box with no
                // connection reports the connection problem.
                if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
                {
                    this.lbl_msg_system.Text = Utils.lg("msg_not_internet_content");
                    this.lbl_msg_system.Visible = true;
                    return;
                }
                string hashString = this.txb_hashstring.Text.Trim();
                // Trim never returns null, so the empty test is the one that matters; an entry of
                // three spaces becomes "" and shows the required-ID message.
                if (hashString == null || hashString == "")
                {
                    this.lbl_msg_system.Text = Utils.lg("room_msg_required_id");
                    this.lbl_msg_system.ForeColor = Color.Red;
                    this.lbl_msg_system.Visible = true;
                    return;
                }
                // create temp data
                TempEntity postData = new TempEntity()
                {
                    hashString = hashString
                };
                // The three checks below all end in the generic server error: an error_content
                // key, no jsonResponseString key, or an empty jsonResponseString.
                Dictionary<string, string> response = APIConnectionBase.PostData(null, null, postData, null, Constants.getRoomByHashLink, true, "");
                if (response.ContainsKey("error_content"))
                {
                    // ocurring errors when creating data
                    this.lbl_msg_system.Text = Utils.lg("server_error_msg");
                    this.lbl_msg_system.ForeColor = Color.Red;
                    this.lbl_msg_system.Visible = true;
                    return;
                }
                if (!response.ContainsKey("jsonResponseString"))
                {
                    // ocurring errors when creating data
                    this.lbl_msg_system.Text = Utils.lg("server_error_msg");
                    this.lbl_msg_system.ForeColor = Color.Red;
                    this.lbl_msg_system.Visible = true;
                    return;
                }
                if (response["jsonResponseString"] == "")
                {
                    // ocurring errors when creating data
                    this.lbl_msg_system.Text = Utils.lg("server_error_msg");
                    this.lbl_msg_system.ForeColor = Color.Red;
                    this.lbl_msg_system.Visible = true;
                    return;
                }
                string rpString = response["jsonResponseString"];
                JObject jsonData = JObject.Parse(rpString);
                // Known room codes map to their own messages; any other code falls back to the
                // generic server error, and all of them are shown in red.
                if (jsonData.ContainsKey("error_server"))
                {
                    string errorMsg = (string)jsonData["error_server"];
                    if (errorMsg == "1GR02") // room not found
                    {
                        this.lbl_msg_system.Text = Utils.lg("msg_room_id_not_exists");
                    }
                    else if (errorMsg == "1GR03") // invalid password
                    {
                        this.lbl_msg_system.Text = Utils.lg("room_msg_invalid_password");
                    }
                    else if (errorMsg == "1GR04") // blocked
                    {
                        this.lbl_msg_system.Text = Utils.lg("msg_room_id_not_valid_by_manager");
                    }
                    else
                    {
                        this.lbl_msg_system.Text = Utils.lg("server_error_msg");
                    }
                    this.lbl_msg_system.ForeColor = Color.Red;
                    this.lbl_msg_system.Visible = true;
                    return;
                }
                // A new instance is built only after every error check has passed, so a failed
                // search leaves the previous roomObj in place.
                this.roomObj = new RoomEntity()
                {
                    hashString = hashString
                };
                this.roomObj.roomName = jsonData.ContainsKey("roomName") ? ((object)jsonData["roomName"]).ToString() : "";
                this.roomObj.roomPassword = jsonData.ContainsKey("roomPassword") ? ((object)jsonData["roomPassword"]).ToString() : "";
                // The hashString from the reply replaces the typed one and becomes "" when the key
                // is absent; ChangedRoomName matches against this value.
                this.roomObj.hashString = jsonData.ContainsKey("hashString") ? ((object)jsonData["hashString"]).ToString() : "";
                this.roomObj.managerUserEmail = jsonData.ContainsKey("managerUserEmail") ? ((object)jsonData["managerUserEmail"]).ToString() : "";
                this.roomObj.list_user_ids = jsonData.ContainsKey("listUserIds") ? ((object)jsonData["listUserIds"]).ToString() : "";
                this.roomObj.vpnserverCode = jsonData.ContainsKey("vpnserverCode") ? ((object)jsonData["vpnserverCode"]).ToString() : "";
                this.roomObj.serverCode = jsonData.ContainsKey("serverCode") ? ((object)jsonData["serverCode"]).ToString() : "";
                this.roomObj.regionName = jsonData.ContainsKey("regionName") ? ((object)jsonData["regionName"]).ToString() : "";
                this.roomObj.vpnNetwork = jsonData.ContainsKey("networkVpn") ? ((object)jsonData["networkVpn"]).ToString() : "";
                this.roomObj.ipAddressServer = jsonData.ContainsKey("ipAddressServer") ? ((object)jsonData["ipAddressServer"]).ToString() : "";
                // A missing protocol key defaults to "wg-udp", which is then looked up like any
                // other code.
                this.roomObj.vpnProtocol = jsonData.ContainsKey("protocol") ? ((object)jsonData["protocol"]).ToString() : "wg-udp";
                this.roomObj.is_pending_vpn = jsonData.ContainsKey("is_pending_vpn") ? (int)jsonData["is_pending_vpn"] : 0;
                this.roomObj.waiting_created = jsonData.ContainsKey("waiting_created") ? (int)jsonData["waiting_created"] : 0;
                this.roomObj.created_lan_status = jsonData.ContainsKey("created_lan_status") ? (int)jsonData["created_lan_status"] : 0;
                this.roomObj.hidden_ip_address = jsonData.ContainsKey("hiddenIpAddress") ? (int)jsonData["hiddenIpAddress"] : 0;
                this.roomObj.static_ip_address = jsonData.ContainsKey("staticIpAddress") ? (int)jsonData["staticIpAddress"] : 0;
                this.roomObj.isRequiredPassword = jsonData.ContainsKey("isRequiredPassword") ? (int)jsonData["isRequiredPassword"] : 0;
                this.roomObj.regionCode = jsonData.ContainsKey("regionCode") ? ((object)jsonData["regionCode"]).ToString() : "";

                // The three flags are read again from each token's string form with int.TryParse,
                // overwriting the direct casts above; "1" gives 1, and text that does not parse
                // gives 0.
                int hiddenip = 0;
                if (jsonData.ContainsKey("hiddenIpAddress")) int.TryParse(((object)jsonData["hiddenIpAddress"]).ToString(), out hiddenip);
                this.roomObj.hidden_ip_address = hiddenip;
                int staticip = 0;
                if (jsonData.ContainsKey("staticIpAddress")) int.TryParse(((object)jsonData["staticIpAddress"]).ToString(), out staticip);
                this.roomObj.static_ip_address = staticip;
                int isPassword = 0;
                if (jsonData.ContainsKey("isRequiredPassword")) int.TryParse(((object)jsonData["isRequiredPassword"]).ToString(), out isPassword);
                this.roomObj.isRequiredPassword = isPassword;

                this.lbl_description.Text = this.roomObj.hidden_ip_address == 1 ? Constants.featureHiddenRooms["HIDDEN_IP"] : Constants.featureHiddenRooms["NOT_HIDDEN_IP"];
                this.lbl_ft_static_ip.Text = this.roomObj.static_ip_address == 1 ? Constants.featureStaticIpRooms["STATIC_IP"] : Constants.featureStaticIpRooms["NOT_STATIC_IP"];
                this.lbl_room_name.Text = this.roomObj.roomName;
                // For example, regionName "Tokyo" and serverCode "JP1" display as "Tokyo (JP1)".
                this.lbl_server.Text = this.roomObj.regionName + " (" + this.roomObj.serverCode + ")";
                // The password row is hidden only when the flag is 0; the join and connect
                // handlers demand a password only when it equals 1.
                if (this.roomObj.isRequiredPassword == 0)
                {
                    this.lbl_password_title.Visible = false;
                    this.lbl_msg_password.Visible = false;
                    this.txb_room_password.Visible = false;
                }
                else
                {
                    this.lbl_password_title.Visible = true;
                    this.lbl_msg_password.Visible = true;
                    this.lbl_msg_password.Text = "";
                    this.txb_room_password.Visible = true;
                }
                // Join is enabled and connect shown only when the protocol code is found in
                // Constants.vpnProtocols; otherwise both stay in the state LoadCurrentData left
                // them.
                ProtocolEntity validProtocol = Models.GetProtocolByCode(Constants.vpnProtocols, this.roomObj.vpnProtocol);
                if (validProtocol != null)
                {
                    this.lbl_protocol.Text = validProtocol.protocolText;
                    this.btn_join.Enabled = true;
                    this.btn_connect.Visible = true;
                }
                // A code listed in Constants.exceptProtos replaces the protocol text with the red
                // not-supported message; this step changes only the label, not the buttons.
                if (Constants.exceptProtos.Contains(this.roomObj.vpnProtocol))
                {
                    this.lbl_protocol.Text = Utils.lg("msg_notsupport_proto");
                    this.lbl_protocol.ForeColor = System.Drawing.Color.Red;
                }
                this.pn_infors_lan.Visible = true;
            }
            catch (Exception e)
            {
                Utils.writeLog(logger, 0, "Error while search room with: " + e.Message);
            }
        }
        /// <summary>
        /// Called when a room is renamed elsewhere; the label changes only if the displayed room
        /// has the same hashString, so renames of other rooms are ignored.
        /// </summary>
        public void ChangedRoomName(string _hashString, string _newName)
        {
            if (this.roomObj != null && this.roomObj.hashString == _hashString)
            {
                this.lbl_room_name.Text = _newName;
            }
        }

        /// <summary>
        /// Sets text, colour and visibility of a message label in one call; the join and connect
        /// handlers use it for every message they show.
        /// </summary>
        private void ChangeUxLabel(Label _label, string _text, Color _color, bool _isVisiable)
        {
            _label.Text = _text;
            _label.ForeColor = _color;
            _label.Visible = _isVisiable;
        }
        /// <summary>
        /// Joins the searched room through the server. The button is disabled while the request
        /// runs and enabled again on the empty-password, transport-error, exception and success
        /// paths. On success the room is added to the client's list and the detail panel opens for
        /// it.
        /// </summary>
        private void Btn_join_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.btn_join.Enabled = false;
                this.lbl_msg_password.Visible = false;
                // check room password
                string roomPassword = this.txb_room_password.Text.Trim();
                // Only the value 1 requires a non-empty password here; the value itself is checked
                // by the server.
                if (this.roomObj.isRequiredPassword == 1)
                {
                    if (roomPassword == null || roomPassword == "" || roomPassword == string.Empty)
                    {
                        this.ChangeUxLabel(this.lbl_msg_password, Utils.lg("room_required_password"), Color.Red, true);
                        this.btn_join.Enabled = true;
                        return;
                    }
                }
                // create temp data; the server checks the password
                TempEntity postData = new TempEntity()
                {
                    userEmail = LogInInfor.userLogin.userEmail,
                    hashString = this.roomObj.hashString,
                    roomPassword = roomPassword,
                };
                Dictionary<string, string> response = APIConnectionBase.PostData(null, null, postData, null, Constants.joinRoomByHashLink, false, "");
                if (response.ContainsKey("error_content"))
                {
                    // ocurring errors when creating data
                    this.ChangeUxLabel(this.lbl_msg_system, Utils.lg("server_error_msg"), Color.Red, true);
                    this.btn_join.Enabled = true;
                    return;
                }
                if (!response.ContainsKey("jsonResponseString"))
                {
                    // ocurring errors when creating data
                    this.ChangeUxLabel(this.lbl_msg_system, Utils.lg("server_error_msg"), Color.Red, true);
                    this.btn_join.Enabled = true;
                    return;
                }
                string rpString = response["jsonResponseString"];
                JObject jsonData = JObject.Parse(rpString);
                // Known join codes pick their own message, and the deleted-room message is
                // prefixed with the room name; unknown codes keep the generic server error set
                // just above.
                if (jsonData.ContainsKey("error_server"))
                {
                    string lbl_content = Utils.lg("server_error_msg");
                    string errorMsg = (string)jsonData["error_server"];
                    if (errorMsg == "1JRR02") // invalid user
                    {
                        lbl_content = Utils.lg("msg_invalid_user");
                    }
                    else if (errorMsg == "1JRR03") // The room has been deleted
                    {
                        lbl_content = this.roomObj.roomName + " " + Utils.lg("msg_required_disconn_by_delete_room1");
                    }
                    else if (errorMsg == "1JRR04")
                    {
                        lbl_content = Utils.lg("msg_account_created_lan_notvalid");
                    }
                    this.ChangeUxLabel(this.lbl_msg_system, lbl_content, Color.Red, true);
                    return;
                }
                // The reply says the user is already a member, so instead of joining again the
                // connect button is shown to let the user go straight to the VPN connection.
                if (jsonData.ContainsKey("exists_in_room"))
                {
                    this.ChangeUxLabel(this.lbl_msg_system, Utils.lg("msg_you_are_exists_lan"), Color.Red, true);
                    this.btn_connect.Visible = true;
                    return;
                }
                // check list ids here
                if (jsonData.ContainsKey("new_list_user_ids"))
                {
                    this.roomObj.list_user_ids = (string)jsonData["new_list_user_ids"];
                }
                // add new item to list room in client
                LogInInfor.listRooms.Add(this.roomObj);
                this.mainParent.LoadAllRooms(false, true, true, false, false);
                this.mainParent.Enabled = true;
                this.btn_join.Enabled = true;
                this.mainParent.panelDetailRoom.LoadCurrentData(this.roomObj);
                this.mainParent.panelLeftSett.SetWhatIsActive("Room-detail");
                this.mainParent.panelLeftSett.ShowAllComponent();
            }
            catch (Exception error)
            {
                Utils.writeLog(logger, 0, "Error while join room with: " + error.Message);
                this.ChangeUxLabel(this.lbl_msg_system, Utils.lg("server_error_msg"), Color.Red, true);
                this.btn_join.Enabled = true;
            }
        }

        /// <summary>
        /// Only the Return key starts a search; other keys go on to the text box as usual.
        /// </summary>
        private void Txb_hashstring_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.ProcessSearchRoom();
            }
        }

        private void Lbl_search_room_Click(object sender, EventArgs e)
        {
            this.ProcessSearchRoom();
        }

        /// <summary>
        /// Goes back to the room list without the Settings step that Btn_close_Click adds.
        /// </summary>
        private void Lbl_back_detail_Click(object sender, EventArgs e)
        {
            this.mainParent.panelListRoom.ReloadListRoom();
            this.mainParent.panelLeftSett.SetWhatIsActive("Room-list");
            this.mainParent.panelLeftSett.ShowAllComponent();
        }

        #endregion

        /// <summary>
        /// Connects to the searched room over the VPN. The checks run in this order: the password
        /// is compared locally, internet access is tested, and the internet-kill setting is
        /// considered. Only when that setting does not apply does the control switch to the main
        /// screens and start the connection. Exceptions are only logged.
        /// </summary>
        private void Btn_connect_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // check data
                this.lbl_msg_password.Visible = false;
                // check room password
                string roomPassword = this.txb_room_password.Text.Trim();
                if (this.roomObj.isRequiredPassword == 1)
                {
                    if (roomPassword == null || roomPassword == "" || roomPassword == string.Empty)
                    {
                        this.ChangeUxLabel(this.lbl_msg_password, Utils.lg("room_required_password"), Color.Red, true);
                        return;
                    }
                    // The comparison ignores case and uses the password that came with the search
                    // reply; "Abc" matches "aBC".
                    if (roomPassword.ToLower() != this.roomObj.roomPassword.ToLower())
                    {
                        this.ChangeUxLabel(this.lbl_msg_password, Utils.lg("room_error_password"), Color.Red, true);
                        return;
                    }
                }
                // check internet connection first
                if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
                {
                    string status = Utils.lg("lbl_status_connn_not_connect");
                    string title = Utils.lg("msg_connect_via_room");
                    Utils.Popup(this.mainParent, status, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // check setting kill internet
                if (LogInInfor.userSetting.InternetKill == 1 && this.roomObj.hidden_ip_address == 0)
                {
                    DialogResult dlg = Utils.Popup(this.mainParent, Utils.lg("dialog_alert_expose_room"), Utils.lg("msg_connect_via_room"), MessageBoxButtons.YesNo);
                    if (dlg == DialogResult.Yes)
                    {
                        this.mainParent.panelLeftSett.SetWhatIsActive("Connection");
                        this.mainParent.panelLeftSett.ShowAllComponent();
                    }
                    else if (dlg == DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    // load current box main
                    this.mainParent.ShowMainScreens();
                    // The main screens are shown and this control and the left panel are hidden
                    // before the in-progress check, so if a connection is already underway the
                    // screens still switch, but no new connection is started.
                    this.mainParent.panelLeftSett.Hide();
                    this.Hide();
                    // check is connecting
                    if (this.mainParent.GetIsConnectingValue())
                    {
                        return;
                    }
                    // update status connect via room
                    LogInInfor.connectionInfosTemp.connectViaRoom = true;
                    // The gateway is derived from the room's VPN network; this value, the room and
                    // the connectViaRoom flag are stored in LogInInfor.connectionInfosTemp before
                    // EstablishNewConnection is called.
                    LogInInfor.connectionInfosTemp.ipGateway = BaseUtils.GetGetwayIpByNetworkIP(this.roomObj.vpnNetwork);
                    LogInInfor.connectionInfosTemp.roomObj = this.roomObj;
                    this.mainParent.EstablishNewConnection(false, false);
                }
            }
            catch (Exception error)
            {
                Utils.writeLog(logger, 0, "Error while connect from detail-lan: " + error.Message);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only when it
            // exists; base.Dispose always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pn_infors_lan = new System.Windows.Forms.Panel();
            this.btn_connect = new System.Windows.Forms.Button();
            this.lbl_msg_password = new System.Windows.Forms.Label();
            this.txb_room_password = new System.Windows.Forms.TextBox();
            this.lbl_password_title = new System.Windows.Forms.Label();
            this.btn_join = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.lbl_ft_static_ip = new System.Windows.Forms.Label();
            this.lbl_static_title = new System.Windows.Forms.Label();
            this.lbl_description = new System.Windows.Forms.Label();
            this.lbl_type_title = new System.Windows.Forms.Label();
            this.lbl_server = new System.Windows.Forms.Label();
            this.lbl_room_name = new System.Windows.Forms.Label();
            this.lbl_location_title = new System.Windows.Forms.Label();
            this.lbl_name_title = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_grv_title = new System.Windows.Forms.Label();
            this.lbl_msg_system = new System.Windows.Forms.Label();
            this.txb_hashstring = new System.Windows.Forms.TextBox();
            this.lbl_id_lan = new System.Windows.Forms.Label();
            this.pn_id_search = new System.Windows.Forms.Panel();
            this.lbl_search_room = new System.Windows.Forms.Label();
            this.lbl_back_detail = new System.Windows.Forms.Label();
            this.lbl_protocol = new System.Windows.Forms.Label();
            this.lbl_protocol_title = new System.Windows.Forms.Label();
            this.pn_infors_lan.SuspendLayout();
            this.pn_id_search.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_infors_lan
            // 
            this.pn_infors_lan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_infors_lan.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pn_infors_lan.Controls.Add(this.lbl_protocol);
            this.pn_infors_lan.Controls.Add(this.lbl_protocol_title);
            this.pn_infors_lan.Controls.Add(this.btn_connect);
            this.pn_infors_lan.Controls.Add(this.lbl_msg_password);
            this.pn_infors_lan.Controls.Add(this.txb_room_password);
            this.pn_infors_lan.Controls.Add(this.lbl_password_title);
            this.pn_infors_lan.Controls.Add(this.btn_join);
            this.pn_infors_lan.Controls.Add(this.btn_close);
            this.pn_infors_lan.Controls.Add(this.lbl_ft_static_ip);
            this.pn_infors_lan.Controls.Add(this.lbl_static_title);
            this.pn_infors_lan.Controls.Add(this.lbl_description);
            this.pn_infors_lan.Controls.Add(this.lbl_type_title);
            this.pn_infors_lan.Controls.Add(this.lbl_server);
            this.pn_infors_lan.Controls.Add(this.lbl_room_name);
            this.pn_infors_lan.Controls.Add(this.lbl_location_title);
            this.pn_infors_lan.Controls.Add(this.lbl_name_title);
            this.pn_infors_lan.Controls.Add(this.label3);
            this.pn_infors_lan.Controls.Add(this.lbl_grv_title);
            this.pn_infors_lan.Location = new System.Drawing.Point(21, 87);
            this.pn_infors_lan.Name = "pn_infors_lan";
            this.pn_infors_lan.Size = new System.Drawing.Size(619, 353);
            this.pn_infors_lan.TabIndex = 68;
            // 
            // btn_connect
            // 
            this.btn_connect.BackColor = System.Drawing.Color.RoyalBlue;
            this.btn_connect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_connect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_connect.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_connect.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_connect.Location = new System.Drawing.Point(410, 299);
            this.btn_connect.Margin = new System.Windows.Forms.Padding(2);
            this.btn_connect.Name = "btn_connect";
            this.btn_connect.Size = new System.Drawing.Size(113, 33);
            this.btn_connect.TabIndex = 72;
            this.btn_connect.Text = "Connect";
            this.btn_connect.UseVisualStyleBackColor = false;
            this.btn_connect.Click += new System.EventHandler(this.Btn_connect_Click);
            // 
            // lbl_msg_password
            // 
            this.lbl_msg_password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_msg_password.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_msg_password.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_msg_password.Location = new System.Drawing.Point(109, 253);
            this.lbl_msg_password.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_password.Name = "lbl_msg_password";
            this.lbl_msg_password.Size = new System.Drawing.Size(495, 24);
            this.lbl_msg_password.TabIndex = 66;
            this.lbl_msg_password.Text = "Validating password";
            // 
            // txb_room_password
            // 
            this.txb_room_password.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txb_room_password.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_room_password.Location = new System.Drawing.Point(109, 225);
            this.txb_room_password.Margin = new System.Windows.Forms.Padding(2);
            this.txb_room_password.Name = "txb_room_password";
            this.txb_room_password.PasswordChar = '*';
            this.txb_room_password.Size = new System.Drawing.Size(173, 26);
            this.txb_room_password.TabIndex = 69;
            this.txb_room_password.Enter += new System.EventHandler(this.EnterTxbRoomPassword);
            this.txb_room_password.GotFocus += new System.EventHandler(this.FocusTxbRoomPassword);
            // 
            // lbl_password_title
            // 
            this.lbl_password_title.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_password_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_password_title.Location = new System.Drawing.Point(10, 228);
            this.lbl_password_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_password_title.Name = "lbl_password_title";
            this.lbl_password_title.Size = new System.Drawing.Size(96, 24);
            this.lbl_password_title.TabIndex = 62;
            this.lbl_password_title.Text = "Password:";
            this.lbl_password_title.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btn_join
            // 
            this.btn_join.BackColor = System.Drawing.Color.SteelBlue;
            this.btn_join.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_join.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_join.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_join.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_join.Location = new System.Drawing.Point(81, 299);
            this.btn_join.Margin = new System.Windows.Forms.Padding(2);
            this.btn_join.Name = "btn_join";
            this.btn_join.Size = new System.Drawing.Size(147, 33);
            this.btn_join.TabIndex = 70;
            this.btn_join.Text = "OK, Join LAN";
            this.btn_join.UseVisualStyleBackColor = false;
            this.btn_join.Click += new System.EventHandler(this.Btn_join_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.SlateGray;
            this.btn_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_close.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_close.Location = new System.Drawing.Point(237, 299);
            this.btn_close.Margin = new System.Windows.Forms.Padding(2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(164, 33);
            this.btn_close.TabIndex = 71;
            this.btn_close.Text = "Không, đóng cửa sổ";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.Btn_close_Click);
            // 
            // lbl_ft_static_ip
            // 
            this.lbl_ft_static_ip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_ft_static_ip.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_ft_static_ip.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ft_static_ip.Location = new System.Drawing.Point(109, 164);
            this.lbl_ft_static_ip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_ft_static_ip.Name = "lbl_ft_static_ip";
            this.lbl_ft_static_ip.Size = new System.Drawing.Size(495, 24);
            this.lbl_ft_static_ip.TabIndex = 61;
            // 
            // lbl_static_title
            // 
            this.lbl_static_title.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_static_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_static_title.Location = new System.Drawing.Point(10, 164);
            this.lbl_static_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_static_title.Name = "lbl_static_title";
            this.lbl_static_title.Size = new System.Drawing.Size(96, 24);
            this.lbl_static_title.TabIndex = 60;
            this.lbl_static_title.Text = "Static IP:";
            this.lbl_static_title.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_description
            // 
            this.lbl_description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_description.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_description.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_description.Location = new System.Drawing.Point(109, 133);
            this.lbl_description.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_description.Name = "lbl_description";
            this.lbl_description.Size = new System.Drawing.Size(495, 24);
            this.lbl_description.TabIndex = 59;
            // 
            // lbl_type_title
            // 
            this.lbl_type_title.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_type_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_type_title.Location = new System.Drawing.Point(10, 133);
            this.lbl_type_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_type_title.Name = "lbl_type_title";
            this.lbl_type_title.Size = new System.Drawing.Size(96, 24);
            this.lbl_type_title.TabIndex = 58;
            this.lbl_type_title.Text = "Type:";
            this.lbl_type_title.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_server
            // 
            this.lbl_server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_server.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_server.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_server.Location = new System.Drawing.Point(109, 100);
            this.lbl_server.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_server.Name = "lbl_server";
            this.lbl_server.Size = new System.Drawing.Size(495, 24);
            this.lbl_server.TabIndex = 57;
            // 
            // lbl_room_name
            // 
            this.lbl_room_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_room_name.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_room_name.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_room_name.Location = new System.Drawing.Point(112, 65);
            this.lbl_room_name.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_room_name.Name = "lbl_room_name";
            this.lbl_room_name.Size = new System.Drawing.Size(492, 24);
            this.lbl_room_name.TabIndex = 56;
            // 
            // lbl_location_title
            // 
            this.lbl_location_title.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_location_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_location_title.Location = new System.Drawing.Point(10, 100);
            this.lbl_location_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_location_title.Name = "lbl_location_title";
            this.lbl_location_title.Size = new System.Drawing.Size(96, 24);
            this.lbl_location_title.TabIndex = 55;
            this.lbl_location_title.Text = "Location:";
            this.lbl_location_title.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_name_title
            // 
            this.lbl_name_title.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_name_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_name_title.Location = new System.Drawing.Point(10, 65);
            this.lbl_name_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_name_title.Name = "lbl_name_title";
            this.lbl_name_title.Size = new System.Drawing.Size(96, 24);
            this.lbl_name_title.TabIndex = 54;
            this.lbl_name_title.Text = "Name:";
            this.lbl_name_title.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(162, 2);
            this.label3.TabIndex = 51;
            // 
            // lbl_grv_title
            // 
            this.lbl_grv_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_grv_title.Location = new System.Drawing.Point(10, 4);
            this.lbl_grv_title.Name = "lbl_grv_title";
            this.lbl_grv_title.Size = new System.Drawing.Size(211, 25);
            this.lbl_grv_title.TabIndex = 50;
            this.lbl_grv_title.Text = "Basic informations";
            // 
            // lbl_msg_system
            // 
            this.lbl_msg_system.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_msg_system.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_msg_system.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_msg_system.Location = new System.Drawing.Point(130, 14);
            this.lbl_msg_system.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_system.Name = "lbl_msg_system";
            this.lbl_msg_system.Size = new System.Drawing.Size(495, 24);
            this.lbl_msg_system.TabIndex = 41;
            this.lbl_msg_system.Text = "Message system";
            this.lbl_msg_system.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txb_hashstring
            // 
            this.txb_hashstring.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txb_hashstring.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_hashstring.Location = new System.Drawing.Point(109, 2);
            this.txb_hashstring.Margin = new System.Windows.Forms.Padding(2);
            this.txb_hashstring.Name = "txb_hashstring";
            this.txb_hashstring.Size = new System.Drawing.Size(193, 26);
            this.txb_hashstring.TabIndex = 40;
            this.txb_hashstring.Enter += new System.EventHandler(this.EnterTxbHashString);
            this.txb_hashstring.GotFocus += new System.EventHandler(this.FocusTxbHashString);
            this.txb_hashstring.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txb_hashstring_KeyDown);
            // 
            // lbl_id_lan
            // 
            this.lbl_id_lan.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_id_lan.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_id_lan.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_id_lan.Location = new System.Drawing.Point(0, 0);
            this.lbl_id_lan.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_id_lan.Name = "lbl_id_lan";
            this.lbl_id_lan.Size = new System.Drawing.Size(106, 30);
            this.lbl_id_lan.TabIndex = 39;
            this.lbl_id_lan.Text = "ID of LAN:";
            this.lbl_id_lan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pn_id_search
            // 
            this.pn_id_search.Controls.Add(this.lbl_search_room);
            this.pn_id_search.Controls.Add(this.lbl_id_lan);
            this.pn_id_search.Controls.Add(this.txb_hashstring);
            this.pn_id_search.Location = new System.Drawing.Point(21, 41);
            this.pn_id_search.Name = "pn_id_search";
            this.pn_id_search.Size = new System.Drawing.Size(343, 30);
            this.pn_id_search.TabIndex = 67;
            // 
            // lbl_search_room
            // 
            this.lbl_search_room.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_search_room.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_search_room.Image = global::QuavoVia.Properties.Resources.search_24_;
            this.lbl_search_room.Location = new System.Drawing.Point(306, 0);
            this.lbl_search_room.Name = "lbl_search_room";
            this.lbl_search_room.Size = new System.Drawing.Size(37, 30);
            this.lbl_search_room.TabIndex = 60;
            this.lbl_search_room.Click += new System.EventHandler(this.Lbl_search_room_Click);
            // 
            // lbl_back_detail
            // 
            this.lbl_back_detail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_back_detail.Image = global::QuavoVia.Properties.Resources.back_16;
            this.lbl_back_detail.Location = new System.Drawing.Point(12, 7);
            this.lbl_back_detail.Name = "lbl_back_detail";
            this.lbl_back_detail.Size = new System.Drawing.Size(28, 27);
            this.lbl_back_detail.TabIndex = 68;
            this.lbl_back_detail.Click += new System.EventHandler(this.Lbl_back_detail_Click);
            // 
            // lbl_protocol
            // 
            this.lbl_protocol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_protocol.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_protocol.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_protocol.Location = new System.Drawing.Point(109, 195);
            this.lbl_protocol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_protocol.Name = "lbl_protocol";
            this.lbl_protocol.Size = new System.Drawing.Size(495, 24);
            this.lbl_protocol.TabIndex = 74;
            // 
            // lbl_protocol_title
            // 
            this.lbl_protocol_title.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_protocol_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_protocol_title.Location = new System.Drawing.Point(10, 195);
            this.lbl_protocol_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_protocol_title.Name = "lbl_protocol_title";
            this.lbl_protocol_title.Size = new System.Drawing.Size(96, 24);
            this.lbl_protocol_title.TabIndex = 73;
            this.lbl_protocol_title.Text = "Protocol:";
            this.lbl_protocol_title.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PanelJoinRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.lbl_back_detail);
            this.Controls.Add(this.pn_id_search);
            this.Controls.Add(this.lbl_msg_system);
            this.Controls.Add(this.pn_infors_lan);
            this.Name = "PanelJoinRoom";
            this.Size = new System.Drawing.Size(661, 555);
            this.pn_infors_lan.ResumeLayout(false);
            this.pn_infors_lan.PerformLayout();
            this.pn_id_search.ResumeLayout(false);
            this.pn_id_search.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Log file configure with NLog Libs
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly NLog.Logger logger = LogManager.GetLogger("PN-ROOM");
        #endregion
    }
}
