/*
 * Shows connection-error guidance and, when asked, posts the stored connection-error data with its
 * log to a server endpoint, then reports the result in a coloured status label. LoadLangText fills
 * the localized texts and loads a per-language guidance file into the text box. UpdateMessage
 * records the language key of the latest status, so a later LoadLangText call can re-translate
 * that status while it is still visible. ShowHide runs on the UI thread and hides any earlier
 * status whenever the control is shown. After a successful send, the stored data is cleared and
 * the main form is told to drop its connection-error warning.
 */
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class BoxSendError : UserControl
    {
        #region Declare variables
        private MainForm mainForm;

        /// <summary>
        /// Language key of the status now shown in lbl_message; it stays empty until UpdateMessage
        /// first runs.
        /// </summary>
        private string key_lang_status = "";
        private static readonly Logger logger = LogManager.GetLogger("Send-Connection-Error");
        #endregion

        public BoxSendError(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            LoadLangText();
        }

        public void LoadLangText()
        {
            lbl_header.Text = Utils.lg("pn_send_report_title");
            btn_send.Text = Utils.lg("");
            // The path is built from the app path, the Langs folder and the lowercased language
            // code, so code "EN" reads ...Langs/content_conn_error_en.txt; if the file is missing,
            // the box is left empty.
            string strFileContent = Utils.currentRealPath + Path.DirectorySeparatorChar + "Langs" + Path.DirectorySeparatorChar + "content_conn_error_" + LogInInfor.userLogin.langCode.ToLower() + ".txt";
            rtxt_content.Text = File.Exists(strFileContent) ? File.ReadAllText(strFileContent) : "";
            // Selecting all the text before setting SelectionAlignment centres every paragraph,
            // not only the one at the caret.
            rtxt_content.SelectAll();
            rtxt_content.SelectionAlignment = HorizontalAlignment.Center;
            // A status is re-translated only while it is shown, using the key that UpdateMessage
            // saved.
            if (lbl_message.Visible)
            {
                lbl_message.Text = Utils.lg(key_lang_status);
            }
        }

        /// <summary>
        /// _type 0 shows blue, 1 shows red and any other value shows black (callers pass 2 for "no
        /// data"). The label is made visible last, so LoadLangText will re-translate it from then
        /// on.
        /// </summary>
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

        /// <summary>
        /// Showing clears the message of an earlier send.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            // A call from another thread is re-run on the UI thread through Invoke, which waits
            // for it to finish, and the outer call then returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    ShowHide(_visible);
                }));
                return;
            }
            if (_visible)
            {
                lbl_message.Hide();
                this.BringToFront();
                this.Show();
            }
            else
            {
                this.Hide();
            }
        }

        private void Lbl_close_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        /// <summary>
        /// The handler is async void, so failures both before and after the await are caught by the
        /// try below rather than escaping.
        /// </summary>
        private async void Btn_send_Click(object sender, EventArgs e)
        {
            try
            {
                lbl_message.Text = string.Empty;
                ConnectionErrorIni connErrorFile = new ConnectionErrorIni(Utils.currentRealPath, Constants.connErrorFile, Constants.logConnErrorFile, Constants.passwordCrypto);
                Dictionary<string, string> connError = connErrorFile.ReadConnectionInfos();
                // A null result means there is no stored data; a black status is shown and no
                // request is sent.
                if (connError == null)
                {
                    this.UpdateMessage(Utils.lg("msg_error_nodata"), "msg_error_nodata", 2);
                    return;
                }

                // The log text and the login token are added to the same dictionary, so they are
                // posted together with the stored fields.
                connError["log_errors"] = connErrorFile.ReadContentLog();
                connError["app_token"] = Constants.tokenLoggedIn;
                Dictionary<string, string> results = await APIConnectionBase.PostData(Constants.sendConnectionErrorLink, connError, Constants.timeoutPostRequest);
                // A has_error key in the PostData results counts as a failed send, and the stored
                // data is kept.
                if (results.ContainsKey("has_error"))
                {
                    this.UpdateMessage(Utils.lg("msg_error_send_failed"), "msg_error_send_failed", 1);
                    return;
                }

                // A missing or blank response body also counts as a failure.
                if (!results.ContainsKey("jsonResponseString") || results["jsonResponseString"].Trim() == "")
                {
                    this.UpdateMessage(Utils.lg("msg_error_send_failed"), "msg_error_send_failed", 1);
                    return;
                }

                string jsonResult = results["jsonResponseString"];
                JObject resultApi = JObject.Parse(jsonResult);
                if (resultApi.ContainsKey("error_server"))
                {
                    // "code.number" shows as the text of the code plus the number; anything else
                    // falls back to the generic code.
                    string[] _arrCodes = resultApi["error_server"].ToString().Split('.');
                    string _code = "0EX00x4", _error = "3603";
                    // For example, "X.5" splits into code "X" and number "5", giving the
                    // translation of X followed by "(5)"; "a.b.c" gives three parts and keeps the
                    // fallback pair.
                    if (_arrCodes.Length == 2)
                    {
                        _code = _arrCodes[0];
                        _error = _arrCodes[1];
                    }
                    this.UpdateMessage(Utils.lg(_code) + " (" + _error + ")", _code, 1);
                    return;
                }

                // The stored data is cleared only after a response with no error_server, so every
                // failure path leaves it in place for another try.
                connErrorFile.ClearDatasThis();
                this.UpdateMessage(Utils.lg("msg_error_send_done"), "msg_error_send_done", 0);
                mainForm.ShowWarningConnError(false);
            }
            catch (Exception ex)
            {
                // This also catches JSON parse failures and file errors; the fixed suffix appears
                // in the label, and the exception text goes only to the log.
                this.UpdateMessage(Utils.lg("msg_error_send_failed") + " (1SD00x)", "msg_error_send_failed", 1);
                Utils.writeLog(logger, 0, "Error with: " + ex.Message);
            }
        }
    }
}
