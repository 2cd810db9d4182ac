/*
 * Builds a settings panel that mirrors the shared LogInInfor settings into checkboxes, a language
 * list and an update notice, and writes user changes back. Initializing fills the controls with
 * isLoading set, so each change handler that fires then only updates the in-memory settings and
 * starts no file writes or side effects. After a load, each checkbox handler stores 1 or 0 in
 * LogInInfor.userSetting and persists it to the encrypted user settings INI on a background
 * thread. A language change reloads texts here, in MainForm and in the login box, then starts
 * background threads that save the code, recheck for a new version, refresh notifications and
 * fetch the plan name. Setters that touch controls marshal through Invoke, so they may be called
 * from worker threads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.IO;
using System.Windows.Forms;
using QuavoVia.Libraries;
using QuavoVia.Core;
using QuavoVia.FileModels;
using QuavoVia.EntityModels;
using QuavoVia.Properties;
using Newtonsoft.Json.Linq;

namespace QuavoVia.UserControls
{
    public partial class BoxGeneralSetting : UserControl
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Box-gen-setting");

        private MainForm mainForm;


        private Label lbl_title_global, lbl_sub_global, lbl_title_update, lbl_notice_update, lbl_version, lbl_title_basic;

        private Label lbl_title_language;


        /// <summary>
        /// Set only by Initializing or through IsLoading; while true, the handlers below update
        /// in-memory state but skip file writes, startup registration, popups and thread changes.
        /// </summary>
        private bool isLoading = false;


        /// <summary>
        /// Order matters: controls must exist before they are rescaled, and the scale comes from
        /// _mainForm, so mainForm is assigned before ResizeScaleCustomComponents runs. The update
        /// button stays hidden until SettingsUpdateLabel finds a new version.
        /// </summary>
        public BoxGeneralSetting(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            ResizeScaleCustomComponents();

            SetBtnVisible(btn_update, false);


            LoadLangText();
        }
        /// <summary>
        /// Lets outside callers suppress the handlers' side effects while they set control values
        /// in code.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return isLoading;
            }
            set
            {
                isLoading = value;
            }
        }
        /// <summary>
        /// Multiplies the base layout by MainForm's scale and truncates to whole pixels. Example at
        /// scale 1.25: the control becomes (int)818.75 by (int)593.75, that is 818 by 593, and the
        /// update button's x is (int)678.75 minus 25, which gives 653.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            ckb_auto_login.TextFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            ckb_laugh.TextFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            ckb_minimized.TextFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            ckb_show_popup_conn.TextFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);

            cbo_language.MyFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);

            int _up = 0;
            // The extra 25-pixel shift applies only when the scale is exactly 1.25; any other
            // scale leaves _up at 0.
            if (mainForm.GetCurrentScale() == 1.25)
            {
                _up = 25;
            }
            pn_update.Width = pn_update.Width;
            this.Size = new Size((int)(655 * mainForm.GetCurrentScale()), (int)(475 * mainForm.GetCurrentScale()));
            btn_update.Location = new Point((int)(543 * mainForm.GetCurrentScale()) - _up, (int)(14 * mainForm.GetCurrentScale()));
            btn_update.Size = new Size((int)(79 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));
            ckb_laugh.Location = new Point((int)(29 * mainForm.GetCurrentScale()), (int)(224 * mainForm.GetCurrentScale()));
            ckb_minimized.Location = new Point((int)(29 * mainForm.GetCurrentScale()), (int)(252 * mainForm.GetCurrentScale()));
            ckb_show_popup_conn.Location = new Point((int)(29 * mainForm.GetCurrentScale()), (int)(279 * mainForm.GetCurrentScale()));
            ckb_auto_login.Location = new Point((int)(29 * mainForm.GetCurrentScale()), (int)(304 * mainForm.GetCurrentScale()));
            cbo_language.Location = new Point((int)(29 * mainForm.GetCurrentScale()), (int)(379 * mainForm.GetCurrentScale()));
            cbo_language.Size = new Size((int)(101 * mainForm.GetCurrentScale()), (int)(20 * mainForm.GetCurrentScale()));
        }
        /// <summary>
        /// Brings the control to the front before showing it, so it covers sibling panels. Invoke
        /// blocks the calling thread until the UI thread has run the delegate.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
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
        /// Each Set helper below follows the same pattern: it tests the target control's
        /// InvokeRequired and, if needed, runs the assignment synchronously on the UI thread.
        /// Otherwise it assigns directly.
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
                    _lbl.Text = _text;
                }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }
        private void SetBtnText(Components.CustomButton _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
                    _btn.Text = _text;
                }));
            }
            else
            {
                _btn.Text = _text;
            }
        }
        private void SetBtnVisible(Components.CustomButton _btn, bool _visible)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
                    _btn.Visible = _visible;
                }));
            }
            else
            {
                _btn.Visible = _visible;
            }
        }
        private void SetCheckBoxText(Components.CustomCheckBox _ckb, string _text)
        {
            if (_ckb.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
                    _ckb.TextLabel = _text;
                }));
            }
            else
            {
                _ckb.TextLabel = _text;
            }
        }
        private void SetCheckBoxChecked(Components.CustomCheckBox _ckb, bool _checked)
        {
            if (_ckb.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate {
                    _ckb.IsChecked = _checked;
                }));
            }
            else
            {
                _ckb.IsChecked = _checked;
            }
        }
        /// <summary>
        /// Expects LogInInfor to be populated already. isLoading stays true across all three loads.
        /// If LoadDataSettings throws, isLoading is never reset, and later user changes would not
        /// be persisted.
        /// </summary>
        public void Initializing()
        {
            isLoading = true;

            LoadLanguages();
            LoadDataSettings();
            SettingsUpdateLabel();

            isLoading = false;
        }
        /// <summary>
        /// Shows Application.ProductName and ProductVersion. A stored value of exactly 1 checks a
        /// box and any other value unchecks it. With no userSetting the checkboxes keep their
        /// current state.
        /// </summary>
        public void LoadDataSettings()
        {
            SetLblText(lbl_version, Application.ProductName + " " + Application.ProductVersion);
            if (LogInInfor.userSetting != null)
            {
                SetCheckBoxChecked(ckb_laugh, (LogInInfor.userSetting.LaunchStartup == 1) ? true : false);
                SetCheckBoxChecked(ckb_minimized, (LogInInfor.userSetting.LaunchMinimized == 1) ? true : false);
                SetCheckBoxChecked(ckb_show_popup_conn, (LogInInfor.userSetting.ShowVpnNotification == 1) ? true : false);
                SetCheckBoxChecked(ckb_auto_login, (LogInInfor.userSetting.AutoLogin == 1) ? true : false);
            }
        }
        /// <summary>
        /// Pulls each caption through Utils.lg, so it must be rerun after the language content
        /// changes, as the language handler does through mainForm.LoadLangText.
        /// </summary>
        public void LoadLangText()
        {
            SetLblText(lbl_title_global, Utils.lg("pn_left_sett_gen"));
            SetLblText(lbl_sub_global, Utils.lg("pn_left_sett_gen_subtitle"));
            SetLblText(lbl_title_update, Utils.lg("title_btn_update_app"));
            SetBtnText(btn_update, Utils.lg("pn_sett_gen_btn_update_now"));
            SetLblText(lbl_title_language, Utils.lg("pn_sett_gen_select_lang"));

            SetCheckBoxText(ckb_laugh, Utils.lg("pn_sett_gen_launch"));
            SetCheckBoxText(ckb_minimized, Utils.lg("pn_sett_gen_minimized"));
            SetCheckBoxText(ckb_show_popup_conn, Utils.lg(""));
            SetCheckBoxText(ckb_auto_login, Utils.lg("pn_sett_gen_autologin"));
            SetLblText(lbl_title_basic, Utils.lg("grb_room_title"));
        }
        public void LoadLanguages()
        {
            try
            {
                // Passes the current code in lower case as the selection. A null userLogin or
                // langCode throws here; the exception is logged and the list stays as it was.
                cbo_language.FetchData(Constants.langEntities, LogInInfor.userLogin.langCode.ToLower());
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex206) => " + ex.Message);
            }
        }
        /// <summary>
        /// Example: with hasNewVersion true and a description "X", the notice reads the
        /// available-update text plus " X" in OliveDrab, and the button is shown. Otherwise the
        /// notice shows the up-to-date text in white and the button is hidden. The notice label is
        /// set directly, not through the Invoke helpers, so this must run on the UI thread.
        /// </summary>
        public void SettingsUpdateLabel()
        {
            try
            {
                StringBuilder _sb = new StringBuilder();
                Color _color = LogInInfor.hasNewVersion ? Color.OliveDrab : Color.White;
                if (LogInInfor.hasNewVersion)
                {
                    _sb.Append(Utils.lg("pn_sett_gen_avaiable_update"));
                    // A null or empty description adds nothing, which avoids a trailing space.
                    if (LogInInfor.descriptionNewVersion != null && LogInInfor.descriptionNewVersion != "")
                    {
                        _sb.Append(" " + LogInInfor.descriptionNewVersion);
                    }
                }
                else
                {
                    _sb.Append(Utils.lg("pn_sett_gen_uptodate"));
                }
                SetBtnVisible(btn_update, LogInInfor.hasNewVersion);
                lbl_notice_update.ForeColor = _color;
                lbl_notice_update.Text = _sb.ToString();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex207) => " + ex.Message);
            }
        }

        private void btn_update_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is shown while the updater named by Constants.updateAppFileName
                // is launched from the application's own folder.
                Cursor.Current = Cursors.WaitCursor;
                BaseUtils.CallOtherApp(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.updateAppFileName);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex208) => " + ex.Message);
            }
        }

        private void cbo_language_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // While MainForm is loading the logged-in state, the change is refused. The user
                // gets a popup only when the change did not come from Initializing. Either way the
                // handler returns without applying the selected code.
                if (mainForm.IsLoadingForLoggedIn)
                {
                    if (!isLoading)
                    {
                        mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                    }
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                Extended.ComboBoxItem _item = (Extended.ComboBoxItem)cbo_language.SelectedItem;
                string newLangCode = _item.Value;
                // Skips the reload when the selection equals the current code, which happens when
                // FetchData preselects it. isLoading also blocks the reload during Initializing.
                if (!newLangCode.Equals(LogInInfor.userLogin.langCode) && !isLoading)
                {
                    // The code is set first because LoadContentLang, the language constants and
                    // every later LoadLangText read it. SettingsUpdateLabel runs after them, so
                    // the notice is rebuilt in the new language.
                    LogInInfor.userLogin.langCode = newLangCode;
                    LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode);
                    Utils.LoadLangConstants();
                    mainForm.LoadLangText(true);
                    SettingsUpdateLabel();

                    // The lambda captures newLangCode, so the thread writes the code chosen now,
                    // even if the selection changes again before it runs. Both the user settings
                    // INI and the version INI are updated.
                    Thread _updateFileLang = new Thread(() => {
                        string _currentRealPath = Utils.currentRealPath;
                        UserSettingsIni customIni = new UserSettingsIni(_currentRealPath + System.IO.Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                        customIni.UpdateIniBySectionKey("GENERAL", "LANGUAGE_CODE", newLangCode);

                        UpdateVersionIni customIni2 = new UpdateVersionIni(Utils.currentRealPath, Constants.updateVersionFile, Constants.newVersionContentFileName, Constants.passwordCrypto);
                        customIni2.UpdateIniBySectionKey("NEWVERSIONINFORS", "LANG_CODE", newLangCode);
                    });
                    // Background threads do not keep the process alive at exit, so an unfinished
                    // write can be cut off when the application closes.
                    _updateFileLang.IsBackground = true;
                    _updateFileLang.Start();

                    // Uses the image name of the active connection when connected, and otherwise
                    // the default Constants.wgImageName, for the version check.
                    string _imgName = Constants.wgImageName;
                    if (mainForm.boxConnection.connectionInfosUsing.isConnected)
                    {
                        _imgName = mainForm.boxConnection.connectionInfosUsing.imageNameUsed;
                    }
                    Thread _checkNewVersion = new Thread(() => {
                        mainForm.CheckNewVersion(_imgName);
                    });
                    _checkNewVersion.IsBackground = true;
                    _checkNewVersion.Start();


                    Thread _refreshNotifiContent = new Thread(() => {
                        mainForm.ProcessRefreshNotifications();
                    });
                    _refreshNotifiContent.IsBackground = true;
                    _refreshNotifiContent.Start();

                    Thread _getLang = new Thread(() => {
                        GetPlanNameByLangCode();
                    });
                    _getLang.IsBackground = true;
                    _getLang.Start();

                    // The login box is refreshed last and synchronously on this thread, after the
                    // background work has been started.
                    mainForm.boxLogin.LoadingLanguages();
                    mainForm.boxLogin.LoadLangText();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex096) => " + ex.Message);
            }
        }

        /// <summary>
        /// The in-memory value is updated even during loading, so userSetting and the checkbox
        /// agree. The background lambda reads LaunchStartup when it runs, not when it is created,
        /// so rapid toggles write whatever value is current at that moment.
        /// </summary>
        private void ckb_laugh__StateChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Without loaded settings there is nothing to update or persist, so the box can
                // change visually without any stored effect.
                if (LogInInfor.userSetting == null) return;

                LogInInfor.userSetting.LaunchStartup = (ckb_laugh.IsChecked) ? 1 : 0;
                if (!isLoading)
                {
                    Thread _updateFileIni = new Thread(() => {
                        string _currentRealPath = Utils.currentRealPath;
                        UserSettingsIni customIni = new UserSettingsIni(_currentRealPath + System.IO.Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                        customIni.UpdateIniBySectionKey("GENERAL", "LAUNCH_STARTUP", LogInInfor.userSetting.LaunchStartup.ToString());
                    });
                    _updateFileIni.IsBackground = true;
                    _updateFileIni.Start();

                    // Runs right after starting the INI write thread, without waiting for it.
                    Utils.SetStartup();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex209) => " + ex.Message);
            }
        }

        private void ckb_minimized__StateChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (LogInInfor.userSetting == null) return;

                // Same pattern as the startup box, persisted under the GENERAL/LAUNCH_MINIMIZED
                // key.
                LogInInfor.userSetting.LaunchMinimized = (ckb_minimized.IsChecked) ? 1 : 0;
                if (!isLoading)
                {
                    Thread _updateFileIni = new Thread(() => {
                        string _currentRealPath = Utils.currentRealPath;
                        UserSettingsIni customIni = new UserSettingsIni(_currentRealPath + System.IO.Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                        customIni.UpdateIniBySectionKey("GENERAL", "LAUNCH_MINIMIZED", LogInInfor.userSetting.LaunchMinimized.ToString());
                    });
                    _updateFileIni.IsBackground = true;
                    _updateFileIni.Start();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex210) => " + ex.Message);
            }
        }

        private void ckb_show_popup_conn__StateChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (LogInInfor.userSetting == null) return;

                LogInInfor.userSetting.ShowVpnNotification = (ckb_show_popup_conn.IsChecked) ? 1 : 0;
                if (!isLoading)
                {
                    Thread _updateFileIni = new Thread(() => {
                        string _currentRealPath = Utils.currentRealPath;
                        UserSettingsIni customIni = new UserSettingsIni(_currentRealPath + System.IO.Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                        customIni.UpdateIniBySectionKey("GENERAL", "SHOW_NOTIFICATION", LogInInfor.userSetting.ShowVpnNotification.ToString());
                    });
                    _updateFileIni.IsBackground = true;
                    _updateFileIni.Start();

                    // Turning notifications on starts MainForm's connection-change monitoring
                    // thread, and turning them off releases it, so the monitor follows the saved
                    // setting.
                    if (LogInInfor.userSetting.ShowVpnNotification == 1)
                    {
                        mainForm.StartCheckChangedConnectionThread();
                    }
                    else
                    {
                        mainForm.ReleaseCheckChangedConnectionThread();
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex208) => " + ex.Message);
            }
        }

        /// <summary>
        /// Follows the same pattern as the other checkboxes, persisting under GENERAL/AUTO_LOGIN,
        /// but without a try/catch block.
        /// </summary>
        private void ckb_auto_login__StateChanged(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;
            if (LogInInfor.userSetting == null) return;

            LogInInfor.userSetting.AutoLogin = (ckb_auto_login.IsChecked) ? 1 : 0;
            if (!isLoading)
            {
                Thread _updateFileIni = new Thread(() => {
                    string _currentRealPath = Utils.currentRealPath;
                    UserSettingsIni customIni = new UserSettingsIni(_currentRealPath + System.IO.Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                    customIni.UpdateIniBySectionKey("GENERAL", "AUTO_LOGIN", LogInInfor.userSetting.AutoLogin.ToString());
                });
                _updateFileIni.IsBackground = true;
                _updateFileIni.Start();
            }
        }
        /// <summary>
        /// Started from a background thread by the language handler. As async void it returns to
        /// its caller at the first await, and any exception, including a failed JSON parse, ends in
        /// the catch below. It does nothing unless the user is authenticated and MainForm reports
        /// internet access.
        /// </summary>
        public async void GetPlanNameByLangCode()
        {
            try
            {
                if (Utils.UserSuccessfullyAuthenticated)
                {
                    if (mainForm.IsInternetAvailable())
                    {
                        Dictionary<string, string> _data = new Dictionary<string, string>();
                        _data["app_token"] = Constants.tokenLoggedIn;
                        _data["userEmail"] = LogInInfor.userLogin.userEmail;
                        _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                        // "EN" is the default and is replaced only when the user's code is neither
                        // null nor empty.
                        _data["langCode"] = "EN";
                        if (LogInInfor.userLogin.langCode != null && LogInInfor.userLogin.langCode != "")
                        {
                            _data["langCode"] = LogInInfor.userLogin.langCode;
                        }

                        Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.getPlanNameByLangCodeLink, _data, Constants.timeoutPostRequest);
                        // Exits quietly on a transport error flag, a missing or blank response
                        // body, or a server error key in the JSON; in each case the stored plan
                        // name is left unchanged.
                        if (resultPost.ContainsKey("has_error")) return;
                        if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                        {
                            return;
                        }
                        string jsonResponseGetNotifications = resultPost["jsonResponseString"];
                        JObject oGet = JObject.Parse(jsonResponseGetNotifications);
                        if (oGet.ContainsKey("error_server")) return;

                        if (oGet.ContainsKey("planName"))
                        {
                            // Stores the plan name in the shared planUser before asking the
                            // account box to redisplay it, since UpdatePlanName is called right
                            // after the value is set.
                            LogInInfor.planUser.planName = oGet["planName"].ToString();
                            mainForm.boxAccountSetting.UpdatePlanName();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex050) => " + ex.Message);
            }
        }
    }
}
