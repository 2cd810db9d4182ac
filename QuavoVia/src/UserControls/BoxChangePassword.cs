/*
 * Shows a movable box where the user sets a new password for one room and sends it to the server.
 * LoadCurrentData stores the room and fills the header labels. btn_change_Click trims the typed
 * text, posts it with the login token, user email, device MAC address and the room's hashString,
 * then reads the JSON reply for a server error or a new QR code. On success the room object is
 * updated, handed to the detail box and merged into LogInInfor.listRooms, and the box hides
 * itself. The shared flag LogInInfor.isProcessATask stops a second request while one runs, and
 * small helpers route UI updates onto the control's thread when needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using QuavoVia.Libraries;
using NLog;
using QuavoVia.EntityModels;
using QuavoVia.Core;
using QuavoVia.Components;


namespace QuavoVia.UserControls
{
    public partial class BoxChangePassword : UserControl
    {
        #region properities

        /// <summary>
        /// The owning form supplies the UI scale, the popup for busy warnings, the room detail box,
        /// and its own position, which the drag code subtracts.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Drag state is set by panel_top_MouseDown, read by panel_top_MouseMove and cleared by
        /// panel_top_MouseUp. StartPoint is the cursor offset inside the title panel at the moment
        /// the press began.
        /// </summary>
        private bool Dragging = false;
        private Point StartPoint = new Point(0, 0);

        /// <summary>
        /// Translation key of the last error. LoadLangText re-translates it into the message label
        /// only when it is not empty, and ClearDatas resets it.
        /// </summary>
        private string keyError = String.Empty;

        /// <summary>
        /// The room being edited, set by LoadCurrentData. btn_change_Click reads its hashString and
        /// writes the password, QR code and isRequiredPassword back onto it. LoadCurrentData must
        /// run before a change is attempted, or the null reference is caught and shown as error
        /// 1007.
        /// </summary>
        private RoomEntity currentRoomObj = null;


        private static readonly Logger logger = LogManager.GetLogger("Change-name-room");


        #endregion
        /// <summary>
        /// InitializeComponent must come first because it creates the controls that the scaling and
        /// text steps touch. mainForm must be assigned before ResizeScaleCustomComponents reads its
        /// scale.
        /// </summary>
        public BoxChangePassword(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;

            ResizeScaleCustomComponents();
            LoadLangText();
        }



        /// <summary>
        /// Multiplies the base pixel sizes, and the text box font size, by
        /// mainForm.GetCurrentScale, truncating sizes to int. At scale 1.5 the font is 15 px, the
        /// text box is 399 by 40 at (24, 109), each button is 198 by 48, and the whole box is 450
        /// by 337.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            //Size of controls in boxChangePassword
            this.txb_newpassword.MyFont = new Font("Segoe UI", 1.0F * 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            this.txb_newpassword.Size = new Size((int)(266 * mainForm.GetCurrentScale()), (int)(27 * mainForm.GetCurrentScale()));
            this.txb_newpassword.Location = new Point((int)(16 * mainForm.GetCurrentScale()), (int)(73 * mainForm.GetCurrentScale()));

            this.btn_change.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));
            this.btn_change.Location = new Point((int)(17 * mainForm.GetCurrentScale()), (int)(187 * mainForm.GetCurrentScale()));

            this.btn_cancel.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));
            this.btn_cancel.Location = new Point((int)(153 * mainForm.GetCurrentScale()), (int)(187 * mainForm.GetCurrentScale()));

            //Size of boxChangePassword
            this.Size = new Size((int)(300 * mainForm.GetCurrentScale()), (int)(225 * mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Resets the message label, the stored error key and the password text so a previous
        /// room's input and error do not carry over. LoadCurrentData calls it first.
        /// </summary>
        public void ClearDatas()
        {
            this.lbl_msg_newpassword.Text = string.Empty;
            keyError = string.Empty;
            this.txb_newpassword.Texts = string.Empty;
        }

        /// <summary>
        /// Brings the box in front of its siblings before showing it, so it is not left behind
        /// other controls. From a non-UI thread the same steps run through Invoke, which waits
        /// until the UI thread has done them.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    if (_visible)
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
                if (_visible)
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

        /// <summary>
        /// Enables or disables a button directly on the UI thread. From any other thread the change
        /// is marshalled through this control's Invoke.
        /// </summary>
        private void SettingEnableBtn(Button _btn, bool _enable)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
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
        /// Sets a label's text and visibility in one UI-thread step, so the message is never
        /// visible with its old text.
        /// </summary>
        private void ChangeUxLabel(Label _label, string _text, bool _isVisiable)
        {
            if (_label.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    _label.Text = _text;
                    _label.Visible = _isVisiable;
                }));
            }
            else
            {
                _label.Text = _text;
                _label.Visible = _isVisiable;
            }
        }

        private Task<bool> UpdateProcess()
        {
            var taskChangePassword = new TaskCompletionSource<bool>();

            Task.Run(async delegate
            {
                try
                {
                    LogInInfor.isProcessATask = true;
                    SettingEnableBtn(this.btn_change, false);
                    SettingEnableBtn(this.btn_cancel, false);

                    string _newPassword = string.Empty;
                    if (this.txb_newpassword.Texts != null)
                    {
                        _newPassword = this.txb_newpassword.Texts.Trim();
                    }

                    if (_newPassword == null || _newPassword == "")
                    {
                        ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg("pn_changepass_room_required_pass"), true);
                        this.txb_newpassword.Focus();
                        SettingEnableBtn(this.btn_change, true);
                        SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskChangePassword.SetResult(false);
                        return;
                    }

                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data.Add("app_token", Constants.tokenLoggedIn);
                    _data.Add("userEmail", LogInInfor.userLogin.userEmail);
                    _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                    _data.Add("roomPassword", _newPassword);
                    _data.Add("hashString", currentRoomObj.hashString);
                    currentRoomObj.roomPassword = _newPassword;

                    var resultPost = await APIConnectionBase.PostData(Constants.changePasswordRoomLink, _data, Constants.timeoutPostRequest);
                    if (resultPost.ContainsKey("has_error"))
                    {
                        ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg("") + " (1004)", true);
                        this.txb_newpassword.Focus();
                        SettingEnableBtn(this.btn_change, true);
                        SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskChangePassword.SetResult(false);
                        return;
                    }
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg("") + " (1005)", true);
                        this.txb_newpassword.Focus();
                        SettingEnableBtn(this.btn_change, true);
                        SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskChangePassword.SetResult(false);
                        return;
                    }

                    String jsonResponseRoom = resultPost["jsonResponseString"];
                    JObject oRoom = JObject.Parse(jsonResponseRoom);

                    if (oRoom.ContainsKey("error_server"))
                    {
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        string _code = "0EX00x4";
                        string _error = "1006";
                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }

                        ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg(_code) + " (" + _error + ")", true);
                        this.txb_newpassword.Focus();
                        SettingEnableBtn(this.btn_change, true);
                        SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskChangePassword.SetResult(false);
                        return;
                    }

                    if (oRoom.ContainsKey("image_qrcode"))
                    {
                        currentRoomObj.qrCodeBase64 = oRoom["image_qrcode"].ToString();
                    }

                    LogInInfor.isProcessATask = false;
                    taskChangePassword.SetResult(true);
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, LogLevel.Error, "(0ex057) => " + ex.Message);
                    ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg("") + " (1007)", true);
                    this.txb_newpassword.Focus();
                    SettingEnableBtn(this.btn_change, true);
                    SettingEnableBtn(this.btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    taskChangePassword.SetResult(false);
                }
            });

            return taskChangePassword.Task;
        }

        #region event components

        /// <summary>
        /// Fills the title, the button captions and the field label from translation keys, and can
        /// be called again to refresh them. The error message is re-translated only when keyError
        /// holds a key.
        /// </summary>
        public void LoadLangText()
        {
            SetLblText(this.lbl_title, Utils.lg("pn_account_change_password"));
            SetBtnText(this.btn_change, Utils.lg("btn_leave_room_title"));
            SetBtnText(this.btn_cancel, Utils.lg("status_connection_cancel"));
            if (keyError != String.Empty)
            {
                SetLblText(this.lbl_msg_newpassword, Utils.lg(keyError));
            }
            SetLblText(this.lbl_newpassword, Utils.lg("pn_change_password_new"));
        }

        /// <summary>
        /// Prepares the box for one room. It clears old input, keeps the room object for the next
        /// change request, shows its name and hash string in the two header labels, and focuses the
        /// password box.
        /// </summary>
        public void LoadCurrentData(RoomEntity _roomObj)
        {
            ClearDatas();

            currentRoomObj = _roomObj;

            //room name
            this.SetLblText(this.lbl_namelan, currentRoomObj.roomName);
            //room id
            this.SetLblText(this.lbl_idlan, currentRoomObj.hashString);

            this.txb_newpassword.Focus();
        }

        #endregion

        #region events click buttons

        /// <summary>
        /// Writes a label's text directly on the UI thread, or through Invoke from any other
        /// thread.
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    _lbl.Text = _text;
                }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }

        /// <summary>
        /// Same thread check as SetLblText, applied to a CustomButton caption.
        /// </summary>
        private void SetBtnText(CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    _btn.Text = _text;
                }));
            }
            else
            {
                _btn.Text = _text;
            }
        }

        /// <summary>
        /// Handles the change request from start to finish. The inner try covers the request
        /// itself, and each of its exits re-enables both buttons and clears
        /// LogInInfor.isProcessATask. The outer try exists because in an async void handler an
        /// escaped exception would be rethrown on the UI context rather than returned to a caller.
        /// </summary>
        private async void btn_change_Click(object sender, EventArgs e)
        {
            //check DATA REQUIRED....
            try
            {
                // Only one task may run at a time across the app. If the shared flag is set, a
                // popup warns the user and nothing is sent.
                if (LogInInfor.isProcessATask)
                {
                    mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 5);
                    return;
                }

                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    // The flag is set and both buttons are disabled before the await, so a second
                    // click or Cancel cannot act while the request is in flight.
                    LogInInfor.isProcessATask = true;
                    SettingEnableBtn(this.btn_change, false);
                    SettingEnableBtn(this.btn_cancel, false);

                    // Null text is treated as empty and surrounding spaces are trimmed. Input made
                    // only of spaces therefore counts as missing and gets the required-password
                    // message.
                    string _newPassword = string.Empty;
                    if (this.txb_newpassword.Texts != null)
                    {
                        _newPassword = this.txb_newpassword.Texts.Trim();
                    }

                    if (_newPassword == null || _newPassword == "")
                    {
                        ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg("pn_changepass_room_required_pass"), true);
                        this.txb_newpassword.Focus();
                        SettingEnableBtn(this.btn_change, true);
                        SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    // Form fields for Constants.changePasswordRoomLink: the login token, the user
                    // email, the device MAC address, the trimmed password and the room's
                    // hashString.
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data.Add("app_token", Constants.tokenLoggedIn);
                    _data.Add("userEmail", LogInInfor.userLogin.userEmail);
                    _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                    _data.Add("roomPassword", _newPassword);
                    _data.Add("hashString", currentRoomObj.hashString);
                    currentRoomObj.roomPassword = _newPassword;

                    var resultPost = await APIConnectionBase.PostData(Constants.changePasswordRoomLink, _data, Constants.timeoutPostRequest);
                    // The post result is read as a dictionary. A has_error key is reported as
                    // 1004, and a missing or blank jsonResponseString as 1005.
                    if (resultPost.ContainsKey("has_error"))
                    {
                        ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg("") + " (1004)", true);
                        this.txb_newpassword.Focus();
                        SettingEnableBtn(this.btn_change, true);
                        SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg("") + " (1005)", true);
                        this.txb_newpassword.Focus();
                        SettingEnableBtn(this.btn_change, true);
                        SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    String jsonResponseRoom = resultPost["jsonResponseString"];
                    // A body that is not valid JSON makes Parse throw, which lands in the inner
                    // catch and shows 1007.
                    JObject oRoom = JObject.Parse(jsonResponseRoom);

                    if (oRoom.ContainsKey("error_server"))
                    {
                        // The server error is split on dots and used only when it has exactly two
                        // parts: a translation key and a code. For example, "key.1234" shows the
                        // translation of key followed by " (1234)". Any other number of parts
                        // keeps the fallback key and code 1006.
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        string _code = "0EX00x4";
                        string _error = "1006";
                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }

                        ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg(_code) + " (" + _error + ")", true);
                        this.txb_newpassword.Focus();
                        SettingEnableBtn(this.btn_change, true);
                        SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    // The reply may carry a fresh QR code image as a string, stored in
                    // qrCodeBase64. Without that key the old value stays.
                    if (oRoom.ContainsKey("image_qrcode"))
                    {
                        currentRoomObj.qrCodeBase64 = oRoom["image_qrcode"].ToString();
                    }

                    // On success the buttons come back on for the next time the box is shown. The
                    // room is then marked as requiring a password, and the detail box and the
                    // shared room list receive the updated object before the box hides.
                    SettingEnableBtn(this.btn_change, true);
                    SettingEnableBtn(this.btn_cancel, true);

                    //add to listRoom
                    currentRoomObj.isRequiredPassword = 1;
                    mainForm.boxDetailRoom.UpdatePasswordAndQrcode(currentRoomObj);
                    // updateListRooms returns the list that replaces LogInInfor.listRooms.
                    LogInInfor.listRooms = Utils.updateListRooms(LogInInfor.listRooms, currentRoomObj);

                    ShowHide(false);
                    LogInInfor.isProcessATask = false;
                }
                catch (Exception ex)
                {
                    // Any exception from the request or from parsing is logged and shown as 1007,
                    // with the buttons and the flag restored as on the other failure paths.
                    Utils.writeLog(logger, LogLevel.Error, "(0ex057) => " + ex.Message);
                    ChangeUxLabel(this.lbl_msg_newpassword, Utils.lg("") + " (1007)", true);
                    this.txb_newpassword.Focus();
                    SettingEnableBtn(this.btn_change, true);
                    SettingEnableBtn(this.btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                }
            }
            catch (Exception ez)
            {
                // Reached when the busy check, the cursor change or the inner catch itself throws.
                // It only logs and restores nothing.
                Utils.writeLog(logger, LogLevel.Error, "(0ex221) => " + ez.Message);
            }
        }

        /// <summary>
        /// Cancel, like the close label, only hides the box. The typed text stays until the next
        /// LoadCurrentData clears it.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        #endregion

        private void BoxChangePassword_Load(object sender, EventArgs e)
        {

        }

        private void lbl_close_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        /// <summary>
        /// Records where in the title panel the press happened. Because panel_top is docked at (0,
        /// 0) of this control, that is also the offset inside the box.
        /// </summary>
        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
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
        /// Moves the box so the pressed point follows the cursor: the cursor's screen point minus
        /// the start offset minus the main form's position. For a start of (10, 5), a cursor at
        /// screen (500, 300) and the form at (100, 50), the box goes to (390, 245).
        /// </summary>
        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        Point p1 = this.PointToScreen(e.Location);
                        this.Location = new Point(p1.X - this.StartPoint.X - mainForm.Location.X, p1.Y - this.StartPoint.Y - mainForm.Location.Y);
                    }));
                }
                else
                {
                    Point p = this.PointToScreen(e.Location);
                    this.Location = new Point(p.X - this.StartPoint.X - mainForm.Location.X, p.Y - this.StartPoint.Y - mainForm.Location.Y);
                }
            }
        }

        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag, so mouse moves are ignored until the next press on the title panel.
            Dragging = false;
        }


        /// <summary>
        /// Clicking the refresh image on the right of the text box fills it with a string from
        /// BaseUtils.RandomString, using length 8 and the characters in Constants.charsForRandom.
        /// It replaces whatever was typed.
        /// </summary>
        private void txb_newpassword__ClickRightImage(object sender, EventArgs e)
        {
            SetTxbText(this.txb_newpassword, BaseUtils.RandomString(8, Constants.charsForRandom));
        }

        /// <summary>
        /// Same thread check as the other setters, applied to the Texts property of a
        /// CustomTextBox.
        /// </summary>
        private void SetTxbText(CustomTextBox _txb, string _text)
        {
            if (_txb.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    _txb.Texts = _text;
                }));
            }
            else
            {
                _txb.Texts = _text;
            }
        }
    }
}
