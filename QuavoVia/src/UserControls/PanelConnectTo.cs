/*
 * A small popup that offers a quick connection, either to the user's saved server or to the
 * fastest one. LoadComponents sets the label text from the saved server code. OK hides the popup
 * and starts the main form's quick connect, while clicking the label hides it and opens the
 * connection settings. The label turns green while the pointer is over it.
 */
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using System;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class PanelConnectTo : UserControl
    {
        readonly FrmMain frmMain;

        public PanelConnectTo(FrmMain _frmMain)
        {
            InitializeComponent();
            frmMain = _frmMain;
        }

        public void LoadComponents()
        {
            // With no settings, or a null or empty ServerCode, the fastest-server text is used;
            // code "X1" gives "To #X1".
            if (LogInInfor.userSetting != null && LogInInfor.userSetting.ServerCode != null && LogInInfor.userSetting.ServerCode != string.Empty)
            {
                lbl_connect_to.Text = "To #" + LogInInfor.userSetting.ServerCode;
            }
            else
            {
                lbl_connect_to.Text = "To the fastest server";
            }
        }

        private void PanelConnectTo_Load(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private void Lbl_close_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // The popup is hidden before control passes to the main form, so it does not stay on
            // top of what follows.
            this.Hide();
            frmMain.ProcessQuickConnect();
        }

        private void Lbl_connect_to_Click(object sender, EventArgs e)
        {
            this.Hide();
            frmMain.GotoSettingConn();
        }

        private void Lbl_connect_to_MouseEnter(object sender, EventArgs e)
        {
            // Hover events coming from another thread are marshalled to the UI thread before the
            // colour changes.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lbl_connect_to.ForeColor = System.Drawing.Color.ForestGreen;
                }));
            }
            else
            {
                lbl_connect_to.ForeColor = System.Drawing.Color.ForestGreen;
            }
        }

        private void Lbl_connect_to_MouseLeave(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lbl_connect_to.ForeColor = System.Drawing.Color.Black;
                }));
            }
            else
            {
                lbl_connect_to.ForeColor = System.Drawing.Color.Black;
            }
        }
    }
}
