/*
 * Shows a borderless pop-up that cycles five slide images with a row of dot indicators, next to a
 * text panel, an "Agree" button and a "Do not show again" check box. The constructor builds the
 * controls, syncs the check box from LogInInfor.userSetting, loads the slide list and then starts
 * a five-second timer whose ticks advance currentIndexImage and call SettingSlide. Clicking a dot
 * jumps straight to that index. Closing through the close label, the Agree button or Escape stops
 * the timer before the form closes and disposes itself. Toggling the check box updates the setting
 * in memory and writes it to the user settings file.
 */
using QuavoVia.Components;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.Popups
{
    public partial class FrmAlertBefore : Form
    {
        /// <summary>
        /// True between a MouseDown and MouseUp on panel_top; while it is set, MouseMove drags the
        /// window.
        /// </summary>
        private bool dragging = false;
        private Timer _timer = new Timer();
        private static readonly Logger logger = LogManager.GetLogger("ALERT-MENU");

        /// <summary>
        /// Filled by InitializePictures; SettingSlide indexes it with currentIndexImage, so it
        /// needs at least maxIndexImage + 1 entries.
        /// </summary>
        private List<Image> listPicturesSlide;
        /// <summary>
        /// Mouse position within panel_top at MouseDown, used as the grab offset while dragging.
        /// </summary>
        private Point startPoint = new Point(0, 0);
        /// <summary>
        /// InitializePictures must run before SettingSlide, because SettingSlide reads
        /// listPicturesSlide.
        /// </summary>
        public FrmAlertBefore()
        {
            InitializeComponent();
            LoadData();
            InitializePictures();
            currentIndexImage = 0;
            this.SettingSlide();
            btn_agree.Focus();

            // The timer is a Windows Forms timer, so Tick runs on the UI thread and can change
            // controls directly.
            _timer.Interval = 5000;
            _timer.Tick += _timer_Tick;
            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Advances one slide per tick and wraps the last index back to 0. With maxIndexImage =
            // 4 the order is 0,1,2,3,4,0.
            if (this.currentIndexImage < this.maxIndexImage)
            {
                this.currentIndexImage++;
            }
            else if (this.currentIndexImage == this.maxIndexImage)
            {
                this.currentIndexImage = 0;
            }
            this.SettingSlide();
        }

        /// <summary>
        /// Every close path calls this before CloseThis, so no tick fires on a disposed form.
        /// </summary>
        public void StopTimer()
        {
            if(_timer != null)
            {
                this._timer.Stop();
                this._timer.Dispose();
            }
        }

        /// <summary>
        /// Shows the image at currentIndexImage and marks its dot yellow, turning the other four
        /// white.
        /// </summary>
        private void SettingSlide()
        {
            this.pic_slide.Image = this.listPicturesSlide[this.currentIndexImage];
            switch (this.currentIndexImage)
            {
                case 1:
                    lbl_dot_0.Image = Properties.Resources.dot_white;
                    lbl_dot_1.Image = Properties.Resources.dot_yellow;
                    lbl_dot_2.Image = Properties.Resources.dot_white;
                    lbl_dot_3.Image = Properties.Resources.dot_white;
                    lbl_dot_4.Image = Properties.Resources.dot_white;
                    break;
                case 2:
                    lbl_dot_0.Image = Properties.Resources.dot_white;
                    lbl_dot_1.Image = Properties.Resources.dot_white;
                    lbl_dot_2.Image = Properties.Resources.dot_yellow;
                    lbl_dot_3.Image = Properties.Resources.dot_white;
                    lbl_dot_4.Image = Properties.Resources.dot_white;
                    break;
                case 3:
                    lbl_dot_0.Image = Properties.Resources.dot_white;
                    lbl_dot_1.Image = Properties.Resources.dot_white;
                    lbl_dot_2.Image = Properties.Resources.dot_white;
                    lbl_dot_3.Image = Properties.Resources.dot_yellow;
                    lbl_dot_4.Image = Properties.Resources.dot_white;
                    break;
                case 4:
                    lbl_dot_0.Image = Properties.Resources.dot_white;
                    lbl_dot_1.Image = Properties.Resources.dot_white;
                    lbl_dot_2.Image = Properties.Resources.dot_white;
                    lbl_dot_3.Image = Properties.Resources.dot_white;
                    lbl_dot_4.Image = Properties.Resources.dot_yellow;
                    break;
                // Index 0 lands here, so the first slide lights dot 0.
                default:
                    lbl_dot_0.Image = Properties.Resources.dot_yellow;
                    lbl_dot_1.Image = Properties.Resources.dot_white;
                    lbl_dot_2.Image = Properties.Resources.dot_white;
                    lbl_dot_3.Image = Properties.Resources.dot_white;
                    lbl_dot_4.Image = Properties.Resources.dot_white;
                    break;
            }
        }
        /// <summary>
        /// Uses five images, matching maxIndexImage = 4 and the five dot labels.
        /// </summary>
        private void InitializePictures()
        {
            this.listPicturesSlide = new List<Image>();
            this.listPicturesSlide.Add(Properties.Resources.slide_1);
            this.listPicturesSlide.Add(Properties.Resources.Slide_2);
            this.listPicturesSlide.Add(Properties.Resources.Slide_3);
            this.listPicturesSlide.Add(Properties.Resources.Slide_4);
            this.listPicturesSlide.Add(Properties.Resources.Slide_5);
        }

        /// <summary>
        /// Runs LoadLangText on the UI thread, marshalling with Invoke when called from another
        /// thread.
        /// </summary>
        private void RequiredLoadLangText()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    LoadLangText();
                }));
            }
            else
            {
                LoadLangText();
            }
        }

        /// <summary>
        /// Replaces the designer's fixed texts with values from Utils.lg, looked up by key.
        /// </summary>
        private void LoadLangText() 
        {
            this.lbl_title.Text = Utils.lg("alert_title");
            this.ckb_showagain.TextLabel = Utils.lg("show_again_title");
            this.btn_agree.Text = Utils.lg("agree_btn_title");
        }

        /// <summary>
        /// Set while LoadData syncs the check box, so the state-change handler this triggers does
        /// not write the settings file.
        /// </summary>
        private bool isLoading = true;
        public void LoadData()
        {
            isLoading = true;
            // If there is no user setting, the check box keeps its designer value of unchecked. A
            // stored ShowAlertPopup of 0 means the box is checked.
            if (LogInInfor.userSetting != null)
            {
                if (ckb_showagain.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ckb_showagain.IsChecked = LogInInfor.userSetting.ShowAlertPopup == 0;
                    }));
                }
                else
                {
                    ckb_showagain.IsChecked = LogInInfor.userSetting.ShowAlertPopup == 0;
                }
            }
            RequiredLoadLangText();
            isLoading = false;
        }

        /// <summary>
        /// Highest valid slide index. It has to stay equal to the number of images in
        /// listPicturesSlide minus one.
        /// </summary>
        int maxIndexImage = 4;
        int currentIndexImage = 0;
        /// <summary>
        /// Dispose after Close releases the form's resources, so the instance cannot be shown
        /// again.
        /// </summary>
        private void CloseThis()
        {
            this.Close();
            this.Dispose();
        }
        private void Lbl_close_Click(object sender, EventArgs e)
        {
            this.StopTimer();
            this.CloseThis();
        }

        private void Btn_agree_Click(object sender, EventArgs e)
        {
            this.StopTimer();
            this.CloseThis();
        }
        private void FrmAlertBefore_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.StopTimer();
                this.CloseThis();
            }
        }

        /// <summary>
        /// Does nothing when there is no user setting to update.
        /// </summary>
        private void ckb_showagain__StateChanged(object sender, EventArgs e)
        {
            if (LogInInfor.userSetting == null)
                return;

            // Checked ("Do not show again") stores 0 and unchecked stores 1, the inverse of the
            // mapping LoadData reads.
            LogInInfor.userSetting.ShowAlertPopup = ckb_showagain.IsChecked ? 0 : 1;
            if (!this.isLoading)
            {
                // Writes only on changes made by the user. It stores the new value as the
                // SHOW_ALERT key under the GENERAL section of the settings file in the application
                // folder.
                new UserSettingsIni(Utils.currentRealPath + System.IO.Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto).UpdateIniBySectionKey("GENERAL", "SHOW_ALERT", LogInInfor.userSetting.ShowAlertPopup.ToString());
            }
        }
        /// <summary>
        /// Dragging is turned off while the window is maximized.
        /// </summary>
        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                //Keep the start point upon MouseDown event
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        dragging = true;
                        startPoint = new Point(e.X, e.Y);
                    }));
                }
                else
                {
                    dragging = true;
                    startPoint = new Point(e.X, e.Y);
                }
            }
        }

        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                if (dragging)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            Point p = this.PointToScreen(e.Location);
                            // PointToScreen converts e.Location to screen coordinates from the
                            // form's client area, and since panel_top is docked at the top-left of
                            // a borderless form, panel and client coordinates are the same.
                            // Example: grab at (100, 10) with the form at (500, 200). Moving the
                            // mouse 30 px right gives e.X = 130 and p.X = 630, so the new X is 630
                            // - 100 = 530, a shift of 30.
                            this.Location = new Point(p.X - this.startPoint.X, p.Y - this.startPoint.Y);
                        }));
                    }
                    else
                    {
                        Point p = this.PointToScreen(e.Location);
                        this.Location = new Point(p.X - this.startPoint.X, p.Y - this.startPoint.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the drag begun in panel_top_MouseDown.
        /// </summary>
        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                dragging = false;
            }
        }

        /// <summary>
        /// Each dot handler sets its own index and redraws at once. The timer keeps running, so the
        /// next tick moves on from the chosen slide.
        /// </summary>
        private void lbl_dot_0_Click(object sender, EventArgs e)
        {
            this.currentIndexImage = 0;
            this.SettingSlide();
        }

        private void lbl_dot_3_Click(object sender, EventArgs e)
        {
            this.currentIndexImage = 3;
            this.SettingSlide();
        }

        private void lbl_dot_1_Click(object sender, EventArgs e)
        {
            this.currentIndexImage = 1;
            this.SettingSlide();
        }

        private void lbl_dot_4_Click(object sender, EventArgs e)
        {
            this.currentIndexImage = 4;
            this.SettingSlide();
        }

        private void lbl_dot_2_Click(object sender, EventArgs e)
        {
            this.currentIndexImage = 2;
            this.SettingSlide();
        }
    }
}
