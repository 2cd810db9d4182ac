/*
 * A bottom bar with a logout button and a support link, which passes clicks to the host through
 * two events. The support icon and the support label both raise _OnClickSupport, so subscribers
 * cannot tell which one was clicked. The text setters copy their values into the controls, and
 * ShowHide switches visibility from any thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    public partial class BoxLogout : UserControl
    {
        /// <summary>
        /// These are getter defaults only. The designer sets the shown button text separately, so
        /// TextLogout can differ from it until its setter is used.
        /// </summary>
        private string textLogout = "Logout";
        private string textSupport = "Support";
        /// <summary>
        /// The Category attribute applies only to _OnClickLogout; _OnClickSupport below carries
        /// none.
        /// </summary>
        [Category("Drarebex - Actions")]
        public event EventHandler _OnClickLogout;
        public event EventHandler _OnClickSupport;

        [Category("Drarebex - Custom")]
        public string TextLogout
        {
            get { return textLogout; }
            set { textLogout = value; btn_logout.Text = value; }
        }
        public string TextSupport
        {
            get { return textSupport; }
            set { textSupport = value; lbl_support.Text = value; }
        }
        public BoxLogout()
        {
            InitializeComponent();
        }
        public void ShowHide(bool _visible)
        {

            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    if (_visible)
                    {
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
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }

        private void btn_logout_Click(object sender, EventArgs e)
        {
            // The null check skips raising the event when no handler is attached. The sender
            // passed on is this control, not the inner button.
            if (_OnClickLogout != null) _OnClickLogout(this, e);
        }

        private void lbl_support_Click(object sender, EventArgs e)
        {
            if (_OnClickSupport != null) _OnClickSupport(this, e);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (_OnClickSupport != null) _OnClickSupport(this, e);
        }
    }
}
