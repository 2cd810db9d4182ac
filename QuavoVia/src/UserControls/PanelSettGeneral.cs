/*
 * Binds the general settings page to the shared LogInInfor state: LoadData copies the stored 1/0
 * flags into the check boxes, and each CheckedChanged handler writes the new flag back to
 * LogInInfor.userSetting and, unless the page is loading, to the GENERAL section of the user ini.
 * The isLoading flag is the shared guard that keeps programmatic changes from being treated as
 * user edits. Clicking a caption label toggles its check box, which then runs the same handler.
 * Changing the language reloads the language data and texts across the main form, and the update
 * link hands off to a separate updater executable.
 */
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using NLog;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class PanelSettGeneral : UserControl
    {
        /// <summary>
        /// Logger named "Dashboard", shared by every instance of this class.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Dashboard");

        #region VARS
        private readonly FrmMain mainParent;

        /// <summary>
        /// Starts true so CheckedChanged events raised while the designer code and LoadData set the
        /// boxes do not write to the ini; LoadData clears it when done.
        /// </summary>
        private bool isLoading = true;
        #endregion
        #region FUNCTIONS
        /// <summary>
        /// LoadData runs before LoadLangText, so isLoading is already false when the language list
        /// is bound.
        /// </summary>
        public PanelSettGeneral(FrmMain _frmMain)
        {
            InitializeComponent();
            this.mainParent = _frmMain;
            this.lbl_update_now.Visible = false;

            LoadData();
            LoadLangText();
        }

        public bool GetIsLoading()
        {
            return isLoading;
        }

        public void SetIsLoading(bool _isLoading)
        {
            isLoading = _isLoading;
        }

        /// <summary>
        /// Selects the combo entry whose langCode matches the logged-in user's code; if several
        /// match, the last one wins, and if none match the selection is left unchanged.
        /// </summary>
        public void ReSelectedLangCode()
        {
            if (cbo_sett_language != null && cbo_sett_language.Items.Count > 0)
            {
                foreach (var item in cbo_sett_language.Items)
                {
                    LangEntity itemEntityTmp = (LangEntity)item;
                    if (itemEntityTmp.langCode == LogInInfor.userLogin.langCode)
                    {
                        cbo_sett_language.SelectedItem = itemEntityTmp;
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds the combo to Constants.langEntities, then selects the user's current language.
        /// Binding can raise SelectedIndexChanged; when the selected code already equals the
        /// user's, that handler does nothing.
        /// </summary>
        private void ReloadLanguages()
        {
            this.cbo_sett_language.DataSource = Constants.langEntities;
            this.cbo_sett_language.DisplayMember = "langText";
            this.cbo_sett_language.ValueMember = "langCode";
            foreach (var item in cbo_sett_language.Items)
            {
                LangEntity itemEntityTmp = (LangEntity)item;
                if (itemEntityTmp.langCode == LogInInfor.userLogin.langCode)
                {
                    cbo_sett_language.SelectedItem = itemEntityTmp;
                }
            }
        }

        public void LoadLangText()
        {
            ReloadLanguages();
            SettingsUpdateLabel();
            this.lbl_update_now.Text = Utils.lg("pn_sett_gen_btn_update_now");
            this.lbl_language.Text = Utils.lg("pn_sett_gen_select_lang");
            this.lbl_startup.Text = Utils.lg("pn_sett_gen_launch");
            this.lbl_minized.Text = Utils.lg("pn_sett_gen_minimized");
            this.lbl_show_notifications.Text = Utils.lg("");
            this.lbl_aut_login.Text = Utils.lg("pn_sett_gen_autologin");
        }

        /// <summary>
        /// Shows the update link and the available-update text only when LogInInfor.hasNewVersion
        /// is set; otherwise the link is hidden and the up-to-date text is shown in black.
        /// </summary>
        public void SettingsUpdateLabel()
        {
            if (LogInInfor.hasNewVersion)
            {
                lbl_uptodate.Text = Utils.lg("pn_sett_gen_avaiable_update");
                lbl_uptodate.ForeColor = Color.OliveDrab;
                lbl_update_now.Visible = true;
            }
            else
            {
                lbl_update_now.Visible = false;
                lbl_uptodate.Text = Utils.lg("pn_sett_gen_uptodate");
                lbl_uptodate.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Flags are stored as integers and a box is checked only when its value is exactly 1, so 0
        /// or any other value leaves it unchecked. With no userSetting the boxes keep their current
        /// state.
        /// </summary>
        public void LoadData()
        {
            isLoading = true;
            lbl_version.Text = Application.ProductName + " " + Application.ProductVersion;
            if (LogInInfor.userSetting != null)
            {
                ckb_launch.Checked = LogInInfor.userSetting.LaunchStartup == 1;
                ckb_minimized.Checked = LogInInfor.userSetting.LaunchMinimized == 1;
                ckb_notification.Checked = LogInInfor.userSetting.ShowVpnNotification == 1;
                ckb_auto_login.Checked = LogInInfor.userSetting.AutoLogin == 1;
            }
            isLoading = false;
        }

        /// <summary>
        /// Toggling Checked raises Ckb_launch_CheckStateChanged, so clicking the caption saves the
        /// setting just as clicking the box does.
        /// </summary>
        private void Lbl_startup_Click(object sender, EventArgs e)
        {
            if (ckb_launch.Checked)
            {
                ckb_launch.Checked = false;
            }
            else
            {
                ckb_launch.Checked = true;
            }
        }

        /// <summary>
        /// The in-memory setting is always updated; the ini write and Utils.SetStartup run only
        /// outside loading, and in that order, so the startup change follows the saved value.
        /// </summary>
        private void Ckb_launch_CheckStateChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (LogInInfor.userSetting != null)
            {
                LogInInfor.userSetting.LaunchStartup = ckb_launch.Checked ? 1 : 0;
                if (!isLoading)
                {
                    LogInInfor.userSettingIni.UpdateBySectionKey("GENERAL", "LAUNCH_STARTUP", LogInInfor.userSetting.LaunchStartup.ToString());
                    Utils.SetStartup();
                }
            }
        }

        private void Ckb_minimized_CheckStateChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (LogInInfor.userSetting != null)
            {
                LogInInfor.userSetting.LaunchMinimized = ckb_minimized.Checked ? 1 : 0;
                if (!isLoading)
                {
                    LogInInfor.userSettingIni.UpdateBySectionKey("GENERAL", "LAUNCH_MINIMIZED", LogInInfor.userSetting.LaunchMinimized.ToString());
                }
            }
        }

        /// <summary>
        /// Beyond saving the flag, this starts or stops the main form's status polling timer.
        /// </summary>
        private void Ckb_notification_CheckStateChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (LogInInfor.userSetting != null)
            {
                LogInInfor.userSetting.ShowVpnNotification = ckb_notification.Checked ? 1 : 0;
                if (!isLoading)
                {
                    LogInInfor.userSettingIni.UpdateBySectionKey("GENERAL", "SHOW_NOTIFICATION", LogInInfor.userSetting.ShowVpnNotification.ToString());
                    if (LogInInfor.userSetting.ShowVpnNotification == 1)
                    {
                        // A new timer is created only when none exists or the existing one is not
                        // enabled, so an active timer is left alone.
                        if (mainParent.threadGetStatusConnection == null || (mainParent.threadGetStatusConnection != null && !mainParent.threadGetStatusConnection.Enabled))
                        {
                            // AutoReset is false, so the timer fires once after
                            // Constants.timeIntervalForGetStatus milliseconds; any repeat depends
                            // on mainParent's Elapsed handler.
                            mainParent.threadGetStatusConnection = new System.Timers.Timer(Constants.timeIntervalForGetStatus) { AutoReset = false };
                            mainParent.threadGetStatusConnection.Elapsed += new System.Timers.ElapsedEventHandler(mainParent.OnTimedEventGetStatusConnection);
                            mainParent.threadGetStatusConnection.Start();
                        }
                    }
                    else
                    {
                        if (mainParent.threadGetStatusConnection != null)
                        {
                            // Turning notifications off disposes the timer and clears the
                            // reference, so turning them back on builds a fresh one.
                            mainParent.threadGetStatusConnection.Dispose();
                            mainParent.threadGetStatusConnection = null;
                        }
                    }
                }
            }
        }
        private void Lbl_minized_Click(object sender, EventArgs e)
        {
            if (ckb_minimized.Checked)
            {
                ckb_minimized.Checked = false;
            }
            else
            {
                ckb_minimized.Checked = true;
            }
        }
        private void Lbl_show_notifications_Click(object sender, EventArgs e)
        {
            if (ckb_notification.Checked)
            {
                ckb_notification.Checked = false;
            }
            else
            {
                ckb_notification.Checked = true;
            }
        }

        private void Lbl_aut_login_Click(object sender, EventArgs e)
        {
            if (ckb_auto_login.Checked)
            {
                ckb_auto_login.Checked = false;
            }
            else
            {
                ckb_auto_login.Checked = true;
            }
        }

        /// <summary>
        /// Same pattern as the other check boxes: store 1 or 0 in memory, and persist AUTO_LOGIN
        /// only outside loading.
        /// </summary>
        private void Ckb_auto_login_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (LogInInfor.userSetting != null)
            {
                LogInInfor.userSetting.AutoLogin = ckb_auto_login.Checked ? 1 : 0;
                if (!isLoading)
                {
                    LogInInfor.userSettingIni.UpdateBySectionKey("GENERAL", "AUTO_LOGIN", LogInInfor.userSetting.AutoLogin.ToString());
                }
            }
        }

        /// <summary>
        /// The main form's settings are processed before the updater executable in the
        /// application's folder is launched.
        /// </summary>
        private void Lbl_update_now_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            mainParent.ProcessUXSettingBeforeOut();
            Core.BaseUtils.CallOtherApp($"{Utils.currentRealPath}\\{Constants.updateAppFileName}");
        }

        private void Lbl_update_now_MouseEnter(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Hand;
            lbl_update_now.ForeColor = Color.DarkBlue;
        }

        private void Lbl_update_now_MouseLeave(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
            lbl_update_now.ForeColor = Color.Teal;
        }

        /// <summary>
        /// Runs only for a real user choice: the selected code must differ from the current one,
        /// and neither this panel nor the login panel may be loading.
        /// </summary>
        private void Cbo_sett_language_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            mainParent.ClosePopupsIfVisiable();
            LangEntity itemEntityTmp = ((LangEntity)cbo_sett_language.SelectedItem);
            string _selectedCode = itemEntityTmp.langCode;
            if (_selectedCode != LogInInfor.userLogin.langCode && !isLoading && !mainParent.pnLogin.GetIsLoading())
            {
                // isLoading stays set and the main form stays disabled for the whole reload, so
                // selection changes raised while texts and the combo are rebuilt do not start a
                // second language change.
                isLoading = true;
                mainParent.Enabled = false;
                LogInInfor.userSettingIni.UpdateBySectionKey("GENERAL", "LANGUAGE_CODE", _selectedCode);
                LogInInfor.userLogin.langCode = _selectedCode;

                // The update-version ini is created on demand here, so the chosen language code
                // can be written to it even before it has been opened elsewhere.
                if (LogInInfor.updateVersionIni == null)
                {
                    LogInInfor.updateVersionIni = new FileModels.UpdateVersionIni(Utils.currentRealPath, Constants.updateVersionFile, Constants.newVersionContentFileName, Constants.passwordCrypto);
                }
                LogInInfor.updateVersionIni.UpdateIniBySectionKey("NEWVERSIONINFORS", "LANG_CODE", _selectedCode);

                // Order matters: the language content and constants are loaded and the version
                // check runs before the main form reloads its texts, so those texts use the new
                // language.
                LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode, Constants.langEntities);
                Utils.LoadLangConstants();

                Utils.CheckNewVersion();

                mainParent.LoadLangText(true);

                // Notifications are fetched again once the new language is in place, and only then
                // is the form re-enabled and isLoading cleared.
                Utils.GetNotifications();
                mainParent.Enabled = true;
                isLoading = false;
            }
        }
        #endregion
    }
}
