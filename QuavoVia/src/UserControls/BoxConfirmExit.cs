/*
 * A popup shown over the main form to confirm exit. ShowPopup reads the main form's connection box
 * to choose the message and whether the No button shows, then displays itself. The buttons hide it
 * and either call ExitedApp with a keep or drop flag or just close. Size and button positions are
 * scaled from the main form once, in the constructor. The top panel's drag handlers share Dragging
 * and StartPoint: mouse down sets them, mouse move reads them, mouse up clears Dragging.
 */
using QuavoVia.Libraries;
using NLog;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    /// <summary>
    /// Asks before the app exits. While a VPN connection is up it also asks whether to keep it:
    /// OK keeps the connection, No drops it.
    /// </summary>
    public partial class BoxConfirmExit : UserControl
    {
        private static readonly Logger logger = LogManager.GetLogger("POPUP-exit");

        /// <summary>
        /// Main form that supplies the scale, connection state, popup helper and exit routine; set
        /// once in the constructor.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// True only between a mouse down and mouse up on the top panel; mouse moves reposition the
        /// control only while it is set.
        /// </summary>
        private bool Dragging = false;
        /// <summary>
        /// Pointer position inside the top panel at the moment of grabbing, so the control keeps
        /// that offset under the cursor while dragged.
        /// </summary>
        private Point StartPoint = new Point(0, 0);

        public BoxConfirmExit(MainForm _mainForm)
        {
            InitializeComponent();

            this.mainForm = _mainForm;

            // Reads mainForm, so it must come after the assignment above.
            this.ResizeScaleCustomComponents();

            this.LoadLangText();
        }

        private void BoxPopup_Load(object sender, EventArgs e)
        {

        }

        private void ResizeScaleCustomComponents()
        {
            // The base layout is 300 by 170 at scale 1; each value is multiplied by the scale and
            // truncated, so at 1.25 the control becomes 375 by 212 (212.5 truncated).
            this.Size = new Size((int)(300 * this.mainForm.GetCurrentScale()), (int)(170 * this.mainForm.GetCurrentScale()));

            // Three 88-wide buttons at x 16, 106 and 196 leave 2 units between neighbours and a 16
            // margin at the right edge (196 + 88 = 284); at scale 1.5 btn_no lands at x 159.
            this.btn_ok.Size = new Size((int)(88 * this.mainForm.GetCurrentScale()), (int)(30 * this.mainForm.GetCurrentScale()));
            this.btn_ok.Location = new Point((int)(16 * this.mainForm.GetCurrentScale()), (int)(128 * this.mainForm.GetCurrentScale()));
            this.btn_no.Size = new Size((int)(88 * this.mainForm.GetCurrentScale()), (int)(30 * this.mainForm.GetCurrentScale()));
            this.btn_no.Location = new Point((int)(106 * this.mainForm.GetCurrentScale()), (int)(128 * this.mainForm.GetCurrentScale()));
            this.btn_cancel.Size = new Size((int)(88 * this.mainForm.GetCurrentScale()), (int)(30 * this.mainForm.GetCurrentScale()));
            this.btn_cancel.Location = new Point((int)(196 * this.mainForm.GetCurrentScale()), (int)(128 * this.mainForm.GetCurrentScale()));
        }

        public void ShowHide(bool _visible)
        {
            // Called from another thread, the work is sent to the UI thread through Invoke, which
            // waits for it to finish; BringToFront comes before Show so the popup is drawn above
            // the main form's other controls.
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
        /// While the connected/disconnected status is being posted, only a "processing" notice is
        /// shown. Otherwise the question depends on whether a connection is up: connected offers
        /// keep (OK) / drop (No) / cancel, disconnected offers OK / cancel.
        /// </summary>
        public void ShowPopup()
        {
            // While a connect or disconnect post is in flight, this control is not shown at all;
            // only a notice goes through the main form's popup helper.
            if (this.mainForm.boxConnection.IsPostingConnected || this.mainForm.boxConnection.IsPostingDisConnection)
            {
                this.mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                return;
            }

            this.lbl_title.Text = Utils.lg("msg_confirm_exit");
            // A null connectionInfosUsing counts as not connected and gives the two-button layout.
            if (this.mainForm.boxConnection.connectionInfosUsing != null && this.mainForm.boxConnection.connectionInfosUsing.isConnected)
            {
                this.lbl_content.Text = Utils.GetShortContent(Utils.lg("msg_confirm_keep_conn"), 62);
                // btn_no is made visible only in this branch, so the drop-connection exit is
                // offered only while connected.
                this.btn_no.Visible = true;
            }
            else
            {
                this.lbl_content.Text = Utils.GetShortContent(Utils.lg("msg_confirm_exit_content"), 62);
                this.btn_no.Visible = false;
            }

            // Only this call switches threads; the label and button changes above are made
            // directly, so ShowPopup should run on the UI thread.
            this.ShowHide(true);
        }

        /// <summary>
        /// Fills the three button captions from the localized texts; the constructor calls it, and
        /// calling it again refreshes them.
        /// </summary>
        public void LoadLangText()
        {
            this.btn_ok.Text = Utils.lg("popup_title_button_confirm");
            this.btn_no.Text = Utils.lg("btn_no_title");
            this.btn_cancel.Text = Utils.lg("status_connection_cancel");
        }

        /// <summary>
        /// Exits and keeps the VPN connection (ExitedApp(false) does not kill it).
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            // Hides first so the popup is gone before ExitedApp runs.
            ShowHide(false);
            this.mainForm.ExitedApp(false);
        }

        /// <summary>
        /// Exits and drops the VPN connection first.
        /// </summary>
        private void btn_no_Click(object sender, EventArgs e)
        {
            ShowHide(false);
            this.mainForm.ExitedApp(true);
        }

        /// <summary>
        /// Cancel only hides the popup; the app keeps running, and the next ShowPopup sets the
        /// texts again.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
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
            // The coordinates are in the top panel, which sits at the control's top-left corner.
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
