/*
 * Shows a one-line status strip with an icon, a coloured message and an optional action button,
 * whose look is chosen by an integer type. Setting TypeErrorSystem swaps the icon, the text colour
 * and the button state through the ErrorImage and KeyButtonError setters. KeyLabelError and
 * KeyButtonError keep their keys so that ReloadLanguage can later rebuild both texts through
 * Utils.lg. ShowHide and ReloadLanguage move onto the control's UI thread when they are called
 * from another thread.
 */
using System.Drawing;
using System.Windows.Forms;
using QuavoVia.Libraries;
using QuavoVia.Properties;

namespace QuavoVia.Components
{
    public partial class BoxErrorLogin : UserControl
    {
        private int typeErrorSystem = 0;
        private Image errorImage;
        /// <summary>
        /// These fields hold keys, not display text, so ReloadLanguage can recompute the label and
        /// button texts from them.
        /// </summary>
        private string keyLabelError;
        private string keyButtonError;
        public string KeyButtonError
        {
            get { return keyButtonError; }
            set {
                keyButtonError = value;
                btn_sys_error.Text = Utils.lg(value);
            }
        }
        public string KeyLabelError
        {
            get { return keyLabelError; }
            set { keyLabelError = value; lbl_system_error.Text = Utils.lg(value); }
        }
        public Image ErrorImage
        {
            get { return errorImage; }
            set { errorImage = value; pic_sys_error.Image = value; }
        }
        public int TypeErrorSystem
        {
            get { return typeErrorSystem; }
            // Each branch sets only the properties it names, and the rest keep their earlier
            // values: type 5 after type 2 leaves the button hidden, while type 5 after type 1
            // leaves it visible with the retry key.
            set {
                typeErrorSystem = value;
                // The later tests read TypeErrorSystem, which already returns the new value
                // because the field is assigned first.
                if (value == 1)
                {
                    ErrorImage = Resources.error_internet;
                    lbl_system_error.ForeColor = Color.FromArgb(255, 100, 124);
                    KeyButtonError = "btn_title_retry";
                    btn_sys_error.Visible = true;
                }
                else if (TypeErrorSystem == 2)
                {
                    ErrorImage = Resources.error_system;
                    lbl_system_error.ForeColor = Color.FromArgb(255, 100, 124);
                    btn_sys_error.Visible = false;
                }
                else if (TypeErrorSystem == 3)
                {
                   ErrorImage = Resources.warning_system;
                    lbl_system_error.ForeColor = Color.FromArgb(238, 155, 0);
                    KeyButtonError = "btn_title_renew";
                    btn_sys_error.Visible = true;
                }else if (TypeErrorSystem == 4)
                {
                    ErrorImage = Resources.internet_success;
                    lbl_system_error.ForeColor = Color.FromArgb(0, 196, 140);
                    btn_sys_error.Visible = false;
                }else if (TypeErrorSystem == 5)
                {
                    ErrorImage = Resources.warning_system;
                    lbl_system_error.ForeColor = Color.FromArgb(238, 155, 0);
                }
                else if (TypeErrorSystem == 6)
                {
                    // Types 4 and 6 apply identical settings.
                    ErrorImage = Resources.internet_success;
                    lbl_system_error.ForeColor = Color.FromArgb(0, 196, 140);
                    btn_sys_error.Visible = false;
                }
                else
                {
                    // Any value outside 1 to 6, including 0, hides the whole control. No branch
                    // sets Visible back to true, so ShowHide(true) is needed to show it again.
                    this.Visible = false;
                }

            }
        }
        public BoxErrorLogin()
        {
            // InitializeComponent must run first, because every setter below writes to the
            // designer-created controls, which are null until then. Type 2 hides the button, so
            // the retry key set afterwards only shows once a later type makes the button visible.
            this.InitializeComponent();
            TypeErrorSystem = 2;
            KeyLabelError = "0EX00x4";
            KeyButtonError = "btn_title_retry";
        }
        public void ShowHide(bool _visible)
        {

            // Invoke blocks the caller until the UI thread has run Show or Hide.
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

        public void ReloadLanguage()
        {
            // Nothing is updated while the control is not visible, so a hidden strip keeps its old
            // texts until ReloadLanguage is called again while it is shown.
            if (this.Visible)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        lbl_system_error.Text = Utils.lg(KeyLabelError);
                        btn_sys_error.Text = Utils.lg(KeyButtonError);
                    }));
                }
                else
                {
                    lbl_system_error.Text = Utils.lg(KeyLabelError);
                    btn_sys_error.Text = Utils.lg(KeyButtonError);
                }
            }
        }
    }
}
