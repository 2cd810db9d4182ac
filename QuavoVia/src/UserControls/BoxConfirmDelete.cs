/*
 * A WinForms user control asks the user to confirm deleting a room. When the user accepts, it
 * posts a delete request to the server, then removes the room from the in-memory lists, the
 * encrypted recent-LAN file and the main form's views. Callers set the room with LoadCurrentData
 * before showing the box with ShowHide, and the accept handler reads the hashString stored there.
 * The static LogInInfor.isProcessATask flag acts as a busy guard: it is set while a request runs
 * and cleared before each return, and a click while it is set only shows a popup. Small Set*
 * helpers marshal property changes onto the UI thread through Invoke, and dragging the top panel
 * moves the box relative to the main form.
 */
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Models = QuavoVia.EntityModels.Models;
using QuavoVia.FileModels;

namespace QuavoVia.UserControls
{
    public class BoxConfirmDelete : UserControl
    {
        /// <summary>
        /// The main form provides the scale factor, the internet check and the views refreshed
        /// after a delete, and its Location is used by the drag math.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Dragging is true between MouseDown and MouseUp on panel_top, and StartPoint holds the
        /// mouse offset inside the panel at press time.
        /// </summary>
        private Boolean Dragging = false;
        private Point StartPoint = new Point(0, 0);

        private string nameOfLAN;
        /// <summary>
        /// The room key sent to the server and used for every local removal, set by
        /// LoadCurrentData; it stays null until that call.
        /// </summary>
        private string hashString;
        /// <summary>
        /// A value of 1 shows the two warning notes and the warning icon; any other value hides
        /// them.
        /// </summary>
        private int status;

        private System.ComponentModel.IContainer components = null;

        private Panel panel_top;
        private Label lbl_close;
        private Label lbl_title;
        private Panel pn_between;
        private Components.CustomButton btn_accept;
        private Components.CustomButton btn_cancel;
        private Label lbl_title_name;
        private Label lbl_name;
        private Label lbl_title_logo;
        private PictureBox pictureBox2;
        private Label lbl_note_1;
        private PictureBox pic_warning;
        private Label lbl_note_2;
        private PictureBox pictureBox1;
        private PictureBox pic_error;
        private Label lbl_msg_error;
        /// <summary>
        /// Every log line from this box goes through this logger named "Delete-room".
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Delete-room");

        public BoxConfirmDelete(MainForm _mainForm)
        {
            // InitializeComponent must run first because the resize and language steps write to
            // the controls it creates, and mainForm must be set before ResizeScaleCustomComponents
            // reads its scale.
            InitializeComponent();
            mainForm = _mainForm;

            ResizeScaleCustomComponents();
            LoadLangText();
        }

        /// <summary>
        /// Designer sizes are at scale 1 and are multiplied by the current scale, then truncated;
        /// at 1.25 a button becomes 165x40 and the box 375x281 (281.25 cut down). This method
        /// rescales only the two buttons and the box itself.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            btn_accept.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));
            btn_accept.Location = new Point((int)(17 * mainForm.GetCurrentScale()), (int)(188 * mainForm.GetCurrentScale()));

            btn_cancel.Location = new Point((int)(153 * mainForm.GetCurrentScale()), (int)(188 * mainForm.GetCurrentScale()));
            btn_cancel.Size = new Size((int)(132 * mainForm.GetCurrentScale()), (int)(32 * mainForm.GetCurrentScale()));

            Size = new Size((int)(300 * mainForm.GetCurrentScale()), (int)(225 * mainForm.GetCurrentScale()));
        }

        public void ShowHide(bool _visible)
        {
            // When called from a worker thread the same show/hide logic is posted to the UI
            // thread. BringToFront comes before Show so the box appears above its sibling
            // controls.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(()=> {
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

        private void ShowHideError(bool _isShow, string _content = "")
        {
            // An empty _content leaves the previous message text in place and only toggles the
            // icon and label.
            pic_error.Visible = _isShow;
            lbl_msg_error.Visible = _isShow;

            if (_content != "")
            {
                lbl_msg_error.Text = _content;
            }
        }

        //================ load data

        public void LoadCurrentData(RoomEntity _roomObj, int _status)
        {
            // Reloading replaces all three stored values. The error row is hidden at the end so a
            // message from an earlier failed attempt does not show for the new room.
            hashString = _roomObj.hashString;
            nameOfLAN = _roomObj.roomName;
            status = _status;

            SetLblText(lbl_name, nameOfLAN);

            if (status == 1)
            {
                SetLblVisible(lbl_note_1, true);
                SetLblVisible(lbl_note_2, true);
                SetPicVisible(pic_warning, true);
            }
            else
            {
                SetLblVisible(lbl_note_1, false);
                SetLblVisible(lbl_note_2, false);
                SetPicVisible(pic_warning, false);
            }

            ShowHideError(false, "");
        }

        //================ external functions

        public void LoadLangText()
        {
            // Each caption is looked up by key through Utils.lg. The method is public, so it can
            // be called again to refresh the texts after construction.
            SetBtnText(btn_accept, Utils.lg("btn_leave_room_title"));
            SetBtnText(btn_cancel, Utils.lg("status_connection_cancel"));
            SetLblText(lbl_title, Utils.lg("pn_delete_room_title"));
            SetLblText(lbl_title_name, Utils.lg("pn_changename_room_name"));

            SetLblText(lbl_note_1, Utils.lg("pn_delete_room_note_1"));
            SetLblText(lbl_note_2, Utils.lg("pn_delete_room_note_2"));
        }

        void SetPicVisible(PictureBox _pic, bool _visible)
        {
            // The check uses the child control's InvokeRequired but invokes on this control. The
            // four Set* helpers and SettingEnableBtn all follow this pattern.
            if (_pic.InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { _pic.Visible = _visible; }));
            }
            else
            {
                _pic.Visible = _visible;
            }
        }

        void SetLblVisible(Label _lbl, bool _visible)
        {
            if (_lbl.InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { _lbl.Visible = _visible; }));
            }
            else
            {
                _lbl.Visible = _visible;
            }
        }

        void SetBtnText(Components.CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { _btn.Text = _text; }));
            }
            else
            {
                _btn.Text = _text;
            }
        }

        void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { _lbl.Text = _text; }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }



        //event

        private void BoxConfirmLeave_Load(object sender, EventArgs e)
        {
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Cancel only hides the box; the stored room data stay until the next LoadCurrentData.
            ShowHide(false);
        }

        /// <summary>
        /// CustomButton instances are passed here, so the method accepts any Button.
        /// </summary>
        private void SettingEnableBtn(Button _btn, bool _enable)
        {
            if (_btn.InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { _btn.Enabled = _enable; }));
            }
            else
            {
                _btn.Enabled = _enable;
            }
        }

        private System.Threading.Tasks.Task<bool> UpdateProcess()
        {
            // The returned task comes from this TaskCompletionSource, not from Task.Run. It
            // completes true only when the server reply has no error_server key and false on every
            // other path, including exceptions.
            var taskDelete = new System.Threading.Tasks.TaskCompletionSource<bool>();

            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    // The body runs on a thread-pool thread, which is why button states go through
                    // the Invoke helpers.
                    LogInInfor.isProcessATask = true;

                    SettingEnableBtn(btn_accept, false);
                    SettingEnableBtn(btn_cancel, false);

                    //kiểm tra internet
                    if (!mainForm.IsInternetAvailable())
                    {
                        ShowHideError(true, Utils.lg("msg_not_internet_content"));

                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);

                        LogInInfor.isProcessATask = false;
                        taskDelete.SetResult(false);
                        return;
                    }

                    // The request payload holds four fields: the room hash, the logged-in app
                    // token, the user email and the device MAC address.
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["hashString"] = hashString;
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;

                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.deleteRoomByHashLink, _data, Constants.timeoutPostRequest);

                    // A has_error key from PostData means the request itself failed, shown with
                    // code 504.
                    if (resultPost.ContainsKey("has_error"))
                    {
                        ShowHideError(true, Libraries.Utils.lg("") + " (504)");

                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);

                        LogInInfor.isProcessATask = false;
                        taskDelete.SetResult(false);
                        return;
                    }

                    // A missing body, or one that is empty after trimming, is reported as 505.
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        ShowHideError(true, Libraries.Utils.lg("") + " (505)");

                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);

                        LogInInfor.isProcessATask = false;
                        taskDelete.SetResult(false);
                        return;
                    }

                    string jsonResponseRoom = resultPost["jsonResponseString"];

                    //tach chuoi tra ve
                    JObject oRoom = JObject.Parse(jsonResponseRoom);

                    if (oRoom.ContainsKey("error_server"))
                    {
                        // The server error is split on '.'. Exactly two parts give a language key
                        // and a code, so "KEY.42" shows lg("KEY") + " (42)". Any other count, such
                        // as "a.b.c", falls back to the default key with 506.
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');

                        string _code = "0EX00x4";
                        string _error = "506";

                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }

                        ShowHideError(true, Libraries.Utils.lg(_code) + " (" + _error + ")");

                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);

                        LogInInfor.isProcessATask = false;
                        taskDelete.SetResult(false);
                        return;
                    }

                    LogInInfor.isProcessATask = false;
                    taskDelete.SetResult(true);
                }
                catch (Exception exT1)
                {
                    // A JObject.Parse failure on a malformed body also lands here. It is logged
                    // and shown as 507.
                    Utils.writeLog(logger, 0, "(0ex058) => " + exT1.Message);

                    ShowHideError(true, Libraries.Utils.lg("") + " (507)");

                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);

                    LogInInfor.isProcessATask = false;
                    taskDelete.SetResult(false);
                    return;
                }
            }).ConfigureAwait(false);

            return taskDelete.Task;
        }

        private async void btn_accept_Click(object sender, EventArgs e)
        {
            try
            {
                // A second click during any running task is refused with a popup, and nothing else
                // changes.
                if (LogInInfor.isProcessATask)
                {
                    mainForm.CreateThreadShowPopup(Libraries.Utils.lg("msg_confirm_user"), Libraries.Utils.lg("msg_alert_processing"), 5);
                    return;
                }

                // The wait cursor is set only for the current pointer and is not reset explicitly
                // in this handler.
                Cursor.Current = Cursors.WaitCursor;

                //delete room
                #region "delete room"
                try
                {
                    // The handler runs on the UI thread, and the flag is checked and set before
                    // the first await. A second click therefore cannot slip between the check and
                    // the set.
                    LogInInfor.isProcessATask = true;

                    SettingEnableBtn(btn_accept, false);
                    SettingEnableBtn(btn_cancel, false);

                    //kiểm tra internet
                    if (!mainForm.IsInternetAvailable())
                    {
                        ShowHideError(true, Utils.lg("msg_not_internet_content"));

                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);

                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["hashString"] = hashString;
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;

                    // Under the WinForms synchronization context the await resumes on the UI
                    // thread, so the later helper calls take their direct branch.
                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.deleteRoomByHashLink, _data, Constants.timeoutPostRequest);

                    if (resultPost.ContainsKey("has_error"))
                    {
                        ShowHideError(true, Libraries.Utils.lg("") + " (504)");

                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);

                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        ShowHideError(true, Libraries.Utils.lg("") + " (505)");

                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);

                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    string jsonResponseRoom = resultPost["jsonResponseString"];

                    //tach chuoi tra ve
                    JObject oRoom = JObject.Parse(jsonResponseRoom);

                    // A parsed reply counts as success unless it carries error_server; no other
                    // field of the reply is read.
                    if (oRoom.ContainsKey("error_server"))
                    {
                        string[] _arrCodes = oRoom["error_server"].ToString().Split('.');

                        string _code = "0EX00x4";
                        string _error = "506";

                        if (_arrCodes.Length == 2)
                        {
                            _code = _arrCodes[0];
                            _error = _arrCodes[1];
                        }

                        ShowHideError(true, Libraries.Utils.lg(_code) + " (" + _error + ")");

                        SettingEnableBtn(btn_accept, true);
                        SettingEnableBtn(btn_cancel, true);

                        LogInInfor.isProcessATask = false;
                        return;
                    }

                    // The buttons are re-enabled before the local cleanup so the box is usable if
                    // it is shown again.
                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);

                    //update storage
                    LogInInfor.listRooms = Models.RemoveByHashString(LogInInfor.listRooms, hashString);
                    // After the server delete succeeds, the room is removed from the room list,
                    // then from the encrypted recent-LAN file (keyed by user email and hash), then
                    // from the in-memory recent-LAN list.
                    RecentLANsIni _recentLANIni = new RecentLANsIni(Utils.currentRealPath + "\\" + Constants.recentLANsFile, Constants.passwordCrypto);
                    _recentLANIni.RemoveRecentLAN(LogInInfor.userLogin.userEmail, hashString);
                    LogInInfor.listRecentLANs = Models.RemoveRecentLANsFromList(hashString, LogInInfor.listRecentLANs);

                    // The views refresh from the updated lists. The tray menu is reloaded only
                    // when it exists, and GotoListRoom leaves this box for the room list.
                    mainForm.LoadAllRooms(false, false, true, false);
                    mainForm.boxRoomSetting.RemoveRoomByHashString(hashString);
                    if (mainForm.frmTrayMenu != null)
                    {
                        mainForm.frmTrayMenu.ReloadDatas(2);
                    }

                    mainForm.GotoListRoom(false);

                    // The flag is cleared last so no other task can start while the local updates
                    // run.
                    LogInInfor.isProcessATask = false;
                }
                catch (Exception exT1)
                {
                    // Parse errors and local cleanup failures both end here, so a 507 may appear
                    // after the server has already deleted the room.
                    Utils.writeLog(logger, 0, "(0ex058) => " + exT1.Message);

                    ShowHideError(true, Libraries.Utils.lg("") + " (507)");

                    SettingEnableBtn(btn_accept, true);
                    SettingEnableBtn(btn_cancel, true);

                    LogInInfor.isProcessATask = false;
                    return;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The outer catch only logs, under a separate code, for failures outside the inner
                // block; it does not clear the busy flag.
                Utils.writeLog(logger, 0, "(0ex219) => " + ex.Message);
            }
        }

        private void lbl_close_Click(object sender, EventArgs e)
        {
            // The close label behaves like Cancel.
            ShowHide(false);
        }

        //move form
        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            // The press position inside panel_top is recorded as the grab offset.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { Dragging = true; StartPoint = new Point(e.X, e.Y); }));
            }
            else
            {
                Dragging = true;
                StartPoint = new Point(e.X, e.Y);
            }
        }

        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            // panel_top is docked at the top-left of this control, so e.Location converts to
            // screen coordinates the same way through either control. For example, with an offset
            // of (10,5), a screen point of (510,305) and the main form at (400,200), the new
            // Location is (100,100).
            if (Dragging)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        Point p = PointToScreen(e.Location);
                        this.Location = new Point(p.X - this.StartPoint.X - mainForm.Location.X, p.Y - this.StartPoint.Y - mainForm.Location.Y);
                    }));
                }
                else
                {
                    Point p = PointToScreen(e.Location);
                    this.Location = new Point(p.X - this.StartPoint.X - mainForm.Location.X, p.Y - this.StartPoint.Y - mainForm.Location.Y);
                }
            }
        }

        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse ends the drag; moves after this are ignored.
            Dragging = false;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing managed state and it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at scale 1, which ResizeScaleCustomComponents later adjusts. The drag
        /// handlers are attached through lambdas, and the small logo image is loaded from this
        /// control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BoxConfirmDelete));
            panel_top = new System.Windows.Forms.Panel();
            lbl_title_logo = new System.Windows.Forms.Label();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            lbl_close = new System.Windows.Forms.Label();
            lbl_title = new System.Windows.Forms.Label();
            pn_between = new System.Windows.Forms.Panel();
            pic_error = new System.Windows.Forms.PictureBox();
            lbl_msg_error = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            pic_warning = new System.Windows.Forms.PictureBox();
            lbl_note_2 = new System.Windows.Forms.Label();
            lbl_note_1 = new System.Windows.Forms.Label();
            lbl_name = new System.Windows.Forms.Label();
            lbl_title_name = new System.Windows.Forms.Label();
            btn_accept = new Components.CustomButton();
            btn_cancel = new Components.CustomButton();
            panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            pn_between.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pic_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pic_warning)).BeginInit();
            SuspendLayout();
            // 
            // panel_top
            // 
            panel_top.BackColor = System.Drawing.Color.Transparent;
            panel_top.Controls.Add(lbl_title_logo);
            panel_top.Controls.Add(pictureBox2);
            panel_top.Controls.Add(lbl_close);
            panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            panel_top.Location = new System.Drawing.Point(0, 0);
            panel_top.Name = "panel_top";
            panel_top.Size = new System.Drawing.Size(300, 25);
            panel_top.TabIndex = 1;
            panel_top.MouseDown += (s, e) => panel_top_MouseDown(s, e);
            panel_top.MouseMove += (s, e) => panel_top_MouseMove(s, e);
            panel_top.MouseUp += (s, e) => panel_top_MouseUp(s, e);
            // 
            // lbl_title_logo
            // 
            lbl_title_logo.Dock = System.Windows.Forms.DockStyle.Left;
            lbl_title_logo.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_title_logo.ForeColor = System.Drawing.Color.White;
            lbl_title_logo.Location = new System.Drawing.Point(40, 0);
            lbl_title_logo.Name = "lbl_title_logo";
            lbl_title_logo.Size = new System.Drawing.Size(55, 25);
            lbl_title_logo.TabIndex = 10;
            lbl_title_logo.Text = "QuavoVia";
            lbl_title_logo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
            pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            pictureBox2.Location = new System.Drawing.Point(0, 0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(40, 25);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox2.TabIndex = 9;
            pictureBox2.TabStop = false;
            // 
            // lbl_close
            // 
            lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            lbl_close.Image = global::QuavoVia.Properties.Resources.close;
            lbl_close.Location = new System.Drawing.Point(271, 0);
            lbl_close.Name = "lbl_close";
            lbl_close.Size = new System.Drawing.Size(29, 25);
            lbl_close.TabIndex = 6;
            lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbl_close.Click += lbl_close_Click;
            // 
            // lbl_title
            // 
            lbl_title.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_title.ForeColor = System.Drawing.Color.White;
            lbl_title.Location = new System.Drawing.Point(15, 32);
            lbl_title.Name = "lbl_title";
            lbl_title.Size = new System.Drawing.Size(282, 18);
            lbl_title.TabIndex = 2;
            lbl_title.Text = "Confirm to delete";
            // 
            // pn_between
            // 
            pn_between.BackColor = System.Drawing.Color.FromArgb(20, 38, 82);
            pn_between.Controls.Add(pic_error);
            pn_between.Controls.Add(lbl_msg_error);
            pn_between.Controls.Add(pictureBox1);
            pn_between.Controls.Add(pic_warning);
            pn_between.Controls.Add(lbl_note_2);
            pn_between.Controls.Add(lbl_note_1);
            pn_between.Controls.Add(lbl_name);
            pn_between.Controls.Add(lbl_title_name);
            pn_between.Location = new System.Drawing.Point(0, 55);
            pn_between.Name = "pn_between";
            pn_between.Size = new System.Drawing.Size(300, 123);
            pn_between.TabIndex = 3;
            // 
            // pic_error
            // 
            pic_error.Image = global::QuavoVia.Properties.Resources.error_system;
            pic_error.Location = new System.Drawing.Point(22, 98);
            pic_error.Name = "pic_error";
            pic_error.Size = new System.Drawing.Size(16, 16);
            pic_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pic_error.TabIndex = 39;
            pic_error.TabStop = false;
            // 
            // lbl_msg_error
            // 
            lbl_msg_error.AutoEllipsis = true;
            lbl_msg_error.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_msg_error.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            lbl_msg_error.Location = new System.Drawing.Point(40, 100);
            lbl_msg_error.Name = "lbl_msg_error";
            lbl_msg_error.Size = new System.Drawing.Size(243, 12);
            lbl_msg_error.TabIndex = 38;
            lbl_msg_error.Text = "Lỗi xảy ra";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = global::QuavoVia.Properties.Resources.logo_changename;
            pictureBox1.Location = new System.Drawing.Point(22, 8);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(25, 25);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 24;
            pictureBox1.TabStop = false;
            // 
            // pic_warning
            // 
            pic_warning.Image = global::QuavoVia.Properties.Resources.note;
            pic_warning.Location = new System.Drawing.Point(22, 66);
            pic_warning.Name = "pic_warning";
            pic_warning.Size = new System.Drawing.Size(16, 16);
            pic_warning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pic_warning.TabIndex = 23;
            pic_warning.TabStop = false;
            // 
            // lbl_note_2
            // 
            lbl_note_2.AutoEllipsis = true;
            lbl_note_2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_note_2.ForeColor = System.Drawing.Color.FromArgb(238, 155, 0);
            lbl_note_2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            lbl_note_2.Location = new System.Drawing.Point(40, 77);
            lbl_note_2.Name = "lbl_note_2";
            lbl_note_2.Size = new System.Drawing.Size(245, 13);
            lbl_note_2.TabIndex = 22;
            lbl_note_2.Text = "bạn sẽ không còn kết nối với bất kỳ thiết bị nào trong LAN";
            lbl_note_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_note_1
            // 
            lbl_note_1.AutoEllipsis = true;
            lbl_note_1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_note_1.ForeColor = System.Drawing.Color.FromArgb(238, 155, 0);
            lbl_note_1.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            lbl_note_1.Location = new System.Drawing.Point(40, 61);
            lbl_note_1.Name = "lbl_note_1";
            lbl_note_1.Size = new System.Drawing.Size(213, 12);
            lbl_note_1.TabIndex = 22;
            lbl_note_1.Text = "Sau khi bạn xóa LAN";
            lbl_note_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_name
            // 
            lbl_name.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            lbl_name.ForeColor = System.Drawing.Color.White;
            lbl_name.Location = new System.Drawing.Point(53, 20);
            lbl_name.Name = "lbl_name";
            lbl_name.Size = new System.Drawing.Size(232, 15);
            lbl_name.TabIndex = 2;
            lbl_name.Text = "sample room 001";
            lbl_name.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_title_name
            // 
            lbl_title_name.AutoEllipsis = true;
            lbl_title_name.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lbl_title_name.ForeColor = System.Drawing.Color.White;
            lbl_title_name.Location = new System.Drawing.Point(53, 6);
            lbl_title_name.Name = "lbl_title_name";
            lbl_title_name.Size = new System.Drawing.Size(232, 15);
            lbl_title_name.TabIndex = 2;
            lbl_title_name.Text = "Name of LAN";
            // 
            // btn_accept
            // 
            btn_accept.BackColor = System.Drawing.Color.FromArgb(238, 155, 0);
            btn_accept.BackgroundColor = System.Drawing.Color.FromArgb(238, 155, 0);
            btn_accept.BorderColor = System.Drawing.Color.PaleVioletRed;
            btn_accept.BorderRadius = 5;
            btn_accept.BorderSize = 0;
            btn_accept.FlatAppearance.BorderSize = 0;
            btn_accept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_accept.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btn_accept.ForeColor = System.Drawing.Color.FromArgb(39, 39, 42);
            btn_accept.Location = new System.Drawing.Point(17, 188);
            btn_accept.Name = "btn_accept";
            btn_accept.Size = new System.Drawing.Size(132, 32);
            btn_accept.TabIndex = 4;
            btn_accept.Text = "OK";
            btn_accept.TextColor = System.Drawing.Color.FromArgb(39, 39, 42);
            btn_accept.UseVisualStyleBackColor = false;
            btn_accept.Click += new System.EventHandler(btn_accept_Click);
            // 
            // btn_cancel
            // 
            btn_cancel.BackColor = System.Drawing.Color.FromArgb(32, 47, 92);
            btn_cancel.BackgroundColor = System.Drawing.Color.FromArgb(32, 47, 92);
            btn_cancel.BorderColor = System.Drawing.Color.PaleVioletRed;
            btn_cancel.BorderRadius = 5;
            btn_cancel.BorderSize = 0;
            btn_cancel.FlatAppearance.BorderSize = 0;
            btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn_cancel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btn_cancel.ForeColor = System.Drawing.Color.White;
            btn_cancel.Location = new System.Drawing.Point(153, 188);
            btn_cancel.Name = "btn_cancel";
            btn_cancel.Size = new System.Drawing.Size(132, 32);
            btn_cancel.TabIndex = 4;
            btn_cancel.Text = "Cancel";
            btn_cancel.TextColor = System.Drawing.Color.White;
            btn_cancel.UseVisualStyleBackColor = false;
            btn_cancel.Click += new System.EventHandler(btn_cancel_Click);
            // 
            // BoxConfirmDelete
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(17, 33, 71);
            Controls.Add(btn_cancel);
            Controls.Add(btn_accept);
            Controls.Add(pn_between);
            Controls.Add(lbl_title);
            Controls.Add(panel_top);
            Name = "BoxConfirmDelete";
            Size = new System.Drawing.Size(300, 225);
            Load += new System.EventHandler(BoxConfirmLeave_Load);
            panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            pn_between.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pic_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pic_warning)).EndInit();
            ResumeLayout(false);
        }
    }
}
