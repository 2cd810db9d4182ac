/*
 * Popup control that warns the user and, when OK is clicked, hides itself and calls the main
 * form's SettingsLogin with false. The owning MainForm comes in through the constructor. It
 * supplies the scale used to size the control and receives the call to EnableExceptPopupLogout
 * when the popup opens. ShowPopup fills the title and content labels before showing the control,
 * and ShowHide moves the show or hide step onto the UI thread when needed. The top panel's mouse
 * handlers let the user drag the popup around inside the main form.
 */
using QuavoVia.Libraries;
using NLog;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class BoxConfirmLogout : UserControl
    {
        private static readonly Logger logger = LogManager.GetLogger("POPUP-logout");

        /// <summary>
        /// Assigned in the constructor before ResizeScaleCustomComponents runs, because that method
        /// reads the scale from it.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Drag state shared by the three panel_top mouse handlers: Dragging stays true from
        /// MouseDown until MouseUp, and StartPoint holds where the press landed in the top bar.
        /// </summary>
        private bool Dragging = false;
        private Point StartPoint = new Point(0, 0);

        public BoxConfirmLogout(MainForm _mainForm)
        {
            InitializeComponent();

            this.mainForm = _mainForm;

            // Must come after the mainForm assignment. With a scale of 1.25 the control becomes
            // 375 by 212, because 170 × 1.25 = 212.5 is truncated by the int cast.
            this.ResizeScaleCustomComponents();

            // Replaces the error icon set by the designer with the warning icon.
            this.pic_alert.Image = Properties.Resources.warning_popup;

            this.LoadLangText();
        }

        private void BoxPopup_Load(object sender, EventArgs e)
        {

        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // The popup is hidden first, and only then is SettingsLogin(false) called on the main
            // form.
            ShowHide(false);

            this.mainForm.SettingsLogin(false);
        }

        private void ResizeScaleCustomComponents()
        {
            this.Size = new Size((int)(300 * this.mainForm.GetCurrentScale()), (int)(170 * this.mainForm.GetCurrentScale()));

            this.btn_ok.Size = new Size((int)(88 * this.mainForm.GetCurrentScale()), (int)(30 * this.mainForm.GetCurrentScale()));
            this.btn_ok.Location = new Point((int)(16 * this.mainForm.GetCurrentScale()), (int)(128 * this.mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Hien thi accept message
        /// </summary>
        /// <param name="_visible"></param>
        public void ShowHide(bool _visible)
        {
            // Invoke is synchronous, so this method returns only after the UI thread has shown or
            // hidden the control.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    if (_visible)
                    {
                        // BringToFront is called before Show so the popup appears above its
                        // sibling controls.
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

        public void ShowPopup(string _title, string _content, string _detailContent = "")
        {
            this.lbl_title.Text = _title;
            this.lbl_content.Text = Utils.GetShortContent(_content, 62);

            // Only the exact empty string hides the detail line. Both text lines are shortened by
            // GetShortContent with a limit of 62.
            if (_detailContent != "")
            {
                this.lbl_detail_error.Text = Utils.GetShortContent(_detailContent, 62);
                lbl_detail_error.Visible = true;
            }
            else
            {
                lbl_detail_error.Visible = false;
            }

            this.ShowHide(true);
            // The popup is shown first, then false is passed to the main form's
            // EnableExceptPopupLogout.
            this.mainForm.EnableExceptPopupLogout(false);
        }

        public void LoadLangText()
        {
            this.btn_ok.Text = Utils.lg("popup_title_button_confirm");
        }

        #region Move Popup

        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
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

        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        Point p = this.PointToScreen(e.Location);

                        this.Location = new Point(p.X - StartPoint.X - this.mainForm.Location.X, p.Y - StartPoint.Y - this.mainForm.Location.Y);
                    }));
                }
                else
                {
                    // The pointer is converted to screen coordinates, then the grab offset and the
                    // main form's location are subtracted. Example: p = (420, 180), StartPoint =
                    // (10, 5) and a form at (200, 100) give a Location of (210, 75).
                    Point p = this.PointToScreen(e.Location);

                    this.Location = new Point(p.X - StartPoint.X - this.mainForm.Location.X, p.Y - StartPoint.Y - this.mainForm.Location.Y);
                }
            }
        }

        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }

        #endregion
    }
}
