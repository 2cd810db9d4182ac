/*
 * A popup over the main form that shows a title and two content lines and, on confirm, asks the
 * main form to run the updater. ShowPopup writes the three labels through ChangeTextLabel, which
 * switches to the UI thread when needed, then shows the control through ShowHide. OK hides it and
 * calls CallUpdateApp; Cancel and the close icon only hide it. The layout is scaled from the main
 * form once, in the constructor. Dragging by the top panel uses the shared Dragging and StartPoint
 * fields.
 */
using QuavoVia.Libraries;
using NLog;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    /// <summary>
    /// Shown when a connection is asked for while an update is required; confirming starts the
    /// updater.
    /// </summary>
    public partial class BoxConfirmUpdate : UserControl
    {
        private static readonly Logger logger = LogManager.GetLogger("POPUP-update");

        /// <summary>
        /// Main form that supplies the scale and the update routine; set once in the constructor.
        /// </summary>
        private MainForm mainForm;

        private bool Dragging = false;
        /// <summary>
        /// Grab offset inside the top panel, set on mouse down and used by every mouse move while
        /// Dragging is true.
        /// </summary>
        private Point StartPoint = new Point(0, 0);

        public BoxConfirmUpdate(MainForm _mainForm)
        {
            InitializeComponent();

            this.mainForm = _mainForm;

            // The handle is made here, on the UI thread: the first ShowPopup comes from the connect task,
            // and a control whose handle that thread made can't be hidden later from the UI thread.
            IntPtr temp = this.Handle;

            // Reads mainForm, so it must come after the assignment above.
            this.ResizeScaleCustomComponents();

            this.LoadLangText();
        }

        private void BoxPopup_Load(object sender, EventArgs e)
        {

        }

        private void ResizeScaleCustomComponents()
        {
            // Two 132-wide buttons at x 16 and 152 leave 4 units between them and a 16 margin on
            // each side of 300; at scale 1.25 both are 165 wide, at x 20 and 190.
            this.Size = new Size((int)(300 * this.mainForm.GetCurrentScale()), (int)(170 * this.mainForm.GetCurrentScale()));

            this.btn_ok.Size = new Size((int)(132 * this.mainForm.GetCurrentScale()), (int)(30 * this.mainForm.GetCurrentScale()));
            this.btn_ok.Location = new Point((int)(16 * this.mainForm.GetCurrentScale()), (int)(128 * this.mainForm.GetCurrentScale()));
            this.btn_cancel.Size = new Size((int)(132 * this.mainForm.GetCurrentScale()), (int)(30 * this.mainForm.GetCurrentScale()));
            this.btn_cancel.Location = new Point((int)(152 * this.mainForm.GetCurrentScale()), (int)(128 * this.mainForm.GetCurrentScale()));
        }

        public void ShowHide(bool _visible)
        {
            // Off the UI thread the show or hide runs through Invoke and waits for it;
            // BringToFront before Show puts the popup above the main form's other controls.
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
        /// May be called off the UI thread (from the connect task), so the texts are set through
        /// Invoke.
        /// </summary>
        public void ShowPopup(string _title, string _content1, string _content2)
        {
            // The labels are filled before ShowHide so the popup first appears with the new texts.
            this.ChangeTextLabel(this.lbl_title, _title);
            this.ChangeTextLabel(this.lbl_content_1, Utils.GetShortContent(_content1, 62));
            this.ChangeTextLabel(this.lbl_content_2, Utils.GetShortContent(_content2, 62));

            this.ShowHide(true);
        }

        private void ChangeTextLabel(Label _label, string _text)
        {
            // Off the UI thread the assignment goes through this control's Invoke and waits for it
            // to finish; on the UI thread it is set directly.
            if (_label.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    _label.Text = _text;
                }));
            }
            else
            {
                _label.Text = _text;
            }
        }

        public void LoadLangText()
        {
            // Fills the two button captions from the localized texts; the constructor calls it,
            // and calling it again refreshes them.
            this.btn_ok.Text = Utils.lg("pn_sett_gen_btn_update_now");
            this.btn_cancel.Text = Utils.lg("status_connection_cancel");
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Hides first so the popup is gone before the update starts.
            ShowHide(false);
            this.mainForm.CallUpdateApp();
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Only hides the popup; no update is started.
            ShowHide(false);
        }

        private void pic_close_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        #region Move Popup

        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            Dragging = true;
            StartPoint = new Point(e.X, e.Y);
        }

        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (Dragging)
            {
                // The position is relative to the main form: screen point minus grab offset minus
                // the main form's position.
                Point p = this.PointToScreen(e.Location);
                // Example: grabbed at (40, 5), pointer at screen (540, 305), main form at (400,
                // 200) gives Location (100, 100).
                this.Location = new Point(p.X - StartPoint.X - this.mainForm.Location.X, p.Y - StartPoint.Y - this.mainForm.Location.Y);
            }
        }

        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag, so later mouse moves over the panel no longer move the control.
            Dragging = false;
        }

        #endregion
    }
}
