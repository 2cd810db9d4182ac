using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class PanelSendError : UserControl
    {
        #region Declare variables
        private FrmMain frmMain;

        private string key_lang_status = "";
        private static readonly Logger logger = LogManager.GetLogger("Send-Connection-Error");
        #endregion

        public PanelSendError(FrmMain _frmMain)
        {
            InitializeComponent();
            frmMain = _frmMain;
            LoadLangText();
        }

        public void LoadLangText()
        {
            lbl_header.Text = Utils.lg("pn_send_report_title");
            btn_send.Text = Utils.lg("");
            string strFileContent = Utils.currentRealPath + "\\Langs\\content_conn_error_" + LogInInfor.userLogin.langCode.ToLower() + ".txt";
            rtxt_content.Text = Core.BaseUtils.ReadAllContentFile(strFileContent);
            rtxt_content.SelectAll();
            rtxt_content.SelectionAlignment = HorizontalAlignment.Center;
            if (lbl_message.Visible)
            {
                lbl_message.Text = Utils.lg(key_lang_status);
            }
        }

        private void UpdateMessage(string _text, string _key, int _type = 0)
        {
            key_lang_status = _key;
            lbl_message.Text = _text;
            if (_type == 0)
            {
                lbl_message.ForeColor = System.Drawing.Color.Blue;
            }
            else if (_type == 1)
            {
                lbl_message.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                lbl_message.ForeColor = System.Drawing.Color.Black;
            }

            lbl_message.Visible = true;
        }

        private void PanelNotification_Load(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        public void ShowMe()
        {
            lbl_message.Hide();
            this.Show();
        }

        private void Lbl_close_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void Btn_send_Click(object sender, EventArgs e)
        {
            try
            {
                lbl_message.Text = string.Empty;
                ConnectionErrorIni connErrorFile = new ConnectionErrorIni(Utils.currentRealPath, Constants.connErrorFile, Constants.logConnErrorFile, Constants.passwordCrypto);
                ConnErrorEntity connError = connErrorFile.ReadAllDatas();
                if (connError == null)
                {
                    this.UpdateMessage(Utils.lg("msg_error_nodata"), "msg_error_nodata", 2);
                    return;
                }

                connError.log_errors = connErrorFile.ReadContentLog();
                Dictionary<string, string> results = APIConnectionBase.PostData(null, null, null, connError, Constants.sendConnectionErrorLink, true, "");
                if (results.ContainsKey("error_content"))
                {
                    this.UpdateMessage(Utils.lg("msg_error_send_failed"), "msg_error_send_failed", 1);
                    return;
                }

                if (!results.ContainsKey("jsonResponseString"))
                {
                    this.UpdateMessage(Utils.lg("msg_error_send_failed"), "msg_error_send_failed", 1);
                    return;
                }

                string jsonResult = results["jsonResponseString"];
                JObject resultApi = JObject.Parse(jsonResult);
                if (resultApi.ContainsKey("error_server"))
                {
                    this.UpdateMessage(Utils.lg("msg_error_send_failed") + " " + resultApi["error_server"]?.ToString(), "msg_error_send_failed", 1);
                    return;
                }

                connErrorFile.ClearDatas();
                this.UpdateMessage(Utils.lg("msg_error_send_done"), "msg_error_send_done", 0);
                frmMain.ShowWarningConnError(false);
            }
            catch (Exception ex)
            {
                this.UpdateMessage(Utils.lg("msg_error_send_failed") + " (1SD00x)", "msg_error_send_failed", 1);
                Utils.writeLog(logger, 0, "Error with: " + ex.Message);
            }
        }
    }
}
