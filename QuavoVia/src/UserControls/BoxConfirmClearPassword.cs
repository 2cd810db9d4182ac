/*
 * A confirmation box that clears the password of one room on the server and then updates the local
 * copy of that room. The caller first passes the room to LoadCurrentData and then shows the box
 * with ShowHide. On accept, btn_accept_Click uses the global LogInInfor.isProcessATask flag to
 * stop overlapping work, disables both buttons, and checks the connection before posting the
 * room's hashString. It then reads the server reply. A failure shows a coded message and
 * re-enables the buttons. On success the same RoomEntity is changed in place and passed to the
 * detail box and the global room list. UpdateProcess runs the same request on a worker thread and
 * reports success through a Task<bool>.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using NLog;
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using static QuavoVia.Libraries.Utils;

namespace QuavoVia.UserControls
{
    public partial class BoxConfirmClearPassword : UserControl
    {
        /// <summary>
        /// The owning form supplies the scale factor, the internet check, the popup, the detail
        /// box, and the Location that dragging measures against.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Stays null until LoadCurrentData runs; the request reads its hashString, so clicking
        /// accept before that throws and shows error 1107. On success this same instance is changed
        /// and handed on.
        /// </summary>
        private RoomEntity currentRoomObj = null;

        /// <summary>
        /// Only the outer catch of btn_accept_Click writes to this logger.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Delete-room");

        /// <param name="_mainForm"></param>
        public BoxConfirmClearPassword(MainForm _mainForm)
        {
            // This must run first because the later calls read designer controls that do not exist
            // until it runs.
            InitializeComponent();

            mainForm = _mainForm;
            // Scaling reads mainForm, so the assignment above must come before it.
            ResizeScaleCustomComponents();
            LoadLangText();
        }

        private void ResizeScaleCustomComponents()
        {
            // Designer sizes are multiplied by the current scale and truncated to int. At scale
            // 1.25, 132x32 at (17,188) becomes 165x40 at (21,235), because 17*1.25=21.25 truncates
            // to 21. Labels and panels keep their designer coordinates.
            btn_accept.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));
            btn_accept.Location = new Point((int)(17 * mainForm.GetCurrentScale()), (int)(188 * mainForm.GetCurrentScale()));

            btn_cancel.Location = new Point((int)(153 * mainForm.GetCurrentScale()), (int)(188 * mainForm.GetCurrentScale()));
            btn_cancel.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));


            // At scale 1.25 the control becomes 375x281, because 225*1.25=281.25 truncates to 281.
            this.Size = new Size((int)(300 * mainForm.GetCurrentScale()), (int)(225 * mainForm.GetCurrentScale()));
        }

        /// <param name="_visible"></param>
        public void ShowHide(bool _visible)
        {
            // Shown and hidden through the UI thread so callers on any thread can use it.
            // BringToFront comes before Show so the box appears above sibling controls in its
            // parent.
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
        /// The icon and label always switch together. An empty _content keeps the previous text, so
        /// hiding with "" leaves the old message in place for the next time it is shown.
        /// </summary>
        private void ShowHideError(bool _isShow, string _content = "")
        {
            pic_error.Visible = _isShow;
            lbl_msg_error.Visible = _isShow;
            if(_content != "")
            {
                lbl_msg_error.Text = _content;
            }
        }

        /// <summary>
        /// Call this before each display. It also hides any error left over from a previous
        /// attempt. A null _roomObj throws when roomName is read.
        /// </summary>
        public void LoadCurrentData(RoomEntity _roomObj)
        {
            currentRoomObj = _roomObj;

            SetLblText(lbl_name, _roomObj.roomName);
            ShowHideError(false, "");
        }

        /// <summary>
        /// Set all text from languages file
        /// </summary>
        public void LoadLangText()
        {
            // Every caption comes from Utils.lg by key, so calling this again after a language
            // change refreshes the text.
            SetBtnText(btn_accept, Utils.lg("btn_leave_room_title"));
            SetBtnText(btn_cancel, Utils.lg("status_connection_cancel"));

            SetLblText(lbl_title, Utils.lg("pn_clear_pass_room_title"));
            SetLblText(lbl_title_name, Utils.lg("pn_changename_room_name"));
            SetLblText(lbl_note_1, Utils.lg("pn_clear_pass_room_note_1"));
            SetLblText(lbl_note_2, Utils.lg("pn_clear_pass_room_note_2"));
        }

        /// <summary>
        /// Update button text
        /// </summary>
        /// <param name="_btn"></param>
        /// <param name="_text"></param>
        private void SetBtnText(CustomButton _btn, string _text)
        {
            // Invoke is synchronous, so the text is already set when this returns, whichever
            // thread called it.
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
        /// Update label text
        /// </summary>
        /// <param name="_lbl"></param>
        /// <param name="_text"></param>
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

        /// <param name="_btn"></param>
        /// <param name="_enable"></param>
        private void SettingEnableBtn(Button _btn, bool _enable)
        {
            // Used to lock both buttons for the duration of a request so that a second accept or a
            // cancel cannot interrupt it.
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

        #region Action when buttons click
        /// <returns></returns>
        private Task<bool> UpdateProcess()
        {
            // The TaskCompletionSource links the worker below to the returned task. Each exit path
            // calls SetResult exactly once: false on every failure and true on success. Unlike
            // btn_accept_Click, the success path leaves both buttons disabled and does not touch
            // the detail box or the room list.
            TaskCompletionSource<bool> taskClearPassword = new TaskCompletionSource<bool>();

            Task.Run(async () =>
            {
                try
                {
                    // Other code that checks this global flag backs off while the request runs.
                    // Every exit path below clears it again.
                    LogInInfor.isProcessATask = true;

                    SettingEnableBtn(btn_accept, false);
                    SettingEnableBtn(btn_cancel, false);

                    /*---------- Check Internet connection ----------*/
                    if (!mainForm.IsInternetAvailable())
                    {
                        ShowHideError(true, Utils.lg("msg_not_internet_content"));
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;

                        taskClearPassword.SetResult(false);
                        return;
                    }

                    // The form fields are the login token, device MAC, user email, and the room's
                    // hashString, which identifies the room on the server.
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data.Add("app_token", Constants.tokenLoggedIn);
                    _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                    _data.Add("userEmail", LogInInfor.userLogin.userEmail);

                    _data.Add("hashString", currentRoomObj.hashString);

                    // The numbers appended to messages mark the failed stage: 1103 when PostData
                    // reports has_error, 1104 for a missing or blank body, 1105 for an unparsed
                    // server error, 1107 for any exception.
                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.clearPasswordRoomLink, _data, Constants.timeoutPostRequest);
                    if (resultPost.ContainsKey("has_error"))
                    {
                        ShowHideError(true, Utils.lg("") + " (1103)");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskClearPassword.SetResult(false);
                        return;
                    }

                    // A body containing only whitespace counts as missing, the same as an absent
                    // key.
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        ShowHideError(true, Utils.lg("") + " (1104)");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskClearPassword.SetResult(false);
                        return;
                    }

                    string jsonResponseRoom = resultPost["jsonResponseString"];
                    // Invalid JSON makes JObject.Parse throw, which ends in the catch with code
                    // 1107.
                    JObject oRoom = JObject.Parse(jsonResponseRoom);

                    /*---------- Check error from server ----------*/
                    if (oRoom.ContainsKey("error_server"))
                    {
                        /*---------- Analysis error code ----------*/
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        // error_server is split on '.'. Exactly two parts give a language key and
                        // a number: "abc.2001" shows lg("abc") + " (2001)". Any other count, such
                        // as "abc" or "a.b.c", falls back to these two defaults.
                        string _code = "0EX00x4";
                        string _error = "1105";

                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }

                        ShowHideError(true, Utils.lg(_code) + " (" + _error + ")");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskClearPassword.SetResult(false);
                        return;
                    }

                    // The room is marked as not requiring a password. The QR image is replaced
                    // only when the reply contains image_qrcode; otherwise the old one stays.
                    currentRoomObj.isRequiredPassword = 0;
                    currentRoomObj.roomPassword = null;
                    if (oRoom.ContainsKey("image_qrcode"))
                    {
                        currentRoomObj.qrCodeBase64 = oRoom["image_qrcode"].ToString();
                    }

                    LogInInfor.isProcessATask = false;
                    taskClearPassword.SetResult(true);
                }
                catch (Exception)
                {
                    // Any exception, including a null room or bad JSON, restores the buttons and
                    // the busy flag so the user can retry.
                    ShowHideError(true, Utils.lg("") + " (1107)");
                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    taskClearPassword.SetResult(false);
                }
            }).ConfigureAwait(false);

            // This returns at once. The task completes only when the worker calls SetResult.
            return taskClearPassword.Task;
        }

        #endregion


        #region Handle something action
        /// <summary>
        /// Wired to Load by the designer and does nothing.
        /// </summary>
        private void BoxConfirmLeave_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region Action when buttons click
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Cancel only hides the box. The room and any error text stay until the next
            // LoadCurrentData call.
            ShowHide(false);
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btn_accept_Click(object sender, EventArgs e)
        {
            // This is async void, so the outer try catches anything from the busy check or the
            // inner catch and logs it instead of letting it reach the UI thread.
            try
            {
                /*---------- Check isProcessATask bien static global ----------*/
                if (LogInInfor.isProcessATask)
                {
                    // Another task already holds the global flag, so a popup is shown and nothing
                    // else changes.
                    mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 5);
                    return;
                }

                /*---------- Enable wait cursor ----------*/
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                try
                {
                    // The flag is set before the first await, so a second click during the request
                    // hits the check above.
                    LogInInfor.isProcessATask = true;

                    SettingEnableBtn(btn_accept, false);
                    SettingEnableBtn(btn_cancel, false);

                    /*---------- Check Internet connection ----------*/
                    if (!mainForm.IsInternetAvailable())
                    {
                        ShowHideError(true, Utils.lg("msg_not_internet_content"));
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data.Add("app_token", Constants.tokenLoggedIn);
                    _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                    _data.Add("userEmail", LogInInfor.userLogin.userEmail);

                    _data.Add("hashString", currentRoomObj.hashString);

                    // The handler starts on the UI thread and the await keeps its context, so the
                    // control updates after it run on the UI thread.
                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.clearPasswordRoomLink, _data, Constants.timeoutPostRequest);
                    if (resultPost.ContainsKey("has_error"))
                    {
                        ShowHideError(true, Utils.lg("") + " (1103)");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        ShowHideError(true, Utils.lg("") + " (1104)");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    string jsonResponseRoom = resultPost["jsonResponseString"];
                    JObject oRoom = JObject.Parse(jsonResponseRoom);

                    /*---------- Check error from server ----------*/
                    if (oRoom.ContainsKey("error_server"))
                    {
                        /*---------- Analysis error code ----------*/
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        // The error code is parsed the same way as in UpdateProcess: a two-part
                        // "key.number" is used as is, and anything else shows these defaults.
                        string _code = "0EX00x4";
                        string _error = "1105";

                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }

                        ShowHideError(true, Utils.lg(_code) + " (" + _error + ")");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    currentRoomObj.isRequiredPassword = 0;
                    currentRoomObj.roomPassword = null;
                    if (oRoom.ContainsKey("image_qrcode"))
                    {
                        currentRoomObj.qrCodeBase64 = oRoom["image_qrcode"].ToString();
                    }

                    // The buttons are re-enabled before hiding so they work the next time the box
                    // opens.
                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);

                    // The changed room is pushed to the detail box and merged into the global
                    // list, which is replaced by the list Utils.updateListRooms returns.
                    mainForm.boxDetailRoom.UpdatePasswordAndQrcode(currentRoomObj);
                    LogInInfor.listRooms = Utils.updateListRooms(LogInInfor.listRooms, currentRoomObj);

                    // The box hides before the flag is cleared. The error label is left as it was,
                    // and the next LoadCurrentData hides it.
                    ShowHide(false);
                    LogInInfor.isProcessATask = false;

                }
                catch (Exception)
                {
                    ShowHideError(true, Utils.lg("") + " (1107)");
                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, with a fixed tag; the user sees nothing
                // here.
                Utils.writeLog(logger, 0, "(0ex220) => " + ex.Message);
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbl_close_Click(object sender, EventArgs e)
        {
            // The close label behaves exactly like cancel.
            ShowHide(false);
        }
        #endregion

        #region Action with label title for move
        /// <summary>
        /// Dragging is true from MouseDown to MouseUp on the top panel. StartPoint holds where the
        /// cursor grabbed the panel.
        /// </summary>
        private bool Dragging = false;
        Point StartPoint = new Point(0, 0);
        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    Dragging = true;
                    StartPoint = new System.Drawing.Point(e.X, e.Y);
                }));
            }
            else
            {
                Dragging = true;
                StartPoint = new System.Drawing.Point(e.X, e.Y);
            }
        }

        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        Point _point = this.PointToScreen(e.Location);
                        // Same calculation as the branch below, run on the UI thread.
                        this.Location = new Point(_point.X - this.StartPoint.X - mainForm.Location.X,
                                           _point.Y - this.StartPoint.Y - mainForm.Location.Y);
                    }));
                }
                else
                {
                    // Because panel_top is docked at the control's origin, the grab point is also
                    // the control offset. Example: mainForm at (100,50), grab at (10,5), cursor at
                    // screen (400,300) gives Location (290,245).
                    Point p = this.PointToScreen(e.Location);
                    this.Location = new Point(p.X - this.StartPoint.X - mainForm.Location.X,
                                           p.Y - this.StartPoint.Y - mainForm.Location.Y);
                }
            }
        }

        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends the drag, so later moves no longer shift the box.
            Dragging = false;
        }
        #endregion
    }
}
