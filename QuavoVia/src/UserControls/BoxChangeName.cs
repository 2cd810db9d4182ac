/*
 * Provides a pop-up box inside the main form for renaming a room. LoadCurrentData must run first:
 * it stores the RoomEntity and fills the labels and the text box. Clicking Change validates the
 * trimmed name and posts it to the server with the login token, e-mail, device address and room
 * hash. On success it writes the new name into the room object, pushes it to the room list and to
 * the sibling panels reached through mainForm, then hides the box. The static
 * LogInInfor.isProcessATask flag keeps two operations from running at once, and every failure
 * shows its message in lbl_msg_newname and re-enables both buttons.
 */
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class BoxChangeName : UserControl
    {
        /// <summary>
        /// Owning form that supplies the scale factor, the internet check, the popup helper and the
        /// sibling panels; it must be assigned before ResizeScaleCustomComponents runs, because
        /// that method dereferences it.
        /// </summary>
        MainForm mainForm;
        private static Logger logger = LogManager.GetLogger("Change-name-room");
        /// <summary>
        /// Set to true only between a MouseDown and a MouseUp on panel_top; MouseMove moves the box
        /// only while it is true.
        /// </summary>
        private bool Dragging = false;
        /// <summary>
        /// Cursor position inside the box at the moment the header was pressed; MouseMove subtracts
        /// it so the box keeps the same offset under the cursor instead of jumping its corner to
        /// the pointer.
        /// </summary>
        private Point StartPoint = new Point(0, 0);
        /// <summary>
        /// Language key of the error currently shown; LoadLangText re-translates lbl_msg_newname
        /// from it only when it is non-empty, and ClearDatas resets it.
        /// </summary>
        private string keyError = string.Empty;

        /// <summary>
        /// Room being renamed; it stays null until LoadCurrentData runs, and the Change handler
        /// reads its roomName and hashString and overwrites roomName on success.
        /// </summary>
        private RoomEntity currentRoomObj = null;

        /// <summary>
        /// Trimmed text-box contents captured at the start of each attempt and sent to the server
        /// as roomName.
        /// </summary>
        private string newName = string.Empty;

        /// <summary>
        /// The order matters: InitializeComponent creates the controls, and mainForm must be set
        /// before the rescale call reads its scale; only then are the localized texts applied.
        /// </summary>
        public BoxChangeName(MainForm _mainForm)
        {
            this.InitializeComponent();

            this.mainForm = _mainForm;
            this.ResizeScaleCustomComponents();

            this.LoadLangText();
        }

        /// <summary>
        /// Multiplies the designer's base pixel values by the current scale and truncates them to
        /// int. For example, at scale 1.25 the text box moves to (20, 91) and becomes 332x33
        /// (266*1.25=332.5, 27*1.25=33.75), and the whole box becomes 375x281. Only the text box,
        /// the two buttons and the box itself are rescaled here; the labels keep their designer
        /// geometry.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            //  Fond cho text box of control button
            this.txb_name.MyFont = new Font("Segoe UI", 10.0f * this.mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            //  Vi tri toa do x,y cua control
            this.txb_name.Location = new Point((int)(16.0f * this.mainForm.GetCurrentScale()), (int)(73.0f * this.mainForm.GetCurrentScale()));
            this.txb_name.Size = new Size((int)(266.0f * this.mainForm.GetCurrentScale()), (int)(27.0f * this.mainForm.GetCurrentScale()));

            this.btn_cancel.Size = new Size((int)(132.0f * this.mainForm.GetCurrentScale()), (int)(32.0f * this.mainForm.GetCurrentScale()));
            //  Vi tri toa do x,y cua control
            this.btn_cancel.Location = new Point((int)(153.0f * this.mainForm.GetCurrentScale()), (int)(188.0f * this.mainForm.GetCurrentScale()));


            this.btn_change.Size = new Size((int)(132.0f * this.mainForm.GetCurrentScale()), (int)(32.0f * this.mainForm.GetCurrentScale()));
            //  Vi tri toa do x,y cua control
            this.btn_change.Location = new Point((int)(17.0f * this.mainForm.GetCurrentScale()), (int)(188.0f * this.mainForm.GetCurrentScale()));

            //  Kich thuoc cua control
            this.Size = new Size((int)(300.0f * this.mainForm.GetCurrentScale()), (int)(225.0f * this.mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Can be called from any thread: it marshals onto the UI thread through Invoke when
        /// needed. When showing, BringToFront runs first so the box sits above the sibling controls
        /// in the same parent.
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
            } else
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
        /// Public so the texts can be refreshed after a language switch; every string is looked up
        /// by key through Utils.lg at call time.
        /// </summary>
        public void LoadLangText()
        {
            this.SetLblText(this.lbl_title, Utils.lg("pn_left_sett_change_name_room"));

            this.SetLblText(this.lbl_title_newname, Utils.lg("pn_change_name_new"));

            this.SetBtnText(this.btn_change, Utils.lg("btn_leave_room_title"));
            this.SetBtnText(this.btn_cancel, Utils.lg("status_connection_cancel"));
            
            if (this.keyError != string.Empty)
            {
                this.SetLblText(this.lbl_msg_newname, Utils.lg(this.keyError));
            }
        }

        /// <summary>
        /// Clears the previous error and text before storing the room, so a stale message from an
        /// earlier room never shows. The text box is pre-filled with the current name, so pressing
        /// Change without editing hits the same-name check. A null room throws on the first
        /// roomName access.
        /// </summary>
        public void LoadCurrentData(RoomEntity _roomObj)
        {
            this.ClearDatas();

            this.currentRoomObj = _roomObj;

            this.lbl_namelan.Text = this.currentRoomObj.roomName;
            this.lbl_idlan.Text = this.currentRoomObj.hashString;

            this.txb_name.Texts = this.currentRoomObj.roomName;
            this.txb_name.Focus();
        }

        /// <summary>
        /// Leaves currentRoomObj untouched; only the message, the error key and the typed text are
        /// reset.
        /// </summary>
        public void ClearDatas()
        {
            this.SetLblText(this.lbl_msg_newname, string.Empty);
            this.keyError = string.Empty;

            this.txb_name.Texts = string.Empty;
        }

        /// <summary>
        /// Checks InvokeRequired on the label but marshals through this control's Invoke. The label
        /// belongs to this control, so both are on the same UI thread.
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => {
                    _lbl.Text = _text;
                }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }

        /// <summary>
        /// Same marshalling pattern as SetLblText, applied to a CustomButton's Text.
        /// </summary>
        private void SetBtnText(CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => {
                    _btn.Text = _text;
                }));
            }
            else
            {
                _btn.Text = _text;
            }
        }

        /// <summary>
        /// Sets the text and the visibility in one UI-thread step so the label never shows a new
        /// visibility with the old text. Every error path in this class passes true.
        /// </summary>
        private void ChangeUxLabel(Label _label, string _text, bool _isVisiable)
        {
            if (_label.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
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

        /// <summary>
        /// Takes the Button base type, so both CustomButton instances can be passed; the Change
        /// flow disables both buttons while a request is in flight.
        /// </summary>
        private void SettingEnableBtn(Button _btn, bool _enable)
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
        /// Runs the validation and the server post on a thread-pool task and reports the outcome
        /// through a TaskCompletionSource: true only when the server reply has no error_server
        /// entry. Each exit path, including the catch, calls SetResult once, so the returned task
        /// always completes. Unlike the click handler, it updates no room data or panels.
        /// </summary>
        private Task<bool> UpdateProcess()
        {
            TaskCompletionSource<bool> taskChangeName = new TaskCompletionSource<bool>();

            Task.Run(async () =>
            {
                try
                {
                    LogInInfor.isProcessATask = true;

                    this.SettingEnableBtn(this.btn_change, false);
                    this.SettingEnableBtn(this.btn_cancel, false);

                    if (!this.mainForm.IsInternetAvailable())
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("msg_not_internet_content"), true);

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        taskChangeName.SetResult(false);
                        return;
                    }

                    this.newName = string.Empty;
                    
                    if (this.txb_name.Texts != null)
                    {
                        this.newName = this.txb_name.Texts.Trim();
                    }

                    // After Trim a name made only of spaces, such as "   ", becomes empty and is
                    // rejected here before any network call.
                    if (this.newName == string.Empty || this.newName == "")
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("pn_changename_room_required_name"), true);

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        taskChangeName.SetResult(false);
                        return;
                    }

                    // Equals is an ordinal, case-sensitive comparison, so "Lan A" to "lan a"
                    // counts as a change and goes to the server.
                    if (this.newName.Equals(this.currentRoomObj.roomName))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("room_msg_same_name"), true);
                        this.txb_name.Focus();

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);
                        
                        taskChangeName.SetResult(false);
                        return;
                    }

                    Dictionary<string, string> _data = new Dictionary<string, string>()
                    {
                        { "app_token", Constants.tokenLoggedIn },
                        { "userEmail", LogInInfor.userLogin.userEmail },
                        { "macAddressDevice", LogInInfor.macAddressDevice },
                        { "roomName", this.newName },
                        { "hashString", this.currentRoomObj.hashString }
                    };

                    // The result dictionary signals a transport failure with a "has_error" key and
                    // carries the body under "jsonResponseString"; the next two checks handle
                    // those cases in that order.
                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.changeNameRoomLink, _data, Constants.timeoutPostRequest);
                    
                    if (resultPost.ContainsKey("has_error"))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("") + " (1705)", true);
                        this.txb_name.Focus();

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        taskChangeName.SetResult(false);
                        return;
                    }

                    if (!resultPost.ContainsKey("jsonResponseString") || (resultPost["jsonResponseString"].Trim() == ""))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("") + " (1706)", true);
                        this.txb_name.Focus();

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        taskChangeName.SetResult(false);
                        return;
                    }

                    string jsonResponseRoom = resultPost["jsonResponseString"];
                    // JObject.Parse throws on a body that is not a JSON object; the catch below
                    // turns that into the 1708 message.
                    JObject oRoom = JObject.Parse(jsonResponseRoom);
                    if (oRoom.ContainsKey("error_server"))
                    {
                        // The server error is expected as "key.number". Exactly two parts become
                        // the language key and the bracketed number, so "abc.12" shows lg("abc") +
                        // " (12)". A value with no dot or with more than one dot keeps the
                        // defaults, and 1707 is shown.
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        string _code = "0EX00x4", _error = "1707";
                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }

                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg(_code) + " (" + _error + ")", true);
                        this.txb_name.Focus();

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        taskChangeName.SetResult(false);
                        return;
                    }

                    LogInInfor.isProcessATask = false;
                    taskChangeName.SetResult(true);
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged; the flag is cleared and the buttons
                    // are re-enabled so the box can be used again.
                    Utils.writeLog(logger, 0, "(0ex056) => " + ex.Message);

                    LogInInfor.isProcessATask = false;
                    this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("") + " (1708)", true);
                    this.txb_name.Focus();

                    this.SettingEnableBtn(this.btn_change, true);
                    this.SettingEnableBtn(this.btn_cancel, true);

                    taskChangeName.SetResult(false);
                }
            }).ConfigureAwait(false);

            return taskChangeName.Task;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.ShowHide(false);
        }

        /// <summary>
        /// An async void handler: the outer try catches anything the inner catch itself throws.
        /// Without it, an exception from an async void method is raised on the synchronization
        /// context instead of returning to a caller.
        /// </summary>
        private async void btn_change_Click(object sender, EventArgs e)
        {
            try
            {
                // Another operation already owns the shared flag, so this one shows a popup (the 5
                // is passed through to CreateThreadShowPopup) and returns without touching the
                // flag or the buttons.
                if (LogInInfor.isProcessATask)
                {
                    this.mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 5);

                    return;
                }

                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                try
                {
                    // The flag is set before the buttons are disabled. Every early return below
                    // clears it and re-enables both buttons, so a failed attempt never locks the
                    // application out of later tasks.
                    LogInInfor.isProcessATask = true;

                    this.SettingEnableBtn(this.btn_change, false);
                    this.SettingEnableBtn(this.btn_cancel, false);

                    // The connectivity check comes before any input check, so with no connection
                    // the offline message wins even if the name is empty.
                    if (!this.mainForm.IsInternetAvailable())
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("msg_not_internet_content"), true);

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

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
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("pn_changename_room_required_name"), true);

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        return;
                    }

                    if (this.newName.Equals(this.currentRoomObj.roomName))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("room_msg_same_name"), true);
                        this.txb_name.Focus();

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        return;
                    }

                    Dictionary<string, string> _data = new Dictionary<string, string>()
                    {
                        { "app_token", Constants.tokenLoggedIn },
                        { "userEmail", LogInInfor.userLogin.userEmail },
                        { "macAddressDevice", LogInInfor.macAddressDevice },
                        { "roomName", this.newName },
                        { "hashString", this.currentRoomObj.hashString }
                    };

                    // The await started on the UI thread, so the code after it resumes on the UI
                    // thread; the helper methods then take their direct, non-Invoke branch.
                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.changeNameRoomLink, _data, Constants.timeoutPostRequest);

                    if (resultPost.ContainsKey("has_error"))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("") + " (1705)", true);
                        this.txb_name.Focus();

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        return;
                    }

                    // An empty or whitespace-only body is treated like a missing one and yields
                    // 1706, before any JSON parsing is attempted.
                    if (!resultPost.ContainsKey("jsonResponseString") || (resultPost["jsonResponseString"].Trim() == ""))
                    {
                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("") + " (1706)", true);
                        this.txb_name.Focus();

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        return;
                    }

                    string jsonResponseRoom = resultPost["jsonResponseString"];
                    JObject oRoom = JObject.Parse(jsonResponseRoom);
                    if (oRoom.ContainsKey("error_server"))
                    {
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                        string _code = "0EX00x4", _error = "1707";
                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }

                        LogInInfor.isProcessATask = false;
                        this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg(_code) + " (" + _error + ")", true);
                        this.txb_name.Focus();

                        this.SettingEnableBtn(this.btn_change, true);
                        this.SettingEnableBtn(this.btn_cancel, true);

                        return;
                    }

                    // From here on the server accepted the name, so the buttons are re-enabled
                    // before the new name is propagated.
                    this.SettingEnableBtn(this.btn_change, true);
                    this.SettingEnableBtn(this.btn_cancel, true);

                    // The name is written onto currentRoomObj, the object given to
                    // LoadCurrentData. That same object is then passed to updateListRooms and to
                    // the room-setting panel.
                    this.currentRoomObj.roomName = this.newName;
                    
                    this.mainForm.boxDetailRoom.UpdateName(this.currentRoomObj.roomName);

                    // The reassigned static list is what later reads of LogInInfor.listRooms see.
                    LogInInfor.listRooms = Utils.updateListRooms(LogInInfor.listRooms, this.currentRoomObj);

                    // UpdateListRooms takes a list, so the single changed room is wrapped in a
                    // one-element list.
                    List<RoomEntity> _changeList = new List<RoomEntity>();
                    _changeList.Add(this.currentRoomObj);

                    this.mainForm.boxRoomSetting.UpdateListRooms(_changeList);

                    this.mainForm.LoadAllRooms(false, false, true, false);
                    
                    // The tray menu is refreshed only when it exists; when frmTrayMenu is null
                    // this step is skipped.
                    if (this.mainForm.frmTrayMenu != null)
                    {
                        this.mainForm.frmTrayMenu.ReloadDatas(2);
                    }

                    // The connection text is renamed only when a connection is active and its room
                    // has the same hashString as the renamed room; a different connected room is
                    // left alone.
                    if(this.mainForm.boxConnection.connectionInfosUsing.isConnected && this.mainForm.boxConnection.connectionInfosUsing.isConnected
                        && this.mainForm.boxConnection.connectionInfosUsing.roomObj != null && this.mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == this.currentRoomObj.hashString)
                    {
                        this.mainForm.boxConnection.UpdateTextConnectionByLAN(this.currentRoomObj.roomName);
                    }

                    this.mainForm.boxDevicesOnRoom.ChangedRoomName(this.currentRoomObj.hashString, this.currentRoomObj.roomName);

                    // The flag is cleared only after every panel update and the hide, so a second
                    // click during this fan-out still sees the operation as running.
                    this.ShowHide(false);
                    LogInInfor.isProcessATask = false;
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, 0, "(0ex056) => " + ex.Message);

                    LogInInfor.isProcessATask = false;
                    this.ChangeUxLabel(this.lbl_msg_newname, Utils.lg("") + " (1708)", true);
                    this.txb_name.Focus();

                    this.SettingEnableBtn(this.btn_change, true);
                    this.SettingEnableBtn(this.btn_cancel, true);
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex223) => " + ex.Message);
            }
        }

        private void lbl_close_Click(object sender, EventArgs e)
        {
            this.ShowHide(false);
        }

        #region "Di chuyen cua so"
        /// <summary>
        /// Records where inside the box the header was pressed; it is marshalled like the other
        /// handlers, although mouse events normally arrive on the UI thread.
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

        /// <summary>
        /// PointToScreen turns the cursor into screen coordinates, and subtracting the press offset
        /// and mainForm.Location gives a position relative to the form. For example, with the form
        /// at (100, 50), a press at (10, 5) and the cursor at screen (300, 200), the box moves to
        /// (190, 145).
        /// </summary>
        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        Point p2 = this.PointToScreen(e.Location);
                        this.Location = new Point(p2.X - this.StartPoint.X - this.mainForm.Location.X, p2.Y - this.StartPoint.Y - this.mainForm.Location.Y);
                    }));
                }
                else
                {
                    Point p = this.PointToScreen(e.Location);
                    this.Location = new Point(p.X - this.StartPoint.X - this.mainForm.Location.X, p.Y - this.StartPoint.Y - this.mainForm.Location.Y);
                }
            }
        }

        /// <summary>
        /// Releasing the button anywhere over the header ends the drag; later MouseMove events
        /// leave the box where it is.
        /// </summary>
        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            this.Dragging = false;
        }
        #endregion
    }
}
