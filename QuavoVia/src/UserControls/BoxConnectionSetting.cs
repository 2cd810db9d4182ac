/*
 * A connection-settings panel holds three options: auto-connect at launch (checkbox), VPN protocol
 * (combo) and selected server (read-only text box). The constructor scales the fixed pixel layout
 * by the main form's scale and fills localized labels, and LoadDatas then fills the controls from
 * LogInInfor.userSetting. Each user change first updates LogInInfor.userSetting in memory, then
 * writes that one key into the INI section "CONNECTION-" plus the user's email on a background
 * thread. Changing the protocol also clears the chosen server, and ProcessChangedServer applies a
 * server code passed in by a caller.
 */
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class BoxConnectionSetting : UserControl
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Conn-Settings");
        private MainForm mainForm;
        /// <summary>
        /// True only while LoadDatas runs, so cbo_protocol_OnSelectedIndexChanged ignores any
        /// selection event raised while the combo is being filled and does not save or clear the
        /// server.
        /// </summary>
        private bool isLoading = false;
        /// <summary>
        /// Fallback protocol whose value "wg-udp" is selected when the saved VpnProtocol is null or
        /// empty.
        /// </summary>
        private Extended.ComboBoxItem defaultSelectedProto = new Extended.ComboBoxItem("wg-udp", "Wireguard");

        /// <summary>
        /// InitializeComponent must run first so the controls exist, and mainForm must be set
        /// before ResizeScaleCustomComponents, which reads its scale; saved settings are not loaded
        /// here but in LoadDatas.
        /// </summary>
        public BoxConnectionSetting(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            ResizeScaleCustomComponents();
            LoadLangText();
        }
        private void ResizeScaleCustomComponents()
        {
            // Each design-time pixel value is multiplied by the current scale and truncated to
            // int, e.g. at scale 1.25 the text box width 311 becomes 388 (388.75 truncated).
            txb_server.SizeRightImage = new Size((int)(12 * mainForm.GetCurrentScale()), (int)(12 * mainForm.GetCurrentScale()));
            ckb_laugh.TextFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            txb_server.MyFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);

            this.Size = new Size((int)(655 * mainForm.GetCurrentScale()), (int)(475 * mainForm.GetCurrentScale()));

            txb_server.Location = new Point((int)(95 * mainForm.GetCurrentScale()), (int)(192 * mainForm.GetCurrentScale()));
            txb_server.Size = new Size((int)(311 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));

            cbo_protocol.Location = new Point((int)(95 * mainForm.GetCurrentScale()), (int)(157 * mainForm.GetCurrentScale()));
            cbo_protocol.Size = new Size((int)(194 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));

            ckb_laugh.Location = new Point((int)(12 * mainForm.GetCurrentScale()), (int)(81 * mainForm.GetCurrentScale()));
        }
        /// <summary>
        /// Marshals to the UI thread with Invoke when called from another thread; BringToFront
        /// comes before Show so the panel appears above its sibling panels.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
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
                });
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
        /// Public so the label texts can be refreshed from Utils.lg lookups after construction;
        /// every text goes through SetLblText except the checkbox caption.
        /// </summary>
        public void LoadLangText()
        {
            SetLblText(lbl_title_global, Utils.lg("pn_left_sett_conn"));
            SetLblText(lbl_sub_global, Utils.lg("pn_left_sett_connection_subtitle"));
            ckb_laugh.TextLabel = Utils.lg("pn_conn_sett_lbl_laugh");
            SetLblText(lbl_connect_by, Utils.lg("pn_conn_sett_auto_title"));
            SetLblText(lbl_protocol, Utils.lg("pn_conn_sett_lbl_select_protocol"));
            SetLblText(lbl_server, Utils.lg("pn_conn_sett_lbl_server_title"));
        }
        public void LoadDatas()
        {
            isLoading = true;
            // Only the value 1 checks the box; any other stored value leaves it unchecked.
            ckb_laugh.IsChecked = LogInInfor.userSetting.ConnectionOnLaunch == 1 ? true : false;
            LoadDataProtocols();
            LoadDataServers();
            isLoading = false;
        }
        /// <summary>
        /// Looks up the saved ServerCode in LogInInfor.listServersForConnect; a match is shown as
        /// "regionName (serverCode)" with the clear and spacer icons, no match shows empty text
        /// with those icons hidden, and an exception is logged rather than rethrown.
        /// </summary>
        public void LoadDataServers()
        {
            try
            {
                ServerEntity selectedran = Models.GetServerByCode(LogInInfor.userSetting.ServerCode, LogInInfor.listServersForConnect);
                if (selectedran != null)
                {
                    txb_server.UseAppendRightImage = true;
                    txb_server.UseSpaceRightImage = true;
                    txb_server.Texts = $"{selectedran.regionName} ({selectedran.serverCode})";
                }
                else
                {
                    txb_server.UseAppendRightImage = false;
                    txb_server.UseSpaceRightImage = false;
                    txb_server.Texts = "";
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex293) => " + ex.Message);
            }
        }
        private void LoadDataProtocols()
        {
            try
            {
                // Falls back to the default when userSetting is null or VpnProtocol is null or
                // empty; FetchData gets the protocol list together with the value to select.
                string proto = defaultSelectedProto.Value;
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.VpnProtocol != null && LogInInfor.userSetting.VpnProtocol != "")
                {
                    proto = LogInInfor.userSetting.VpnProtocol;
                }
                cbo_protocol.FetchData(Constants.vpnProtocols, proto);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex292) => " + ex.Message);
            }
        }
        /// <summary>
        /// When the label needs marshaling, the assignment is sent through this control's Invoke
        /// and runs on the UI thread.
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    _lbl.Text = _text;
                });
            }
            else
            {
                _lbl.Text = _text;
            }
        }
        private void ClearSelectedServer()
        {
            txb_server.Texts = string.Empty;
            txb_server.UseAppendRightImage = false;
            txb_server.UseSpaceRightImage = false;
            // The in-memory code is cleared before the thread starts; the thread reads
            // LogInInfor.userSetting.ServerCode when it runs, so it saves whatever value is
            // current at that moment rather than a captured copy.
            LogInInfor.userSetting.ServerCode = "";
            // The INI write runs off the UI thread, and IsBackground lets the process exit without
            // waiting for it.
            Thread thread = new Thread(new ThreadStart(() =>
            {
                UserSettingsIni userSettingsIni = new UserSettingsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                userSettingsIni.UpdateIniBySectionKey("CONNECTION-" + LogInInfor.userLogin.userEmail, "SERVER_CODE", LogInInfor.userSetting.ServerCode);
            }));
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Does nothing without user settings, and an unknown code leaves both the display and the
        /// stored code unchanged.
        /// </summary>
        public void ProcessChangedServer(string _selectedServerCode)
        {
            if (LogInInfor.userSetting == null)
            {
                return;
            }
            ServerEntity selectedran = Models.GetServerByCode(_selectedServerCode, LogInInfor.listServersForConnect);
            if (selectedran != null)
            {
                txb_server.Texts = $"{selectedran.regionName} ({selectedran.serverCode})";
                txb_server.UseAppendRightImage = true;
                txb_server.UseSpaceRightImage = true;
                LogInInfor.userSetting.ServerCode = selectedran.serverCode;
                Thread thread = new Thread(new ThreadStart(() =>
                {
                    UserSettingsIni userSettingsIni = new UserSettingsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                    userSettingsIni.UpdateIniBySectionKey("CONNECTION-" + LogInInfor.userLogin.userEmail, "SERVER_CODE", LogInInfor.userSetting.ServerCode);
                }));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        #region EVENTs
        private void ckb_laugh__StateChanged(object sender, EventArgs e)
        {
            // Checked is stored as 1 and unchecked as 0, matching the test in LoadDatas.
            LogInInfor.userSetting.ConnectionOnLaunch = ckb_laugh.IsChecked ? 1 : 0;
            Thread thread = new Thread(new ThreadStart(() =>
            {
                UserSettingsIni userSettingsIni = new UserSettingsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                userSettingsIni.UpdateIniBySectionKey("CONNECTION-" + LogInInfor.userLogin.userEmail, "CONNECTION_ON_LAUNCH", LogInInfor.userSetting.ConnectionOnLaunch.ToString());
            }));
            thread.IsBackground = true;
            thread.Start();
        }
        #endregion
        private void txb_server__ClickAppendRightImage(object sender, EventArgs e)
        {
            ClearSelectedServer();
        }
        /// <summary>
        /// Hands the server list, the text box's current Text and the saved protocol ("none" when
        /// there are no settings) to the main form's server picker, then shows it; errors are
        /// logged.
        /// </summary>
        private void txb_server__ClickRightImage(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string proto = (LogInInfor.userSetting != null) ? LogInInfor.userSetting.VpnProtocol : "none";
                mainForm.boxSelectServer.LoadServers(LogInInfor.listServersForConnect, 3, txb_server.Text, -1, true, proto);
                mainForm.boxSelectServer.Show();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex080) => " + ex.Message);
            }
        }

        /// <summary>
        /// Skipped when there are no settings or while LoadDatas is filling the combo.
        /// </summary>
        private void cbo_protocol_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (LogInInfor.userSetting == null)
            {
                return;
            }
            if (isLoading)
            {
                return;
            }
            // The main form is re-enabled at the end of this handler, before the background writes
            // finish, since both threads run on their own.
            mainForm.SetMainFormEnable(false);
            Extended.ComboBoxItem item = (Extended.ComboBoxItem)cbo_protocol.SelectedItem;
            // The protocol is stored in memory first, then ClearSelectedServer starts a second
            // thread for SERVER_CODE, so the VPN_PROTOCOL and SERVER_CODE writes run independently
            // of each other.
            LogInInfor.userSetting.VpnProtocol = item.Value;
            Thread thread = new Thread(new ThreadStart(() =>
            {
                UserSettingsIni userSettingsIni = new UserSettingsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                userSettingsIni.UpdateIniBySectionKey("CONNECTION-" + LogInInfor.userLogin.userEmail, "VPN_PROTOCOL", LogInInfor.userSetting.VpnProtocol);
            }));
            thread.IsBackground = true;
            thread.Start();
            ClearSelectedServer();
            mainForm.SetMainFormEnable(true);
        }
    }
}
