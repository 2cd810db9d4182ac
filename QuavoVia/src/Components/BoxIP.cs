/*
 * Displays one line of text under a dashed divider. Its text and colour can be set as designer
 * properties, and its visibility can be switched from any thread.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    public partial class BoxIP : UserControl
    {
        /// <summary>
        /// The getters return these fields rather than reading the label. Until the TextRealIP
        /// setter runs, it reports this default while the label shows the designer's text.
        /// </summary>
        private string textRealIP = "Your real IP: 192.168.1.1";
        private Color forceTextColor = Color.FromArgb(196, 196, 206);
        public void ShowHide(bool _visible)
        {

            // Off the UI thread, Show or Hide runs through a blocking Invoke.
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

        [Category("Drarebex Custom")]
        public Color ForceTextColor
        {
            get { return forceTextColor; }
            set { forceTextColor = value; lbl_realip.ForeColor = value; }
        }
        [Category("Drarebex Custom")]
        public string TextRealIP
        {
            get { return textRealIP; }
            set { textRealIP = value; lbl_realip.Text = value; }
        }
        public BoxIP()
        {
            InitializeComponent();
        }
    }
}
