/*
 * Shows a small panel for renaming a device inside a room and sends the new name to the server.
 * LoadCurrentData fills the labels and text box from a DeviceEntity. The change button trims and
 * checks the text, posts it with APIConnectionBase.PostData and parses the JSON reply; on success
 * it stores the name on deviceObj, passes that object to mainForm.boxDevicesOnRoom.UpdateNewName
 * and hides the panel. The static LogInInfor.isProcessATask flag is shared with other code: a
 * click while it is set only shows a popup, and every exit path clears it again. UpdateProcess
 * repeats the same checks on a thread-pool thread, so every UI update goes through helpers that
 * marshal calls to the UI thread.
 */
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class BoxChangeNameInRoom : UserControl
    {
        /// <summary>
        /// Named logger that both catch blocks write exception messages to.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Change-device-in-room");
        /// <summary>
        /// Host form that supplies the scale factor, the internet check, popups and the device list
        /// to refresh. Its screen Location is also used in the drag maths.
        /// </summary>
        private MainForm mainForm = null;
        /// <summary>
        /// True only between a MouseDown and a MouseUp on the top panel; MouseMove does nothing
        /// while it is false.
        /// </summary>
        private bool Dragging = false;
        /// <summary>
        /// Cursor offset inside the top panel at the moment the drag started. The panel sits at
        /// (0,0), so this is also the offset inside the control.
        /// </summary>
        private Point StartPoint = new Point(0, 0);
        /// <summary>
        /// Language key of the current error, if any. LoadLangText translates it again when it is
        /// not empty, and ClearDatas resets it.
        /// </summary>
        private string keyError = string.Empty;
        /// <summary>
        /// Trimmed text from the latest attempt. On success it is copied into deviceObj.name.
        /// </summary>
        private string newName = string.Empty;
        /// <summary>
        /// The device being renamed, replaced by each LoadCurrentData call. Its name is used for
        /// the same-name check and its deviceRoomId is sent to the server.
        /// </summary>
        private DeviceEntity deviceObj = new DeviceEntity();

        /// <summary>
        /// Steps must run in this order: InitializeComponent creates the controls that
        /// ResizeScaleCustomComponents changes, and mainForm must be assigned first because the
        /// resize reads its scale.
        /// </summary>
        public BoxChangeNameInRoom(MainForm _mainForm)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            ResizeScaleCustomComponents();
            this.LoadLangText();
        }

        /// <summary>
        /// Multiplies the designer pixel values by the main form's current scale, and int casts
        /// drop the fraction. With scale 1.5 the text box becomes 399x40 (27*1.5=40.5) at (24,109),
        /// and the control becomes 450x337. Other child controls keep their designer geometry.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            this.txb_name.MyFont = new System.Drawing.Font("Segoe UI", (10 * this.mainForm.GetCurrentScale()), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

            this.txb_name.Location = new System.Drawing.Point((int)(16 * this.mainForm.GetCurrentScale()), (int)(73 * this.mainForm.GetCurrentScale()));
            this.txb_name.Size = new System.Drawing.Size((int)(266 * this.mainForm.GetCurrentScale()), (int)(27 * this.mainForm.GetCurrentScale()));

            this.btn_cancel.Size = new System.Drawing.Size((int)(132 * this.mainForm.GetCurrentScale()), (int)(32 * this.mainForm.GetCurrentScale()));
            this.btn_cancel.Location = new System.Drawing.Point((int)(153 * this.mainForm.GetCurrentScale()), (int)(188 * this.mainForm.GetCurrentScale()));

            this.btn_change.Size = new System.Drawing.Size((int)(132 * this.mainForm.GetCurrentScale()), (int)(32 * this.mainForm.GetCurrentScale()));
            this.btn_change.Location = new System.Drawing.Point((int)(17 * this.mainForm.GetCurrentScale()), (int)(188 * this.mainForm.GetCurrentScale()));


            this.Size = new System.Drawing.Size((int)(300 * this.mainForm.GetCurrentScale()), (int)(225 * this.mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Can be called from any thread; the work is marshalled to the UI thread. BringToFront
        /// runs before Show so the panel appears above its sibling controls in the parent.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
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

        private void BoxChangeName_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the title, field caption and button captions from language keys through Utils.lg.
        /// It can be called again after a language change. The error label is rewritten only when
        /// keyError holds a key; otherwise any message already shown is left in place.
        /// </summary>
        public void LoadLangText()
        {
            this.SetLblText(this.lbl_title, QuavoVia.Libraries.Utils.lg("title_change_name_device_inroom"));
            this.SetLblText(this.lbl_title_newname, QuavoVia.Libraries.Utils.lg("pn_change_name_new"));

            this.SetBtnText(btn_change, QuavoVia.Libraries.Utils.lg("btn_leave_room_title"));
            this.SetBtnText(btn_cancel, QuavoVia.Libraries.Utils.lg("status_connection_cancel"));

            if (this.keyError != string.Empty)
            {
                this.SetLblText(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg(this.keyError));
            }
        }

        /// <summary>
        /// Calls ClearDatas first so an earlier error and text are gone before the new data is
        /// shown.
        /// </summary>
        public void LoadCurrentData(DeviceEntity _deviceObj, string _roomName)
        {
            this.ClearDatas();
            this.deviceObj = _deviceObj;

            this.lbl_namelan.Text = _roomName;
            StringBuilder _sb = new StringBuilder();
            if (_deviceObj.name != null && _deviceObj.name != "")
            {
                _sb.Append(_deviceObj.name);
            }
            else
            {
                _sb.Append(_deviceObj.computerName);
            }
            _sb.Append(" (" + _deviceObj.userEmail + ")");
            this.lbl_emailname.Text = _sb.ToString();
            // Prefills the text box with the _roomName argument and gives it focus so the user can
            // type at once.
            this.txb_name.Texts = _roomName;
            this.txb_name.Focus();
        }

        /// <summary>
        /// Bước 8 - Xóa các dữ liệu lỗi trên form
        /// </summary>
        public void ClearDatas()
        {
            // Clears the visible message and the stored key together, so a later LoadLangText
            // cannot bring the old error back.
            this.SetLblText(this.lbl_msg_newname, string.Empty);
            this.keyError = string.Empty;
            this.txb_name.Texts = string.Empty; 
        }

        /// <summary>
        /// Bước 9 - Hiển thị lable text đa luồng.
        /// </summary>
        /// <param name="_lbl">Thành phần lable xử lý</param>
        /// <param name="_text">Nội dung của text</param>
        private void SetLblText(Label _lbl, string _text)
        {
            // Checks InvokeRequired on the label but invokes through this control; both belong to
            // the same UI thread. Invoke is synchronous, so a background caller waits until the
            // text is set.
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
                    _lbl.Text = _text;
                }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }

        /// <summary>
        /// Bước 10 - Hiển thị text lên button đa luồng.
        /// </summary>
        /// <param name="_btn">Thành phần button xử lý</param>
        /// <param name="_text">Nội dung của text</param>
        private void SetBtnText(CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
                    _btn.Text = _text;
                }));
            }
            else
            {
                _btn.Text = _text;
            }
        }

        /// <summary>
        /// Same marshalling as SetLblText, but it also sets Visible. Every error path uses it with
        /// true.
        /// </summary>
        private void ChangeUxLabel(Label _label, string _text, bool _isVisiable)
        {
            if (_label.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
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

        /// <summary>
        /// Takes the base Button type, so it accepts the CustomButton fields as well.
        /// </summary>
        private void SetBtnEnable(System.Windows.Forms.Button _btn, bool _enable)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
                    _btn.Enabled = _enable;
                }));
            }
            else
            {
                _btn.Enabled = _enable;
            }
        }

        /// <summary>
        /// Runs the rename checks and the request on a thread-pool thread and reports the outcome
        /// through a TaskCompletionSource. The task gives true only when the server reply has no
        /// "error_server" key, and false on every early exit and on any exception. Because the
        /// catch also completes the source, an awaiting caller is not left waiting.
        /// </summary>
        private Task<bool> UpdateProcess()
        {
            var taskChangeName = new TaskCompletionSource<bool>();
            var task = Task.Run(async () =>
            {
                try
                {
                    // Set at the start; each return path and the catch clear it again before
                    // completing the task.
                    LogInInfor.isProcessATask = true;
                    // Bước 1 - Vô hiệu hóa các nút bấm 
                    this.SetBtnEnable(this.btn_change, false);
                    this.SetBtnEnable(this.btn_cancel, false);

                    // The internet check runs before the text is read, so when offline the user
                    // sees the connection message even if the name is empty.
                    if (!this.mainForm.IsInternetAvailable())
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("msg_not_internet_content"), true);
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        taskChangeName.SetResult(false);
                        return;
                    }

                    // A null Texts leaves newName empty, which then gives the required-name
                    // message.
                    this.newName = string.Empty;
                    if (this.txb_name.Texts != null)
                    {
                        this.newName = this.txb_name.Texts.Trim();
                    }
                    if (this.newName == string.Empty || this.newName == "")
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("pn_changename_room_required_name"), true);
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        taskChangeName.SetResult(false);
                        return;
                    }

                    // Equals is an ordinal, case-sensitive comparison, so "Office" against
                    // "office" goes on to the request. A null deviceObj.name never matches.
                    if (this.newName.Equals(this.deviceObj.name))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("room_msg_same_name"), true);
                        this.txb_name.Focus();
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        taskChangeName.SetResult(false);
                        return;
                    }

                    // Request payload: login token, user email, this machine's MAC value, the
                    // trimmed new name and the device-room id.
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    _data["newName"] = this.newName;
                    _data["deviceRoomId"] = this.deviceObj.deviceRoomId;

                    // PostData returns a string dictionary. A "has_error" key gives code 10006,
                    // and a missing or blank "jsonResponseString" gives 10007.
                    var resultPost = await APIConnectionBase.PostData(Constants.changeNameRoomLink, _data, Constants.timeoutPostRequest);
                    if (resultPost.ContainsKey("has_error"))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("") + " (10006)", true);
                        this.txb_name.Focus();
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        taskChangeName.SetResult(false);
                        return;
                    } 
                    else if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("") + " (10007)", true);
                        this.txb_name.Focus();
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        taskChangeName.SetResult(false);
                        return;
                    }
                    else
                    {
                        string jsonResponseRoom = resultPost["jsonResponseString"];
                        JObject oRoom = JObject.Parse(jsonResponseRoom);
                        if (oRoom.ContainsKey("error_server"))
                        {
                            // Splits the server error on '.'. For example, "abc.123" shows
                            // lg("abc") + " (123)". Any other number of parts, such as "abc" or
                            // "a.b.c", uses the fallback code with 10008.
                            string[] _arrCodes = oRoom["error_server"].ToString().Split(".".ToCharArray());
                            string _code = "0EX00x4";
                            string _error = "10008";
                            if (_arrCodes.Length == 2)
                            {
                                _code = _arrCodes[0];
                                _error = _arrCodes[1];
                            }
                            LogInInfor.isProcessATask = false;
                            this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg(_code) + " (" + _error + ")", true);
                            this.txb_name.Focus();
                            this.SetBtnEnable(this.btn_change, true);
                            this.SetBtnEnable(this.btn_cancel, true);
                            taskChangeName.SetResult(false);
                            return;
                        } 
                        else
                        {
                            LogInInfor.isProcessATask = false;
                            // On success this method only clears the flag and completes the task;
                            // the buttons stay disabled here.
                            taskChangeName.SetResult(true);
                        }
                    }
                } catch (Exception ex)
                {
                    Utils.writeLog(logger, Utils.LogEvLevel.ERROR, "(0ex296) => " + ex.Message);
                    this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("") + " (10009)", true);
                    this.txb_name.Focus();
                    this.SetBtnEnable(this.btn_change, true);
                    this.SetBtnEnable(this.btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    taskChangeName.SetResult(false);
                }
            });
            task.ConfigureAwait(false);
            return taskChangeName.Task;
        }

        /// <summary>
        /// Only hides the panel. Entered text and errors stay until the next LoadCurrentData calls
        /// ClearDatas.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.ShowHide(false);
        }

        /// <summary>
        /// Repeats UpdateProcess's checks on the UI thread and also applies the result. As an async
        /// void handler started on the UI thread, it resumes there after the await, so the Set*
        /// helpers take their direct branch. The outer try only logs, so no exception escapes the
        /// async void method.
        /// </summary>
        private async void btn_change_Click(object sender, EventArgs e)
        {
            try{
                // Another rename or task is in progress, so the handler only shows a popup and
                // changes nothing.
                if (LogInInfor.isProcessATask)
                {
                    this.mainForm.CreateThreadShowPopup(QuavoVia.Libraries.Utils.lg("msg_confirm_user"), QuavoVia.Libraries.Utils.lg("msg_alert_processing"), 5);
                }
                else
                {
                Cursor.Current = Cursors.WaitCursor;
                try{
                    // The flag is set before the await, so a second click during the request hits
                    // the popup branch instead of sending again.
                    LogInInfor.isProcessATask = true;
                    // Bước 1 - Vô hiệu hóa các nút bấm 
                    this.SetBtnEnable(this.btn_change, false);
                    this.SetBtnEnable(this.btn_cancel, false);

                    if (!this.mainForm.IsInternetAvailable())
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("msg_not_internet_content"), true);
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        return;
                    }

                    this.newName = string.Empty;
                    if (this.txb_name.Texts != null)
                    {
                        this.newName = this.txb_name.Texts.Trim();
                    }
                    if (this.newName == string.Empty || this.newName == "")
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("pn_changename_room_required_name"), true);
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        return;
                    }

                    if (this.newName.Equals(this.deviceObj.name))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("room_msg_same_name"), true);
                        this.txb_name.Focus();
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        return;
                    }

                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    _data["newName"] = this.newName;
                    _data["deviceRoomId"] = this.deviceObj.deviceRoomId;

                    // Same payload and reply handling as UpdateProcess, but it posts to
                    // Constants.changeNameDeviceRoom.
                    var resultPost = await APIConnectionBase.PostData(Constants.changeNameDeviceRoom, _data, Constants.timeoutPostRequest);
                    if (resultPost.ContainsKey("has_error"))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("") + " (10006)", true);
                        this.txb_name.Focus();
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        return;
                    }
                    else if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("") + " (10007)", true);
                        this.txb_name.Focus();
                        this.SetBtnEnable(this.btn_change, true);
                        this.SetBtnEnable(this.btn_cancel, true);
                        return;
                    }
                    else
                    {
                        string jsonResponseRoom = resultPost["jsonResponseString"];
                        JObject oRoom = JObject.Parse(jsonResponseRoom);
                        if (oRoom.ContainsKey("error_server"))
                        {
                            string[] _arrCodes = oRoom["error_server"].ToString().Split(".".ToCharArray());
                            string _code = "0EX00x4";
                            string _error = "10008";
                            if (_arrCodes.Length == 2)
                            {
                                _code = _arrCodes[0];
                                _error = _arrCodes[1];
                            }
                            LogInInfor.isProcessATask = false;
                            this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg(_code) + " (" + _error + ")", true);
                            this.txb_name.Focus();
                            this.SetBtnEnable(this.btn_change, true);
                            this.SetBtnEnable(this.btn_cancel, true);
                            return;
                        }
                        else
                        {
                            // The buttons are re-enabled before hiding so they work the next time
                            // the panel opens.
                            this.SetBtnEnable(this.btn_change, true);
                            this.SetBtnEnable(this.btn_cancel, true);

                            // The name is stored on deviceObj before that object is passed to the
                            // device list, so the list gets the new name.
                            this.deviceObj.name = this.newName;
                            
                            // Reset list devices
                            this.mainForm.boxDevicesOnRoom.UpdateNewName(this.deviceObj);
                            
                            this.ShowHide(false);
                            // The flag is cleared only after the list update and the hide have
                            // run.
                            LogInInfor.isProcessATask = false;
                        }
                    }
                } catch (Exception ex)
                {
                    // Same recovery as UpdateProcess: show 10009, refocus, re-enable both buttons
                    // and clear the flag.
                    Utils.writeLog(logger, Utils.LogEvLevel.ERROR, "(0ex296) => " + ex.Message);
                    this.ChangeUxLabel(this.lbl_msg_newname, QuavoVia.Libraries.Utils.lg("") + " (10009)", true);
                    this.txb_name.Focus();
                    this.SetBtnEnable(this.btn_change, true);
                    this.SetBtnEnable(this.btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                }
                }
            } catch (Exception _ex)
            {
                // Logs only; the inner catch has already restored the UI when the failure came
                // from the rename steps.
                Utils.writeLog(logger, Utils.LogEvLevel.ERROR, "(0ex295) => " + _ex.Message);
            }
        }

        

        /// <summary>
        /// Same effect as Cancel.
        /// </summary>
        private void lbl_close_Click(object sender, EventArgs e)
        {
            this.ShowHide(false);
        }

        /// <summary>
        /// Starts a drag and records where the cursor grabbed the top panel.
        /// </summary>
        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
                    this.Dragging = true;
                    this.StartPoint = new System.Drawing.Point(e.X, e.Y);
                }));
            }
            else
            {
                this.Dragging = true;
                this.StartPoint = new System.Drawing.Point(e.X, e.Y);
            }
        }

        /// <summary>
        /// Moves the control so the grab point follows the cursor: screen cursor minus grab offset
        /// minus the main form's screen position. For example, StartPoint (10,5), cursor on screen
        /// (500,300) and main form at (100,50) give Location (390,245).
        /// </summary>
        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Dragging)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate {
                        Point p1 = this.PointToScreen(e.Location);
                        this.Location = new Point(p1.X - this.StartPoint.X - this.mainForm.Location.X, p1.Y - this.StartPoint.Y - this.mainForm.Location.Y);
                    }));
                }
                else
                {
                    Point p1 = this.PointToScreen(e.Location);
                    this.Location = new Point(p1.X - this.StartPoint.X - this.mainForm.Location.X, p1.Y - this.StartPoint.Y - this.mainForm.Location.Y);
                }
            }
        }

        /// <summary>
        /// Ends the drag; later MouseMove events leave the position unchanged.
        /// </summary>
        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            this.Dragging = false;
        }
    }
}
