/*
 * Popup control that shows a title, up to three content lines and an error or warning icon; its OK
 * button and its close icon both just hide it. ShowPopup is the entry point. It returns without
 * doing anything while the main form reports HasJustLoggedOut or either LogInInfor connection flag
 * is set. Otherwise it sets TypeError, fills the labels and shows the control. Label text and
 * visibility changes go through helpers that use Invoke when called off the UI thread, so
 * ShowPopup can be called from a worker thread. Dragging the top panel moves the popup relative to
 * the main form.
 */
using QuavoVia.Libraries;
using NLog;
using System;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class BoxConfirmUserMore : UserControl
    {
        private static readonly Logger logger = LogManager.GetLogger("POPUP-Confirm");

        private MainForm mainForm;

        private bool Dragging = false;

        private System.Drawing.Point StartPoint = new System.Drawing.Point(0, 0);

        /// <summary>
        /// Holds the last value passed through TypeError, even a value that matches neither icon
        /// type.
        /// </summary>
        private int typeError = 0;

        private bool maybeCloseAuto = false;

        /// <summary>
        /// Hien thi accept message
        /// </summary>
        /// <param name="_visible"></param>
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

        public void ShowPopup(string _title, int _typeError, string _content1, string _content2 = "", string _content3="")
        {
            // Do not open many popups at one time
            if (mainForm.HasJustLoggedOut)
            {
                return;
            }

            if (LogInInfor.requiredCancelReconnectByUser || LogInInfor.requiredConnectionByUser)
            {
                return;
            }

            // Set before the labels are filled; the TypeError setter swaps the icon.
            this.TypeError = _typeError;

            this.ChangeTextLabel(this.lbl_title, _title);
            this.ChangeTextLabel(this.lbl_content_1, Utils.GetShortContent(_content1, 62));

            // A content line is shown only when its argument is not the empty string. The two
            // optional lines are handled on their own, so lbl_content_3 can appear while
            // lbl_content_2 stays hidden.
            if (_content2 != "")
            {
                this.ChangeTextLabel(this.lbl_content_2, Utils.GetShortContent(_content2, 62));
                this.ChangVisibleLabel(this.lbl_content_2, true);
            }
            else
            {
                this.ChangVisibleLabel(this.lbl_content_2, false);
            }

            if (_content3 != "")
            {
                this.ChangeTextLabel(this.lbl_content_3, Utils.GetShortContent(_content3, 62));
                this.ChangVisibleLabel(this.lbl_content_3, true);
            }
            else
            {
                this.ChangVisibleLabel(this.lbl_content_3, false);
            }

            this.ShowHide(true);
        }

        private void ChangVisibleLabel(Label _label, bool _isVisiable)
        {
            // The thread check uses the label, but the call goes through this control. The label
            // is a child of this control and is created in the same InitializeComponent, so both
            // belong to the same UI thread.
            if (_label.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    _label.Visible = _isVisiable;
                }));
            }
            else
            {
                _label.Visible = _isVisiable;
            }
        }

        private void ChangeTextLabel(Label _label, string _text)
        {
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

        public bool MaybeCloseAuto { get => maybeCloseAuto; set => maybeCloseAuto = value; }

        public int TypeError
        {
            get { return typeError; }
            set
            {
                // The field is written before the thread check. Off the UI thread, the setter
                // calls itself through Invoke, which stores the same value again and picks the
                // icon, and then returns.
                typeError = value;

                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.TypeError = value;
                    }));
                    return;
                }

                // Any value other than ERROR or WARNING leaves the current icon in place.
                if (value == (int)NormalVariables.ERROR_POPUP_TYPE.ERROR)
                {
                    this.pic_alert.Image = Properties.Resources.error_popup;
                }
                else if (value == (int)NormalVariables.ERROR_POPUP_TYPE.WARNING)
                {
                    this.pic_alert.Image = Properties.Resources.warning_popup;
                }
            }
        }

        public BoxConfirmUserMore(MainForm _mainForm)
        {
            InitializeComponent();

            this.mainForm = _mainForm;

            // The constructor keeps the designer size and only sets the OK button text through
            // Utils.lg.
            this.LoadLangText();
        }

        private void BoxPopup_Load(object sender, EventArgs e)
        {

        }

        private void pic_close_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        /// <summary>
        /// OK only hides the popup and calls nothing on the main form.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        private void ResizeScaleCustomComponents()
        {
            this.Size = new System.Drawing.Size((int)(300 * this.mainForm.GetCurrentScale()), (int)(170 * this.mainForm.GetCurrentScale()));

            this.btn_ok.Size = new System.Drawing.Size((int)(88 * this.mainForm.GetCurrentScale()), (int)(30 * this.mainForm.GetCurrentScale()));
            this.btn_ok.Location = new System.Drawing.Point((int)(16 * this.mainForm.GetCurrentScale()), (int)(128 * this.mainForm.GetCurrentScale()));
        }

        public void LoadLangText()
        {
            this.btn_ok.Text = Utils.lg("popup_title_button_confirm");
        }

        #region Move Popup

        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            // Records where the press landed in the top bar; the MouseMove handler subtracts it so
            // the popup keeps the same grab point under the pointer.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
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

        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            // The popup moves only between a MouseDown and a MouseUp on the top panel.
            if (Dragging)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        System.Drawing.Point p = this.PointToScreen(e.Location);

                        this.Location = new System.Drawing.Point(p.X - StartPoint.X - this.mainForm.Location.X, p.Y - StartPoint.Y - this.mainForm.Location.Y);
                    }));
                }
                else
                {
                    // The pointer is converted to screen coordinates, then the grab offset and the
                    // main form's location are subtracted to get a position relative to the form.
                    System.Drawing.Point p = this.PointToScreen(e.Location);

                    this.Location = new System.Drawing.Point(p.X - StartPoint.X - this.mainForm.Location.X, p.Y - StartPoint.Y - this.mainForm.Location.Y);
                }
            }
        }

        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends the drag, so later mouse moves do nothing until the next
            // press.
            Dragging = false;
        }

        #endregion
    }
}
