/*
 * A WinForms panel that lets a signed-in user look up a room by its ID and then join it. The join
 * button works in two stages, chosen by isFound. First a press (or Enter in the ID box) posts the
 * ID to the room-lookup endpoint, builds roomObj from the JSON reply and shows the room's details.
 * A later press posts a join request built from roomObj and the typed password. A successful join
 * puts roomObj at the front of LogInInfor.listRooms, reloads the main form's room lists and opens
 * the room detail view; a room that needs approval shows a popup instead.
 */
namespace QuavoVia.UserControls
{
    #region USING_NAMESPACE
    using System;
    using System.Windows.Forms;
    using QuavoVia.Libraries;
    using System.Drawing;
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using QuavoVia.FileModels;
    using QuavoVia.Components;
    using QuavoVia.EntityModels;
    #endregion

    public partial class BoxJoinLAN : UserControl
    {
        /// <summary>
        /// Caught exceptions are written through this logger with a short tag in front of the
        /// message, so each catch block can be told apart in the log.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Join-ROOM");

        #region CONSTANTS, GLOBAL VARIABLES, CONSTRUCTOR FORM

        #region EVENT MOUSE CLICK FORM
        /// <summary>
        /// True between a mouse press and release on panel_top. panel_top_MouseMove moves the
        /// control only while this is set.
        /// </summary>
        bool Dragging = false;
        /// <summary>
        /// Where the cursor was inside panel_top when the drag began. Each move subtracts it, so
        /// the grabbed point stays under the cursor instead of the control's corner jumping to it.
        /// </summary>
        Point StartPoint = new Point(0, 0);
        /// <summary>
        /// The owning form. It supplies the UI scale factor, the connectivity check, the other
        /// popup boxes, and its own Location for the drag arithmetic.
        /// </summary>
        private MainForm mainForm;
        #endregion
        /// <summary>
        /// The room from the last successful lookup, and null until one succeeds. The join steps
        /// read its hash, password flag and fields, and the whole object is what gets added to
        /// LogInInfor.listRooms.
        /// </summary>
        private RoomEntity roomObj;

        /// <summary>
        /// Chooses what btn_join does: false runs a lookup, true runs a join. It becomes true only
        /// at the end of a successful lookup, and goes back to false in ClearData or when the ID
        /// box no longer matches roomObj.
        /// </summary>
        bool isFound = false;
        #endregion

        /// <summary>
        /// InitializeComponent must run first because every later call touches designer controls.
        /// ClearData runs last so the box opens in search mode with the info panel hidden.
        /// </summary>
        public BoxJoinLAN(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            ResizeScaleCustomComponents();
            LoadLangText();
            ClearData();
        }

        /// <summary>
        /// Every size, position and font is multiplied by the main form's scale and truncated to
        /// int. At scale 1.5 the password box becomes 402×42 at (18, 312), and the buttons keep
        /// their side-by-side layout at row 438.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            txb_ID_lan.MyFont = new Font("Segoe UI", (10F * mainForm.GetCurrentScale()), FontStyle.Regular, GraphicsUnit.Pixel);
            txb_password.MyFont = new Font("Segoe UI", (10F * mainForm.GetCurrentScale()), FontStyle.Regular, GraphicsUnit.Pixel);

            txb_password.Size = new Size((int)(268 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));
            txb_password.Location = new Point((int)(12 * mainForm.GetCurrentScale()), (int)(208 * mainForm.GetCurrentScale()));

            txb_ID_lan.Location = new Point((int)(12 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));
            txb_ID_lan.Size = new Size((int)(268 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));

            btn_cancel.Location = new Point((int)(152 * mainForm.GetCurrentScale()), (int)(292 * mainForm.GetCurrentScale()));
            btn_cancel.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));

            btn_join.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));
            btn_join.Location = new Point((int)(16 * mainForm.GetCurrentScale()), (int)(292 * mainForm.GetCurrentScale()));
        }

        #region Thread-safe cross with GUI
        /// <summary>
        /// When called from a non-UI thread, Invoke runs the assignment on the control's thread and
        /// blocks until it finishes; otherwise the text is set directly. The join code running
        /// inside Task.Run depends on this.
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _lbl.Text = _text;
                }));
            }
            else _lbl.Text = _text;
        }

        /// <summary>
        /// The same thread marshalling as SetLblText, applied to a CustomButton's caption.
        /// </summary>
        private void SetBtnText(CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _btn.Text = _text;
                }));
            }
            else _btn.Text = _text;
        }
        #endregion

        /// <summary>
        /// Puts the box back into search mode: placeholders restored, messages and room details
        /// blanked, button captioned for searching, and the info panel and password box hidden.
        /// roomObj itself is left as is, but with isFound false the join steps cannot be reached
        /// until a new lookup replaces it.
        /// </summary>
        public void ClearData()
        {
            txb_ID_lan.SetPlaceHolder(Utils.lg("placeholder_id_room"), "placeholder_id_room");
            txb_password.SetPlaceHolder(Utils.lg("placeholder_password_room"), "placeholder_password_room");
            // Focus goes to the ID box because the next expected action is typing an ID.
            txb_ID_lan.Focus();
            SetLblText(lbl_msg_id, string.Empty);
            SetLblText(lbl_msg_password, string.Empty);

            SetLblText(lbl_name, string.Empty);
            SetLblText(lbl_hidden, string.Empty);
            SetLblText(lbl_protocol, string.Empty);
            SetLblText(lbl_location, string.Empty);
            SetLblText(lbl_static, string.Empty);

            SetBtnText(btn_join, Utils.lg("btn_search_title"));
            isFound = false;
            ShowHideInfos(false);
        }

        /// <summary>
        /// Rewrites every caption from Utils.lg. Because the button caption follows isFound,
        /// running this again during join mode keeps the button's join caption instead of switching
        /// it back to search.
        /// </summary>
        public void LoadLangText()
        {
            SetLblText(lbl_title, Utils.lg("pn_left_sett_join_room"));
            txb_ID_lan.SetPlaceHolder(Utils.lg("placeholder_id_room"), "placeholder_id_room");
            txb_password.SetPlaceHolder(Utils.lg("placeholder_password_room"), "placeholder_password_room");

            SetLblText(lbl_title_basic, Utils.lg("grb_room_title"));
            SetLblText(lbl_title_name, Utils.lg("pn_changename_room_name"));
            SetLblText(lbl_title_hidden, Utils.lg("title_feature_hidden"));
            SetLblText(lbl_title_protocol, Utils.lg("protocol_room_title"));
            SetLblText(lbl_title_static, Utils.lg("title_feature_static"));
            SetLblText(lbl_title_location, Utils.lg("pn_create_room_grb_location"));

            // isFound, not the current caption, decides which localized text the button gets.
            if(isFound == false)
            {
                SetBtnText(btn_join, Utils.lg("btn_search_title"));
            }
            else
            {
                SetBtnText(btn_join, Utils.lg("btn_join_room_title"));
            }
            SetBtnText(btn_cancel, Utils.lg("status_connection_cancel"));
        }

        /// <summary>
        /// The same marshalling pattern for Enabled. Every request path disables join and cancel
        /// together at its start and re-enables both on each exit, so the user cannot fire a second
        /// request or close the box mid-request.
        /// </summary>
        private void SettingEnableBtn(System.Windows.Forms.Button _btn, bool _enable)
        {
            if (_btn.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _btn.Enabled = _enable;
                }));
            }
            else _btn.Enabled = _enable;
        }

        #region EVENT MOUSE STATUS
        /// <summary>
        /// BringToFront comes before Show so the box appears above the sibling controls on the main
        /// form. Hiding leaves all fields and roomObj untouched.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (_visible == true)
                    {
                        this.BringToFront();
                        this.Show();
                    }
                    else
                    {
                        this.Hide();
                    }
                }));
            }
            else
            {
                if (_visible == true)
                {
                    this.BringToFront();
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }
        #endregion


        /// <summary>
        /// Runs the same join steps as the join branch of btn_join_Click, but on a thread-pool
        /// thread, and reports the outcome as a Task&lt;bool&gt;. It yields true only when roomObj
        /// was inserted into listRooms. An ID mismatch, a missing password, any server or parse
        /// error, or a room needing approval all yield false. Unlike the button handler, it does
        /// not reload the main form's lists or navigate to the room.
        /// </summary>
        private Task<bool> ProcessJoinRoom()
        {
            // The source lets the method return a task at once while the background body decides
            // the result. Each exit path below calls SetResult once; a path that skipped it would
            // leave the returned task pending forever.
            TaskCompletionSource<bool> taskJoinRoom = new TaskCompletionSource<bool>();

            Task.Run(async () =>
            {
                try
                {
                    // Marks the app as busy for the whole request. Every return path and the catch
                    // block set it back to false.
                    LogInInfor.isProcessATask = true;
                    SettingEnableBtn(btn_join, false);
                    SettingEnableBtn(btn_cancel, false);

                    SetLblText(lbl_msg_id, string.Empty);
                    SetLblText(lbl_msg_password, string.Empty);

                    // The ID box is read again because the user may have edited it after the
                    // lookup. If it no longer equals the looked-up hash, the box drops back to
                    // search mode rather than joining the wrong room.
                    string hashString = txb_ID_lan.Texts.Trim().ToLower();

                    if (hashString != roomObj.hashString)
                    {
                        SetLblText(lbl_msg_id, Utils.lg(""));
                        ShowHideInfos(false);
                        SetBtnText(btn_join, Utils.lg("btn_search_title"));
                        isFound = false;
                        SettingEnableBtn(btn_join, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskJoinRoom.SetResult(false);
                        return;
                    }

                    // Removing the placeholder text turns a box that still shows its placeholder
                    // into an empty string, so the required-password check below treats it as
                    // blank.
                    string password = txb_password.Texts.Trim();
                    password = password.Replace(Utils.lg("placeholder_password_room").Trim(), "");
                    // Only rooms flagged 1 reject an empty password. For other rooms, whatever is
                    // in the box, even nothing, is sent.
                    if (roomObj.isRequiredPassword == 1)
                    {
                        if (password == null || password == "" || password == string.Empty)
                        {
                            SetLblText(lbl_msg_password, Utils.lg("room_required_password"));
                            SettingEnableBtn(btn_join, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            taskJoinRoom.SetResult(false);
                            return;
                        }
                    }


                    // The server checks the password; it does not send it to a client that is not in the room.
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["hashString"] = roomObj.hashString;
                    // The chained assignment also stores the typed password on roomObj, so the
                    // entry later inserted into listRooms carries it.
                    _data["roomPassword"] = roomObj.roomPassword = password;
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    _data["appType"] = Constants.appType.ToUpper();

                    // The reply is a string dictionary. A has_error key is treated as a failed
                    // request and shown with number 609.
                    var resultPost = await APIConnectionBase.PostData(Constants.joinRoomByHashLink, _data, Constants.timeoutPostRequest);

                    if (resultPost.ContainsKey("has_error"))
                    {
                        SetLblText(lbl_msg_id, Utils.lg("") + " (609)");
                        SettingEnableBtn(btn_join, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskJoinRoom.SetResult(false);
                        return;
                    }

                    // A missing or whitespace-only body counts as failure 610 before any JSON
                    // parsing is tried.
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        SetLblText(lbl_msg_id, Utils.lg("") + " (610)");
                        SettingEnableBtn(btn_join, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskJoinRoom.SetResult(false);
                        return;
                    }
                    string jsonResponseRoom = resultPost["jsonResponseString"];
                    var oRoom = JObject.Parse(jsonResponseRoom);
                    // error_server holds two dot-separated parts: a localization key and a number.
                    // For "key.12", Utils.lg("key") is shown followed by " (12)". Anything else,
                    // such as no dot or three parts, falls back to the default key and number 611.
                    if (oRoom.ContainsKey("error_server"))
                    {
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        string _code = "0EX00x4";
                        string _error = "611";
                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }
                        SetLblText(lbl_msg_id, Utils.lg(_code) + " (" + _error + ")");
                        SettingEnableBtn(btn_join, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskJoinRoom.SetResult(false);
                        return;
                    }

                    //ok
                    if (oRoom.ContainsKey("new_list_user_ids"))
                    {
                        // When present, the server's updated member list replaces the one stored
                        // during lookup.
                        roomObj.list_user_ids = (string)oRoom["new_list_user_ids"];
                    }

                    // A missing requiredApprove counts as 0. A value that cannot convert to int
                    // throws, and the exception ends up in the catch block as error 612.
                    int _requiredApprove = oRoom.ContainsKey("requiredApprove") ? (int)oRoom["requiredApprove"] : 0;
                    if (_requiredApprove == 1)
                    {
                        SettingEnableBtn(btn_join, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        
                        // In the approval case this box is hidden and the confirm popup is shown
                        // with MaybeCloseAuto turned off first. The room is not added to
                        // listRooms, so the result is false.
                        ShowHide(false);
                        mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("pn_left_sett_join_room"), Utils.lg("msg_success_sent_request"), 2, "");
                        taskJoinRoom.SetResult(false);
                        return;
                    }

                    // The list is created on first use. Insert(0) puts the newly joined room at
                    // the front.
                    if (LogInInfor.listRooms == null)
                    {
                        LogInInfor.listRooms = new List<RoomEntity>();
                    }
                    LogInInfor.listRooms.Insert(0, roomObj);

                    LogInInfor.isProcessATask = false;
                    taskJoinRoom.SetResult(true);
                }
                catch (Exception ex)
                {
                    // Any exception, including a JSON parse failure, is logged with tag 0ex276 and
                    // shown as 612. Buttons and the busy flag are restored and the task completes
                    // with false.
                    Utils.writeLog(logger, 0, "(0ex276) => " + ex.Message);
                    SetLblText(lbl_msg_id, Utils.lg("") + " (612)");
                    SettingEnableBtn(btn_join, true);
                    SettingEnableBtn(btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    taskJoinRoom.SetResult(false);
                }
            }).ConfigureAwait(false);

            return taskJoinRoom.Task;
        }

        /// <summary>
        /// Updates only the displayed name, and only when the given hash matches the room currently
        /// loaded here. roomObj.roomName is left unchanged.
        /// </summary>
        public void ChangedRoomName(string _hashString, string _newName)
        {
            if (roomObj != null)
            {
                if (roomObj.hashString == _hashString)
                {
                    SetLblText(lbl_name, _newName);
                }
            }
        }



        #region MAIN FUNCTIONS
        /// <summary>
        /// async void, so the button and the Enter key start it without waiting. All of its
        /// failures must therefore be handled by its own try/catch. It leaves isFound false on
        /// every failure path.
        /// </summary>
        private async void SearchRoomByID()
        {
            try
            {
                SettingEnableBtn(btn_join, false);
                SettingEnableBtn(btn_cancel, false);

                SetLblText(lbl_msg_id, string.Empty);
                SetLblText(lbl_msg_password, string.Empty);

                string hashString = txb_ID_lan.Texts.Trim().ToLower();
                // The lowercased placeholder text is removed so that an untouched box becomes ""
                // and triggers the required-ID message.
                hashString = hashString.Replace(Utils.lg("placeholder_id_room").Trim().ToLower(), "");

                Cursor.Current = Cursors.WaitCursor;
                // Connectivity is checked before the ID is validated, so with no connection the
                // user sees the no-internet message even for an empty ID.
                if (mainForm.IsInternetAvailable() == false)
                {
                    SetLblText(lbl_msg_id, Utils.lg("msg_not_internet_content"));
                    SettingEnableBtn(btn_join, true);
                    SettingEnableBtn(btn_cancel, true);
                    return;
                }

                if (hashString == null || hashString == "")
                {
                    SetLblText(lbl_msg_id, Utils.lg("room_msg_required_id"));
                    SettingEnableBtn(btn_join, true);
                    SettingEnableBtn(btn_cancel, true);
                    return;
                }

                // The lookup sends the typed hash with the session token, user email and device
                // MAC address.
                Dictionary<string, string> _data = new Dictionary<string, string>();
                _data["hashString"] = hashString;
                _data["app_token"] = Constants.tokenLoggedIn;
                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                var resultPost = await APIConnectionBase.PostData(Constants.getRoomByHashLink, _data, Constants.timeoutPostRequest);

                // The lookup uses the same three failure checks as the join, numbered 906, 907 and
                // 908.
                if (resultPost.ContainsKey("has_error"))
                {
                    SetLblText(lbl_msg_id, Utils.lg("") + " (906)");
                    SettingEnableBtn(btn_join, true);
                    SettingEnableBtn(btn_cancel, true);
                    return;
                }

                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    SetLblText(lbl_msg_id, Utils.lg("") + " (907)");
                    SettingEnableBtn(btn_join, true);
                    SettingEnableBtn(btn_cancel, true);
                    return;
                }
                string jsonResponseGetLogin = resultPost["jsonResponseString"];
                var oGetRoom = JObject.Parse(jsonResponseGetLogin);
                if (oGetRoom.ContainsKey("error_server"))
                {
                    // "key.12" shows Utils.lg("key") followed by " (12)". A value not made of
                    // exactly two parts falls back to the default key and 908.
                    string[] _arrCodes = oGetRoom["error_server"].ToString().Split('.');
                    string _code = "0EX00x4";
                    string _error = "908";
                    if (_arrCodes.Length == 2)
                    {
                        _code = _arrCodes[0];
                        _error = _arrCodes[1];
                    }
                    SetLblText(lbl_msg_id, Utils.lg(_code) + " (" + _error + ")");
                    SettingEnableBtn(btn_join, true);
                    SettingEnableBtn(btn_cancel, true);
                    return;
                }

                //ok
                roomObj = new RoomEntity()
                {
                    hashString = hashString
                };
                // roomObj has just been replaced by a new entity, so nothing from a previous
                // lookup survives. Missing string fields become "" and missing int fields 0.
                // hashString starts as the typed ID and is then overwritten by the server's value,
                // or by "" if the server omits it.
                roomObj.roomName = oGetRoom.ContainsKey("roomName") ? oGetRoom["roomName"].ToString() : "";
                roomObj.roomPassword = oGetRoom.ContainsKey("roomPassword") ? oGetRoom["roomPassword"].ToString() : "";
                roomObj.hashString = oGetRoom.ContainsKey("hashString") ? oGetRoom["hashString"].ToString() : "";
                roomObj.managerUserEmail = oGetRoom.ContainsKey("managerUserEmail") ? oGetRoom["managerUserEmail"].ToString() : "";
                roomObj.list_user_ids = oGetRoom.ContainsKey("listUserIds") ? oGetRoom["listUserIds"].ToString() : "";
                roomObj.vpnserverCode = oGetRoom.ContainsKey("vpnserverCode") ? oGetRoom["vpnserverCode"].ToString() : "";
                roomObj.serverCode = oGetRoom.ContainsKey("serverCode") ? oGetRoom["serverCode"].ToString() : "";
                roomObj.regionName = oGetRoom.ContainsKey("regionName") ? oGetRoom["regionName"].ToString() : "";
                roomObj.vpnNetwork = oGetRoom.ContainsKey("networkVpn") ? oGetRoom["networkVpn"].ToString() : "";
                roomObj.ipAddressServer = oGetRoom.ContainsKey("ipAddressServer") ? oGetRoom["ipAddressServer"].ToString() : "";
                // A room without a protocol field is treated as using the protocol stored under
                // "wg-udp" in Constants.supportProtocols.
                roomObj.vpnProtocol = oGetRoom.ContainsKey("protocol") ? oGetRoom["protocol"].ToString() : Constants.supportProtocols["wg-udp"];
                // These explicit int conversions throw on values that cannot convert to int, which
                // ends the lookup in the catch block with 909.
                roomObj.is_pending_vpn = oGetRoom.ContainsKey("is_pending_vpn") ? (int)oGetRoom["is_pending_vpn"] : 0;
                roomObj.waiting_created = oGetRoom.ContainsKey("waiting_created") ? (int)oGetRoom["waiting_created"] : 0;
                roomObj.created_lan_status = oGetRoom.ContainsKey("created_lan_status") ? (int)oGetRoom["created_lan_status"] : 0;
                roomObj.hidden_ip_address = oGetRoom.ContainsKey("hiddenIpAddress") ? (int)oGetRoom["hiddenIpAddress"] : 0;
                roomObj.static_ip_address = oGetRoom.ContainsKey("staticIpAddress") ? (int)oGetRoom["staticIpAddress"] : 0;
                roomObj.isRequiredPassword = oGetRoom.ContainsKey("isRequiredPassword") ? (int)oGetRoom["isRequiredPassword"] : 0;


                roomObj.regionCode = oGetRoom.ContainsKey("regionCode") ? oGetRoom["regionCode"].ToString() : "";
                roomObj.qrCodeBase64 = oGetRoom.ContainsKey("image_qrcode_not_pass") ? oGetRoom["image_qrcode_not_pass"].ToString() : "";

                // The three flags are parsed again with TryParse and assigned afresh. A value
                // TryParse rejects ends up as 0 here.
                int ft_hidden_ip = 0;
                if (oGetRoom.ContainsKey("hiddenIpAddress"))
                    int.TryParse(oGetRoom["hiddenIpAddress"].ToString(), out ft_hidden_ip);
                roomObj.hidden_ip_address = ft_hidden_ip;

                int ft_static_ip = 0;
                if (oGetRoom.ContainsKey("staticIpAddress"))
                    int.TryParse(oGetRoom["staticIpAddress"].ToString(), out ft_static_ip);
                roomObj.static_ip_address = ft_static_ip;

                int isRequiredPassword = 0;
                if (oGetRoom.ContainsKey("isRequiredPassword"))
                    int.TryParse(oGetRoom["isRequiredPassword"].ToString(), out isRequiredPassword);
                roomObj.isRequiredPassword = isRequiredPassword;

                // The password box is shown only for rooms that require a password, so later only
                // those rooms can receive a typed password.
                if(isRequiredPassword == 0)
                {
                    txb_password.Visible = false;
                }
                else
                {
                    txb_password.Visible = true;
                }

                
                // A room whose protocol is in exceptProtos is reported as unsupported. The box
                // stays in search mode, although roomObj already holds the new room.
                if (Constants.exceptProtos.Contains(roomObj.vpnProtocol))
                {
                    SetLblText(lbl_msg_id, Utils.lg("msg_notsupport_proto"));
                    SettingEnableBtn(btn_join, true);
                    SettingEnableBtn(btn_cancel, true);
                    return;
                }

                // A flag of 1 selects the "on" description; any other value, including 0 and
                // unparsed values, selects the "off" one.
                SetLblText(lbl_hidden, roomObj.hidden_ip_address == 1 ? Constants.featureHiddenRooms["HIDDEN_IP_DESP"] : Constants.featureHiddenRooms["NOT_HIDDEN_IP_DESP"]);
                SetLblText(lbl_static, roomObj.static_ip_address == 1 ? Constants.featureStaticIpRooms["STATIC_IP_DESP"] : Constants.featureStaticIpRooms["NOT_STATIC_IP_DESP"]);
                SetLblText(lbl_name, roomObj.roomName);
                // For example, regionName "Region A" and serverCode "S1" display as "Region A
                // (S1)".
                SetLblText(lbl_location, roomObj.regionName + " (" + roomObj.serverCode + ")");

                // When no protocol entry matches the code, lbl_protocol keeps its previous text.
                Extended.ComboBoxItem _searchEntity = Extended.ExtendModels.GetProtocolByCode(Constants.vpnProtocols, roomObj.vpnProtocol);
                if (_searchEntity != null)
                {
                    SetLblText(lbl_protocol, _searchEntity.Display);
                }

                // Switching to join mode is the last step, so any earlier failure leaves the
                // button in search mode.
                isFound = true;
                SetBtnText(btn_join, Utils.lg("btn_join_room_title"));

                // pn_infos is shown directly, not through ShowHideInfos, so the password box
                // visibility chosen above is kept.
                pn_infos.Visible = true;
                SettingEnableBtn(btn_join, true);
                SettingEnableBtn(btn_cancel, true);
            }
            catch (Exception ex)
            {
                // Logged with tag 0ex097 and shown as 909. isFound keeps its value, and the
                // buttons are re-enabled.
                Utils.writeLog(logger, 0, "(0ex097) => " + ex.Message);
                SetLblText(lbl_msg_id, Utils.lg("") + " (909)");
                SettingEnableBtn(btn_join, true);
                SettingEnableBtn(btn_cancel, true);
            }
        }

        /// <summary>
        /// The info panel and the password box are toggled together. SearchRoomByID bypasses this
        /// method when it needs them to differ.
        /// </summary>
        private void ShowHideInfos(bool _visible)
        {
            pn_infos.Visible = _visible;
            txb_password.Visible = _visible;

        }
        #endregion

        #region EVENT FOR BTN, LABEL, ..., CONTROLS
        /// <summary>
        /// Closing only hides the box. Typed text and roomObj stay for the next time it is shown.
        /// </summary>
        private void lbl_close_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        /// <summary>
        /// Dispatches on isFound. In search mode, SearchRoomByID is started without awaiting, so
        /// its errors never reach this handler's catch. In join mode, the join runs inline on the
        /// UI thread, and on success this handler also refreshes the main form and opens the room
        /// detail view.
        /// </summary>
        private async void btn_join_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The first press searches. Only after a successful lookup sets isFound does the
                // next press join.
                if (isFound == false)
                {
                    SearchRoomByID();
                }
                else
                {
                    try
                    {
                        LogInInfor.isProcessATask = true;
                        SettingEnableBtn(btn_join, false);
                        SettingEnableBtn(btn_cancel, false);

                        SetLblText(lbl_msg_id, string.Empty);
                        SetLblText(lbl_msg_password, string.Empty);

                        // The same guard as in ProcessJoinRoom: a changed ID sends the box back to
                        // search mode instead of joining.
                        string hashString = txb_ID_lan.Texts.Trim().ToLower();

                        if (hashString != roomObj.hashString)
                        {
                            SetLblText(lbl_msg_id, Utils.lg(""));
                            ShowHideInfos(false);
                            SetBtnText(btn_join, Utils.lg("btn_search_title"));
                            isFound = false;

                            SettingEnableBtn(btn_join, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }

                        // An untouched password box still shows its placeholder, so that text is
                        // removed and the result counts as empty.
                        string password = txb_password.Texts.Trim();
                        password = password.Replace(Utils.lg("placeholder_password_room").Trim(), "");
                        if (roomObj.isRequiredPassword == 1)
                        {
                            if (password == null || password == "" || password == string.Empty)
                            {
                                SetLblText(lbl_msg_password, Utils.lg("room_required_password"));
                                SettingEnableBtn(btn_join, true);
                                SettingEnableBtn(btn_cancel, true);
                                LogInInfor.isProcessATask = false;
                                return;
                            }
                        }


                        // The server checks the password; it does not send it to a client that is not in the room.
                        Dictionary<string, string> _data = new Dictionary<string, string>();
                        _data["userEmail"] = LogInInfor.userLogin.userEmail;
                        _data["hashString"] = roomObj.hashString;
                        _data["roomPassword"] = roomObj.roomPassword = password;
                        _data["app_token"] = Constants.tokenLoggedIn;
                        _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                        _data["appType"] = Constants.appType.ToUpper();

                        // Awaited on the UI thread's context, so the control updates after it run
                        // on the UI thread.
                        var resultPost = await APIConnectionBase.PostData(Constants.joinRoomByHashLink, _data, Constants.timeoutPostRequest);

                        if (resultPost.ContainsKey("has_error"))
                        {
                            SetLblText(lbl_msg_id, Utils.lg("") + " (609)");
                            SettingEnableBtn(btn_join, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }

                        if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                        {
                            SetLblText(lbl_msg_id, Utils.lg("") + " (610)");
                            SettingEnableBtn(btn_join, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }
                        string jsonResponseRoom = resultPost["jsonResponseString"];
                        var oRoom = JObject.Parse(jsonResponseRoom);
                        if (oRoom.ContainsKey("error_server"))
                        {
                            // "key.12" shows Utils.lg("key") followed by " (12)". Any other shape
                            // falls back to the default key and 611.
                            string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                            string _code = "0EX00x4";
                            string _error = "611";
                            if (_arrCodes.Length == 2)
                            {
                                _code = _arrCodes[0];
                                _error = _arrCodes[1];
                            }
                            SetLblText(lbl_msg_id, Utils.lg(_code) + " (" + _error + ")");
                            SettingEnableBtn(btn_join, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }

                        //ok
                        if(oRoom.ContainsKey("new_list_user_ids"))
                        {
                            roomObj.list_user_ids = (string)oRoom["new_list_user_ids"];
                        }

                        // A value that cannot convert to int throws and lands in the inner catch
                        // as 612.
                        int _requiredApprove = oRoom.ContainsKey("requiredApprove") ? (int)oRoom["requiredApprove"] : 0;
                        if (_requiredApprove == 1)
                        {
                            SettingEnableBtn(btn_join, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;

                            //Send request confirm room
                            ShowHide(false);
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg("pn_left_sett_join_room"), Utils.lg("msg_success_sent_request"), 2, "");
                            return;
                        }

                        // The list is created if needed, and the joined room is placed first so
                        // the reloads below pick it up at the top.
                        if (LogInInfor.listRooms == null)
                        {
                            LogInInfor.listRooms = new List<RoomEntity>();
                        }
                        LogInInfor.listRooms.Insert(0, roomObj);

                        // The main form reloads its rooms, and the tray menu reloads with argument
                        // 2 only when it exists.
                        mainForm.LoadAllRooms(false, true, true, false);
                        if (mainForm.frmTrayMenu != null)
                        {
                            mainForm.frmTrayMenu.ReloadDatas(2);
                        }
                        SettingEnableBtn(btn_join, true);
                        SettingEnableBtn(btn_cancel, true);

                        // The detail box receives roomObj before GotoDetailRoom shows it, so the
                        // view opens with the joined room's data.
                        mainForm.boxDetailRoom.LoadCurrentData(roomObj);
                        mainForm.GotoDetailRoom();
                        LogInInfor.isProcessATask = false;
                    }
                    catch (Exception ex)
                    {
                        // Join failures, including JSON parse errors and bad int conversions, are
                        // logged with tag 0ex276 and shown as 612; buttons and the busy flag are
                        // restored.
                        Utils.writeLog(logger, 0, "(0ex276) => " + ex.Message);
                        SetLblText(lbl_msg_id, Utils.lg("") + " (612)");
                        SettingEnableBtn(btn_join, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only by exceptions outside the inner try, such as setting the cursor. It
                // logs with tag 0ex205 and shows no message.
                Utils.writeLog(logger, 0, "(0ex205) => " + ex.Message);
            }
        }

        /// <summary>
        /// Cancel hides the box the same way the close label does, without resetting it.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        /// <summary>
        /// Enter in the ID box runs a lookup even in join mode. A successful lookup replaces
        /// roomObj and stays in join mode.
        /// </summary>
        private void txb_ID_lan__KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchRoomByID();
            }
        }

        /// <summary>
        /// Brings the box above its siblings when it first loads.
        /// </summary>
        private void BoxJoinLAN_Load(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        #region Panel move control
        /// <summary>
        /// Starts a drag and records the grab offset. The Invoke branch applies the same
        /// assignments on the UI thread.
        /// </summary>
        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            //Drag Script
            if (this.InvokeRequired == true)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    Dragging = true;
                    StartPoint = new Point(e.X, e.Y);
                }));
            }
            else
            {
                Dragging = true;
                StartPoint = new Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// The new Location is the cursor's screen point minus the grab offset minus the main
        /// form's location. For example, p = (530, 260), StartPoint (10, 5) and mainForm at (200,
        /// 100) give Location (320, 155).
        /// </summary>
        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            //Drag
            if (Dragging == true)
            {
                if (this.InvokeRequired == true)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        Point p = PointToScreen(e.Location);
                        Location = new Point(p.X - this.StartPoint.X - mainForm.Location.X, p.Y - this.StartPoint.Y - mainForm.Location.Y);
                    }));
                }
                else
                {
                    Point p = PointToScreen(e.Location);
                    Location = new Point(p.X - this.StartPoint.X - mainForm.Location.X, p.Y - this.StartPoint.Y - mainForm.Location.Y);
                }
            }
        }

        /// <summary>
        /// Releasing the mouse ends the drag, so later moves without a press do nothing.
        /// </summary>
        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }
        #endregion

        #endregion
    }
}
