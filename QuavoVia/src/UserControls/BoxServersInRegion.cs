/*
 * Shows the servers of one map region in a grid that can be filtered by search text and VPN
 * protocol. A click on a row connects to that server, or disconnects from it, and a button pings
 * every server in the region one after another. LoadCurrentData must run first, because it sets
 * regionObj and markerEntity, which the grid rebuild, the click handlers and the ping loop all
 * read. Pinging runs on a one-shot System.Timers.Timer: each Elapsed call pings one server off the
 * UI thread, writes the result into the grid through Invoke, then restarts the timer for the next
 * index. When the list ends, or on stop, cancel or error, ReleasePingThread restores the UI, saves
 * results for completion or cancel, and disposes the timer.
 */
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    /// <summary>
    /// Popup panel created once per main form and refilled through LoadCurrentData each time a
    /// region is opened.
    /// </summary>
    public class BoxServersInRegion : UserControl
    {
        private static readonly Logger logger = LogManager.GetLogger("Servers-region");

        /// <summary>
        /// Supplies the UI scale factor, the connection box, the dashboard to reload on close, and
        /// the popup helpers.
        /// </summary>
        private MainForm mainForm;
        /// <summary>
        /// Region currently displayed; its regionCode is compared with the pinged region before any
        /// ping result is written into the grid.
        /// </summary>
        private RegionEntity regionObj;
        /// <summary>
        /// Caller tag stored by LoadCurrentData; CloseThis only acts on the values "regions" and
        /// "recents".
        /// </summary>
        private string from = "";
        /// <summary>
        /// Protocol code the grid is filtered by and new connections use; empty when the user
        /// setting has no protocol.
        /// </summary>
        private string selectedProtoCode = "";
        /// <summary>
        /// True from SettingBeginTaskPing until SettingFinishTaskPing; while set, closing, row
        /// clicks and a new ping are refused, and a ping click becomes a cancel.
        /// </summary>
        private bool isProcessingToPing = false;
        /// <summary>
        /// Null when no ping run is active; ReleasePingThread disposes and nulls it so the next
        /// StartPingThread builds a fresh one.
        /// </summary>
        private System.Timers.Timer threadPingRegion = null;
        /// <summary>
        /// Index of the server being pinged; reset to -1 before a run so that the first tick's
        /// increment lands on 0.
        /// </summary>
        private int currentIndexServer = -1;

        /// <summary>
        /// True only while Utils.PingTest is running, so a cancel click can tell the user the
        /// current ping must finish first.
        /// </summary>
        private bool busyToWaitingPinging = false;
        /// <summary>
        /// Results collected in ping order; on completion it replaces the marker's list after
        /// sorting, and on cancel or error its partial contents are still saved.
        /// </summary>
        private List<ServerEntity> listServersAfterPing = new List<ServerEntity>();
        /// <summary>
        /// Stop and cancel requests are written by the UI side and read and cleared by the timer
        /// handler; a stop ends the run without saving, a cancel saves partial results.
        /// </summary>
        private bool requiredStopPing = false;
        private bool requiredCancelPing = false;

        /// <summary>
        /// Map marker of the displayed region; its regionEntity.listServers is the list that is
        /// shown, pinged and searched when connecting.
        /// </summary>
        private MarkerEntity markerEntity = null;

        /// <summary>
        /// Set during LoadCurrentData so that change events from the search box and protocol combo
        /// do not rebuild the grid halfway through setup.
        /// </summary>
        private bool isLoading = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sizing and column setup need mainForm for the scale factor, so _mainForm is stored
        /// before those two calls run.
        /// </summary>
        public BoxServersInRegion(MainForm _mainForm)
        {
            InitializeComponent();

            mainForm = _mainForm;

            // resize scale
            ResizeScaleCustomComponents();

            // Load gridview
            InitializeGridView();

            LoadLangText();
        }

        public bool RequiredStopPing
        {
            get { return requiredStopPing; }
            set { requiredStopPing = value; }
        }

        public bool RequiredCancelPing
        {
            get { return requiredCancelPing; }
            set { requiredCancelPing = value; }
        }

        public bool BusyToWaitingPinging
        {
            get { return busyToWaitingPinging; }
            set { busyToWaitingPinging = value; }
        }

        public bool IsProcessingToPing
        {
            get { return isProcessingToPing; }
            set { isProcessingToPing = value; }
        }

        /// <summary>
        /// One timer tick handles one server. For three servers, ticks with index 0, 1 and 2 ping,
        /// and the fourth tick sees 3 &gt;= 3 and ends the run with option 0. It runs off the UI
        /// thread, so every grid write goes through Invoke. Stop and cancel are checked before the
        /// server is touched and again after the 100 ms pause, so a request made during that pause
        /// is honoured before the possibly slow ping. A request made during the ping itself takes
        /// effect on the next tick.
        /// </summary>
        private void OnTimedEventPingTest(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                currentIndexServer++;
                // Checked before the flags, so a request arriving on the last tick is not seen and
                // the run finishes as completed.
                if (currentIndexServer >= markerEntity.regionEntity.listServers.Count)
                {
                    ReleasePingThread(0);
                    return;
                }
                if (RequiredStopPing)
                {
                    RequiredStopPing = false;
                    ReleasePingThread(1);
                    return;
                }
                if (requiredCancelPing)
                {
                    RequiredCancelPing = false;
                    ReleasePingThread(2);
                    return;
                }
                ServerEntity serverEntity = markerEntity.regionEntity.listServers[currentIndexServer];
                // update ping result
                if (regionObj.regionCode.Equals(markerEntity.regionEntity.regionCode))
                {
                    // Shows "..." in the ping column as a pending marker until the real result
                    // replaces it.
                    UpdateResultPingByServerCode(serverEntity.serverCode, "...");
                }
                System.Threading.Thread.Sleep(100);
                if (RequiredStopPing)
                {
                    RequiredStopPing = false;
                    ReleasePingThread(1);
                    return;
                }
                if (RequiredCancelPing)
                {
                    RequiredCancelPing = false;
                    ReleasePingThread(2);
                    return;
                }
                // start ping
                BusyToWaitingPinging = true;
                // The returned entity carries the result; it is what gets stored and displayed,
                // not the entity read from the list.
                ServerEntity pingResultObj = Utils.PingTest(serverEntity);
                BusyToWaitingPinging = false;

                // update ping result
                if (regionObj.regionCode.Equals(markerEntity.regionEntity.regionCode))
                {
                    UpdateResultPingByServerCode(pingResultObj.serverCode, pingResultObj.displayTimeRoundTrip);
                }

                // add ping result
                listServersAfterPing.Add(pingResultObj);

                // start to ping other server
                StartPingThread();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Constants.logLevel.Warning, "Error while ping region with error (0ex257): " + ex.Message);

                // Any failure counts as a cancel, so results gathered so far are still saved.
                ReleasePingThread(2);
            }
        }

        /// <summary>
        /// _option 0 means every server was pinged, 1 means stop and 2 means cancel or error. The
        /// UI is always reset. Results are saved only for 0 and 2, and only when at least one
        /// server was pinged. Only 0 reorders the region's list: servers with fewer failed
        /// connection attempts first, then by lower round-trip time. For example, A(0 fails, 80
        /// ms), B(0, 40 ms) and C(1, 10 ms) become B, A, C.
        /// </summary>
        public void ReleasePingThread(int _option)
        {
            SettingFinishTaskPing();
            if ((_option == 0 || _option == 2) && listServersAfterPing != null && listServersAfterPing.Count > 0)
            {
                if (_option == 0)
                {
                    markerEntity.regionEntity.listServers = listServersAfterPing.OrderBy(item => item.countFailedTryConnection).ThenBy(item => item.timeRoundTrip).ToList();
                }

                // update to external file
                ServersIni serversIni = new ServersIni(Utils.currentRealPath + Path.DirectorySeparatorChar.ToString() + Constants.serverFile, Constants.passwordCrypto);
                // Writes the pinged servers to the servers file under the logged-in user's email.
                serversIni.UpdateListServers(listServersAfterPing, LogInInfor.userLogin.userEmail);

                // save to listServersForConnect
                foreach (var _updateServer in listServersAfterPing)
                {
                    var foundIndex = LogInInfor.listServersForConnect.FindIndex(x => x.serverCode.Equals(_updateServer.serverCode));
                    if (foundIndex >= 0)
                    {
                        LogInInfor.listServersForConnect[foundIndex] = _updateServer;
                    }
                }
                // The shared list is re-sorted by the same rule as the region list, so it keeps
                // that order after the merge.
                LogInInfor.listServersForConnect = LogInInfor.listServersForConnect.OrderBy(item => item.countFailedTryConnection).ThenBy(item => item.timeRoundTrip).ToList();

                Invoke(new MethodInvoker(SearchByText)); // the ping's thread: the grid is rebuilt on the UI thread
            }
            // Disposed last, after the results are saved and the grid reload is queued; nulling it
            // lets the next StartPingThread make a new timer.
            if (threadPingRegion != null)
            {
                threadPingRegion.Dispose();
                threadPingRegion = null;
            }
        }

        /// <summary>
        /// Creates the one-shot 100 ms timer on first use and otherwise restarts the existing one.
        /// With AutoReset false each Start yields exactly one Elapsed call, which is how the ping
        /// loop moves one server per tick. Errors are logged, not rethrown.
        /// </summary>
        public void StartPingThread()
        {
            try
            {
                if (threadPingRegion == null)
                {
                    threadPingRegion = new System.Timers.Timer(100);
                    threadPingRegion.AutoReset = false;
                    threadPingRegion.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimedEventPingTest);
                }
                threadPingRegion.Start();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Constants.logLevel.Error, "(0ex164) => " + ex.Message);
            }
        }
        #region Load data

        /// <summary>
        /// Multiplies the designer's 1x layout by the main form's scale; at scale 1.5 the control
        /// becomes 450 x 369 and the search box 204 x 42.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            txb_search.WithLefImage = (int)(12f * mainForm.GetCurrentScale());
            txb_search.MyFont = new Font("Segoe UI", 10f * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            cb_protocol.MyFont = new Font("Segoe UI", 10f * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);

            this.Size = new Size((int)(300f * mainForm.GetCurrentScale()), (int)(246f * mainForm.GetCurrentScale()));
            txb_search.Size = new Size((int)(136f * mainForm.GetCurrentScale()), (int)(28f * mainForm.GetCurrentScale()));
            cb_protocol.Size = new Size((int)(124f * mainForm.GetCurrentScale()), (int)(28f * mainForm.GetCurrentScale()));

            cb_protocol.Location = new Point((int)(160f * mainForm.GetCurrentScale()), (int)(66f * mainForm.GetCurrentScale()));
            txb_search.Location = new Point((int)(17f * mainForm.GetCurrentScale()), (int)(66f * mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Scales the grid and splits its width into three columns. Columns 1 and 2 each get a
        /// third and column 0 takes the remainder, so integer division never leaves a gap. At width
        /// 267 that is 89, 89 and 89.
        /// </summary>
        private void InitializeGridView()
        {
            grv_servers.Location = new Point((int)(17f * mainForm.GetCurrentScale()), (int)(100f * mainForm.GetCurrentScale()));
            grv_servers.Size = new Size((int)(267f * mainForm.GetCurrentScale()), (int)(135f * mainForm.GetCurrentScale()));

            grv_servers.ColumnCount = 3;
            grv_servers.Columns[0].Name = Utils.lg("server_code");
            grv_servers.Columns[1].Name = Utils.lg("ip_address");
            grv_servers.Columns[1].Width = grv_servers.Width / 3;
            grv_servers.Columns[2].Name = Utils.lg("title_ping_result");
            grv_servers.Columns[2].Width = grv_servers.Width / 3;
            grv_servers.Columns[0].Width = grv_servers.Width - (grv_servers.Columns[1].Width + grv_servers.Columns[2].Width);
        }

        /// <summary>
        /// Safe to call from either thread: off the UI thread the same show/hide is marshalled
        /// through Invoke. BringToFront before Show keeps the panel above sibling controls.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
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
        /// Re-reads the region and marker by the current regionObj code after shared data changes.
        /// It needs LoadCurrentData to have set regionObj; otherwise the resulting exception is
        /// only logged.
        /// </summary>
        public void UpdateDataByChanged()
        {
            try
            {
                regionObj = Models.GetRegionByCode(regionObj.regionCode, LogInInfor.listRegions);
                markerEntity = MapUtils.GetMarkerByRegionCode(regionObj.regionCode);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Constants.logLevel.Error, "(0ex258) => " + ex.Message);
            }
        }

        /// <summary>
        /// Entry point each time a region is opened. If the region has no map marker, the panel is
        /// hidden and nothing else is loaded. The protocol combo is preselected from the user's
        /// saved protocol before the grid is filled, so the first filter uses it.
        /// </summary>
        public void LoadCurrentData(RegionEntity _regionObj, string _from)
        {
            isLoading = true;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                regionObj = _regionObj;
                markerEntity = MapUtils.GetMarkerByRegionCode(regionObj.regionCode);
                if (markerEntity == null)
                {
                    Utils.writeLog(logger, (int)Constants.logLevel.Error, "marker not found");
                    isLoading = false;
                    ShowHide(false);
                    return;
                }

                lbl_ping.Image = Properties.Resources.icon_ping;
                from = _from;
                selectedProtoCode = (LogInInfor.userSetting != null && LogInInfor.userSetting.VpnProtocol != null ? LogInInfor.userSetting.VpnProtocol : "");
                LoadDataProtocols();
                txb_search.SetPlaceHolder(Utils.lg("p_holder_search"), "p_holder_search");

                lbl_regionname.Text = regionObj.regionName;
                IsProcessingToPing = false;
                SearchByText();

                isLoading = false;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Constants.logLevel.Error, "(0ex140) => " + ex.Message);
                isLoading = false;
                ShowHide(false);
            }
        }

        /// <summary>
        /// Runs from the constructor after InitializeGridView, so these names replace the ones set
        /// there for the first two columns.
        /// </summary>
        public void LoadLangText()
        {
            grv_servers.Columns[0].Name = Utils.lg("ip_address");
            grv_servers.Columns[1].Name = Utils.lg("title_ping_result");
        }

        private void LoadDataProtocols()
        {
            cb_protocol.FetchData(Constants.vpnProtocols, selectedProtoCode);
        }

        /// <summary>
        /// Lowercased, trimmed query with the localized placeholder text removed, so a box that
        /// only shows its placeholder filters as empty.
        /// </summary>
        private string GetTextSearch()
        {
            string textS = txb_search.Texts.Trim().ToLower();
            textS = textS.Replace(Utils.lg("p_holder_search").Trim().ToLower(), "");
            if (textS == "") textS = string.Empty;
            return textS;
        }

        // check exists then load data to grid view
        public void SearchByText()
        {
            string textS = GetTextSearch();
            ReloadGrvServers(textS);
        }

        /// <summary>
        /// Rebuilds the grid from the marker's server list, filtered by txtSearch,
        /// selectedProtoCode and the region code. A server the user is connected to directly (not
        /// via a room), on the selected protocol and passing the filter, goes first as row 0 in
        /// green. Its code is then passed to every filter call for the remaining servers. Nothing
        /// is added when the marker or its list is missing or empty, but existing rows are still
        /// cleared.
        /// </summary>
        public void ReloadGrvServers(string txtSearch)
        {
            if (grv_servers == null) return;
            grv_servers.Rows.Clear();
            if (markerEntity != null && markerEntity.regionEntity != null && markerEntity.regionEntity.listServers != null && markerEntity.regionEntity.listServers.Count > 0)
            {
                string selectedOneConnectionServerCode = string.Empty;
                string[] svInfos;
                #region Check valid connected server on connection
                if (mainForm.boxConnection.connectionInfosUsing != null && mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj != null)
                {
                    if (Utils.ValidFilterSever(mainForm.boxConnection.connectionInfosUsing.serverObj, txtSearch, selectedProtoCode, selectedOneConnectionServerCode, -1, true, regionObj.regionCode))
                    {
                        if (selectedProtoCode.Equals(mainForm.boxConnection.connectionInfosUsing.vpnProtocol))
                        {
                            selectedOneConnectionServerCode = mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode;
                            svInfos = new string[]{
                                mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode,
                                mainForm.boxConnection.connectionInfosUsing.serverObj.ipAddressServer,
                                mainForm.boxConnection.connectionInfosUsing.serverObj.displayTimeRoundTrip
                            };
                            grv_servers.Rows.Add(svInfos);
                            grv_servers.Rows[0].Cells[0].Style.ForeColor = Color.FromArgb(0, 196, 140);
                            grv_servers.Rows[0].Cells[1].Style.ForeColor = Color.FromArgb(0, 196, 140);
                            grv_servers.Rows[0].Cells[2].Style.ForeColor = Color.FromArgb(0, 196, 140);
                        }
                    }
                }
                #endregion

                foreach (var item in markerEntity.regionEntity.listServers)
                {
                    if (Utils.ValidFilterSever(item, txtSearch, selectedProtoCode, selectedOneConnectionServerCode, -1, true, regionObj.regionCode))
                    {
                        svInfos = new string[]{
                            item.serverCode,
                            item.ipAddressServer,
                            item.displayTimeRoundTrip
                        };
                        grv_servers.Rows.Add(svInfos);
                    }
                }

                // Column 0 gives up 18 more pixels when the visible rows are taller than the grid,
                // which is when a vertical scroll bar takes room: 267 - 178 - 18 = 71 instead of
                // 89.
                if (grv_servers.Height > grv_servers.Rows.GetRowsHeight(DataGridViewElementStates.Visible))
                {
                    grv_servers.Columns[0].Width = grv_servers.Width - (grv_servers.Columns[1].Width + grv_servers.Columns[2].Width);
                }
                else
                {
                    grv_servers.Columns[0].Width = grv_servers.Width - (grv_servers.Columns[1].Width + grv_servers.Columns[2].Width + 18);
                }

                grv_servers.ClearSelection();
            }
        }
        #endregion

        /// <summary>
        /// Ignored while a ping run is active, so the panel cannot be closed mid-run. Otherwise it
        /// hides and asks the left dashboard to clear its selection in the list it was opened from.
        /// </summary>
        public void CloseThis()
        {
            if (!IsProcessingToPing)
            {
                ShowHide(false);
                if (from == "regions")
                {
                    mainForm.boxLeftDashboard.RequiredReloadSelectedRegion("");
                }
                else if (from == "recents")
                {
                    mainForm.boxLeftDashboard.RequiredReloadSelectedVisited("");
                }
            }
        }

        /// <summary>
        /// Looks the server up in the displayed region's list and shows a popup if it is absent. It
        /// closes the panel before connecting. When the connection box reports IsPrevent, a warning
        /// is shown instead of connecting. An attempt already in progress is flagged with
        /// IsRequiredAnother before the new one is requested.
        /// </summary>
        private void ConnectToServerCode(String _serverCode)
        {
            ServerEntity serverEntity = Models.GetServerByCode(_serverCode, markerEntity.regionEntity.listServers);
            if (serverEntity == null)
            {
                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                mainForm.boxConfirmUser.ShowPopup(Utils.lg(""), Utils.lg(""), (int)Constants.TypeNotification.NORMAL, "(0d010)");
            }
            else
            {
                CloseThis();

                if (mainForm.boxConnection.IsPrevent)
                {
                    mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), (int)Constants.TypeNotification.generalWarning);
                }
                else
                {
                    if (mainForm.boxConnection.IsConnecting)
                    {
                        mainForm.boxConnection.IsRequiredAnother = true;
                    }

                    ConnectionInfors connectionInforsObj = new ConnectionInfors();
                    connectionInforsObj.serverObj = serverEntity;
                    connectionInforsObj.vpnProtocol = selectedProtoCode;
                    connectionInforsObj.connectViaRoom = false;

                    // True when any reconnect, restore, resume or return state is active at the
                    // moment of this user-initiated connect.
                    LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
                    mainForm.boxConnection.EstablishNewConnection(connectionInforsObj);
                }
            }
        }

        /// <summary>
        /// Switches to the running state: the close label and search box are disabled and the ping
        /// label shows the cancel image. The same steps are marshalled through Invoke when called
        /// off the UI thread. It then calls the main form's ReleasePingThread.
        /// </summary>
        private void SettingBeginTaskPing()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    IsProcessingToPing = true;
                    lbl_close.Enabled = false;
                    txb_search.Enabled = false;
                    lbl_ping.Image = Properties.Resources.cancel;
                }));
            }
            else
            {
                IsProcessingToPing = true;
                lbl_close.Enabled = false;
                txb_search.Enabled = false;
                lbl_ping.Image = Properties.Resources.cancel;
            }
            mainForm.ReleasePingThread();
        }

        /// <summary>
        /// Reverses SettingBeginTaskPing and then calls the main form's StartPingThread. It is
        /// called from the timer thread via ReleasePingThread, hence the Invoke branch.
        /// </summary>
        private void SettingFinishTaskPing()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    IsProcessingToPing = false;
                    lbl_close.Enabled = true;
                    txb_search.Enabled = true;
                    lbl_ping.Image = Properties.Resources.icon_ping;
                }));
            }
            else
            {
                IsProcessingToPing = false;
                lbl_close.Enabled = true;
                txb_search.Enabled = true;
                lbl_ping.Image = Properties.Resources.icon_ping;
            }
            mainForm.StartPingThread();
        }

        /// <summary>
        /// Sets the ping column of every row whose first cell equals _serverCode. It is called from
        /// the timer thread; the cell write itself is marshalled by SetValueCellGrv.
        /// </summary>
        private void UpdateResultPingByServerCode(string _serverCode, string _resultPing)
        {
            try
            {
                if (grv_servers != null && grv_servers.Rows.Count > 0)
                {
                    foreach (DataGridViewRow item in grv_servers.Rows)
                    {
                        if (_serverCode.Equals(item.Cells[0].Value.ToString()))
                        {
                            SetValueCellGrv(grv_servers, item.Cells[2], _resultPing);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Constants.logLevel.Error, "(0ex141) => " + ex.Message);
            }
        }

        /// <summary>
        /// Checks InvokeRequired on the grid but invokes through this control, which belongs to the
        /// same UI thread.
        /// </summary>
        private void SetValueCellGrv(DataGridView _grdView, DataGridViewCell _cell, string _value)
        {
            if (_grdView.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    _cell.Value = _value;
                }));
            }
            else
            {
                _cell.Value = _value;
            }
        }

        /// <summary>
        /// Updates column 1 for rows whose server code matches and repaints the grid; errors are
        /// only logged.
        /// </summary>
        public void UpdateIpaddressByServerObj(ServerEntity _serverObj)
        {
            try
            {
                if (grv_servers != null && grv_servers.Rows.Count > 0)
                {
                    foreach (DataGridViewRow item in grv_servers.Rows)
                    {
                        if (_serverObj.serverCode.Equals(item.Cells[0].Value.ToString()))
                        {
                            SetValueCellGrv(grv_servers, item.Cells[1], _serverObj.ipAddressServer);
                        }
                    }
                    grv_servers.Refresh();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Constants.logLevel.Error, "(0ex259) => " + ex.Message);
            }
        }

        #region Function
        private void BoxServersInRegion_Load(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private void lbl_close_Click(object sender, EventArgs e)
        {
            CloseThis();
        }

        /// <summary>
        /// A protocol change re-filters the grid, so the connected-server row only appears when its
        /// protocol matches the new choice.
        /// </summary>
        private void cb_protocol_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoading)
            {
                if (cb_protocol.SelectedItem != null)
                {
                    QuavoVia.Extended.ComboBoxItem itemObj = cb_protocol.SelectedItem;
                    selectedProtoCode = itemObj.Value;
                }
                SearchByText();
            }
        }

        /// <summary>
        /// Clicks on column 0 or 1 toggle the connection, while clicks on the ping column, headers
        /// or during a ping only clear the selection. If the row is the server currently connected
        /// directly on the selected protocol, the panel closes and the connection is dropped;
        /// otherwise ConnectToServerCode starts a new connection.
        /// </summary>
        private void grv_servers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (grv_servers == null) return;

                if ((e.RowIndex >= 0 && e.ColumnIndex != 2) && !isProcessingToPing)
                {
                    if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
                    {
                        string _thisServerCode = grv_servers.Rows[e.RowIndex].Cells[0].Value.ToString();
                        grv_servers.ClearSelection();
                        LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
                        Cursor.Current = Cursors.WaitCursor;
                        if (mainForm.boxConnection.connectionInfosUsing != null &&
                            mainForm.boxConnection.connectionInfosUsing.isConnected &&
                            !mainForm.boxConnection.connectionInfosUsing.connectViaRoom &&
                            mainForm.boxConnection.connectionInfosUsing.serverObj != null &&
                            mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode.Equals(_thisServerCode) &&
                            mainForm.boxConnection.connectionInfosUsing.vpnProtocol.Equals(selectedProtoCode))
                        {
                            CloseThis();
                            mainForm.boxConnection.ProcessDisconnect(true);
                        }
                        else
                        {
                            ConnectToServerCode(_thisServerCode);
                        }
                    }
                }
                else
                {
                    grv_servers.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, (int)Constants.logLevel.Error, "(0ex142) => " + ex.Message);
            }
        }

        private void txb_search__TextChanged(object sender, EventArgs e)
        {
            if (!isLoading)
            {
                SearchByText();
            }
        }

        private void txb_search__KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// While idle, refuses to ping when a connection is up, and otherwise resets the run state
        /// and starts the timer. SettingBeginTaskPing runs before the flags are reset. While
        /// running, a click sets the cancel flag on the main form's boxServerInRegion, and a popup
        /// is shown if a ping is still in progress.
        /// </summary>
        private void lbl_ping_Click(object sender, EventArgs e)
        {
            if (!IsProcessingToPing)
            {
                if (mainForm.boxConnection.connectionInfosUsing.isConnected)
                {
                    mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg(""), (int)Constants.TypeNotification.generalWarning);
                    return;
                }

                if (markerEntity != null && markerEntity.regionEntity != null && markerEntity.regionEntity.listServers != null && markerEntity.regionEntity.listServers.Count > 0)
                {
                    SettingBeginTaskPing();

                    RequiredStopPing = false;
                    RequiredCancelPing = false;
                    BusyToWaitingPinging = false;

                    // A new list per run, so results of an earlier stopped run are not saved with
                    // this one.
                    listServersAfterPing = new List<ServerEntity>();
                    currentIndexServer = -1;
                    StartPingThread();
                }
            }
            else
            {
                mainForm.boxServerInRegion.RequiredCancelPing = true;
                if (BusyToWaitingPinging)
                {
                    mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg(""), (int)Constants.TypeNotification.generalWarning);
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private Panel panel_top;
        private Label lbl_close;
        private System.Windows.Forms.Label lbl_title_logo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.DataGridView grv_servers;
        private CustomComboBox cb_protocol;
        private CustomTextBox txb_search;
        private System.Windows.Forms.DataGridViewTextBoxColumn serverCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ipAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn pingResult;
        private System.Windows.Forms.Label lbl_regionname;
        private System.Windows.Forms.Label lbl_ping;

        /// <summary>
        /// Builds the layout at 1x scale. The constructor then rescales sizes, locations and fonts,
        /// and reassigns grid column widths and names, so values here for those members are
        /// replaced.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoxServersInRegion));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel_top = new System.Windows.Forms.Panel();
            this.lbl_title_logo = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbl_close = new System.Windows.Forms.Label();
            this.grv_servers = new System.Windows.Forms.DataGridView();
            this.serverCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pingResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cb_protocol = new QuavoVia.Components.CustomComboBox();
            this.txb_search = new QuavoVia.Components.CustomTextBox();
            this.lbl_regionname = new System.Windows.Forms.Label();
            this.lbl_ping = new System.Windows.Forms.Label();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv_servers)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top.Controls.Add(this.lbl_ping);
            this.panel_top.Controls.Add(this.lbl_title_logo);
            this.panel_top.Controls.Add(this.pictureBox2);
            this.panel_top.Controls.Add(this.lbl_close);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(300, 25);
            this.panel_top.TabIndex = 1;
            // 
            // lbl_title_logo
            // 
            this.lbl_title_logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title_logo.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_logo.ForeColor = System.Drawing.Color.White;
            this.lbl_title_logo.Location = new System.Drawing.Point(40, 0);
            this.lbl_title_logo.Name = "lbl_title_logo";
            this.lbl_title_logo.Size = new System.Drawing.Size(55, 25);
            this.lbl_title_logo.TabIndex = 10;
            this.lbl_title_logo.Text = "QuavoVia";
            this.lbl_title_logo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(40, 25);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // lbl_close
            // 
            this.lbl_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close;
            this.lbl_close.Location = new System.Drawing.Point(284, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(16, 25);
            this.lbl_close.TabIndex = 6;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.lbl_close_Click);
            // 
            // grv_servers
            // 
            this.grv_servers.AllowUserToAddRows = false;
            this.grv_servers.AllowUserToDeleteRows = false;
            this.grv_servers.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(38)))), ((int)(((byte)(82)))));
            this.grv_servers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grv_servers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grv_servers.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(34)))), ((int)(((byte)(68)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(208)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grv_servers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grv_servers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grv_servers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.serverCode,
            this.ipAddress,
            this.pingResult});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(38)))), ((int)(((byte)(82)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(39)))), ((int)(((byte)(74)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grv_servers.DefaultCellStyle = dataGridViewCellStyle2;
            this.grv_servers.EnableHeadersVisualStyles = false;
            this.grv_servers.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(38)))), ((int)(((byte)(82)))));
            this.grv_servers.Location = new System.Drawing.Point(17, 100);
            this.grv_servers.Name = "grv_servers";
            this.grv_servers.ReadOnly = true;
            this.grv_servers.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(38)))), ((int)(((byte)(82)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(208)))), ((int)(((byte)(216)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grv_servers.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grv_servers.RowHeadersVisible = false;
            this.grv_servers.Size = new System.Drawing.Size(267, 135);
            this.grv_servers.TabIndex = 6;
            this.grv_servers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grv_servers_CellClick);
            // 
            // serverCode
            // 
            this.serverCode.HeaderText = "Server Code";
            this.serverCode.Name = "serverCode";
            this.serverCode.ReadOnly = true;
            this.serverCode.Width = 117;
            // 
            // ipAddress
            // 
            this.ipAddress.HeaderText = "Ip address";
            this.ipAddress.Name = "ipAddress";
            this.ipAddress.ReadOnly = true;
            this.ipAddress.Width = 80;
            // 
            // pingResult
            // 
            this.pingResult.HeaderText = "Ping Result";
            this.pingResult.Name = "pingResult";
            this.pingResult.ReadOnly = true;
            this.pingResult.Width = 70;
            // 
            // cb_protocol
            // 
            this.cb_protocol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(39)))), ((int)(((byte)(74)))));
            this.cb_protocol.BorderColor = System.Drawing.Color.MediumSlateBlue;
            this.cb_protocol.BorderRadius = 0;
            this.cb_protocol.BorderSize = 0;
            this.cb_protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_protocol.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cb_protocol.ForeColor = System.Drawing.Color.DimGray;
            this.cb_protocol.IconColor = System.Drawing.Color.White;
            this.cb_protocol.IsEnable = true;
            this.cb_protocol.ListBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(39)))), ((int)(((byte)(74)))));
            this.cb_protocol.ListTextColor = System.Drawing.Color.White;
            this.cb_protocol.Location = new System.Drawing.Point(160, 66);
            this.cb_protocol.MinimumSize = new System.Drawing.Size(95, 20);
            this.cb_protocol.MyFont = new System.Drawing.Font("Segoe UI", 10F);
            this.cb_protocol.Name = "cb_protocol";
            this.cb_protocol.SelectedTextColor = System.Drawing.Color.White;
            this.cb_protocol.Size = new System.Drawing.Size(124, 28);
            this.cb_protocol.TabIndex = 9;
            this.cb_protocol.Texts = "";
            this.cb_protocol.OnSelectedIndexChanged += new System.EventHandler(this.cb_protocol_OnSelectedIndexChanged);
            // 
            // txb_search
            // 
            this.txb_search.AppendRightImage = null;
            this.txb_search.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_search.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(39)))), ((int)(((byte)(74)))));
            this.txb_search.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(156)))), ((int)(((byte)(170)))));
            this.txb_search.BorderFocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.txb_search.BorderRadius = 0;
            this.txb_search.BorderSize = 1;
            this.txb_search.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_search.ForeColor = System.Drawing.Color.DimGray;
            this.txb_search.IsPasswordChar = false;
            this.txb_search.IsReadOnly = false;
            this.txb_search.LeftImage = global::QuavoVia.Properties.Resources.search_icon;
            this.txb_search.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_search.Location = new System.Drawing.Point(17, 66);
            this.txb_search.Margin = new System.Windows.Forms.Padding(4);
            this.txb_search.Multiline = false;
            this.txb_search.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_search.Name = "txb_search";
            this.txb_search.Padding = new System.Windows.Forms.Padding(7);
            this.txb_search.RightImage = null;
            this.txb_search.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_search.Size = new System.Drawing.Size(136, 28);
            this.txb_search.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_search.TabIndex = 8;
            this.txb_search.Texts = "";
            this.txb_search.UnderlinedStyle = true;
            this.txb_search.UseAppendRightImage = false;
            this.txb_search.UseLeftImage = true;
            this.txb_search.UseRightImage = false;
            this.txb_search.WithLefImage = 0;
            this.txb_search._TextChanged += new System.EventHandler(this.txb_search__TextChanged);
            this.txb_search._KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_search__KeyDown);
            // 
            // lbl_regionname
            // 
            this.lbl_regionname.BackColor = System.Drawing.Color.Transparent;
            this.lbl_regionname.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_regionname.ForeColor = System.Drawing.Color.White;
            this.lbl_regionname.Location = new System.Drawing.Point(17, 35);
            this.lbl_regionname.Name = "lbl_regionname";
            this.lbl_regionname.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.lbl_regionname.Size = new System.Drawing.Size(273, 16);
            this.lbl_regionname.TabIndex = 22;
            // 
            // lbl_ping
            // 
            this.lbl_ping.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_ping.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_ping.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ping.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ping.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_ping.Image = global::QuavoVia.Properties.Resources.icon_ping;
            this.lbl_ping.Location = new System.Drawing.Point(268, 0);
            this.lbl_ping.Name = "lbl_ping";
            this.lbl_ping.Size = new System.Drawing.Size(16, 25);
            this.lbl_ping.TabIndex = 12;
            this.lbl_ping.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_ping.Click += new System.EventHandler(this.lbl_ping_Click);
            // 
            // BoxServersInRegion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(33)))), ((int)(((byte)(71)))));
            this.Controls.Add(this.lbl_regionname);
            this.Controls.Add(this.cb_protocol);
            this.Controls.Add(this.txb_search);
            this.Controls.Add(this.grv_servers);
            this.Controls.Add(this.panel_top);
            this.Name = "BoxServersInRegion";
            this.Size = new System.Drawing.Size(300, 246);
            this.Load += new System.EventHandler(this.BoxServersInRegion_Load);
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv_servers)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
