/*
 * Asks the user to confirm leaving a LAN room; on OK it posts a leave request for the stored hash
 * string and, on success, removes that room from the in-memory room and recent lists, the room
 * settings box, the recent-LANs file and the main form's views. LoadCurrentData must be called
 * before OK is pressed, because it sets the hash string that the request and every removal use.
 * The shared LogInInfor.isProcessATask flag keeps this work from overlapping other main form
 * tasks: it is set before the request and cleared on each failure branch and on success. UI
 * changes go through small helpers that marshal to the UI thread when needed, so the same request
 * logic can also run on a pool thread in UpdateProcess.
 */
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuavoVia.UserControls {
    /// <summary>
    /// Xác nhận rời LAN
    /// </summary>
    public partial class BoxConfirmLeave : UserControl {
        /// <summary>
        /// Owning form; supplies the scale factor, the internet check, the popup, the room views
        /// and the screen position used while dragging.
        /// </summary>
        MainForm mainForm;
        /* Kéo thả form */
        private bool Dragging = false;
        /// <summary>
        /// Cursor offset inside the top panel at mouse-down, subtracted while dragging so the grab
        /// point stays under the cursor.
        /// </summary>
        private Point StartPoint = new Point(0, 0);
        private string nameOfLAN;
        /// <summary>
        /// Identifies the room in the leave request and in every removal after a successful leave;
        /// null until LoadCurrentData runs.
        /// </summary>
        private string hashString;
        private static readonly Logger logger = LogManager.GetLogger("Leave-room");

        /* Khởi tạo form */
        public BoxConfirmLeave(MainForm _mainForm) {
            // Must run first, since the resize and text calls below touch controls it creates.
            InitializeComponent();

            mainForm = _mainForm;
            ResizeScaleCustomComponents();
            LoadLangText();
        }

        private void ResizeScaleCustomComponents() {
            // Multiplies the designer sizes by the main form's factor and truncates with the int
            // cast; at 1.5 the control becomes 450 by 337, because 225 * 1.5 = 337.5. Only the
            // control itself and the two custom buttons are rescaled here.
            this.Size = new Size((int)(300 * mainForm.GetCurrentScale()), (int)(225 * mainForm.GetCurrentScale()));
            btn_accept.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));
            btn_accept.Location = new Point((int)(17 * mainForm.GetCurrentScale()), (int)(188 * mainForm.GetCurrentScale()));
            btn_cancel.Location = new Point((int)(153 * mainForm.GetCurrentScale()), (int)(188 * mainForm.GetCurrentScale()));
            btn_cancel.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Bringing the control to front before showing it makes it draw above sibling panels on
        /// the same parent.
        /// </summary>
        public void ShowHide(bool _visible) {
            if (this.InvokeRequired) {
                this.Invoke((MethodInvoker)delegate {
                    if (_visible) {
                        this.BringToFront();
                        this.Show();
                    }
                    else {
                        this.Hide();
                    }
                });
            }
            else {
                if (_visible) {
                    this.BringToFront();
                    this.Show();
                }
                else {
                    this.Hide();
                }
            }
        }
        /// <summary>
        /// An empty content leaves the previous error text in place, so hiding the error does not
        /// wipe the label.
        /// </summary>
        private void ShowHideError(bool _isShow, string _content = "") {
            pic_error.Visible = _isShow;
            ChangVisibleLabel(lbl_msg_error, _isShow);
            if (_content != "") {
                SetLblText(lbl_msg_error, _content);
            }
        }

        /* Load dữ liệu */
        public void LoadCurrentData(string _hashString, string _name) {
            // Clearing the error here stops a message from an earlier attempt showing for a newly
            // loaded room.
            hashString = _hashString;
            nameOfLAN = _name;
            SetLblText(lbl_name, _name);
            ShowHideError(false);
        }

        /// <summary>
        /// Each text comes from Utils.lg by key, so calling this again after a language change
        /// refreshes every caption.
        /// </summary>
        public void LoadLangText() {
            SetBtnText(btn_accept, Utils.lg("btn_leave_room_title"));
            SetBtnText(btn_cancel, Utils.lg("status_connection_cancel"));

            SetLblText(lbl_title, Utils.lg("pn_leave_room_title"));
            SetLblText(lbl_title_name, Utils.lg("pn_changename_room_name"));
            SetLblText(lbl_note_1, Utils.lg("pn_leave_room_note_1"));
            SetLblText(lbl_note_2, Utils.lg("pn_leave_room_note_2"));
        }
        /// <summary>
        /// Marshals through this control's Invoke when the label is owned by another thread;
        /// otherwise it sets the property directly.
        /// </summary>
        private void ChangVisibleLabel(Label _label, bool _isVisiable) {
            if (_label.InvokeRequired) {
                this.Invoke((MethodInvoker)delegate {
                    _label.Visible = _isVisiable;
                });
            }
            else {
                _label.Visible = _isVisiable;
            }
        }
        private void SetBtnText(Components.CustomButton _btn, string _text) {
            if (_btn.InvokeRequired) {
                this.Invoke((MethodInvoker)delegate {
                    _btn.Text = _text;
                });
            }
            else {
                _btn.Text = _text;
            }
        }
        private void SetLblText(Label _lbl, string _text) {
            if (_lbl.InvokeRequired) {
                this.Invoke((MethodInvoker)delegate {
                    _lbl.Text = _text;
                });
            }
            else {
                _lbl.Text = _text;
            }
        }
        /// <summary>
        /// Takes Button, so the CustomButton instances passed in are handled as plain buttons here.
        /// </summary>
        private void SettingEnableBtn(Button _btn, bool _enable) {
            if (_btn.InvokeRequired) {
                this.Invoke((MethodInvoker)delegate {
                    _btn.Enabled = _enable;
                });
            }
            else {
                _btn.Enabled = _enable;
            }
        }
        private void BoxConfirmLeave_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Only hides the control; the stored hash and name stay until the next LoadCurrentData.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e) {
            ShowHide(false);
        }

        /// <summary>
        /// Runs the same leave request as the OK handler on a pool thread and reports through a
        /// TaskCompletionSource: true only when the response carries no error_server key. Each
        /// failure branch and the catch complete it with false after re-enabling the buttons. It
        /// does not remove the room from any list.
        /// </summary>
        private Task<bool> UpdateProcess() {
            TaskCompletionSource<bool> taskLeave = new TaskCompletionSource<bool>();
            Task.Run(async () => {
                try {
                    LogInInfor.isProcessATask = true;
                    SettingEnableBtn(btn_accept, false);
                    SettingEnableBtn(btn_cancel, false);
                    //Kiểm tra có kết nối internet ko
                    if (mainForm.IsInternetAvailable() == false) {
                        LogInInfor.isProcessATask = false;
                        ShowHideError(true, Utils.lg("msg_not_internet_content"));
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        taskLeave.SetResult(false);
                        return;
                    }

                    // The signed-in email is sent both as the acting user and as the user to
                    // remove, so the request removes the caller itself from the room.
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data.Add("app_token", Constants.tokenLoggedIn);
                    _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                    _data.Add("userEmail", LogInInfor.userLogin.userEmail);
                    _data.Add("userEmailRemove", LogInInfor.userLogin.userEmail);
                    _data.Add("hashString", hashString);
                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.leaveRoomByHashLink, _data, Constants.timeoutPostRequest);

                    // A has_error key from PostData ends with code 705; a missing or blank
                    // response body ends with 706. Either way the buttons and the busy flag are
                    // restored.
                    if (resultPost.ContainsKey("has_error")) {
                        ShowHideError(true, Utils.lg("") + " (705)");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskLeave.SetResult(false);
                        return;
                    }
                    else if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "") {
                        ShowHideError(true, Utils.lg("") + " (706)");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskLeave.SetResult(false);
                        return;
                    }

                    string jsonResponseRoom = resultPost["jsonResponseString"];
                    JObject oRoom = JObject.Parse(jsonResponseRoom);
                    if (oRoom.ContainsKey("error_server")) {
                        // An error_server value with exactly one dot, such as "X.12", shows
                        // Utils.lg("X") followed by " (12)"; any other number of parts falls back
                        // to the default key with 707.
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        string _code = "0EX00x4";
                        string _error = "707";
                        if (_arrCodes.Length == 2) {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }
                        ShowHideError(true, Utils.lg(_code) + " (" + _error + ")");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskLeave.SetResult(false);
                        return;
                    }
                    LogInInfor.isProcessATask = false;
                    taskLeave.SetResult(true);
                }
                catch (Exception ex) {
                    ShowHideError(true, Utils.lg("") + " (708)");
                    Utils.writeLog(logger, 0, "(0ex059) => " + ex.Message);
                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    taskLeave.SetResult(false);
                    return;
                }
            }).ConfigureAwait(false);

            return taskLeave.Task;
        }
        /// <summary>
        /// Async void event handler: the outer catch logs anything thrown by the popup or by the
        /// inner catch, so no exception escapes to the message loop.
        /// </summary>
        private async void btn_accept_Click(object sender, EventArgs e) {
            try {
                // When another task is already running, only a popup is shown and no request is
                // sent.
                if (LogInInfor.isProcessATask) {//Có 1 tiến trình đang thực thi ở bên mainform
                    mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"),Utils.lg("msg_alert_processing"),5);
                    return;
                }
                // Wait cursor gives feedback while the request runs.
                Cursor.Current = Cursors.WaitCursor;
                try {
                    // The flag and disabled buttons are set before the await, so a second click
                    // during the request hits the busy check above.
                    LogInInfor.isProcessATask = true;
                    SettingEnableBtn(btn_accept, false);
                    SettingEnableBtn(btn_cancel, false);
                    //Kiểm tra có kết nối internet ko
                    if (mainForm.IsInternetAvailable() == false) {
                        LogInInfor.isProcessATask = false;
                        ShowHideError(true, Utils.lg("msg_not_internet_content"));
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        return;
                    }

                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data.Add("app_token", Constants.tokenLoggedIn);
                    _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                    _data.Add("userEmail", LogInInfor.userLogin.userEmail);
                    _data.Add("userEmailRemove", LogInInfor.userLogin.userEmail);
                    _data.Add("hashString", hashString);
                    // After the await the handler continues on the UI thread, so the helpers below
                    // take their direct branch.
                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.leaveRoomByHashLink, _data, Constants.timeoutPostRequest);

                    if (resultPost.ContainsKey("has_error")) {
                        ShowHideError(true, Utils.lg("") + " (705)");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }
                    else if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "") {
                        ShowHideError(true, Utils.lg("") + " (706)");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    string jsonResponseRoom = resultPost["jsonResponseString"];
                    JObject oRoom = JObject.Parse(jsonResponseRoom);
                    if (oRoom.ContainsKey("error_server")) {
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        string _code = "0EX00x4";
                        string _error = "707";
                        if (_arrCodes.Length == 2) {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }
                        ShowHideError(true, Utils.lg(_code) + " (" + _error + ")");
                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    // Success path: buttons are re-enabled, then the room is removed from the
                    // in-memory list, the settings box, the recent-LANs file and the recent list,
                    // before the views reload.
                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);
                    LogInInfor.listRooms = Models.RemoveByHashString(LogInInfor.listRooms, hashString);
                    mainForm.boxRoomSetting.RemoveRoomByHashString(hashString);

                    // The recent-LANs file sits in the application's real path and is opened with
                    // the crypto password; only this user's entry for this hash is removed.
                    RecentLANsIni _recentLANIni = new RecentLANsIni(Utils.currentRealPath+System.IO.Path.DirectorySeparatorChar+Constants.recentLANsFile, Constants.passwordCrypto);
                    _recentLANIni.RemoveRecentLAN(LogInInfor.userLogin.userEmail, hashString);
                    LogInInfor.listRecentLANs = Models.RemoveRecentLANsFromList(hashString,LogInInfor.listRecentLANs);
                    mainForm.LoadAllRooms(false,false,true,false);

                    // The tray menu may not exist, so it is reloaded only when present.
                    if (mainForm.frmTrayMenu != null) {
                        mainForm.frmTrayMenu.ReloadDatas(2);
                    }
                    // Returns the main form to the room list once the left room is gone from every
                    // store.
                    mainForm.GotoListRoom(false);

                    // Cleared last, so other tasks stay blocked until the lists and views are
                    // updated.
                    LogInInfor.isProcessATask = false;
                }
                catch (Exception ex) {
                    // Any failure, including a malformed JSON body from JObject.Parse, shows code
                    // 708 and is logged with the exception message.
                    ShowHideError(true, Utils.lg("") + " (708)");
                    Utils.writeLog(logger, 0, "(0ex059) => " + ex.Message);
                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    return;
                }
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex218) => " + ex.Message);
            }
        }

        private void lbl_close_Click(object sender, EventArgs e) {
            ShowHide(false);
        }

        /// <summary>
        /// Ends the drag; later moves no longer reposition the control.
        /// </summary>
        private void panel_top_MouseUp(object sender, MouseEventArgs e) {
            Dragging = false;
           
        }
        /// <summary>
        /// Records the grab offset in top-panel coordinates; the panel is docked at the control's
        /// origin, so these also match the control's own coordinates.
        /// </summary>
        private void panel_top_MouseDown(object sender, MouseEventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke((MethodInvoker)delegate {
                    Dragging = true;
                    StartPoint = new Point(e.X, e.Y);
                });
            }
            else {
                Dragging = true;
                StartPoint = new Point(e.X, e.Y);
            }

        }
        /// <summary>
        /// Converts the cursor to screen coordinates and subtracts the grab offset and the main
        /// form's location to get the new Location. For example, cursor at screen (500, 300),
        /// offset (10, 5) and main form at (100, 50) give (390, 245).
        /// </summary>
        private void panel_top_MouseMove(object sender, MouseEventArgs e) {
            if (Dragging) {
                if (this.InvokeRequired) {
                    this.Invoke((MethodInvoker)delegate {
                        Point _point = this.PointToScreen(e.Location);
                        this.Location = new Point(_point.X - this.StartPoint.X - mainForm.Location.X, _point.Y - this.StartPoint.Y - mainForm.Location.Y);
                    });
                }
                else {
                    Point _point = this.PointToScreen(e.Location);
                    this.Location = new Point(_point.X - this.StartPoint.X - mainForm.Location.X, _point.Y - this.StartPoint.Y - mainForm.Location.Y);
                }

            }
        }
    }
}
