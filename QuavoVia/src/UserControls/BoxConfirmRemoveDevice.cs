/*
 * A fixed-size confirmation panel inside the main form that lets the user remove either one device
 * or a whole account from a room, by posting to one of two server links. LoadCurrentData must run
 * before the panel is shown: it stores the target email, MAC address, hash string and client id,
 * and sets which radio choices are offered. Accepting reads the checked radio and builds the
 * matching request. It then checks the reply in three stages (transport error flag, empty body,
 * server error field) and reports the result through mainForm.boxConfirmUser. The static
 * LogInInfor.isProcessATask flag is shared with the rest of the program, and blocks a second
 * operation while one is running. Every control change goes through small helpers that marshal
 * onto the UI thread, so the same code works from a background task.
 */
using QuavoVia.Libraries;
using NLog;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    /// <summary>
    /// The hosting MainForm owns this control and supplies the scale factor, the internet check,
    /// the popups and the room lists, so the constructor needs a non-null form.
    /// </summary>
    public class BoxConfirmRemoveDevice : UserControl
    {
        private MainForm mainForm;

        private Panel panel_top;

        private Label lbl_close;

        private Label lbl_title;

        private Panel pn_between;

        private Components.CustomButton btn_accept;

        private Components.CustomButton btn_cancel;

        private Label lbl_email;

        private Label lbl_macaddress;

        private Label lbl_title_logo;

        private PictureBox pictureBox2;

        private PictureBox pictureBox1;

        private Label lbl_descp_remove_account;

        private Components.CustomRadio rbo_remove_account;

        private Label lbl_descp_remove_device;

        private Components.CustomRadio rbo_remove_device;

        private PictureBox pic_error;

        private Label lbl_msg_error;
        /// <summary>
        /// Drag state for moving the panel by its top bar: set on MouseDown, read on MouseMove,
        /// cleared on MouseUp.
        /// </summary>
        private bool Dragging = false;
        /// <summary>
        /// Mouse offset inside panel_top at the moment of the press, so the panel keeps the same
        /// grip point while it is dragged.
        /// </summary>
        private Point StartPoint = new Point(0, 0);
        /// <summary>
        /// When true, only the account-removal choice is shown; set on each LoadCurrentData call.
        /// </summary>
        private bool IsOnlyRemoveAccount = false;
        /// <summary>
        /// Request values for the current target, filled by LoadCurrentData and reset to empty by
        /// ClearData; clientId is sent only with a device removal.
        /// </summary>
        private string hashString = string.Empty;
        private string managerEmail = string.Empty;
        private string clientId = string.Empty;
        private string email = string.Empty;
        private string macAddress = string.Empty;
        /// <summary>
        /// Localized title used for error popups of the running action; assigned when Accept picks
        /// a branch.
        /// </summary>
        private string thisTitleAction = string.Empty;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used only by the outer catch blocks, which log the exception message with a fixed
        /// "(0ex060)" prefix.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Remove-Device");

        public BoxConfirmRemoveDevice(MainForm _mainForm)
        {
            // Controls must exist before they are resized or given text, and mainForm must be set
            // before ResizeScaleCustomComponents reads its scale. At this point email and
            // macAddress are still empty, so LoadLangText shows only the label prefixes.
            InitializeComponent();
            mainForm = _mainForm;
            ResizeScaleCustomComponents();
            LoadLangText();
        }

        /// <summary>
        /// Only the panel, the two radios and the two buttons are resized here; the base numbers
        /// match the designer values, so a scale of 1 changes nothing. For example, a scale of 1.5
        /// gives a panel of 450 by 337, because 225 × 1.5 = 337.5 and the int cast truncates it.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            this.Size = new Size((int)(300f * mainForm.GetCurrentScale()), (int)(225f * mainForm.GetCurrentScale()));
            rbo_remove_account.Size = new Size((int)(15f * mainForm.GetCurrentScale()), (int)(15f * mainForm.GetCurrentScale()));
            rbo_remove_account.Location = new Point((int)(20f * mainForm.GetCurrentScale()), (int)(76f * mainForm.GetCurrentScale()));
            rbo_remove_device.Location = new Point((int)(20f * mainForm.GetCurrentScale()), (int)(54f * mainForm.GetCurrentScale()));
            rbo_remove_device.Size = new Size((int)(15f * mainForm.GetCurrentScale()), (int)(15f * mainForm.GetCurrentScale()));
            btn_accept.Size = new Size((int)(132f * mainForm.GetCurrentScale()), (int)(32f * mainForm.GetCurrentScale()));
            btn_accept.Location = new Point((int)(17f * mainForm.GetCurrentScale()), (int)(188f * mainForm.GetCurrentScale()));
            btn_cancel.Location = new Point((int)(153f * mainForm.GetCurrentScale()), (int)(188f * mainForm.GetCurrentScale()));
            btn_cancel.Size = new Size((int)(132f * mainForm.GetCurrentScale()), (int)(32f * mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Toggles the error icon and text together. An empty _content keeps the previous message
        /// text, so hiding with "" does not wipe the label.
        /// </summary>
        private void ShowHideError(bool _isShow, string _content = "")
        {
            pic_error.Visible = _isShow;
            SetLblVisibile(lbl_msg_error, _isShow);
            if (_content != "")
            {
                SetLblText(lbl_msg_error, _content);
            }
        }

        /// <summary>
        /// Brings the panel to the front before showing it, so it draws over sibling controls in
        /// the main form. When called off the UI thread, Invoke runs the same branch synchronously
        /// on it.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    if (_visible)
                    {
                        BringToFront();
                        Show();
                    }
                    else
                    {
                        Hide();
                    }
                }));
            }
            else
            {
                if (_visible)
                {
                    BringToFront();
                    Show();
                }
                else
                {
                    Hide();
                }
            }
        }

        /// <summary>
        /// Must be called before showing the panel for a new target. _managerEmailLan must not be
        /// null, because Equals is called on it below. The email and MAC labels are rebuilt here
        /// with localized prefixes.
        /// </summary>
        public void LoadCurrentData(string _hashString, string _managerEmailLan, string _userEmail, string _macAddress, string _clientInLan, bool _isOnlyRemoveAccount)
        {
            IsOnlyRemoveAccount = _isOnlyRemoveAccount;
            email = _userEmail;
            SetLblText(lbl_email, Utils.lg("title_your_email") + ": " + email);
            managerEmail = _managerEmailLan;
            hashString = _hashString;
            macAddress = _macAddress;
            SetLblText(lbl_macaddress, Utils.lg("title_this_device") + ": " + macAddress);
            clientId = _clientInLan;
            // In account-only mode the device choice is hidden and account removal is preselected.
            // Otherwise device removal is the default and the account radio is cleared.
            if (IsOnlyRemoveAccount)
            {
                SetRadioVisible(rbo_remove_device, false);
                SetLblVisibile(lbl_descp_remove_device, false);
                SetRadioChecked(rbo_remove_account, true);
            }
            else
            {
                SetRadioVisible(rbo_remove_device, true);
                SetLblVisibile(lbl_descp_remove_device, true);
                SetRadioChecked(rbo_remove_device, true);
                SetRadioChecked(rbo_remove_account, false);
            }
            // The account choice is disabled when the target email equals the manager email, using
            // an exact, case-sensitive comparison. The account label's click handler honours this,
            // so the label cannot select it either.
            SetRadioEnable(rbo_remove_account, !managerEmail.Equals(email));
            // Clears any error left from the previous target, keeping its old text hidden.
            ShowHideError(false, "");
        }

        /// <summary>
        /// Reapplies every localized string, so it can be called again after a language change. The
        /// email and MAC lines reuse the stored values.
        /// </summary>
        public void LoadLangText()
        {
            SetLblText(lbl_title, Utils.lg("pn_title_remove_device"));
            SetBtnText(btn_accept, Utils.lg("btn_leave_room_title"));
            SetBtnText(btn_cancel, Utils.lg("status_connection_cancel"));
            SetLblText(lbl_descp_remove_account, Utils.lg("title_remove_user_lan"));
            SetLblText(lbl_descp_remove_device, Utils.lg("title_disconnect_device"));
            SetLblText(lbl_email, Utils.lg("title_your_email") + ": " + email);
            SetLblText(lbl_macaddress, Utils.lg("title_this_device") + ": " + macAddress);
        }

        /// <summary>
        /// This helper and the five below share one pattern: if the control's handle belongs to
        /// another thread, Invoke runs the assignment synchronously on the UI thread; otherwise it
        /// is set directly. Invoke is called on this control rather than the target, which works
        /// because both live on the same UI thread.
        /// </summary>
        private void SetLblVisibile(Label _label, bool _isVisiable)
        {
            if (_label.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    _label.Visible = _isVisiable;
                }));
            }
            else
            {
                _label.Visible = _isVisiable;
            }
        }

        private void SetBtnText(Components.CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    _btn.Text = _text;
                }));
            }
            else
            {
                _btn.Text = _text;
            }
        }

        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    _lbl.Text = _text;
                }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }

        private void SetRadioChecked(Components.CustomRadio _radio, bool _checked)
        {
            if (_radio.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    _radio.Checked = _checked;
                }));
            }
            else
            {
                _radio.Checked = _checked;
            }
        }

        private void SetRadioEnable(Components.CustomRadio _radio, bool _enable)
        {
            if (_radio.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    _radio.Enabled = _enable;
                }));
            }
            else
            {
                _radio.Enabled = _enable;
            }
        }

        private void SetRadioVisible(Components.CustomRadio _radio, bool _visible)
        {
            if (_radio.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    _radio.Visible = _visible;
                }));
            }
            else
            {
                _radio.Visible = _visible;
            }
        }

        /// <summary>
        /// Resets the target and action fields to empty strings; the labels keep their text until
        /// the next LoadCurrentData.
        /// </summary>
        private void ClearData()
        {
            email = string.Empty;
            managerEmail = string.Empty;
            clientId = string.Empty;
            macAddress = string.Empty;
            hashString = string.Empty;
            thisTitleAction = string.Empty;
        }

        /// <summary>
        /// Takes the base Button type, so it accepts the CustomButton fields as well as plain
        /// buttons.
        /// </summary>
        private void SettingEnableBtn(Button _btn, bool _enable)
        {
            if (_btn.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    _btn.Enabled = _enable;
                }));
            }
            else
            {
                _btn.Enabled = _enable;
            }
        }

        /// <summary>
        /// Runs the same removal as the Accept handler on a thread-pool task, and returns a task
        /// that completes with true on success and false on any failure. Unlike the click handler,
        /// it neither refreshes the room lists nor hides the panel. Control updates from this task
        /// all go through the Invoke helpers.
        /// </summary>
        private Task<bool> UpdateProcess()
        {
            // The TaskCompletionSource carries the result out, because the Task.Run task itself is
            // not returned.
            var taskRemoveDevice = new TaskCompletionSource<bool>();
            Task.Run(async () =>
            {
                try
                {
                    // The shared busy flag is raised first, and every exit path below lowers it
                    // again and re-enables both buttons, except the success paths, which leave the
                    // buttons disabled.
                    LogInInfor.isProcessATask = true;
                    SettingEnableBtn(btn_accept, false);
                    SettingEnableBtn(btn_cancel, false);
                    // Bails out before any request if there is no connection, showing the inline
                    // error instead of a popup.
                    if (!mainForm.IsInternetAvailable())
                    {
                        ShowHideError(true, Utils.lg("msg_not_internet_content"));
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskRemoveDevice.SetResult(false);
                        return;
                    }
                    string contentSuccess = string.Empty;
                    string detailSuccess = "";
                    // The account radio is tested first, so if both radios were checked, account
                    // removal would win. If neither is checked, control falls through to the final
                    // TrySetResult(true) without sending anything.
                    if (rbo_remove_account.Checked)
                    {
                        thisTitleAction = Utils.lg("title_action_remove_account");
                        contentSuccess = Utils.lg("pn_remove_room_msg_all") + ": " + email;
                        detailSuccess = Utils.lg("");
                        try
                        {
                            Dictionary<string, string> _data = new Dictionary<string, string>();
                            // Account removal sends the login token, this machine's MAC, the
                            // target and current user emails and the hash string, but not the
                            // target MAC or client id.
                            _data.Add("app_token", Constants.tokenLoggedIn);
                            _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                            _data.Add("userEmailRemove", email);
                            _data.Add("userEmail", LogInInfor.userLogin.userEmail);
                            _data.Add("hashString", hashString);
                            // The dictionary returned is read through three keys: "has_error" for
                            // a failed transport, "jsonResponseString" for the body, and then
                            // "error_server" inside the parsed JSON.
                            Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.leaveRoomByHashLink, _data, Constants.timeoutPostRequest);
                            if (resultPost.ContainsKey("has_error"))
                            {
                                // MaybeCloseAuto is cleared before each popup here; the number in
                                // parentheses tells the failure points apart: 705 for a transport
                                // error, 706 for an empty body, 707 for a server error without a
                                // usable code, and 708 for an exception.
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (705)", 0, "");
                                SettingEnableBtn(btn_accept, true);
                                SettingEnableBtn(btn_cancel, true);
                                LogInInfor.isProcessATask = false;
                                taskRemoveDevice.SetResult(false);
                                return;
                            }
                            if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                            {
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (706)", 0, "");
                                SettingEnableBtn(btn_accept, true);
                                SettingEnableBtn(btn_cancel, true);
                                LogInInfor.isProcessATask = false;
                                taskRemoveDevice.SetResult(false);
                                return;
                            }
                            string jsonResponseRoom = resultPost["jsonResponseString"];
                            // JObject.Parse throws on a body that is not a JSON object, and the
                            // inner catch reports that as 708.
                            JObject oRoom = JObject.Parse(jsonResponseRoom);
                            if (oRoom.ContainsKey("error_server"))
                            {
                                // The server error is expected as "key.number". For example,
                                // "abc.12" gives the lookup key "abc" and the shown code 12. A
                                // value with no dot, or more than one, keeps the defaults.
                                var _arrCodes = oRoom["error_server"].ToString().Split('.');
                                string _code = "0EX00x4";
                                string _error = "707";
                                if (_arrCodes.Length == 2)
                                {
                                    _code = _arrCodes[0];
                                    _error = _arrCodes[1];
                                }
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg(_code) + " (" + _error + ")", 0, "");
                                SettingEnableBtn(btn_accept, true);
                                SettingEnableBtn(btn_cancel, true);
                                LogInInfor.isProcessATask = false;
                                taskRemoveDevice.SetResult(false);
                                return;
                            }
                            // On success the busy flag drops before the popup is shown. Type 1
                            // with the success text is used here, against type 0 for errors.
                            LogInInfor.isProcessATask = false;
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), contentSuccess, 1, detailSuccess);
                            taskRemoveDevice.SetResult(true);
                        }
                        catch (Exception)
                        {
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (708)", 0, "");
                            SettingEnableBtn(btn_accept, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            taskRemoveDevice.SetResult(false);
                            return;
                        }
                    }
                    else if (rbo_remove_device.Checked)
                    {
                        // Device removal adds the target MAC and the client id to the same fields
                        // as account removal, and uses the 1505 to 1508 codes in the same order.
                        thisTitleAction = Utils.lg("title_action_remove_disconnect");
                        contentSuccess = Utils.lg("") + " <" + email + ", " + macAddress + ">";
                        detailSuccess = Utils.lg("");
                        try
                        {
                            Dictionary<string, string> _data = new Dictionary<string, string>();
                            _data.Add("app_token", Constants.tokenLoggedIn);
                            _data.Add("macAddressDeviceRemove", macAddress);
                            _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                            _data.Add("userEmailRemove", email);
                            _data.Add("userEmail", LogInInfor.userLogin.userEmail);
                            _data.Add("hashString", hashString);
                            _data.Add("clientInLan", clientId);
                            // Posted to a different link than account removal, with the same
                            // timeout constant.
                            Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.removeDeviceFromRoomLink, _data, Constants.timeoutPostRequest);
                            if (resultPost.ContainsKey("has_error"))
                            {
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (1505)", 0, "");
                                SettingEnableBtn(btn_accept, true);
                                SettingEnableBtn(btn_cancel, true);
                                LogInInfor.isProcessATask = false;
                                taskRemoveDevice.SetResult(false);
                                return;
                            }
                            if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                            {
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (1506)", 0, "");
                                SettingEnableBtn(btn_accept, true);
                                SettingEnableBtn(btn_cancel, true);
                                LogInInfor.isProcessATask = false;
                                taskRemoveDevice.SetResult(false);
                                return;
                            }
                            string jsonResponseRoom = resultPost["jsonResponseString"];
                            JObject oRoom = JObject.Parse(jsonResponseRoom);
                            if (oRoom.ContainsKey("error_server"))
                            {
                                var _arrCodes = oRoom["error_server"].ToString().Split('.');
                                string _code = "0EX00x4";
                                string _error = "1507";
                                if (_arrCodes.Length == 2)
                                {
                                    _code = _arrCodes[0];
                                    _error = _arrCodes[1];
                                }
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg(_code) + " (" + _error + ")", 0, "");
                                SettingEnableBtn(btn_accept, true);
                                SettingEnableBtn(btn_cancel, true);
                                LogInInfor.isProcessATask = false;
                                taskRemoveDevice.SetResult(false);
                                return;
                            }
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), contentSuccess, 1, detailSuccess);
                            LogInInfor.isProcessATask = false;
                            taskRemoveDevice.SetResult(true);
                        }
                        catch (Exception)
                        {
                            // This catch reports 1508 without clearing MaybeCloseAuto first.
                            mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (1508)", 0, "");
                            SettingEnableBtn(btn_accept, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            taskRemoveDevice.SetResult(false);
                            return;
                        }
                    }
                    LogInInfor.isProcessATask = false;
                    // TrySetResult, because a branch may already have set the result; it is a
                    // no-op then, and it supplies true when neither radio was checked.
                    taskRemoveDevice.TrySetResult(true);
                }
                catch (Exception ex)
                {
                    // Catches failures outside the inner try blocks, such as a fault in the
                    // internet check, and reports them inline on the panel rather than in a popup.
                    Utils.writeLog(logger, 0, "(0ex060) => " + ex.Message);
                    ShowHideError(true, Utils.lg(""));
                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    taskRemoveDevice.TrySetResult(false);
                }
            }).ConfigureAwait(false);
            return taskRemoveDevice.Task;
        }

        private void BoxConfirmRemoveDeivice_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// async void, because it is an event handler, so exceptions must be handled inside it, as
        /// the outer catch does. Error paths return early with the panel still open and the buttons
        /// re-enabled. Success paths fall through to the shared cleanup at the end, which closes
        /// the panel.
        /// </summary>
        private async void btn_accept_Click(object sender, EventArgs e)
        {
            // The check and the flag set below both run synchronously on the UI thread before the
            // first await, so a second click cannot slip between them.
            if (LogInInfor.isProcessATask)
            {
                mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 5);
                return;
            }
            // Sets the wait cursor for the duration of this handler.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                LogInInfor.isProcessATask = true;
                SettingEnableBtn(btn_accept, false);
                SettingEnableBtn(btn_cancel, false);
                // With no connection, the inline error is shown and the panel stays open for a
                // retry.
                if (!mainForm.IsInternetAvailable())
                {
                    ShowHideError(true, Utils.lg("msg_not_internet_content"));
                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    return;
                }
                string contentSuccess = string.Empty;
                string detailSuccess = "";
                // Account removal is tried first; if neither radio is checked, nothing is posted
                // and the handler goes straight to cleanup and hides the panel.
                if (rbo_remove_account.Checked)
                {
                    thisTitleAction = Utils.lg("title_action_remove_account");
                    contentSuccess = Utils.lg("pn_remove_room_msg_all") + ": " + email;
                    detailSuccess = Utils.lg("");
                    try
                    {
                        Dictionary<string, string> _data = new Dictionary<string, string>();
                        _data.Add("app_token", Constants.tokenLoggedIn);
                        _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                        _data.Add("userEmailRemove", email);
                        _data.Add("userEmail", LogInInfor.userLogin.userEmail);
                        _data.Add("hashString", hashString);
                        Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.leaveRoomByHashLink, _data, Constants.timeoutPostRequest);
                        // Each failure check shows a popup titled with thisTitleAction, re-enables
                        // both buttons, lowers the busy flag and returns, leaving the loaded data
                        // in place for a retry.
                        if (resultPost.ContainsKey("has_error"))
                        {
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (705)", 0, "");
                            SettingEnableBtn(btn_accept, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }
                        if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                        {
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (706)", 0, "");
                            SettingEnableBtn(btn_accept, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }
                        string jsonResponseRoom = resultPost["jsonResponseString"];
                        // A body that is not valid JSON throws here, and is reported as 708 by the
                        // inner catch.
                        JObject oRoom = JObject.Parse(jsonResponseRoom);
                        if (oRoom.ContainsKey("error_server"))
                        {
                            // Same "key.number" split as in UpdateProcess; any other shape keeps
                            // the default key and code 707.
                            var _arrCodes = oRoom["error_server"].ToString().Split('.');
                            string _code = "0EX00x4";
                            string _error = "707";
                            if (_arrCodes.Length == 2)
                            {
                                _code = _arrCodes[0];
                                _error = _arrCodes[1];
                            }
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg(_code) + " (" + _error + ")", 0, "");
                            SettingEnableBtn(btn_accept, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }
                        // Removing an account refreshes both the user list and the device list,
                        // since the account's devices go with it.
                        LogInInfor.isProcessATask = false;
                        mainForm.boxUsersOnRoom.RefreshListUsers();
                        mainForm.boxDevicesOnRoom.RefreshListDevices();
                        mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), contentSuccess, 1, detailSuccess);
                    }
                    catch (Exception)
                    {
                        mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (708)", 0, "");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }
                }
                else if (rbo_remove_device.Checked)
                {
                    // Device removal builds its success text from the target email and MAC in
                    // angle brackets.
                    thisTitleAction = Utils.lg("title_action_remove_disconnect");
                    contentSuccess = Utils.lg("") + " <" + email + ", " + macAddress + ">";
                    detailSuccess = Utils.lg("");
                    try
                    {
                        Dictionary<string, string> _data = new Dictionary<string, string>();
                        _data.Add("app_token", Constants.tokenLoggedIn);
                        _data.Add("macAddressDeviceRemove", macAddress);
                        _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                        _data.Add("userEmailRemove", email);
                        _data.Add("userEmail", LogInInfor.userLogin.userEmail);
                        _data.Add("hashString", hashString);
                        _data.Add("clientInLan", clientId);
                        // Posts the target MAC and the client id, which the account branch omits.
                        Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.removeDeviceFromRoomLink, _data, Constants.timeoutPostRequest);
                        if (resultPost.ContainsKey("has_error"))
                        {
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (1505)", 0, "");
                            SettingEnableBtn(btn_accept, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }
                        if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                        {
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (1506)", 0, "");
                            SettingEnableBtn(btn_accept, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }
                        string jsonResponseRoom = resultPost["jsonResponseString"];
                        JObject oRoom = JObject.Parse(jsonResponseRoom);
                        if (oRoom.ContainsKey("error_server"))
                        {
                            var _arrCodes = oRoom["error_server"].ToString().Split('.');
                            string _code = "0EX00x4";
                            string _error = "1507";
                            if (_arrCodes.Length == 2)
                            {
                                _code = _arrCodes[0];
                                _error = _arrCodes[1];
                            }
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg(_code) + " (" + _error + ")", 0, "");
                            SettingEnableBtn(btn_accept, true);
                            SettingEnableBtn(btn_cancel, true);
                            LogInInfor.isProcessATask = false;
                            return;
                        }
                        // A device removal refreshes only the device list; the user list is
                        // flagged for reload in the cleanup below.
                        mainForm.boxDevicesOnRoom.RefreshListDevices();
                        mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), contentSuccess, 1, detailSuccess);
                        LogInInfor.isProcessATask = false;
                    }
                    catch (Exception)
                    {
                        mainForm.boxConfirmUser.ShowPopup(thisTitleAction, Utils.lg("") + " (1508)", 0, "");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }
                }
                // Reached only after a success or when no radio was checked: both room boxes are
                // marked for reload, the target data is cleared and the panel is hidden.
                SettingEnableBtn(btn_accept, true);
                SettingEnableBtn(btn_cancel, true);
                mainForm.boxDevicesOnRoom.RequiredReloadDevicesInThisRoom();
                mainForm.boxUsersOnRoom.RequiredReloadUsersInThisRoom();
                ClearData();
                ShowHide(false);
                LogInInfor.isProcessATask = false;
            }
            catch (Exception ex)
            {
                // Same "(0ex060)" log prefix as in UpdateProcess, so log lines from both paths
                // look alike.
                Utils.writeLog(logger, 0, "(0ex060) => " + ex.Message);
                ShowHideError(true, Utils.lg(""));
                SettingEnableBtn(btn_accept, true);
                SettingEnableBtn(btn_cancel, true);
                LogInInfor.isProcessATask = false;
            }
        }
        /// <summary>
        /// Cancel clears the target fields before hiding, so stale values cannot be posted if the
        /// panel is shown again without a new LoadCurrentData.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            ClearData();
            ShowHide(false);
        }

        /// <summary>
        /// Hides without calling ClearData, so the stored target stays until the next
        /// LoadCurrentData overwrites it.
        /// </summary>
        private void lbl_close_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        /// <summary>
        /// Records the press position relative to panel_top; since panel_top is docked at the
        /// top-left of this control, that position is also relative to the control.
        /// </summary>
        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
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

        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }

        /// <summary>
        /// The new location is the pointer's screen position, minus the grip offset, minus the main
        /// form's screen location. For example, a grip of (10,5), a pointer at (510,305) and the
        /// form at (100,100) give (400,200).
        /// </summary>
        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                if (this.InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        Point p2 = PointToScreen(e.Location);
                        this.Location = new Point(p2.X - this.StartPoint.X - mainForm.Location.X, p2.Y - this.StartPoint.Y - mainForm.Location.Y);
                    }));
                }
                else
                {
                    Point p = PointToScreen(e.Location);
                    this.Location = new Point(p.X - this.StartPoint.X - mainForm.Location.X, p.Y - this.StartPoint.Y - mainForm.Location.Y);
                }
            }
        }

        /// <summary>
        /// Clicking the description selects its radio and clears the other, since the two radios
        /// are driven by hand here. The device label does not check whether its radio is visible.
        /// </summary>
        private void lbl_descp_remove_device_Click(object sender, EventArgs e)
        {
            rbo_remove_device.Checked = true;
            rbo_remove_account.Checked = false;
        }

        /// <summary>
        /// Guarded by Enabled, so the label cannot select account removal when LoadCurrentData has
        /// disabled it for the manager's own email.
        /// </summary>
        private void lbl_descp_remove_account_Click(object sender, EventArgs e)
        {
            if (rbo_remove_account.Enabled)
            {
                rbo_remove_account.Checked = true;
                rbo_remove_device.Checked = false;
            }
        }

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 300 by 225 layout that ResizeScaleCustomComponents later scales, and
        /// wires the drag, label, close and button handlers. The placeholder texts of the title,
        /// buttons, descriptions, email and MAC labels are replaced at construction by
        /// LoadLangText. The error icon and text start visible until LoadCurrentData hides them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControls.BoxConfirmRemoveDevice));
            this.panel_top = new System.Windows.Forms.Panel();
            this.lbl_title_logo = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbl_close = new System.Windows.Forms.Label();
            this.lbl_title = new System.Windows.Forms.Label();
            this.pn_between = new System.Windows.Forms.Panel();
            this.pic_error = new System.Windows.Forms.PictureBox();
            this.lbl_msg_error = new System.Windows.Forms.Label();
            this.lbl_descp_remove_account = new System.Windows.Forms.Label();
            this.rbo_remove_account = new QuavoVia.Components.CustomRadio();
            this.lbl_descp_remove_device = new System.Windows.Forms.Label();
            this.rbo_remove_device = new QuavoVia.Components.CustomRadio();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_macaddress = new System.Windows.Forms.Label();
            this.lbl_email = new System.Windows.Forms.Label();
            this.btn_accept = new QuavoVia.Components.CustomButton();
            this.btn_cancel = new QuavoVia.Components.CustomButton();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pn_between.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top.Controls.Add(this.lbl_title_logo);
            this.panel_top.Controls.Add(this.pictureBox2);
            this.panel_top.Controls.Add(this.lbl_close);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(300, 25);
            this.panel_top.TabIndex = 1;
            this.panel_top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseDown);
            this.panel_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseMove);
            this.panel_top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseUp);
            // 
            // lbl_title_logo
            // 
            this.lbl_title_logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title_logo.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_logo.ForeColor = System.Drawing.Color.White;
            this.lbl_title_logo.Location = new System.Drawing.Point(40, 0);
            this.lbl_title_logo.Name = "lbl_title_logo";
            this.lbl_title_logo.Size = new System.Drawing.Size(55, 25);
            this.lbl_title_logo.TabIndex = 10;
            this.lbl_title_logo.Text = "QuavoVia";
            this.lbl_title_logo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(40, 25);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // lbl_close
            // 
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close;
            this.lbl_close.Location = new System.Drawing.Point(271, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(29, 25);
            this.lbl_close.TabIndex = 6;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.lbl_close_Click);
            // 
            // lbl_title
            // 
            this.lbl_title.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title.ForeColor = System.Drawing.Color.White;
            this.lbl_title.Location = new System.Drawing.Point(15, 32);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(257, 18);
            this.lbl_title.TabIndex = 2;
            this.lbl_title.Text = "Confirm to remove device";
            // 
            // pn_between
            // 
            this.pn_between.BackColor = System.Drawing.Color.FromArgb(20, 38, 82);
            this.pn_between.Controls.Add(this.pic_error);
            this.pn_between.Controls.Add(this.lbl_msg_error);
            this.pn_between.Controls.Add(this.lbl_descp_remove_account);
            this.pn_between.Controls.Add(this.rbo_remove_account);
            this.pn_between.Controls.Add(this.lbl_descp_remove_device);
            this.pn_between.Controls.Add(this.rbo_remove_device);
            this.pn_between.Controls.Add(this.pictureBox1);
            this.pn_between.Controls.Add(this.lbl_macaddress);
            this.pn_between.Controls.Add(this.lbl_email);
            this.pn_between.Location = new System.Drawing.Point(0, 55);
            this.pn_between.Name = "pn_between";
            this.pn_between.Size = new System.Drawing.Size(300, 123);
            this.pn_between.TabIndex = 3;
            // 
            // pic_error
            // 
            this.pic_error.Image = global::QuavoVia.Properties.Resources.error_system;
            this.pic_error.Location = new System.Drawing.Point(20, 96);
            this.pic_error.Name = "pic_error";
            this.pic_error.Size = new System.Drawing.Size(16, 16);
            this.pic_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_error.TabIndex = 39;
            this.pic_error.TabStop = false;
            // 
            // lbl_msg_error
            // 
            this.lbl_msg_error.AutoEllipsis = true;
            this.lbl_msg_error.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_error.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_msg_error.Location = new System.Drawing.Point(40, 98);
            this.lbl_msg_error.Name = "lbl_msg_error";
            this.lbl_msg_error.Size = new System.Drawing.Size(260, 12);
            this.lbl_msg_error.TabIndex = 38;
            this.lbl_msg_error.Text = "Lỗi xảy ra";
            // 
            // lbl_descp_remove_account
            // 
            this.lbl_descp_remove_account.AutoEllipsis = true;
            this.lbl_descp_remove_account.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_descp_remove_account.ForeColor = System.Drawing.Color.White;
            this.lbl_descp_remove_account.Location = new System.Drawing.Point(40, 76);
            this.lbl_descp_remove_account.Name = "lbl_descp_remove_account";
            this.lbl_descp_remove_account.Size = new System.Drawing.Size(257, 17);
            this.lbl_descp_remove_account.TabIndex = 30;
            this.lbl_descp_remove_account.Text = "Remove this account and disconnect devices from this LAN";
            this.lbl_descp_remove_account.Click += new System.EventHandler(this.lbl_descp_remove_account_Click);
            // 
            // rbo_remove_account
            // 
            this.rbo_remove_account.BorderSize = 12;
            this.rbo_remove_account.CheckedColor = System.Drawing.Color.FromArgb(96, 205, 255);
            this.rbo_remove_account.Location = new System.Drawing.Point(20, 76);
            this.rbo_remove_account.MinimumSize = new System.Drawing.Size(13, 13);
            this.rbo_remove_account.Name = "rbo_remove_account";
            this.rbo_remove_account.Size = new System.Drawing.Size(15, 15);
            this.rbo_remove_account.TabIndex = 28;
            this.rbo_remove_account.TabStop = true;
            this.rbo_remove_account.UnCheckColor = System.Drawing.Color.FromArgb(155, 160, 174);
            this.rbo_remove_account.UseVisualStyleBackColor = true;
            // 
            // lbl_descp_remove_device
            // 
            this.lbl_descp_remove_device.AutoEllipsis = true;
            this.lbl_descp_remove_device.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_descp_remove_device.ForeColor = System.Drawing.Color.White;
            this.lbl_descp_remove_device.Location = new System.Drawing.Point(40, 54);
            this.lbl_descp_remove_device.Name = "lbl_descp_remove_device";
            this.lbl_descp_remove_device.Size = new System.Drawing.Size(257, 16);
            this.lbl_descp_remove_device.TabIndex = 31;
            this.lbl_descp_remove_device.Text = "Only remove and disconnect this device";
            this.lbl_descp_remove_device.Click += new System.EventHandler(this.lbl_descp_remove_device_Click);
            // 
            // rbo_remove_device
            // 
            this.rbo_remove_device.BorderSize = 12;
            this.rbo_remove_device.CheckedColor = System.Drawing.Color.FromArgb(96, 205, 255);
            this.rbo_remove_device.Location = new System.Drawing.Point(20, 54);
            this.rbo_remove_device.MinimumSize = new System.Drawing.Size(13, 13);
            this.rbo_remove_device.Name = "rbo_remove_device";
            this.rbo_remove_device.Size = new System.Drawing.Size(15, 15);
            this.rbo_remove_device.TabIndex = 29;
            this.rbo_remove_device.TabStop = true;
            this.rbo_remove_device.UnCheckColor = System.Drawing.Color.FromArgb(155, 160, 174);
            this.rbo_remove_device.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::QuavoVia.Properties.Resources.logo_changename;
            this.pictureBox1.Location = new System.Drawing.Point(22, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 25);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_macaddress
            // 
            this.lbl_macaddress.AutoEllipsis = true;
            this.lbl_macaddress.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_macaddress.ForeColor = System.Drawing.Color.White;
            this.lbl_macaddress.Location = new System.Drawing.Point(53, 20);
            this.lbl_macaddress.Name = "lbl_macaddress";
            this.lbl_macaddress.Size = new System.Drawing.Size(232, 15);
            this.lbl_macaddress.TabIndex = 2;
            this.lbl_macaddress.Text = "Mac Address: 7432324321";
            this.lbl_macaddress.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_email
            // 
            this.lbl_email.AutoEllipsis = true;
            this.lbl_email.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_email.ForeColor = System.Drawing.Color.White;
            this.lbl_email.Location = new System.Drawing.Point(53, 6);
            this.lbl_email.Name = "lbl_email";
            this.lbl_email.Size = new System.Drawing.Size(232, 15);
            this.lbl_email.TabIndex = 2;
            this.lbl_email.Text = "Email: user@mail.example";
            // 
            // btn_accept
            // 
            this.btn_accept.BackColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_accept.BackgroundColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_accept.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_accept.BorderRadius = 5;
            this.btn_accept.BorderSize = 0;
            this.btn_accept.FlatAppearance.BorderSize = 0;
            this.btn_accept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_accept.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_accept.ForeColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_accept.Location = new System.Drawing.Point(17, 188);
            this.btn_accept.Name = "btn_accept";
            this.btn_accept.Size = new System.Drawing.Size(132, 32);
            this.btn_accept.TabIndex = 4;
            this.btn_accept.Text = "OK";
            this.btn_accept.TextColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_accept.UseVisualStyleBackColor = false;
            this.btn_accept.Click += new System.EventHandler(this.btn_accept_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.Color.FromArgb(32, 47, 92);
            this.btn_cancel.BackgroundColor = System.Drawing.Color.FromArgb(32, 47, 92);
            this.btn_cancel.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_cancel.BorderRadius = 5;
            this.btn_cancel.BorderSize = 0;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Location = new System.Drawing.Point(153, 188);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(132, 32);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.TextColor = System.Drawing.Color.White;
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // BoxConfirmRemoveDevice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(17, 33, 71);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_accept);
            this.Controls.Add(this.pn_between);
            this.Controls.Add(this.lbl_title);
            this.Controls.Add(this.panel_top);
            this.Name = "BoxConfirmRemoveDevice";
            this.Size = new System.Drawing.Size(300, 225);
            this.Load += new System.EventHandler(this.BoxConfirmRemoveDeivice_Load);
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pn_between.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
