/*
 * Shows a drop-down box that lists up to three notifications from LogInInfor.listNotifications,
 * and a reading pane for one chosen notification. The constructor builds the three item controls
 * and the reading panel in code and hides them all. ViewData fills the items from the first
 * entries of the shared list and sizes the box. Clicking an item runs ReadItem, which marks the
 * entry read in the per-user ini file and in the shared list, then swaps to the reading panel; the
 * "more" label goes back to the list through ViewData. Every control setter goes through Invoke
 * when it is called off the UI thread.
 */
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class BoxNotifications : UserControl
    {
        /// <summary>
        /// Owner form, used by btn_send_Click to show popups and to clear the connection-error
        /// warning.
        /// </summary>
        private MainForm mainForm;
        private System.Windows.Forms.Panel pn_read;
        private System.Windows.Forms.RichTextBox richTxb_title_read;
        private System.Windows.Forms.RichTextBox richTxb_content_read;
        private System.Windows.Forms.Label lbl_time_read;
        private System.Windows.Forms.Label lbl_list;
        /// <summary>
        /// The three list rows are created in code rather than in the designer, and each keeps the
        /// code of the notification it shows in MyCode so a click can find the entry again.
        /// </summary>
        private Components.ItemNotification item_1;
        private Components.ItemNotification item_2;
        private Components.ItemNotification item_3;
        private static readonly Logger logger = LogManager.GetLogger("Change-name-room");
        /// <summary>
        /// The order matters: InitializeComponent must create lbl_title and the top bar before the
        /// extra controls are added, and LoadLangText needs lbl_title to exist. Everything starts
        /// hidden, so only the title bar shows until ViewData runs.
        /// </summary>
        public BoxNotifications(MainForm _mainForm)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            InitializePanelNotifications();
            this.SetItemlVisible(item_1, false);
            this.SetItemlVisible(item_2, false);
            this.SetItemlVisible(item_3, false);
            this.SetPanelVisible(pn_read, false);
            LoadLangText();
        }

        /// <summary>
        /// Rows are laid out under the 20-pixel title bar at y = 20, 90 and 161, with alternating
        /// background colours. pn_read starts at the same y = 20 as item_1 and covers the same
        /// area. The two modes are kept apart by toggling visibility, never by moving controls.
        /// </summary>
        private void InitializePanelNotifications()
        {
            item_1 = new Components.ItemNotification();
            item_1.BgColor = Color.FromArgb(41, 81, 96);
            item_1.Location = new Point(0, 20);
            item_1._ClickMeEvent += item_1_Click;
            item_2 = new Components.ItemNotification();
            item_2.BgColor = Color.FromArgb(48, 84, 102);
            item_2.Location = new Point(0, 90);
            item_2._ClickMeEvent += item_2_Click;
            item_3 = new Components.ItemNotification();
            item_3.BgColor = Color.FromArgb(41, 81, 96);
            item_3.Location = new Point(0, 161);
            item_3._ClickMeEvent += item_3_Click;

            this.pn_read = new System.Windows.Forms.Panel();
            this.lbl_time_read = new System.Windows.Forms.Label();
            this.richTxb_content_read = new System.Windows.Forms.RichTextBox();
            this.richTxb_title_read = new System.Windows.Forms.RichTextBox();
            this.lbl_list = new System.Windows.Forms.Label();
            // Layout of pn_read is suspended while its children are set up and resumed once, after
            // the whole control tree is built.
            this.pn_read.SuspendLayout();
            // 
            // pn_read
            // 
            this.pn_read.Controls.Add(this.lbl_time_read);
            this.pn_read.Controls.Add(this.richTxb_content_read);
            this.pn_read.Controls.Add(this.richTxb_title_read);
            this.pn_read.Location = new System.Drawing.Point(0, 20);
            this.pn_read.Name = "pn_read";
            this.pn_read.Size = new System.Drawing.Size(225, 207);
            this.pn_read.TabIndex = 10;

            // The "more" image label sits in the top-right corner of the reading panel, and
            // clicking it returns to the list.
            this.lbl_list.Image = global::QuavoVia.Properties.Resources.more;
            this.lbl_list.Location = new System.Drawing.Point(200, 3);
            this.lbl_list.Name = "label1";
            this.lbl_list.Size = new System.Drawing.Size(22, 19);
            this.pn_read.Controls.Add(this.lbl_list);
            this.lbl_list.Click += new System.EventHandler(this.lbl_list_Click);
            this.lbl_list.Click += new System.EventHandler(this.lbl_list_Click);
            // 
            // richTxb_title_read
            // 
            this.richTxb_title_read.BackColor = System.Drawing.Color.FromArgb(42, 79, 98);
            // The title box has no border or scroll bars, so a long title is clipped to its 190 by
            // 40 area.
            this.richTxb_title_read.Location = new System.Drawing.Point(5, 0);
            this.richTxb_title_read.Name = "richTxb_title_read";
            this.richTxb_title_read.Size = new System.Drawing.Size(190, 40);
            this.richTxb_title_read.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTxb_title_read.BorderStyle = BorderStyle.None;
            this.richTxb_title_read.ScrollBars = RichTextBoxScrollBars.None;
            this.richTxb_title_read.ForeColor = Color.White;
            this.richTxb_title_read.TabIndex = 0;
            this.richTxb_title_read.Text = "";
            // 
            // richTxb_content_read
            // 
            this.richTxb_content_read.BackColor = System.Drawing.Color.FromArgb(42, 79, 98);
            // The content box scrolls vertically, so notification bodies of any length fit in the
            // fixed 150-pixel height.
            this.richTxb_content_read.Location = new System.Drawing.Point(8, 54);
            this.richTxb_content_read.Name = "richTxb_content_read";
            this.richTxb_content_read.Size = new System.Drawing.Size(221, 150);
            this.richTxb_content_read.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTxb_content_read.BorderStyle = BorderStyle.None;
            this.richTxb_content_read.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.richTxb_content_read.ForeColor = Color.White;
            this.richTxb_content_read.TabIndex = 1;
            this.richTxb_content_read.Text = "";
            // 
            // lbl_time_read
            // 
            this.lbl_time_read.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_time_read.ForeColor = Color.FromArgb(196, 196, 206);
            // The pushed time sits between the title box, which ends at y = 40, and the content
            // box, which starts at y = 54.
            this.lbl_time_read.Location = new System.Drawing.Point(0, 40);
            this.lbl_time_read.Name = "lbl_time_read";
            this.lbl_time_read.Size = new System.Drawing.Size(218, 14);
            this.lbl_time_read.TabIndex = 3;

            // Suspending the outer layout lets the four controls be added with one layout pass
            // when ResumeLayout runs.
            this.SuspendLayout();
            this.Controls.Add(item_1);
            this.Controls.Add(item_2);
            this.Controls.Add(item_3);
            this.Controls.Add(pn_read);
            this.pn_read.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Public so the owner can refresh the title after a language change; only the title label
        /// is translated here.
        /// </summary>
        public void LoadLangText()
        {
            SettingLabelText(lbl_title, Utils.lg("pn_notification_title"));
        }

        /// <summary>
        /// Like the other setters below, this uses Invoke, which blocks the calling thread until
        /// the UI thread has applied the change. When called on the UI thread it assigns directly.
        /// </summary>
        private void SettingRichTxbText(RichTextBox _rtxb, string _text)
        {
            if (_rtxb.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    _rtxb.Text = _text;
                }));
            }
            else
            {
                _rtxb.Text = _text;
            }
        }

        /// <summary>
        /// Thread-aware visibility switch for one list row.
        /// </summary>
        private void SetItemlVisible(Components.ItemNotification _item, bool _visible)
        {
            if (_item.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    _item.Visible = _visible;
                }));
            }
            else
            {
                _item.Visible = _visible;
            }
        }

        private void SetPanelVisible(Panel _panel, bool _visible)
        {
            if (_panel.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    _panel.Visible = _visible;
                }));
            }
            else
            {
                _panel.Visible = _visible;
            }
        }

        /// <summary>
        /// BringToFront runs before Show so the box appears above sibling controls of the main
        /// form, not behind them.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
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
        /// Hides all rows before opening the reading panel, so the list and the panel never show
        /// together. Persisting the read flag in the ini file, named from notificationFile plus "_"
        /// plus the user's email, keeps it per user across sessions. The shared list is updated
        /// too, so the next ViewData shows the row as read.
        /// </summary>
        private void ReadItem(string _code)
        {
            try
            {
                SetItemlVisible(item_1, false);
                SetItemlVisible(item_2, false);
                SetItemlVisible(item_3, false);
                string _ini_file_notifications = Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.notificationFile + "_" + LogInInfor.userLogin.userEmail;
                NotificationsIni notiIni = new NotificationsIni(_ini_file_notifications, Constants.passwordCrypto);
                notiIni.UpdateIsReadNotification(_code, true);
                // The helper returns the updated list and gives back the matching entry through
                // the out value. If no entry has that code, the text boxes keep whatever they last
                // showed, but the panel is still opened.
                LogInInfor.listNotifications = Models.UpdateStatusIsReadNotification(LogInInfor.listNotifications, _code, true, out NotificationEntity _notiObj);
                if (_notiObj != null)
                {
                    this.richTxb_title_read.Text = _notiObj.title;
                    this.richTxb_content_read.Text = _notiObj.content;
                    this.lbl_time_read.Text = _notiObj.pushedTime;
                }
                // The box height becomes the reading panel's 207 pixels, replacing the height
                // ViewData computed for the list.
                this.Height = pn_read.Height;
                SetPanelVisible(pn_read, true);
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing login or a file error, is only logged, and the
                // list rows stay hidden.
                Utils.writeLog(logger, (int)Utils.LogLevel.ERROR, "(0ex189) => " + ex.Message);
            }

        }

        /// <summary>
        /// The three row handlers differ only in which row's stored code they pass to ReadItem.
        /// </summary>
        private void item_1_Click(object sender, EventArgs e)
        {
            ReadItem(item_1.MyCode);
        }

        private void item_2_Click(object sender, EventArgs e)
        {
            ReadItem(item_2.MyCode);
        }

        private void item_3_Click(object sender, EventArgs e)
        {
            ReadItem(item_3.MyCode);
        }

        /// <summary>
        /// The close icon in the title bar only hides the box; the data and controls stay in place
        /// for the next ShowHide(true).
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        private void lbl_list_Click(object sender, EventArgs e)
        {
            this.ViewData();
        }

        /// <summary>
        /// Brings the box above its siblings when it first loads.
        /// </summary>
        private void BoxNotification_Load(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private void SettingLabelText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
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
        /// Same Invoke-or-assign pattern as SettingLabelText.
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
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
        /// Same pattern, for the custom button type.
        /// </summary>
        private void SetBtnText(Components.CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate{ _btn.Text = _text; }));
            }
            else {_btn.Text = _text;}
        }

        /// <summary>
        /// Sends the stored connection-error record to the server. The early returns skip the final
        /// ShowHide(false), so the box stays open when there is no data, the request fails, or the
        /// server reports an error. The success path and the exception path both reach
        /// ShowHide(false).
        /// </summary>
        private async void btn_send_Click(object sender, EventArgs e)
        {
            try
            {
                ConnectionErrorIni _connErrorIni = new ConnectionErrorIni(Utils.currentRealPath, Constants.connErrorFile, Constants.logConnErrorFile, Constants.passwordCrypto);
                Dictionary<string, string> _data = _connErrorIni.ReadConnectionInfos();
                // A null dictionary means there is nothing stored to send, so no request is made.
                if (_data == null)
                {
                    this.mainForm.CreateThreadShowPopup(Utils.lg(""), Utils.lg("msg_error_nodata"), (int)ActionFormType.OnlyConfirmYesAndCancel);
                    return;
                }
                // The request carries the stored fields plus the log text and the current session
                // token.
                _data["log_errors"] = _connErrorIni.ReadContentLog();
                _data["app_token"] = Constants.tokenLoggedIn;
                Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.sendConnectionErrorLink, _data, Constants.timeoutPostRequest);
                if (resultPost.ContainsKey("has_error"))
                {
                    this.mainForm.CreateThreadShowPopup(Utils.lg(""), Utils.lg("msg_error_send_failed"), (int)ActionFormType.OnlyConfirmYesAndCancel);
                    return;
                }
                // An empty or missing response body uses the confirm box with auto-close turned
                // off, so the user has to dismiss it.
                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    this.mainForm.boxConfirmUser.ShowPopup(Utils.lg(""), Utils.lg("msg_error_send_failed"), (int)ActionFormType.JustConfirmOK, "");
                    return;
                }
                string jsonResponse = resultPost["jsonResponseString"];
                JObject oCheckIP = JObject.Parse(jsonResponse);
                if (oCheckIP.ContainsKey("error_server"))
                {
                    // The server error is expected as two dot-separated parts: the first is used
                    // as a language key, the second is shown in brackets. For example, "A.B" shows
                    // lg("A") + " (B)". With any other number of parts, such as "A.B.C" or "A",
                    // the preset default values are used instead.
                    string[] _arrCodes = oCheckIP["error_server"].ToString().Split('.');
                    string _code = "0EX00x4", _error = "3603";
                    if (_arrCodes.Length == 2)
                    {
                        _code = _arrCodes[0];
                        _error = _arrCodes[1];
                    }
                    this.mainForm.CreateThreadShowPopup(Utils.lg(""), Utils.lg(_code) + " (" + _error + ")", (int)ActionFormType.OnlyConfirmYesAndCancel);
                    return;
                }
                else
                {
                    // Only when the response has no error_server key is the stored record cleared
                    // and the warning indicator turned off.
                    _connErrorIni.ClearDatasThis();
                    this.mainForm.CreateThreadShowPopup(Utils.lg(""), Utils.lg("msg_error_send_done"), (int)ActionFormType.OnlyConfirmOK);
                    this.mainForm.ShowWarningConnError(false);
                }
            }
            catch (Exception ex)
            {
                this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                this.mainForm.boxConfirmUser.ShowPopup(Utils.lg(""), Utils.lg("msg_error_send_failed"), (int)ActionFormType.JustConfirmOK, "(1SD00x)");
                Utils.writeLog(logger, (int)Utils.LogLevel.ERROR, "(0ex117) => " + ex.Message);
            }
            this.ShowHide(false);
        }

        /// <summary>
        /// With an empty list, item_1 becomes a disabled placeholder row showing a translated alert
        /// text. Its content and time fields keep whatever they held before.
        /// </summary>
        private void ShowBlankNotification()
        {
            try
            {
                SetItemlVisible(item_1, true);
                SetItemlVisible(item_2, false);
                SetItemlVisible(item_3, false);
                SetPanelVisible(pn_read, false);
                // IsNotifyBank is set to true only here; the other Show methods set it back to
                // false on item_1.
                item_1.IsNotifyBank = true;
                item_1.TitleText = Utils.lg("pn_notification_alert");
                item_1.MyEnable = false;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Utils.LogLevel.ERROR, "(0ex190) => " + ex.Message);
            }
        }

        /// <summary>
        /// Fills item_1 from the entry and stores its code so a later click can open it. MyEnable
        /// turns the row back on after a blank placeholder.
        /// </summary>
        private void ShowOneNotification(NotificationEntity _notiObj)
        {
            try
            {
                SetItemlVisible(item_1, true);
                SetItemlVisible(item_2, false);
                SetItemlVisible(item_3, false);
                SetPanelVisible(pn_read, false);
                item_1.IsNotifyBank = false;
                item_1.TitleText = _notiObj.title;
                item_1.ContentText = _notiObj.content;
                item_1.TimeText = _notiObj.pushedTime;
                item_1.IsRead = _notiObj.isRead;
                item_1.MyEnable = true;
                item_1.MyCode = _notiObj.code;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Utils.LogLevel.ERROR, "(0ex191) => " + ex.Message);
            }
        }

        /// <summary>
        /// IsNotifyBank and MyEnable are set only on item_1 here; item_2 receives only text, read
        /// state and code.
        /// </summary>
        private void ShowTwoNotification(NotificationEntity _notiObj1, NotificationEntity _notiObj2)
        {
            try
            {
                SetItemlVisible(item_1, true);
                SetItemlVisible(item_2, true);
                SetItemlVisible(item_3, false);
                SetPanelVisible(pn_read, false);
                item_1.IsNotifyBank = false;
                item_1.TitleText = _notiObj1.title;
                item_1.ContentText = _notiObj1.content;
                item_1.TimeText = _notiObj1.pushedTime;
                item_1.IsRead = _notiObj1.isRead;
                item_1.MyEnable = true;
                item_1.MyCode = _notiObj1.code;

                item_2.TitleText = _notiObj2.title;
                item_2.ContentText = _notiObj2.content;
                item_2.TimeText = _notiObj2.pushedTime;
                item_2.IsRead = _notiObj2.isRead;
                item_2.MyCode = _notiObj2.code;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Utils.LogLevel.ERROR, "(0ex192) => " + ex.Message);
            }
        }

        /// <summary>
        /// Same filling as ShowTwoNotification, extended to item_3. Entries past the third are not
        /// shown.
        /// </summary>
        private void ShowMoreNotification(NotificationEntity _notiObj1, NotificationEntity _notiObj2, NotificationEntity _notiObj3)
        {
            try
            {
                SetItemlVisible(item_1, true);
                SetItemlVisible(item_2, true);
                SetItemlVisible(item_3, true);
                SetPanelVisible(pn_read, false);
                item_1.IsNotifyBank = false;
                item_1.TitleText = _notiObj1.title;
                item_1.ContentText = _notiObj1.content;
                item_1.TimeText = _notiObj1.pushedTime;
                item_1.IsRead = _notiObj1.isRead;
                item_1.MyEnable = true;
                item_1.MyCode = _notiObj1.code;

                item_2.TitleText = _notiObj2.title;
                item_2.ContentText = _notiObj2.content;
                item_2.TimeText = _notiObj2.pushedTime;
                item_2.IsRead = _notiObj2.isRead;
                item_2.MyCode = _notiObj2.code;

                item_3.TitleText = _notiObj3.title;
                item_3.ContentText = _notiObj3.content;
                item_3.TimeText = _notiObj3.pushedTime;
                item_3.IsRead = _notiObj3.isRead;
                item_3.MyCode = _notiObj3.code;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Utils.LogLevel.ERROR, "(0ex193) => " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the new-notification flag before anything else, so the flag is cleared even when
        /// the list is null or the rendering below fails. A null list leaves the controls and
        /// height unchanged.
        /// </summary>
        public void ViewData()
        {
            try
            {
                LogInInfor.hasNewNotifications = false;
                if (LogInInfor.listNotifications != null)
                {
                    // The height starts from the title bar and adds the height of each visible
                    // row. For example, if each row were 70 pixels tall and the list had two
                    // entries, the height would be 20 + 70 + 70 = 160.
                    int _hTemp = lbl_title.Height;
                    switch (LogInInfor.listNotifications.Count)
                    {
                        // An empty list still reserves one row, for the placeholder.
                        case 0:
                            ShowBlankNotification();
                            _hTemp += item_1.Height;
                            break;
                        case 1:
                            ShowOneNotification(LogInInfor.listNotifications[0]);
                            _hTemp += item_1.Height;
                            break;
                        case 2:
                            ShowTwoNotification(LogInInfor.listNotifications[0], LogInInfor.listNotifications[1]);
                            _hTemp += item_1.Height + item_2.Height;
                            break;
                        // Lists of any length from three up show only the first three entries.
                        default: //3 or greater
                            ShowMoreNotification(LogInInfor.listNotifications[0], LogInInfor.listNotifications[1], LogInInfor.listNotifications[2]);
                            _hTemp += (item_1.Height + item_2.Height + item_3.Height);
                            break;
                    }
                    this.Height = _hTemp; 
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Utils.LogLevel.ERROR, "(0ex118) => " + ex.Message);
            }
        }
    }
}
