/*
 * Shows the servers of one region in a grid, filtered by the protocol picked in the combo box and
 * by search text matched against server IP addresses, and connects to the server whose row is
 * clicked. LoadCurrentData has to run before the grid is used, because it sets the parent form,
 * region code, map marker and source tag that ConnectToServerCode and CloseThis rely on.
 * ReloadGrvServers rebuilds the rows from LogInInfor.listServersForConnect whenever the region,
 * protocol or search text changes. The ping task walks the listed rows on a worker thread, sends
 * each display change back to the UI thread with Invoke, and sets isProcessingToPing so that
 * closing and row clicks are blocked until it finishes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using static QuavoVia.Libraries.Utils;

namespace QuavoVia.UserControls
{
    public partial class PanelConfirmConn : UserControl
    {
        private FrmMain mainParent;
        /// <summary>
        /// True while the protocol list is being rebound or LoadCurrentData is running;
        /// Cbo_protocol_SelectionChangeCommitted ignores events while it is set.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// An empty string lists servers of every region; any other value, null included, must
        /// equal the server's regionCode exactly.
        /// </summary>
        private string regionCode = null;
        /// <summary>
        /// An empty code means no protocol filter in ReloadGrvServers and is also what is used when
        /// the user setting has no protocol.
        /// </summary>
        private string selectedProtoCode = "";
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("PN-Conf-Conn");
        /// <summary>
        /// Looked up from regionCode in LoadCurrentData and passed to MoveToMarkerEntity when a
        /// server is chosen.
        /// </summary>
        private MarkerEntity markerEntity = null;
        /// <summary>
        /// "regions" or "recents" picks which list on the main form CloseThis reloads; any other
        /// value reloads neither.
        /// </summary>
        private string from = "";

        // Process ping
        private bool isProcessingToPing = false;
        private System.Windows.Forms.ToolTip toolTip_ping = new System.Windows.Forms.ToolTip();
        private string tooltipText = lg("tooltip_ping_regions");
        /// <summary>
        /// Set false by LoadCurrentData while a VPN connection is up, which makes Lbl_ping_Click do
        /// nothing.
        /// </summary>
        private bool isAllowPing = true;

        public PanelConfirmConn()
        {
            InitializeComponent();
            LoadComponents();
            // Read after LoadComponents, so the protocol loop run there compared items against the
            // initial empty code; LoadCurrentData rebinds the list later with the saved protocol.
            selectedProtoCode = LogInInfor.userSetting == null || LogInInfor.userSetting.VpnProtocol == null ? "" : LogInInfor.userSetting.VpnProtocol;
            isProcessingToPing = false;
        }

        private void LoadComponents()
        {
            // Creates the three columns (hidden code, IP, ping) that every row added by
            // ReloadGrvServers must match.
            RedrawGridView();
            LoadDataProtocols();
            // Show placeholder in search
            txb_search_server.Text = lg("p_holder_search");
            txb_search_server.Focus();
        }

        /// <summary>
        /// Rerunning LoadComponents refreshes headers, placeholder and protocol texts in the
        /// current language, and also replaces any typed search text with the placeholder.
        /// </summary>
        public void LoadLangText()
        {
            LoadComponents();
        }

        private void LoadDataProtocols()
        {
            this.isLoading = true;
        cbo_protocol.DataSource = Constants.vpnProtocols;
            cbo_protocol.DisplayMember = "protocolText";
            cbo_protocol.ValueMember = "protocolCode";
            // Selects the item whose code equals selectedProtoCode; if none matches, the selection
            // stays as binding left it, and if several match the last one wins.
            foreach (ProtocolEntity item in cbo_protocol.Items)
            {
                if (item.protocolCode == selectedProtoCode)
                {
                    cbo_protocol.SelectedItem = item;
                }
            }
               this.isLoading = false;
        }

        public void LoadCurrentData(FrmMain _mainParent, string _regionCode, string _regionName, string _from)
        {
            this.isLoading = true;
            // Check connecting
            if (LogInInfor.connVPN.isConnected)
            {
                this.tooltipText = lg("tooltip_ping_connected");
                this.isAllowPing = false;
            }
            else
            {
                this.tooltipText = lg("tooltip_ping_regions");
                this.isAllowPing = true;
            }
            // End.
            this.selectedProtoCode = LogInInfor.userSetting == null || LogInInfor.userSetting.VpnProtocol == null ? "" : LogInInfor.userSetting.VpnProtocol;
            this.LoadDataProtocols();
            mainParent = _mainParent;
            regionCode = _regionCode;
            this.from = _from;
            markerEntity = MapUtils.GetMarkerByRegionCode(regionCode);
            lbl_reion_name.Text = _regionName;
            // Must follow the assignment of regionCode and selectedProtoCode, since both feed the
            // row filter.
            this.ReloadGrvServers();
            this.isProcessingToPing = false;
            isLoading = false;
        }

        private void ReloadGrvServers()
        {
            if (grv_servers == null) return;
            string keyWordSearch = txb_search_server.Text.Trim().ToLower();
            // Removing the placeholder makes an untouched search box match every server; the
            // placeholder text is removed wherever it occurs inside typed text as well.
            keyWordSearch = keyWordSearch.Replace(lg("p_holder_search").Trim().ToLower(), "");
            // Compare with current search text.
            if (keyWordSearch == "")
            {
                keyWordSearch = string.Empty;
            }
            // Rows are rebuilt from scratch on each call, so no earlier filter result survives.
            grv_servers.Rows.Clear();
            if (LogInInfor.listServersForConnect != null && LogInInfor.listServersForConnect.Count > 0)
            {
                foreach (ServerEntity sE in LogInInfor.listServersForConnect)
                {
                    if (regionCode == "" || regionCode == sE.regionCode)
                    {
                        // With a protocol chosen, keeps only servers for which
                        // CheckExistsVpnInServerByProto reports a match among
                        // LogInInfor.listVpnServers.
                        if (selectedProtoCode == "" || (selectedProtoCode != "" && EntityModels.Models.CheckExistsVpnInServerByProto(selectedProtoCode, sE.serverCode, LogInInfor.listVpnServers)))
                        {
                            if ((keyWordSearch == string.Empty) || (keyWordSearch != string.Empty && sE.ipAddressServer.ToLower().Contains(keyWordSearch)))
                            {
                                // Cell order follows RedrawGridView; a timeRoundTrip of 42 is
                                // shown as "42 ms".
                                string[] row = new string[] { sE.serverCode, sE.ipAddressServer, sE.timeRoundTrip + " ms" };
                                grv_servers.Rows.Add(row);
                            }
                        }
                    }
                }
                // Leaves no row highlighted, so a later click is the only way a server gets
                // chosen.
                grv_servers.ClearSelection();
            }
        }

        private void RedrawGridView()
        {
            try
            {
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                // Overrides the designer's row sizing so header height is not tied to row height.
                grv_servers.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                grv_servers.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                grv_servers.RowHeadersVisible = false;
                grv_servers.ColumnHeadersVisible = true;
                grv_servers.ColumnCount = 3;
                grv_servers.Columns[0].Name = "server code";
                grv_servers.Columns[0].Visible = false;
                grv_servers.Columns[1].Name = lg("ip_address");
                // Width is fixed at call time, e.g. a 341-pixel grid gives 241 for the IP column
                // and 100 for Ping.
                grv_servers.Columns[1].Width = grv_servers.Width - 100;
                grv_servers.Columns[2].Name = "Ping";
                grv_servers.Columns[2].Width = 100;
            }
            catch (Exception e)
            {
                writeLog(logger, (int)ELOG.ERROR, "Error while redraw gridview: " + e.Message);
            }
        }

        private void Grv_servers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (grv_servers == null) return;
                // Header clicks give RowIndex -1; those, clicks on the ping column and any click
                // during a ping run only clear the selection.
                if ((e.RowIndex < 0 || e.ColumnIndex == 2) || this.isProcessingToPing)
                {
                    grv_servers.ClearSelection();
                    return;
                }
                if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
                {
                    // Reads the hidden code column, which is the key used to find the
                    // ServerEntity.
                    string serverCode = grv_servers.Rows[e.RowIndex].Cells[0].Value.ToString();
                    ConnectToServerCode(serverCode);
                }
            }
            catch (Exception)
            {
                writeLog(logger, (int)ELOG.INFO, "Error when click cell");
            }
        }

        private void LostForcusTxtSearch(object sender, EventArgs e)
        {
            // Restores the placeholder when the box is left empty or only whitespace.
            if (string.IsNullOrWhiteSpace(txb_search_server.Text))
            {
                txb_search_server.Text = lg("p_holder_search");
            }
        }

        private void Txb_search_server_TextChanged(object sender, EventArgs e)
        {
            ReloadGrvServers();
        }

        private void FocusTxbSearch(object sender, EventArgs e)
        {
            string tmpStr = lg("p_holder_search");
            // Clears only the exact placeholder, so real search text survives refocusing.
            if (txb_search_server.Text == tmpStr)
            {
                txb_search_server.Text = "";
            }
        }

        private void ConnectToServerCode(string _serverCode)
        {
            // The map moves and the panel closes before the connection check, so both happen even
            // when a connection is already in progress.
            mainParent.MoveToMarkerEntity(markerEntity);
            ServerEntity mServer = EntityModels.Models.GetServerByCode(_serverCode, LogInInfor.listServersForConnect);
            CloseThis();
            if (mainParent.GetIsConnectingValue())
            {
                return;
            }
            LogInInfor.connectionInfosTemp.connectViaRoom = false;
            // Fills the pending connection details for this server and protocol; a false result
            // means no usable VPN entry, reported with the server code in an error popup.
            bool rsCheckVpns = APIConnection.SettingConnInforsByServer(mServer, LogInInfor.listVpnServers, Constants.exceptProtos, selectedProtoCode);
            if (!rsCheckVpns)
            {
                string msg = lg("msg_has_no_data");
                string title = lg("");
                string msgTmp = mServer.serverCode + " " + msg;
                Utils.Popup(this.mainParent, msgTmp, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reached only after the connection details were set successfully.
            mainParent.EstablishNewConnection(false, false);
        }

        public void CloseThis()
        {
            // Ignored during a ping run, matching the disabled close button.
            if (!this.isProcessingToPing)
            {
                this.Hide();
                if (this.from == "regions")
                {
                    mainParent.ReloadSelectedRegion("");
                }
                else if (this.from == "recents")
                {
                    mainParent.ReloadSelectedRecent("");
                }
            }
        }

        public void UpdateStatusTaskPing(ServerEntity _serverEntity, int _status)
        {
            // _status = 0 : Default
            // _status = 1: On ping process
            if (grv_servers != null && grv_servers.Rows.Count > 0)
            {

                foreach (DataGridViewRow item in grv_servers.Rows)
                {
                    // Matches on the hidden code column and stops at the first matching row.
                    if (item.Cells[0].Value.ToString() == _serverEntity.serverCode)
                    {
                        if (_status == (int)ETMP.PING_CONNECTING)
                        {
                            // "..." and a blue IP mark the row being pinged; the default status
                            // writes the round trip, e.g. 35 becomes "35 ms".
                            item.Cells[2].Value = "...";
                            item.Cells[1].Style.ForeColor = System.Drawing.Color.Blue;
                        }
                        else
                        {
                            item.Cells[2].Value = _serverEntity.timeRoundTrip + " ms";
                            item.Cells[1].Style.ForeColor = System.Drawing.SystemColors.MenuHighlight;
                        }
                        break;
                    }
                }
            }
        }

        private void SettingBeginTaskPing()
        {
            this.lbl_ping.Enabled = false;
            // Setting this flag is what blocks row clicks and CloseThis during the run.
            this.isProcessingToPing = true;
            this.lbl_close.Enabled = false;
            this.txb_search_server.Enabled = false;
            // Releasing ping thread this time when user on detail connection.
            this.mainParent.ReleasePingThread();
            // End.
        }

        private void SettingFinishTaskPing()
        {
            this.isProcessingToPing = false;
            this.lbl_ping.Enabled = true;
            this.lbl_close.Enabled = true;
            this.txb_search_server.Enabled = true;
            // Start Ping Thread
            this.mainParent.StartPingThread();
        }

        private Task<bool> TaskPingServer()
        {
            // The returned task completes only after the whole loop and the finish step, whether
            // the loop ends normally or by an exception.
            var taskPingServer = new TaskCompletionSource<bool>();
            Task.Run(async () =>
            {
                // The controls are changed on the UI thread.
                try
                {
                    // Control changes go through Invoke because this body runs on a thread-pool
                    // thread.
                    this.Invoke(new MethodInvoker(SettingBeginTaskPing));
                    if (grv_servers != null && grv_servers.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow eachRow in grv_servers.Rows)
                        {
                            string _serverCode = eachRow.Cells[0].Value.ToString();
                            ServerEntity _selectedServer = EntityModels.Models.GetServerByCode(_serverCode, LogInInfor.listServersForConnect);
                            this.Invoke(new MethodInvoker(() => this.UpdateStatusTaskPing(_selectedServer, (int)ETMP.PING_CONNECTING)));
                            // Ping to find round trip time
                            Utils.PingTest(_selectedServer);
                            // Each row adds a 100 ms pause, so five rows take at least 600 ms
                            // including the final pause.
                            await Task.Delay(100).ConfigureAwait(false);
                            // Shows the round trip now stored on the ServerEntity after PingTest.
                            this.Invoke(new MethodInvoker(() => this.UpdateStatusTaskPing(_selectedServer, (int)ETMP.PING_DEFAULT)));
                        }
                    }
                    await Task.Delay(100).ConfigureAwait(false);
                    this.Invoke(new MethodInvoker(SettingFinishTaskPing));
                }
                catch (Exception)
                {
                    // The finish step also runs on failure so the controls and main ping thread
                    // are not left disabled.
                    this.Invoke(new MethodInvoker(SettingFinishTaskPing));
                }
                taskPingServer.SetResult(true);
            }).ConfigureAwait(false);
            return taskPingServer.Task;
        }

        #region "EVENT HANDLER OF CONTROLS"

        private void PanelConfirmConn_Load(object sender, EventArgs e)
        {
            // Keeps the panel above sibling controls when it is first shown.
            this.BringToFront();
        }

        private void Lbl_ping_MouseHover(object sender, EventArgs e)
        {
            toolTip_ping.IsBalloon = true;
            toolTip_ping.InitialDelay = 0;
            toolTip_ping.ShowAlways = false;
            // Re-applied on every hover so the text set by LoadCurrentData is current.
            toolTip_ping.SetToolTip(this.lbl_ping, this.tooltipText);
        }

        private async void Lbl_ping_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.isAllowPing)
                {
                    // Nothing after this await touches controls, so resuming off the UI thread is
                    // harmless here.
                    await TaskPingServer().ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                writeLog(logger, (int)ELOG.INFO, "Error when ping servers");
            }
        }

        private void Lbl_close_Click(object sender, EventArgs e)
        {
            CloseThis();
        }

        private void Cbo_protocol_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Skips changes raised while LoadDataProtocols or LoadCurrentData is rebinding the
            // list.
            if (!this.isLoading)
            {
                // Get VpnProtocol by selected
                if (cbo_protocol.SelectedItem != null)
                {
                    ProtocolEntity p = (ProtocolEntity)cbo_protocol.SelectedItem;
                    this.selectedProtoCode = p.protocolCode;
                }
                // Rebuilds the rows with the newly chosen protocol filter.
                ReloadGrvServers();
            }
        }

        #endregion
    }
}
