/*
 * A user control holding the form for creating a LAN room: name, optional password, protocol,
 * server location, and two radio pairs for IP hiding and static IP. Submitting checks the internet
 * connection, builds a RoomEntity from the inputs, validates it, and puts a pending copy at the
 * top of LogInInfor.listRooms before switching to the room list. ExecuteCreateNewRoom then posts
 * the room to the API on a worker task and either updates the pending entry with the server's hash
 * and starts a CreateLANThread, or removes the entry by its hash and shows a popup. Error banners
 * and field messages store localization keys rather than text, so LoadLangText can translate them
 * again when the language changes.
 */
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Extended;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using QuavoVia.Validations;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class BoxCreateRoom : UserControl
    {
        /// <summary>
        /// A single logger is shared by every instance; each catch block writes a distinct tag so a
        /// log line can be traced to the method that failed.
        /// </summary>
        private static readonly NLog.Logger logger = LogManager.GetLogger("CREATE-ROOM");

        /// <summary>
        /// The host form, used for the display scale, the internet check, and the sibling boxes
        /// (menu, room list, server picker, confirmation popup) that this control drives.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Maps a message label's name to the localization key last shown in it; LoadLangText
        /// translates again only the labels that have an entry here.
        /// </summary>
        private Dictionary<string, string> keyTextError = new Dictionary<string, string>();
        /// <summary>
        /// Protocol value given to the combo box when the user setting has no protocol; only its
        /// Value is read.
        /// </summary>
        private ComboBoxItem defaultSelectedProto = new ComboBoxItem("wg-udp", "Wireguard");

        /// <summary>
        /// The server code and region chosen through the location picker or a preset server; empty
        /// means nothing chosen, and ProcessCreateRoom then leaves serverCode and regionName unset
        /// for the validator to report.
        /// </summary>
        private string selectedServerCode = string.Empty;
        private string selectedRegionName = string.Empty;
        /// <summary>
        /// Localization keys behind the error banner's text and its button title, kept so the
        /// banner can be translated again and so btn_retry_Click can tell which kind of error is
        /// shown.
        /// </summary>
        private string keyError = string.Empty;
        private string keyBtnError = string.Empty;

        /// <summary>
        /// Constructs the control with the designer layout, rescales it for the host form's scale,
        /// hides all field messages and the error banner, then applies localized text.
        /// ResizeScaleCustomComponents reads mainForm, so mainForm must be assigned before it runs.
        /// </summary>
        public BoxCreateRoom(MainForm _mainForm)
        {
            InitializeComponent();

            this.mainForm = _mainForm;

            this.ResizeScaleCustomComponents();

            this.setLblVisiable(this.lbl_msg_name, false);
            this.setLblVisiable(this.lbl_mg_password, false);
            this.setLblVisiable(this.lbl_msg_location, false);

            this.pn_error.Visible = false;

            LoadLangText();
        }

        /// <summary>
        /// Multiplies each hard-coded designer size and position by the host form's scale factor,
        /// and the int casts truncate. For example, at scale 1.25 the text box width 307 becomes
        /// 383 (383.75 truncated) and its height 28 becomes 35. The right-hand icons are set to
        /// 12×12 scaled, and the custom controls get a 10px font scaled the same way. Only the
        /// custom controls and the form size are handled here; the plain labels keep their designer
        /// geometry.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            txb_location.SizeRightImage = new Size((int)(12 * mainForm.GetCurrentScale()), (int)(12 * mainForm.GetCurrentScale()));

            txb_password.SizeRightImage = new Size((int)(12 * mainForm.GetCurrentScale()), (int)(12 * mainForm.GetCurrentScale()));

            txb_location.MyFont = new Font("Segoe UI", (10f * mainForm.GetCurrentScale()), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

            cbo_protocol.MyFont = new Font("Segoe UI", (10f * mainForm.GetCurrentScale()), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

            txb_name.MyFont = new Font("Segoe UI", (10f * mainForm.GetCurrentScale()), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

            txb_password.MyFont = new Font("Segoe UI", (10f * mainForm.GetCurrentScale()), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

            this.Size = new Size((int)(655 * mainForm.GetCurrentScale()), (int)(475 * mainForm.GetCurrentScale()));

            this.txb_location.Size = new Size((int)(307 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));

            this.txb_location.Location = new Point((int)(12 * mainForm.GetCurrentScale()), (int)(246 * mainForm.GetCurrentScale()));

            this.rbo_hidden.Size = new Size((int)(15 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));

            this.rbo_hidden.Location = new Point((int)(7 * mainForm.GetCurrentScale()), (int)(25 * mainForm.GetCurrentScale()));

            this.cbo_protocol.Location = new Point((int)(15 * mainForm.GetCurrentScale()), (int)(198 * mainForm.GetCurrentScale()));
            this.cbo_protocol.Size = new Size((int)(182 * mainForm.GetCurrentScale()), (int)(20 * mainForm.GetCurrentScale()));

            this.txb_password.Location = new Point((int)(12 * mainForm.GetCurrentScale()), (int)(136 * mainForm.GetCurrentScale()));
            this.txb_password.Size = new Size((int)(307 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));

            this.txb_name.Location = new Point((int)(12 * mainForm.GetCurrentScale()), (int)(78 * mainForm.GetCurrentScale()));
            this.txb_name.Size = new Size((int)(307 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));

            this.rbo_exposed.Size = new Size((int)(15 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));

            this.rbo_exposed.Location = new Point((int)(7 * mainForm.GetCurrentScale()), (int)(6 * mainForm.GetCurrentScale()));

            this.rbo_dynamicip.Location = new Point((int)(7 * mainForm.GetCurrentScale()), (int)(22 * mainForm.GetCurrentScale()));

            this.rbo_dynamicip.Size = new Size((int)(15 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));

            this.rbo_staticip.Location = new Point((int)(7 * mainForm.GetCurrentScale()), (int)(3 * mainForm.GetCurrentScale()));

            this.rbo_staticip.Size = new Size((int)(15 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));

            this.btn_cancel.Location = new Point((int)(150 * mainForm.GetCurrentScale()), (int)(422 * mainForm.GetCurrentScale()));
            this.btn_cancel.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));

            this.btn_create.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));
            this.btn_create.Location = new Point((int)(12 * mainForm.GetCurrentScale()), (int)(422 * mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Shows the error banner with the given icon, text colour and localized message. The
        /// button title is replaced only when a non-empty key is passed, so a call with "" keeps
        /// the previous keyBtnError. Because the key is stored, LoadLangText can translate the
        /// banner again later.
        /// </summary>
        private void SettingError(Image _errorImg, Color _forceText, string _keyError, bool _isShowBtn, string _keyBtnTitle = "")
        {
            this.pic_error.Image = _errorImg;
            this.lbl_system_error.ForeColor = _forceText;
            this.keyError = _keyError;
            this.lbl_system_error.Text = Utils.lg(this.keyError);
            this.btn_retry.Visible = _isShowBtn;

            if (_keyBtnTitle != "")
            {
                this.keyBtnError = _keyBtnTitle;
                this.btn_retry.Text = Utils.lg(this.keyBtnError);
            }

            this.pn_error.Visible = true;
        }

        /// <summary>
        /// Applies a server picked elsewhere. The code is looked up only in
        /// LogInInfor.listServersCreateLAN, and an unknown code leaves the current location text
        /// and selection unchanged.
        /// </summary>
        public void ProcessChangedServer(string _selectedServerCode)
        {
            ServerEntity foundServer = Models.GetServerByCode(_selectedServerCode, LogInInfor.listServersCreateLAN);
            if (foundServer != null)
            {
                txb_location.Texts = foundServer.regionName + " (" + foundServer.serverCode + ")";
                this.selectedRegionName = foundServer.regionName;
                this.selectedServerCode = _selectedServerCode;
            }
        }

        /// <summary>
        /// Both branches do the same thing; the InvokeRequired check marshals the call onto the UI
        /// thread when it comes from a worker thread, such as the background task in
        /// ExecuteCreateNewRoom.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (_visible)
                    {
                        // BringToFront comes before Show so the box appears above sibling boxes
                        // that share the same parent.
                        this.BringToFront();
                        this.Show();
                    }
                    else { this.Hide(); }
                });
            }
            else
            {
                if (_visible)
                {
                    this.BringToFront();
                    this.Show();
                } else { this.Hide(); }
            }
        }

        /// <summary>
        /// Switches the main menu to the room list. A reload of the list is requested only when
        /// asked for; ProcessCreateRoom passes false because it has just added the pending room
        /// directly.
        /// </summary>
        private void GotoListRooms(bool _requiredReloadRooms = true)
        {
            mainForm.boxMenuSetting.WhatIsActive = Constants.keyMenus["LIST_ROOM"];
            mainForm.boxMenuSetting.UpdateMenuActive();
            if (_requiredReloadRooms)
            {
                mainForm.boxRoomSetting.RequiredReloadListRooms();
            }
        }

        /// <summary>
        /// Translates all static titles again, plus any field message recorded in keyTextError and
        /// the error banner if it is visible. The radio descriptions come from Constants tables as
        /// "TYPE: description" pairs rather than from Utils.lg. The protocol combo box is filled
        /// again last.
        /// </summary>
        public void LoadLangText()
        {
            this.SetLblText(this.lbl_title_global, Utils.lg("create_room_title"));
            this.SetLblText(this.lbl_title_name, Utils.lg("pn_changename_room_name"));
            this.SetLblText(this.lbl_title_password, Utils.lg("title_input_password"));
            if (this.keyTextError.ContainsKey("lbl_msg_name"))
            {
                this.SetLblText(this.lbl_msg_name, Utils.lg(this.keyTextError["lbl_msg_name"]));
            }

            if (this.keyTextError.ContainsKey("lbl_mg_password"))
            {
                this.SetLblText(this.lbl_mg_password, Utils.lg(this.keyTextError["lbl_mg_password"]));
            }

            if (this.keyTextError.ContainsKey("lbl_msg_location"))
            {
                this.SetLblText(this.lbl_msg_location, Utils.lg(this.keyTextError["lbl_msg_location"]));
            }

            this.SetLblText(this.lbl_title_protocol, Utils.lg("protocol_room_title"));
            this.SetLblText(this.lbl_title_location, Utils.lg("pn_create_room_grb_location"));
            this.SetLblText(this.lbl_title_hidden, Utils.lg("title_feature_hidden"));
            this.SetLblText(this.lbl_title_static, Utils.lg("title_feature_static"));

            this.SetBtnText(this.btn_create, Utils.lg("btn_create_room_ok"));
            this.SetBtnText(this.btn_cancel, Utils.lg("status_connection_cancel"));

            this.SetLblText(this.lbl_descp_exposed, Constants.featureHiddenRooms["NOT_HIDDEN_IP_TYPE"] + ": " + Constants.featureHiddenRooms["NOT_HIDDEN_IP_DESP"]);
            this.SetLblText(this.lbl_descp_hidden, Constants.featureHiddenRooms["HIDDEN_IP_TYPE"] + ": " + Constants.featureHiddenRooms["HIDDEN_IP_DESP"]);

            this.SetLblText(this.lbl_descp_static, Constants.featureStaticIpRooms["STATIC_IP_TYPE"] + ": " + Constants.featureStaticIpRooms["STATIC_IP_DESP"]);
            this.SetLblText(this.lbl_descp_dynamicip, Constants.featureStaticIpRooms["NOT_STATIC_IP_TYPE"] + ": " + Constants.featureStaticIpRooms["NOT_STATIC_IP_DESP"]);

            if (this.pn_error.Visible)
            {
                // keyError and keyBtnError hold keys rather than text, which is what makes this
                // re-translation possible.
                this.lbl_system_error.Text = Utils.lg(this.keyError);
                this.btn_retry.Text = Utils.lg(this.keyBtnError);
            }

            this.LoadDataProtocols();
        }

        /// <summary>
        /// Fills the protocol combo box from Constants.vpnProtocols and preselects the user's saved
        /// protocol. It falls back to the default when the setting is null, has a null protocol, or
        /// has an empty one.
        /// </summary>
        private void LoadDataProtocols()
        {
            string selectedVal = defaultSelectedProto.Value;
            if (LogInInfor.userSetting != null && LogInInfor.userSetting.VpnProtocol != null && LogInInfor.userSetting.VpnProtocol != "")
            {
                selectedVal = LogInInfor.userSetting.VpnProtocol;
            }

            cbo_protocol.FetchData(Constants.vpnProtocols, selectedVal);
        }

        /// <summary>
        /// SetLblText, SetBtnText, setLblVisiable, setBtnVisiable and SetTxbText all follow one
        /// pattern: write directly on the UI thread, otherwise Invoke through this control. This
        /// lets ProcessCreateRoom update buttons after its ConfigureAwait(false) continuation,
        /// which may not resume on the UI thread.
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    _lbl.Text = _text;
                });
            }
            else
            {
                _lbl.Text = _text;
            }
        }

        private void SetBtnText(CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    _btn.Text = _text;
                });
            } else
            {
                _btn.Text = _text;
            }
        }

        private void setLblVisiable(Label _lbl, bool _visible)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    _lbl.Visible = _visible;
                });
            }
            else { _lbl.Visible = _visible; }
        }

        private void setBtnVisiable(CustomButton _btn, bool _visible)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    _btn.Visible = _visible;
                });
            } else { _btn.Visible = _visible; }
        }

        private void SetTxbText(CustomTextBox _txb, string _text)
        {
            if (_txb.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    _txb.Texts = _text;
                });
            } else { _txb.Texts = _text; }
        }

        /// <summary>
        /// The hidden-IP option is not offered for the protocol mapped under the "wg-udp" key,
        /// compared case-insensitively. Choosing that protocol unchecks and hides the hidden radio
        /// and its label and forces "exposed". Any other protocol only makes the hidden option
        /// visible again and leaves the current choice as it is.
        /// </summary>
        private void SettingFeatureByProto(string proto)
        {
            if (proto.ToLower().Equals(Constants.supportProtocols["wg-udp"].ToLower()))
            {
                rbo_hidden.Checked = false;
                rbo_hidden.Visible = false;
                lbl_descp_hidden.Visible = false;

                rbo_exposed.Checked = true;
            } else
            {
                rbo_hidden.Visible = true;
                lbl_descp_hidden.Visible = true;
            }
        }

        /// <summary>
        /// Resets the form to a blank state: no banner, no field messages, exposed and dynamic IP
        /// chosen, empty text boxes, and no selected server. It then refreshes the LAN server list
        /// and counts it. A null or empty list shows the no-server banner without a retry button
        /// and turns off the location search icon, so the picker cannot be opened.
        /// </summary>
        public void InitializingDatas()
        {
            this.pn_error.Visible = false;

            this.setLblVisiable(this.lbl_msg_name, false);
            this.setLblVisiable(this.lbl_mg_password, false);
            this.setLblVisiable(this.lbl_msg_location, false);

            this.rbo_hidden.Checked = false;
            this.rbo_exposed.Checked = true;

            this.rbo_staticip.Checked = false;
            this.rbo_dynamicip.Checked = true;

            this.SetTxbText(this.txb_name, "");
            this.SetTxbText(this.txb_password, "");
            this.SetTxbText(this.txb_location, "");

            this.selectedServerCode = string.Empty;
            this.selectedRegionName = string.Empty;
            // Focus goes to the name box so the user can type at once; pressing Enter there
            // submits through txb_name__KeyDown.
            this.txb_name.Focus();

            Utils.UpdateServerForCreateLAN();
            int numServers = 0;
            if (LogInInfor.listServersCreateLAN != null && LogInInfor.listServersCreateLAN.Count > 0)
            {
                numServers = LogInInfor.listServersCreateLAN.Count;
            }

            if (numServers <= 0)
            {
                this.SettingError(Resources.error_system, Color.FromArgb(255, 100, 124), "msg_no_server_lan", false, "");
                this.txb_location.UseRightImage = false;
            } else { this.txb_location.UseRightImage = true; }
        }

        /// <summary>
        /// Resets the form, optionally preselects a server, then brings the hidden-IP options into
        /// line with the protocol currently selected in the combo box. InitializingDatas must run
        /// first, because it clears the selection this method then sets. A null SelectedItem throws
        /// on .Value; the exception is only logged, so the form stays reset but the radios may not
        /// match the protocol.
        /// </summary>
        public void LoadCurrentData(ServerEntity _serverObj = null)
        {
            try
            {
                // The wait cursor covers the server-list refresh inside InitializingDatas.
                Cursor.Current = Cursors.WaitCursor;

                this.InitializingDatas();
                if (_serverObj != null)
                {
                    this.txb_location.Texts = _serverObj.regionName + " (" + _serverObj.serverCode + ")";
                    this.selectedRegionName = _serverObj.regionName;
                    this.selectedServerCode = _serverObj.serverCode;
                }

                ComboBoxItem comboBoxItem = cbo_protocol.SelectedItem;
                this.SettingFeatureByProto(comboBoxItem.Value);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex081) => " + ex.Message);
            }
        }

        /// <summary>
        /// Builds, validates and submits a new room. Both buttons are hidden at the start so the
        /// click cannot run twice, and every exit path shows them again. It is async void, so the
        /// outer catch is the only place its exceptions are handled.
        /// </summary>
        private async void ProcessCreateRoom()
        {
            try
            {
                this.setBtnVisiable(this.btn_create, false);
                this.setBtnVisiable(this.btn_cancel, false);
                // With no internet a retry banner is shown; its "btn_title_retry" key is what
                // btn_retry_Click checks for.
                if (!mainForm.IsInternetAvailable())
                {
                    this.setBtnVisiable(this.btn_create, true);
                    this.setBtnVisiable(this.btn_cancel, true);

                    this.SettingError(Resources.error_internet, Color.FromArgb(255, 100, 124), "msg_not_internet_content", true, "btn_title_retry");
                    return;
                }

                RoomEntity roomObj = new RoomEntity();
                roomObj.roomName = this.txb_name.Texts.Trim();

                int isRequiredPassword = 0;
                // Spaces are removed from the password rather than rejected, and a notice is
                // shown. For example, "ab c" becomes "abc", is written back to the box and marks
                // the room as password-protected. A password of only spaces, such as "  ", becomes
                // "" and leaves isRequiredPassword at 0 with roomPassword unset.
                if (this.txb_password.Texts != string.Empty && this.txb_password.Texts != "")
                {
                    string validPassword = "";
                    if (this.txb_password.Texts.Contains(" "))
                    {
                        this.SetLblText(this.lbl_mg_password, Utils.lg("room_msg_space_pass"));
                        this.setLblVisiable(this.lbl_mg_password, true);

                        validPassword = this.txb_password.Texts.Replace(" ", "");
                    } else { validPassword = this.txb_password.Texts; }

                    if (validPassword != "")
                    {
                        isRequiredPassword = 1;
                        roomObj.roomPassword = validPassword;
                        this.SetTxbText(this.txb_password, validPassword);
                    }
                }

                roomObj.isRequiredPassword = isRequiredPassword;

                // The two radios in each panel act as a pair. If neither is checked, the field
                // keeps whatever default RoomEntity gives it.
                if (rbo_dynamicip.Checked)
                {
                    roomObj.static_ip_address = 0;
                } else if (rbo_staticip.Checked) { roomObj.static_ip_address = 1; }

                if (rbo_exposed.Checked)
                {
                    roomObj.hidden_ip_address = 0;
                } else if (rbo_hidden.Checked) { roomObj.hidden_ip_address = 1; }

                if (this.selectedServerCode != string.Empty && this.selectedServerCode != null)
                {
                    roomObj.serverCode = this.selectedServerCode;
                }

                if (this.selectedRegionName != string.Empty && this.selectedRegionName != null)
                {
                    roomObj.regionName = this.selectedRegionName;
                }

                // Protocol precedence runs from the constant mapped under "wg-udp", to the user's
                // saved protocol, to the combo box selection, with later sources overriding
                // earlier ones. A value of "none" in any casing is skipped. For example, a saved
                // "OpenVPN" with combo value "none" submits "OpenVPN".
                ComboBoxItem selectedProtocol = cbo_protocol.SelectedItem;
                roomObj.vpnProtocol = Constants.supportProtocols["wg-udp"];
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.VpnProtocol != null && LogInInfor.userSetting.VpnProtocol.ToLower() != "none")
                {
                    roomObj.vpnProtocol = LogInInfor.userSetting.VpnProtocol;
                }

                if (selectedProtocol != null && selectedProtocol.Value != null && selectedProtocol.Value.ToLower() != "none")
                {
                    roomObj.vpnProtocol = selectedProtocol.Value;
                }

                // Each of the three field messages is shown with its validator error or hidden
                // when that error is empty. When validation passes, this block is skipped, so a
                // space-stripping notice on the password stays visible.
                RoomValidation roomValidation = Validation.ValidateRoomForm(roomObj);
                if (!roomValidation.isValid)
                {
                    if (roomValidation.roomNameError != "")
                    {
                        this.SetLblText(this.lbl_msg_name, roomValidation.roomNameError);
                        this.setLblVisiable(this.lbl_msg_name, true);
                    } else { this.setLblVisiable(this.lbl_msg_name, false); }

                    if (roomValidation.roomPasswordError != "")
                    {
                        this.SetLblText(this.lbl_mg_password, roomValidation.roomPasswordError);
                        this.setLblVisiable(this.lbl_mg_password, true);
                    }
                    else { this.setLblVisiable(this.lbl_mg_password, false); }

                    if (roomValidation.roomServerError != "")
                    {
                        this.SetLblText(this.lbl_msg_location, roomValidation.roomServerError);
                        this.setLblVisiable(this.lbl_msg_location, true);
                    }
                    else { this.setLblVisiable(this.lbl_msg_location, false); }

                    this.setBtnVisiable(this.btn_create, true);
                    this.setBtnVisiable(this.btn_cancel, true);
                    return;
                }

                // These lines run only after validation passes and dereference
                // LogInInfor.userLogin and planUser directly; a null there goes to the outer catch
                // and shows the system error banner.
                roomObj.managerUserEmail = LogInInfor.userLogin.userEmail;
                roomObj.ft_limit_bandwidth = LogInInfor.planUser.ft_limit_bandwidth;
                roomObj.ft_simutaneous_connections = LogInInfor.planUser.ft_simutaneous_connections;

                // The room is entered locally as pending, with waiting_created 4, before the
                // server replies. The hashString is a local 14-digit timestamp down to the second,
                // and it is the only key ExecuteCreateNewRoom uses to find the entry and remove it
                // on failure.
                roomObj.waiting_created = 4;
                roomObj.percentComplete = Constants.percentAfterCreateOrChange;
                roomObj.hashString = DateTime.Now.ToString("yyyyMMddHHmmss");
                if (LogInInfor.listRooms == null)
                {
                    LogInInfor.listRooms = new List<RoomEntity>();
                }

                // Inserting at index 0 makes the pending room the first entry; AddRoomByObj shows
                // it at once, which is why GotoListRooms is called without a reload.
                LogInInfor.listRooms.Insert(0, roomObj);

                this.mainForm.boxRoomSetting.AddRoomByObj(roomObj, true);
                this.GotoListRooms(false);

                // ConfigureAwait(false) means the lines after this may run off the UI thread; the
                // set helpers handle that. The boolean result is not used here, since
                // ExecuteCreateNewRoom reports failures itself.
                bool resultCreateLAN = await this.ExecuteCreateNewRoom(roomObj).ConfigureAwait(false);

                this.setBtnVisiable(this.btn_create, true);
                this.setBtnVisiable(this.btn_cancel, true);
            }
            catch (Exception ex)
            {
                this.setBtnVisiable(this.btn_create, true);
                this.setBtnVisiable(this.btn_cancel, true);

                this.SettingError(Resources.error_system, Color.FromArgb(255, 100, 124), "0EX00x4", false, "");
                Utils.writeLog(logger, 0, "(0ex082) => " + ex.Message);
            }
        }

        /// <summary>
        /// Posts the room to the create-room API on a thread-pool task and completes the returned
        /// task with true only when the response is usable and the follow-up thread has started.
        /// Every failure path does the same three things: remove the pending room by its local
        /// hash, reload the room list, and show a popup that stays open until dismissed, with a
        /// distinct number in parentheses (407 to 412) marking which check failed.
        /// </summary>
        public Task<bool> ExecuteCreateNewRoom(RoomEntity roomObj)
        {
            TaskCompletionSource<bool> taskCreateLAN = new TaskCompletionSource<bool>();
            // The task from Task.Run is not awaited; the caller waits on taskCreateLAN instead,
            // which every branch below completes exactly once.
            Task.Run(async () =>
            {
                try
                {
                    Dictionary<string, string> cmdData = new Dictionary<string, string>();
                    cmdData["app_token"] = Constants.tokenLoggedIn;

                    cmdData["userEmail"] = LogInInfor.userLogin.userEmail;
                    cmdData["macAddressDevice"] = LogInInfor.macAddressDevice;

                    cmdData["roomName"] = roomObj.roomName;
                    cmdData["roomPassword"] = roomObj.roomPassword;
                    cmdData["isRequiredPassword"] = roomObj.isRequiredPassword.ToString();
                    cmdData["hidden_ip_address"] = roomObj.hidden_ip_address.ToString();
                    cmdData["static_ip_address"] = roomObj.static_ip_address.ToString();
                    cmdData["ft_limit_bandwidth"] = roomObj.ft_limit_bandwidth.ToString();
                    cmdData["ft_simutaneous_connections"] = roomObj.ft_simutaneous_connections.ToString();

                    cmdData["serverCode"] = roomObj.serverCode;
                    cmdData["regionName"] = roomObj.regionName;
                    cmdData["vpnProtocol"] = roomObj.vpnProtocol;
                    cmdData["hashString"] = roomObj.hashString;

                    await Task.Delay(100).ConfigureAwait(false);

                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.createRoomLink, cmdData, Constants.timeoutPostRequest);

                    // "has_error" is a transport-level failure reported by PostData, checked
                    // before the body is looked at.
                    if (resultPost.ContainsKey("has_error"))
                    {
                        LogInInfor.listRooms = Models.RemoveByHashString(LogInInfor.listRooms, roomObj.hashString);
                        GotoListRooms();

                        mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("create_room_title"), 1, Utils.lg("") + " (407)");

                        taskCreateLAN.SetResult(false);
                        return;
                    }

                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        LogInInfor.listRooms = Models.RemoveByHashString(LogInInfor.listRooms, roomObj.hashString);
                        GotoListRooms();

                        this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        this.mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("create_room_title"), 1, Utils.lg("") + " (408)");

                        taskCreateLAN.SetResult(false);
                        return;
                    }

                    string jsonResponseRoom = resultPost["jsonResponseString"];
                    // A body that is not valid JSON makes JObject.Parse throw, which leads to the
                    // catch block and its 412 popup.
                    JObject roomJson = JObject.Parse(jsonResponseRoom);
                    if (roomJson.ContainsKey("error_server"))
                    {
                        // The server error is expected as "key.number". For example, "abc.12"
                        // shows Utils.lg("abc") followed by " (12)". A value with no dot, or with
                        // more than one dot, falls back to the default key and 409.
                        string[] errorParts = roomJson["error_server"].ToString().Split('.');
                        string errorCode = "0EX00x4";
                        string errorNumber = "409";
                        if (errorParts.Length == 2)
                        {
                            errorCode = errorParts[0];
                            errorNumber = errorParts[1];
                        }

                        LogInInfor.listRooms = Models.RemoveByHashString(LogInInfor.listRooms, roomObj.hashString);
                        GotoListRooms();

                        this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        this.mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("create_room_title"), 1, Utils.lg(errorCode) + " (" + errorNumber + ")");

                        taskCreateLAN.SetResult(false);
                        return;
                    }

                    // Both fields are required, because the room is tracked by the server's hash
                    // from here on and the VPN server code is needed by the follow-up thread.
                    if (!roomJson.ContainsKey("hashString") || !roomJson.ContainsKey("vpnServerCode"))
                    {
                        LogInInfor.listRooms = Models.RemoveByHashString(LogInInfor.listRooms, roomObj.hashString);
                        GotoListRooms();

                        this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        this.mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("create_room_title"), 1, Utils.lg("") + " (410)");

                        taskCreateLAN.SetResult(false);
                        return;
                    }

                    // The local timestamp hash is replaced by the server-issued one, so every
                    // later lookup (listExecutingRooms, UpdateRoomByHashString, and
                    // RemoveByHashString in later failure paths) uses the server's value.
                    roomObj.hashString = roomJson.ContainsKey("hashString") ? roomJson["hashString"].ToString() : "";
                    roomObj.vpnserverCode = roomJson.ContainsKey("vpnServerCode") ? roomJson["vpnServerCode"].ToString() : "";
                    // waiting_created changes from the pending value 4 to 1 once the server has
                    // accepted the room.
                    roomObj.waiting_created = 1;

                    Dictionary<string, object> dataUpdate = new Dictionary<string, object>();
                    dataUpdate["waitingCreated"] = roomObj.waiting_created;
                    dataUpdate["percenComplete"] = Constants.percentAfterCreateOrChange;

                    ProcessInforsEntity processObj = new ProcessInforsEntity();
                    processObj.countLoop = 0;
                    processObj.percent = Constants.percentAfterCreateOrChange;
                    processObj.statusExtend = "";
                    // Progress tracking for the room starts at zero loops with the same percentage
                    // shown while the room is pending.
                    LogInInfor.listExecutingRooms[roomObj.hashString] = processObj;

                    LogInInfor.listRooms = Models.UpdateRoomByHashString(roomObj.hashString, LogInInfor.listRooms, dataUpdate);
                    mainForm.boxRoomSetting.RequiredReloadListRooms();

                    // StartThreadCreateRoom returns true once the thread has been started.
                    bool isCreatedThreadSuccess = StartThreadCreateRoom(roomObj);
                    if (!isCreatedThreadSuccess)
                    {
                        LogInInfor.listRooms = Models.RemoveByHashString(LogInInfor.listRooms, roomObj.hashString);
                        GotoListRooms();

                        this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        this.mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("create_room_title"), 1, Utils.lg("") + " (411)");

                        taskCreateLAN.SetResult(false);
                        return;
                    }

                    taskCreateLAN.SetResult(true);
                }
                catch (Exception ex)
                {
                    LogInInfor.listRooms = Models.RemoveByHashString(LogInInfor.listRooms, roomObj.hashString);
                    GotoListRooms();

                    this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    this.mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("create_room_title"), 1, Utils.lg("") +  " (412)");

                    Utils.writeLog(logger, 0, "(0ex083) => " + ex.Message);
                    taskCreateLAN.SetResult(false);
                }
            }).ConfigureAwait(false);

            return taskCreateLAN.Task;
        }

        /// <summary>
        /// Starts a CreateLANThread for the room, polling at Constants.timeIntervalForWaitingCheck,
        /// and returns true after StartThread returns.
        /// </summary>
        private bool StartThreadCreateRoom(RoomEntity _roomObj)
        {
            var createLANThread = new CreateLANThread(this.mainForm, _roomObj, Constants.timeIntervalForWaitingCheck);
            createLANThread.StartThread();
            return true;
        }

        private void btn_create_Click(object sender, EventArgs e)
        {
            this.ProcessCreateRoom();
        }

        /// <summary>
        /// Cancel closes all popups and returns to the room list with a reload. The form's contents
        /// are not cleared here; InitializingDatas does that the next time LoadCurrentData runs.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.mainForm.CloseAllPopups();

            this.GotoListRooms(true);
        }

        /// <summary>
        /// The password box's right-hand icon fills in a random 8-character password drawn from
        /// Constants.charsForRandom.
        /// </summary>
        private void txb_password__ClickRightImage(object sender, EventArgs e)
        {
            this.SetTxbText(this.txb_password, Core.BaseUtils.RandomString(8, Constants.charsForRandom));
        }

        /// <summary>
        /// Enter in either the name or the password box submits exactly as the Create button does.
        /// </summary>
        private void txb_name__KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.ProcessCreateRoom();
            }
        }

        private void txb_password__KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.ProcessCreateRoom();
            }
        }

        /// <summary>
        /// Opens the server picker filtered by protocol. The protocol is chosen in the same order
        /// as in ProcessCreateRoom, but here the "none" test is case-sensitive and userSetting is
        /// dereferenced without a null check, so a null setting goes to the catch. The picker is
        /// loaded from LogInInfor.listServersForRoom, while ProcessChangedServer looks codes up in
        /// listServersCreateLAN.
        /// </summary>
        private void txb_location__ClickRightImage(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                ComboBoxItem selectedProtocol = cbo_protocol.SelectedItem;
                string proto = Constants.supportProtocols["wg-udp"];
                if (LogInInfor.userSetting.VpnProtocol != null && LogInInfor.userSetting.VpnProtocol != "none")
                {
                    proto = LogInInfor.userSetting.VpnProtocol;
                }

                if (selectedProtocol != null && selectedProtocol.Value != null && selectedProtocol.Value != "none")
                {
                    proto = selectedProtocol.Value;
                }

                this.mainForm.boxSelectServer.LoadServers(LogInInfor.listServersForRoom, 1, "", 0, false, proto);
                this.mainForm.boxSelectServer.ShowHide(true);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex214) => " + ex.Message);
            }
        }

        /// <summary>
        /// Changing protocol discards the chosen server, because the picker filters servers by
        /// protocol and an earlier choice may not fit the new one. It then updates the hidden-IP
        /// options for the new protocol.
        /// </summary>
        private void cbo_protocol_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            this.txb_location.Texts = string.Empty;
            this.selectedRegionName = string.Empty;
            this.selectedServerCode = string.Empty;

            ComboBoxItem selectedProtocol = cbo_protocol.SelectedItem;
            string proto = selectedProtocol.Value;

            this.SettingFeatureByProto(proto);
        }

        /// <summary>
        /// Clicking a description label checks its radio, so the whole text acts as a click target
        /// for the small 15px radio.
        /// </summary>
        private void lbl_descp_exposed_Click(object sender, EventArgs e)
        {
            this.rbo_exposed.Checked = true;
        }

        private void lbl_descp_hidden_Click(object sender, EventArgs e)
        {
            this.rbo_hidden.Checked = true;
        }

        private void lbl_descp_static_Click(object sender, EventArgs e)
        {
            this.rbo_staticip.Checked = true;
        }

        private void lbl_descp_dynamicip_Click(object sender, EventArgs e)
        {
            this.rbo_dynamicip.Checked = true;
        }

        /// <summary>
        /// Retry acts only on the no-internet banner. If the connection is back, it shows a success
        /// banner without a button. Because that SettingError call passes an empty title key,
        /// keyBtnError stays "btn_title_retry". If the connection is still down, nothing changes.
        /// </summary>
        private void btn_retry_Click(object sender, EventArgs e)
        {
            if (this.keyBtnError == "btn_title_retry")
            {
                if (mainForm.IsInternetAvailable())
                {
                    this.SettingError(Resources.internet_success, Color.FromArgb(0, 196, 140), "msg_returned_internet_content", false, "");
                }
            }
        }
    }
}
