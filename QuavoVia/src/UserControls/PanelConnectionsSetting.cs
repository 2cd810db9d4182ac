using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using QuavoVia.Popups;
using QuavoVia.Properties;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using NLog;

namespace QuavoVia.UserControls
{
    public partial class PanelConnectionsSetting : UserControl
    {
        private FrmMain frmMain = null;
        private Label label1;
        private CheckBox ckb_internet_kill_switch;
        private Label lbl_kill_witch;
        private Label lbl_process_killsw;
        private Panel pn_kill_switch;
        private bool isLoading = true;
        public PanelConnectionsSetting(FrmMain _frmMain)
        {
            InitializeComponent();
            frmMain = _frmMain;
            LoadLangText();
            // The kill-switch row is hidden by default.
            pn_kill_switch.Visible = false;
        }

        public void LoadLangText()
        {
            lbl_title_auto_connect.Text = Utils.lg("pn_conn_sett_auto_title");
            lbl_sett_laugh.Text = Utils.lg("pn_conn_sett_lbl_laugh");
            lbl_kill_witch.Text = Utils.lg("pn_conn_sett_lbl_killsw");
            lbl_protocol_title.Text = Utils.lg("pn_conn_sett_lbl_select_protocol");
            lbl_server_title.Text = Utils.lg("pn_conn_sett_lbl_server_title");
            LoadDataProtocols();
        }


        #region BIND SETTING CONNECTIONS

        /// <summary>
        /// Toggling Checked raises CheckedChanged, so a click on the label goes through the same
        /// save path as the box.
        /// </summary>
        private void Lbl_sett_laugh_Click(object sender, EventArgs e)
        {
            if (ckb_always_on_launches.Checked)
            {
                ckb_always_on_launches.Checked = false;
            }
            else
            {
                ckb_always_on_launches.Checked = true;
            }
        }
        private void Lbl_kill_witch_Click(object sender, EventArgs e)
        {
            if (ckb_internet_kill_switch.Checked)
            {
                ckb_internet_kill_switch.Checked = false;
            }
            else
            {
                ckb_internet_kill_switch.Checked = true;
            }
        }

        /// <summary>
        /// Runs for every change to Checked, including the ones made by LoadData and by the label
        /// click. Unchecking in the Cancel branch re-enters this handler with the box cleared, so
        /// InternetKill becomes 0.
        /// </summary>
        private async void Ckb_internet_kill_switch_CheckStateChanged(object sender, EventArgs e)
        {
            if (LogInInfor.userSetting == null)
                return;
            bool isRunable = false;
            if (ckb_internet_kill_switch.Checked && !isLoading) // LoadData only shows the saved setting: no confirmation
            {
                DialogResult dialogConfKW = Utils.Popup(frmMain, Utils.lg("msg_confirm_killsw"), Utils.lg("msg_confirm_user"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dialogConfKW == DialogResult.OK)
                {
                    isRunable = true;
                }
                else if (dialogConfKW == DialogResult.Cancel)
                {
                    ckb_internet_kill_switch.Checked = false;
                }
            }
            else
            {
                isRunable = true;
            }

            if (isRunable)
            {
                // The flag is always updated in memory. The INI write happens only inside
                // TaskKillSwitches, so nothing is persisted while isLoading is set.
                LogInInfor.userSetting.InternetKill = ckb_internet_kill_switch.Checked ? 1 : 0;
                if (!isLoading)
                {
                   await TaskKillSwitches().ConfigureAwait(false);
                }
            }
        }

        private void Ckb_always_on_launches_CheckStateChanged(object sender, EventArgs e)
        {
            if (LogInInfor.userSetting == null)
                return;
            LogInInfor.userSetting.ConnectionOnLaunch = ckb_always_on_launches.Checked ? 1 : 0;
            if (!isLoading)
            {
                LogInInfor.userSettingIni.UpdateBySectionKey("CONNECTION", "CONNECTION_ON_LAUNCH", LogInInfor.userSetting.ConnectionOnLaunch.ToString());
            }
        }


        private void Cbo_protocol_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (LogInInfor.userSetting == null)
                return;
            ProtocolEntity selectedModel = (ProtocolEntity)cbo_protocol.SelectedItem;
            LogInInfor.userSetting.VpnProtocol = selectedModel.protocolCode;
            if (!isLoading)
            {
                LogInInfor.userSettingIni.UpdateBySectionKey("CONNECTION", "VPN_PROTOCOL", LogInInfor.userSetting.VpnProtocol);
            }
            // The server chosen under the previous protocol is dropped, and the empty code is
            // written to the INI.
            ClearSelectedServer();
        }


        private void LoadDataServers()
        {
            ServerEntity obj = Models.GetServerByCode(LogInInfor.userSetting.ServerCode, LogInInfor.listServersForConnect);
            if (obj != null)
            {
                lbl_clear_server.Visible = true;
                lbl_auto_server.Text = obj.regionName + " (" + obj.serverCode + ")";
            }
            else
            {
                lbl_clear_server.Visible = false;
                lbl_auto_server.Text = string.Empty;
            }
        }

        /// <summary>
        /// Load data from LogInInfor.userSetting
        /// </summary>
        public void LoadData()
        {
            try
            {
                isLoading = true;
                if (LogInInfor.userSetting != null)
                {
                    // Setting Checked here raises the CheckedChanged handlers. isLoading keeps
                    // them from writing the INI or touching adapters.
                    ckb_always_on_launches.Checked = (LogInInfor.userSetting.ConnectionOnLaunch == 1 ? true : false);
                    ckb_internet_kill_switch.Checked = (LogInInfor.userSetting.InternetKill == 1 ? true : false);
                }
                LoadDataProtocols();
                LoadDataServers();
                isLoading = false;
            }
            catch (Exception)
            {
                // Reset on failure as well, so later user changes are still saved.
                isLoading = false;
            }
        }

        private void LoadDataProtocols()
        {
            cbo_protocol.DataSource = Constants.vpnProtocols;
            cbo_protocol.DisplayMember = "protocolText";
            cbo_protocol.ValueMember = "protocolCode";
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, so loading
            // never clears the chosen server.
            if (LogInInfor.userSetting != null && LogInInfor.userSetting.VpnProtocol != null && LogInInfor.userSetting.VpnProtocol != "")
            {
                foreach (ProtocolEntity eachModel in cbo_protocol.Items)
                {
                    if (eachModel.protocolCode == LogInInfor.userSetting.VpnProtocol)
                    {
                        cbo_protocol.SelectedItem = eachModel;
                    }
                }
            }
        }

        public void ProcessChangedServer(string _selectedServerCode)
        {
            if (LogInInfor.userSetting == null)
                return;
            ServerEntity obj = Models.GetServerByCode(_selectedServerCode, LogInInfor.listServersForConnect);
            if (obj != null)
            {
                lbl_auto_server.Text = obj.regionName + " (" + obj.serverCode + ")";
                lbl_clear_server.Visible = true;

                // An unknown code leaves the previous server in place. A known one is written
                // straight away, with no isLoading check.
                LogInInfor.userSetting.ServerCode = obj.serverCode;
                LogInInfor.userSettingIni.UpdateBySectionKey("CONNECTION", "SERVER_CODE", LogInInfor.userSetting.ServerCode);
            }
        }

        #endregion

        #region SETTING KILL SWITCH

        /// <summary>
        /// Disables or restores adapters based on InternetKill. SetResult runs even when the body
        /// throws, so an awaiting caller never hangs.
        /// </summary>
        private Task<bool> TaskKillSwitches()
        {
            var _taskKillSw = new TaskCompletionSource<bool>();
            Task.Run(async () =>
            {
                try
                {
                    // Blocks further toggles while adapters change. It is re-enabled after a short
                    // delay at the end.
                    Invoke(new MethodInvoker(() => ckb_internet_kill_switch.Enabled = false));
                    // The setting is persisted before any adapter is touched.
                    LogInInfor.userSettingIni.UpdateBySectionKey("CONNECTION", "INTERNET_KILL", LogInInfor.userSetting.InternetKill.ToString());
                    if (LogInInfor.userSetting.InternetKill == 1)
                    {
                        // Adapters are disabled only while the VPN is down and they are marked as
                        // up.
                        if (!LogInInfor.connVPN.isConnected && LogInInfor.statusAdapters)
                        {
                            // Cleared before disabling, so a second run does not repeat the work.
                            LogInInfor.statusAdapters = false;
                            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                            if (adapters != null && adapters.Length > 0)
                            {
                                int percentage = 0;
                                int percentWriteToIni = 2;
                                percentage += percentWriteToIni;
                                Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));

                                List<AdapterEntity> listAdapters = new List<AdapterEntity>();
                                // 2% for start-up and 2% for the INI write leave 96% for the
                                // adapters.
                                int percentInRest = 100 - percentage - percentWriteToIni;
                                int maxCount = adapters.Length;
                                // With five adapters the step is 96 / 5 = 19 and the remainder is
                                // 1, so the total is 2 + 95 + 1 + 2 = 100.
                                int stepPercent = percentInRest / maxCount;
                                // With more than 96 adapters the integer step would be 0. Only the
                                // first 96 steps then add 1% each, and the remainder becomes 0.
                                if (stepPercent == 0)
                                {
                                    stepPercent = 1;
                                    maxCount = percentInRest;
                                }

                                int finishPercent = percentInRest % maxCount;
                                int count = 1;
                                foreach (NetworkInterface adapter in adapters)
                                {
                                    // Loopback is neither disabled nor recorded, yet it still
                                    // counts in maxCount.
                                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                                        continue;
                                    AdapterEntity _adapterObj = new AdapterEntity();
                                    _adapterObj.Name = adapter.Name;
                                    _adapterObj.ID = adapter.Id;
                                    listAdapters.Add(_adapterObj);

                                    LogInInfor.netAdapter.Disable(adapter.Name);

                                    if (count <= maxCount)
                                    {
                                        percentage += stepPercent;
                                        Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                    }
                                }
                                // The remainder is added in steps of 2 and then whatever is left.
                                // For example, 3 becomes +2 and then +1.
                                if (finishPercent > 0)
                                {
                                    if (finishPercent <= 2)
                                    {
                                        percentage += finishPercent;
                                        Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                    }
                                    else
                                    {
                                        while (finishPercent >= 2)
                                        {
                                            percentage += 2;
                                            finishPercent -= 2;
                                            Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                        }
                                        percentage += finishPercent;
                                        Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                    }
                                }

                                if (LogInInfor.adaptersIni == null)
                                {
                                    LogInInfor.adaptersIni = new AdaptersDetectedIni(Utils.currentRealPath + "\\" + Constants.adaptersDetectedFile, Constants.passwordCrypto);
                                }
                                // The names of the disabled adapters are stored so the restore
                                // branch knows which ones to enable.
                                LogInInfor.adaptersIni.UpdateAllContentIni(listAdapters);

                                percentage += percentWriteToIni;
                                Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                // The final value is shown and then cleared once the job ends.
                                Invoke(new MethodInvoker(() => lbl_process_killsw.Text = string.Empty));
                            }
                        }
                    }
                    else
                    {
                        // Restores only when adapters are marked down.
                        if (!LogInInfor.statusAdapters)
                        {
                            if (LogInInfor.adaptersIni == null)
                            {
                                LogInInfor.adaptersIni = new AdaptersDetectedIni(Utils.currentRealPath + "\\" + Constants.adaptersDetectedFile, Constants.passwordCrypto);
                            }
                            List<AdapterEntity> listAdapters = LogInInfor.adaptersIni.ReadAllContent();
                            // With an empty or missing list nothing is enabled, but statusAdapters
                            // is still set back to true.
                            if (listAdapters != null && listAdapters.Count > 0)
                            {
                                int percentage = 0;
                                int percentShowIP = 5;
                                percentage += 4;
                                Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                // 4% for start-up and 5% for the real-IP step leave 91%. With four
                                // adapters the step is 22 and the remainder is 3, so the total is
                                // 4 + 88 + 3 + 5 = 100.
                                int percentInRest = 100 - percentage - percentShowIP;
                                int maxCount = listAdapters.Count;
                                int stepPercent = percentInRest / maxCount;
                                if (stepPercent == 0)
                                {
                                    stepPercent = 1;
                                    maxCount = percentInRest;
                                }
                                int finishPercent = percentInRest % maxCount;
                                int count = 1;
                                foreach (AdapterEntity eachAdapter in listAdapters)
                                {
                                    LogInInfor.netAdapter.Enable(eachAdapter.Name);
                                    if (count <= maxCount)
                                    {
                                        percentage += stepPercent;
                                        Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                    }
                                    count++;
                                }
                                if (finishPercent > 0)
                                {
                                    if (finishPercent <= 2)
                                    {
                                        percentage += finishPercent;
                                        Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                    }
                                    else
                                    {
                                        while (finishPercent >= 2)
                                        {
                                            percentage += 2;
                                            finishPercent -= 2;
                                            Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                        }
                                        percentage += finishPercent;
                                        Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                    }
                                }
                                // The real IP is refreshed only after every stored adapter has
                                // been enabled.
                                Invoke(new MethodInvoker(() => frmMain.ShowRealIP(true)));
                                percentage += percentShowIP;
                                Invoke(new MethodInvoker(() => lbl_process_killsw.Text = percentage.ToString() + " %"));
                                Invoke(new MethodInvoker(() => lbl_process_killsw.Text = string.Empty));
                            }
                            LogInInfor.statusAdapters = true;
                        }
                    }
                    await Task.Delay(100).ConfigureAwait(false);
                    Invoke(new MethodInvoker(() => ckb_internet_kill_switch.Enabled = true));
                }
                catch (Exception)
                {
                    Invoke(new MethodInvoker(() => ckb_internet_kill_switch.Enabled = true));
                }
                _taskKillSw.SetResult(true);
            }).ConfigureAwait(false);
            return _taskKillSw.Task;
        }

        #endregion


        #region BIND SETTING SERVERS

        private void Lbl_select_server_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            FrmSelectServer frmSelectServer = new FrmSelectServer(frmMain, lbl_auto_server.Text);
            // "none" is passed to the dialog when no user settings are loaded.
            string selProtocol = "none";
            if (LogInInfor.userSetting != null)
            {
                selProtocol = LogInInfor.userSetting.VpnProtocol;
            }
            frmSelectServer.LoadDatas(LogInInfor.listServersForConnect, 3, selProtocol);            
            // Modal. A server picked in the dialog comes back through ProcessChangedServer.
            frmSelectServer.ShowDialog();
        }

        private void Lbl_clear_server_Click(object sender, EventArgs e)
        {
            ClearSelectedServer();
        }

        private void ClearSelectedServer()
        {
            lbl_auto_server.Text = string.Empty;
            lbl_clear_server.Visible = false;

            // Requires userSetting to be non-null, since it is dereferenced without a check.
            LogInInfor.userSetting.ServerCode = "";
            LogInInfor.userSettingIni.UpdateBySectionKey("CONNECTION", "SERVER_CODE", LogInInfor.userSetting.ServerCode);
        }


        #endregion
    }
}
