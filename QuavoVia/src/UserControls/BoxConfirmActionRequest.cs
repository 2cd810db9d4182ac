/*
 * Shows a confirmation box for one join or access request and, when the user accepts, posts the
 * decision to the server. LoadCurrentData copies the request's ID, type and chosen action into
 * fields and fills the labels. The accept handler then sends those fields with the login details
 * from LogInInfor. On success it removes the request from the shared list and the MainForm views.
 * The shared LogInInfor.isProcessATask flag and the disabled buttons stop a second post from
 * starting while one is in flight, and the top panel lets the box be dragged inside the main form.
 */
using QuavoVia.Components;
using QuavoVia.Libraries;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Windows.Forms;
using NLog;
using QuavoVia.EntityModels;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavoVia.FileModels;
using System.Net.Http;

namespace QuavoVia.UserControls
{
    public partial class BoxConfirmActionRequest : UserControl
    {
        private static readonly Logger logger = LogManager.GetLogger("Action-request");
        /// <summary>
        /// Owner form, used for the UI scale, the internet check, popups and the request views
        /// updated after success.
        /// </summary>
        private MainForm mainForm;
        /// <summary>
        /// Request ID copied in LoadCurrentData; it is sent to the server and used to remove the
        /// request locally.
        /// </summary>
        private String ID;
        private String keyTitle;
        /// <summary>
        /// action is sent as "status": 1 picks an accept title and 2 a reject title; type 1 picks
        /// the join-LAN titles and type 2 the access-LAN titles.
        /// </summary>
        private int action, type;
        /// <summary>
        /// Dragging is true between a mouse-down and mouse-up on panel_top; StartPoint is where the
        /// cursor grabbed the panel.
        /// </summary>
        bool Dragging = false;
        Point StartPoint = new Point(0, 0);
        /// <summary>
        /// The order matters: the designer must build the controls before they are resized, and
        /// mainForm must be set first because ResizeScaleCustomComponents reads its scale.
        /// </summary>
        public BoxConfirmActionRequest(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            ResizeScaleCustomComponents();
            LoadLangText();
        }
        /// <summary>
        /// Multiplies the designer pixel sizes by the main form's scale and truncates to int. For
        /// example, at scale 1.5 each button becomes 198x48, the accept button moves to (25, 282)
        /// and the box becomes 450x337.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            this.btn_accept.Size = new System.Drawing.Size((int)(132F * this.mainForm.GetCurrentScale()), (int)(32F * this.mainForm.GetCurrentScale()));
            this.btn_accept.Location = new System.Drawing.Point((int)(17F * this.mainForm.GetCurrentScale()), (int)(188F * this.mainForm.GetCurrentScale()));
            this.btn_cancel.Location = new System.Drawing.Point((int)(153F * this.mainForm.GetCurrentScale()), (int)(188F * this.mainForm.GetCurrentScale()));
            
            this.btn_cancel.Size = new System.Drawing.Size((int)(132F * this.mainForm.GetCurrentScale()), (int)(32F * this.mainForm.GetCurrentScale()));


            this.Size = new System.Drawing.Size((int)(300F * this.mainForm.GetCurrentScale()), (int)(225F * this.mainForm.GetCurrentScale()));
        }
        /// <summary>
        /// Can be called from any thread; when it is off the UI thread, the work is marshalled with
        /// a blocking Invoke. BringToFront runs before Show so the box appears above sibling
        /// controls.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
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
        /// An empty _content hides or shows the error row but leaves the last message text
        /// unchanged. pic_error is set directly, while the label goes through the thread-aware
        /// helper.
        /// </summary>
        private void ShowHideError(bool _isShow, string _content = "")
        {
            pic_error.Visible = _isShow;
            SetLblVisible(lbl_msg_error, _isShow);
            if (_content != "")
            {
                lbl_msg_error.Text = _content;
            }
        }
        /// <summary>
        /// Does nothing when _requestObj is null. If action is neither 1 nor 2, or type is neither
        /// 1 nor 2, keyTitle keeps its previous value and that title is shown again.
        /// </summary>
        public void LoadCurrentData(RequestJoinEntity _requestObj, int _action)
        {
            if(_requestObj != null)
            {
                this.action = _action;
                this.type = _requestObj.type;
                if(type == 1)
                {
                    if (action == 1)
                    {
                        keyTitle = "title_accept_join_lan";
                    }
                    else if (action == 2)
                    {
                        keyTitle = "title_reject_join_lan";
                    }
                }
                else if (type == 2)
                {
                    if (action == 1)
                    {
                        keyTitle = "title_accept_access_lan";
                    }
                    else if (action == 2)
                    {
                        keyTitle = "title_reject_access_lan";
                    }
                }
                SetLblText(lbl_title, Utils.lg(keyTitle));
                this.ID = _requestObj.ID;
                SetLblText(lbl_name, _requestObj.roomName);
                // Type 1 shows the user name and email on two lines. Type 2 joins them as "name
                // (email)" and puts the device on the second line.
                if(type == 1)
                {
                    SetLblText(lbl_username, _requestObj.userName);
                    SetLblText(lbl_useremail, _requestObj.userEmail);
                }
                else if(type == 2)
                {
                    SetLblText(lbl_username, $"{_requestObj.userName} ({_requestObj.userEmail})");
                    // Falls back to computerName when deviceName is null or empty.
                    string deviceName = _requestObj.deviceName != null && _requestObj.deviceName != "" ? _requestObj.deviceName : _requestObj.computerName;
                    SetLblText(lbl_useremail, deviceName);
                }

                // Clears any error left from an earlier request shown in this same box.
                ShowHideError(false, "");
            }
            
        }
        /// <summary>
        /// Sets the button captions and the static label, and resets the title to the accept-join
        /// key as a default until LoadCurrentData picks the real one.
        /// </summary>
        public void LoadLangText()
        {
            SetBtnText(btn_accept, Utils.lg("btn_leave_room_title"));
            SetBtnText(btn_cancel, Utils.lg("status_connection_cancel"));
            keyTitle = "title_accept_join_lan";
            SetLblText(lbl_title, Utils.lg(keyTitle));

            SetLblText(lbl_title_name, Utils.lg("pn_changename_room_name"));
        }
        /// <summary>
        /// Checks InvokeRequired on the target control but invokes on this control. Because the
        /// label is a child, both share the UI thread, and Invoke blocks until the assignment is
        /// done.
        /// </summary>
        private void SetLblVisible(Label _lbl, Boolean _visible)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _lbl.Visible = _visible;
                }));

            }
            else
            {
                _lbl.Visible = _visible;
            }
        }
        private void SetBtnText(CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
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
                this.Invoke(new MethodInvoker(() =>
                {
                    _lbl.Text = _text;
                }));

            }
            else
            {
                _lbl.Text = _text;
            }
        }
        private void BoxConfirmLeave_Load(object sender, EventArgs e)
        {

        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }
        /// <summary>
        /// Same marshalling pattern as the label helpers; it accepts any Button, which is how the
        /// CustomButton fields are passed.
        /// </summary>
        private void SettingEnableBtn(Button _btn, Boolean _enable)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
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
        /// Runs the same update post as the accept handler on a thread-pool task and reports
        /// through a TaskCompletionSource. The result is true only when the server returns no
        /// "error_server" key; every other path sets false and re-enables the buttons. Unlike the
        /// accept handler, the success path leaves the buttons disabled and does not touch the
        /// request lists.
        /// </summary>
        private Task<bool> UpdateProcess()
        {
            var taskDelete = new TaskCompletionSource<bool>();
            Task.Run(async () =>
            {
                try
                {
                    LogInInfor.isProcessATask = true;
                    // UI changes from this background task go through the Invoke-based helpers,
                    // and ShowHideError's label update does too.
                    this.SettingEnableBtn(this.btn_accept, false);
                    this.SettingEnableBtn(this.btn_cancel, false);
                    if (!this.mainForm.IsInternetAvailable())
                    {
                        this.ShowHideError(true, Utils.lg("msg_not_internet_content"));
                        this.SettingEnableBtn(this.btn_accept, true);
                        this.SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskDelete.SetResult(false);
                        return;
                    }
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["ID"] = this.ID;
                    _data["status"] = this.action.ToString();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    _data["type"] = this.type.ToString();
                    var resultPost = await APIConnectionBase.PostData(Constants.updateRequestByIDLink, _data, Constants.timeoutPostRequest);
                    if (resultPost.ContainsKey("has_error"))
                    {
                        this.ShowHideError(true, Utils.lg("") + " (5007)");
                        this.SettingEnableBtn(this.btn_accept, true);
                        this.SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskDelete.SetResult(false);
                        return;
                    }
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        this.ShowHideError(true, Utils.lg("") + " (5008)");
                        this.SettingEnableBtn(this.btn_accept, true);
                        this.SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskDelete.SetResult(false);
                        return;
                    }

                    String jsonResponseRoom = resultPost["jsonResponseString"];
                    JObject oRoom = JObject.Parse(jsonResponseRoom);
                    if (oRoom.ContainsKey("error_server"))
                    {
                        // Splits a value such as "ABC.123" into the translation key "ABC" and the
                        // display code "123". Any other shape, for example one with no dot or with
                        // two dots, keeps the defaults.
                        String[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        String _code = "0EX00x4", _error = "5009";
                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }
                        this.ShowHideError(true, Utils.lg(_code) + " (" + _error + ")");
                        this.SettingEnableBtn(this.btn_accept, true);
                        this.SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        taskDelete.SetResult(false);
                        return;
                    }

                    LogInInfor.isProcessATask = false;
                    taskDelete.SetResult(true);
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, 0, "(0ex058) => " + ex.Message);
                    this.ShowHideError(true, Utils.lg("") + " (5010)");

                    this.SettingEnableBtn(this.btn_accept, true);
                    this.SettingEnableBtn(this.btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                    taskDelete.SetResult(false);
                }
            }).ConfigureAwait(false);
            return taskDelete.Task;
        }
        /// <summary>
        /// The handler is async void, so the outer catch is the last place an exception can be
        /// logged instead of reaching the UI thread unhandled. The shared isProcessATask flag
        /// rejects a click while any task is running and shows a popup instead.
        /// </summary>
        private async void btn_accept_Click(object sender, EventArgs e)
        {
            try
            {
                if (LogInInfor.isProcessATask) {
                    this.mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 5);
                    return;
                }
                // Cursor.Current only lasts until the next cursor update from Windows; nothing
                // here restores it.
                Cursor.Current = Cursors.WaitCursor;
               
                try
                {
                    // The flag and the disabled buttons must be cleared on every exit. Each early
                    // return below and the catch block reset both.
                    LogInInfor.isProcessATask = true;
                    this.SettingEnableBtn(this.btn_accept, false);
                    this.SettingEnableBtn(this.btn_cancel, false);
                    if (!this.mainForm.IsInternetAvailable())
                    {
                        this.ShowHideError(true, Utils.lg("msg_not_internet_content"));
                        this.SettingEnableBtn(this.btn_accept, true);
                        this.SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }
                    // The payload combines this box's ID, action and type with the logged-in
                    // token, email and device MAC. Action and type are sent as their decimal
                    // strings.
                    Dictionary<string,string> _data = new Dictionary<string, string>();
                    _data["ID"] = this.ID;
                    _data["status"] = this.action.ToString();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    _data["type"] = this.type.ToString();

                    // Awaited from a UI event handler, so the code after it resumes on the UI
                    // thread. This is why the list and view updates below can touch MainForm
                    // directly.
                    var resultPost = await APIConnectionBase.PostData(Constants.updateRequestByIDLink, _data, Constants.timeoutPostRequest);
                    // Three failure cases come in order: a transport error flagged by "has_error",
                    // a missing or blank body, then a server "error_server" field. Each one shows
                    // its own numeric code.
                    if (resultPost.ContainsKey("has_error"))
                    {
                        this.ShowHideError(true, Utils.lg("") + " (5007)");
                        this.SettingEnableBtn(this.btn_accept, true);
                        this.SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        this.ShowHideError(true, Utils.lg("") + " (5008)");
                        this.SettingEnableBtn(this.btn_accept, true);
                        this.SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    String jsonResponseRoom = resultPost["jsonResponseString"];
                    // A body that is not valid JSON throws here and lands in the catch, which
                    // shows code 5010.
                    JObject oRoom = JObject.Parse(jsonResponseRoom);
                    if (oRoom.ContainsKey("error_server"))
                    {
                        String[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        String _code = "0EX00x4", _error = "5009";
                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }
                        this.ShowHideError(true, Utils.lg(_code) + " (" + _error + ")");
                        this.SettingEnableBtn(this.btn_accept, true);
                        this.SettingEnableBtn(this.btn_cancel, true);
                        LogInInfor.isProcessATask = false;
                        return;
                    }
                    Utils.writeLog(logger, 1, "Confirm request successfully...");
                    this.SettingEnableBtn(this.btn_accept, true);
                    this.SettingEnableBtn(this.btn_cancel, true);
                    // After success, the request is removed from the shared list first, so that
                    // ShowHideNewRequest and the approve box reflect its absence before navigating
                    // back to the list.
                    LogInInfor.listRequests = Models.RemoveRequestByID(LogInInfor.listRequests, this.ID);
                    this.mainForm.ShowHideNewRequest();
                    this.mainForm.boxRequestApproveOnRoom.RemoveRowByID(this.ID);
                    this.mainForm.GotoListRequests();
                    LogInInfor.isProcessATask = false;
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, 0, "(0ex058) => " + ex.Message);
                    this.ShowHideError(true, Utils.lg("") + " (5010)");

                    this.SettingEnableBtn(this.btn_accept, true);
                    this.SettingEnableBtn(this.btn_cancel, true);
                    LogInInfor.isProcessATask = false;
                }


            }
            catch (Exception ex)
            {
                // Reached only by exceptions outside the inner try or thrown inside its catch.
                // Those are logged and nothing is shown to the user.
                Utils.writeLog(logger, 0, "(0ex219) => " + ex.Message);
            }
        }

        private void lbl_close_Click(object sender, EventArgs e)
        {
            this.ShowHide(false);
        }

        /// <summary>
        /// Records the grab offset within panel_top. Because the panel is docked at (0, 0), this
        /// offset is also relative to the box itself.
        /// </summary>
        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.Dragging = true;
                    this.StartPoint = new Point(e.X, e.Y);
                }));

            }
            else
            {
                this.Dragging = true;
                this.StartPoint = new Point(e.X, e.Y);
            }
        }

        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Dragging)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // Converts the cursor position to screen coordinates, then subtracts the
                        // grab offset and the main form's location to get the new Location. For
                        // example, grabbing at (10, 5), moving to screen point (510, 305), with
                        // mainForm at (400, 200) gives Location (100, 100).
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
        /// Ends the drag. MouseMove ignores movement until the next MouseDown.
        /// </summary>
        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            this.Dragging = false;
        }
    }
}
