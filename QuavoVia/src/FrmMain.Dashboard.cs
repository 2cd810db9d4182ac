/*
 * Runs the main form's dashboard after login. It fetches account data from the API and spreads it
 * into the shared LogInInfor state, then fills the regions, my-servers, rooms and
 * recent-connection grids, sets up the map markers and may start a connection automatically.
 * CompleteLoggedinDatas fixes the order: GetDataAfterLoggedIn has to succeed before
 * LoadingDataInitDashboard runs, and only then are the previous session and connect-on-launch
 * handled. Marker clicks and grid clicks build LogInInfor.connectionInfosTemp through
 * APIConnection and then call EstablishNewConnection. The form fields isConnecting, isCancelling
 * and isDisconnecting decide when a new attempt may start.
 */
#region Library
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms;
using GMap.NET.MapProviders;
using GMap.NET;
using Newtonsoft.Json.Linq;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.FileModels.Apps;
using Newtonsoft.Json;
using QuavoVia.Libraries;
using Tulpep.NotificationWindow;
using QuavoVia.Descs;
using QuavoVia.UserControls;
using QuavoVia.Libraries.Clouds;
using System.Runtime.CompilerServices;
using QuavoVia.Properties;
using QuavoVia.Descs.Apps;
using QuavoVia.FileModels.cConnectJson;
using System.Threading.Tasks;
using NLog;

#endregion

namespace QuavoVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Starts a connection without user action when the saved setting ConnectionOnLaunch equals
        /// 1. It uses the saved server if its code is found in listServersForConnect and otherwise
        /// asks APIConnection for the best server; the saved VPN protocol is passed as the
        /// preferred protocol in both cases.
        /// </summary>
        private void ProcessConnectionOnLaunch()
        {
            //
            if (LogInInfor.userSetting != null && LogInInfor.userSetting.ConnectionOnLaunch == 1)
            {
                // If a session is already connected, or a connect, cancel or disconnect is in
                // progress, nothing happens, so a second attempt is never stacked on a running
                // one.
                if (LogInInfor.connVPN.isConnected == false && isConnecting == false && isCancelling == false && isDisconnecting == false) //do nothing
                {   //
                    // Stays null when there is no user setting, and null is then handed on as the
                    // protocol preference.
                    string preConnProtocol = null;
                    // Stays null when no server code is saved or when the code matches no server,
                    // which sends the flow to the best-server branch below.
                    ServerEntity preServerObj = null;
                    //
                    if (LogInInfor.userSetting != null)
                    {
                        preConnProtocol = LogInInfor.userSetting.VpnProtocol;
                    }
                    //
                    if (LogInInfor.userSetting != null && LogInInfor.userSetting.ServerCode != "" && LogInInfor.userSetting.ServerCode != string.Empty)
                    {
                        // The lookup searches listServersForConnect, the list that
                        // LoadingDataInitDashboard merges with the local server file, so a server
                        // that exists only in that file can still be found.
                        preServerObj = Models.GetServerByCode(LogInInfor.userSetting.ServerCode, LogInInfor.listServersForConnect);
                    }
                    //
                    if (LogInInfor.connectionInfosTemp == null) { LogInInfor.connectionInfosTemp = new ConnectionInfors(); }
                    //
                    bool isHasData;
                    //
                    if (preServerObj != null)
                    {
                        // A saved server was found: connection data is prepared for that server
                        // from listVpnServers, skipping the protocols in Constants.exceptProtos
                        // and preferring the saved protocol. The returned flag says whether any
                        // data was produced.
                        isHasData = APIConnection.SettingConnInforsByServer(preServerObj, LogInInfor.listVpnServers, Constants.exceptProtos, preConnProtocol);
                    }
                    else
                    {
                        // Without a saved server, the same preparation runs over every server in
                        // listServersForConnect and lets APIConnection choose one.
                        isHasData = APIConnection.SettingConnInforsBest(LogInInfor.listServersForConnect, LogInInfor.listVpnServers, Constants.exceptProtos, preConnProtocol);
                    }
                    //
                    if (isHasData == false)
                    {
                        //
                        string txtTitle = Utils.lg("msg_has_no_data");
                        string txtCapt = Utils.lg("");
                        // When no connection data is found, the user gets a warning popup and no
                        // connection attempt is made.
                        Utils.Popup(this, txtTitle, txtCapt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Both arguments are false, the same call that map-marker and grid clicks
                        // make once connection data is ready.
                        EstablishNewConnection(false, false);
                        return;
                    }
                }
            }
        }

        #region  Datas initialized

        /// <summary>
        /// Finishes startup after login. It shows a loading status, loads the account data, and on
        /// the first successful load builds the dashboard, resumes the previous session, runs
        /// connect-on-launch and can cut internet access. The method is async void, so callers
        /// cannot await it. isCompleteLoadingDatas makes sure the dashboard build runs at most once
        /// even if this method is called again.
        /// </summary>
        private async void CompleteLoggedinDatas()
        {
            // The form stays disabled until the end of the method, so grid and map clicks cannot
            // act on the shared lists while they are being replaced. It is enabled again whether
            // loading succeeded or failed.
            this.Enabled = false;
            //
            Utils.writeLog(logger, 1, "Continue loading data ...");
            string textStatus = Utils.lg("lbl_status_conn_internet_loading");
            //
            if (this.InvokeRequired)
            {
                // The status label belongs to the UI thread, so a call from another thread is
                // marshaled with Invoke.
                this.Invoke((MethodInvoker)delegate
                {
                    SettingStatusLabelConn(textStatus, "lbl_status_conn_internet_loading");
                });
            }
            else
            {
                SettingStatusLabelConn(textStatus, "lbl_status_conn_internet_loading");
            }

            //Get datas after logged in
            LogInInfor.isLoadDatasSuccess = GetDataAfterLoggedIn();

            //
            if (LogInInfor.isLoadDatasSuccess && LogInInfor.isCompleteLoadingDatas == false)
            {
                //
                LogInInfor.isCompleteLoadingDatas = true;
                // The steps below depend on order: the grids and map must exist before the
                // previous session is restored, and both must be done before connect-on-launch
                // reads listServersForConnect.
                Utils.writeLog(logger, 1, "Continue loading is success!");
                //load datas
                LoadingDataInitDashboard(true);
                //
                ProcessConnPreviousSession(true);
                //Get datas after finished loaded dashboard
                ProcessConnectionOnLaunch();
                //
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.InternetKill == 1 && LogInInfor.statusAdapters == true && LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected == false && isConnecting == false && isDisconnecting == false)
                {
                    // With the internet-kill setting on and no VPN connected, statusAdapters is
                    // cleared before the await, so a repeated check will not start a second kill
                    // while TaskKillInternet on pnBeforeLogin is still running.
                    LogInInfor.statusAdapters = false;
                    await pnBeforeLogin.TaskKillInternet().ConfigureAwait(false);
                }
            }

            // Runs whether or not loading succeeded, so the view shows the disconnected state
            // whenever no VPN is up.
            if (LogInInfor.connVPN.isConnected == false)
            {
                UpdateStatusConnectionToView(false, true);
            }
            this.Enabled = true;

            Utils.writeLog(logger, 1, "Done!");
        }

        /// <summary>
        /// Builds the dashboard data. It merges my servers with room servers into
        /// listServersCreateLAN, fills the grids, merges the local server file into
        /// listServersForConnect and writes it back, creates the map markers, and initialises the
        /// map unless the user has just logged out. isCheckInvoke false skips the Invoke
        /// marshaling, for callers already on the UI thread. Any exception is logged and shown as
        /// an error status with code 0xID006.
        /// </summary>
        private void LoadingDataInitDashboard(bool isCheckInvoke)
        {
            try
            {
                Utils.writeLog(logger, 1, "Loading data for dashboard!");
                //
                LogInInfor.listServersCreateLAN = Models.MergerTwoListOfServers(LogInInfor.listMyServers, LogInInfor.listServersForRoom);
                //
                if (this.InvokeRequired & isCheckInvoke == true)
                {
                    // The condition uses the non-short-circuit &, so both sides are evaluated.
                    // Marshaling happens only when the call is off the UI thread and isCheckInvoke
                    // is true.
                    this.Invoke((MethodInvoker)delegate
                    {
                        LoadDataGridViews();
                    });
                }
                else
                {
                    LoadDataGridViews();
                }
                //
                if (LogInInfor.serverIni == null) { LogInInfor.serverIni = new ServersIni(Utils.currentRealPath + "\\" + Constants.serverFile, Constants.passwordCrypto); }
                // The server file object is created on first use from the file next to the
                // application. Its entries for the logged-in email are merged into the connect
                // list, and the merged list is then written back with UpdateContentIni so the file
                // and memory agree.
                LogInInfor.listServersForConnect = LogInInfor.serverIni.MergeFileToListServers(LogInInfor.listServersForConnect, LogInInfor.userLogin.userEmail);
                LogInInfor.serverIni.UpdateContentIni(LogInInfor.listServersForConnect, LogInInfor.userLogin.userEmail);
                //
                MapUtils.CreateMarkersFromRegions();
                //init map
                if (GetHasJustLoggedOut() == false)
                {
                    // The map is initialised only when GetHasJustLoggedOut returns false. When it
                    // returns true, the map is left alone and the flag stays set.
                    if (this.InvokeRequired & isCheckInvoke == true)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            InitMapControl();
                        });
                    }
                    else
                    {
                        InitMapControl();
                    }
                    // Clears the just-logged-out flag after the map has been initialised.
                    SetHasJustLoggedOut(false);
                }
                Utils.writeLog(logger, 1, "Done!");
            }
            catch (Exception e)
            {
                Utils.writeLog(logger, 0, "Error while loading data on dashboard with: " + e.Message);
                //
                if (this.InvokeRequired & isCheckInvoke == true)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        // The suffix 0xID006 tells this failure apart from 0xID007, which
                        // GetDataAfterLoggedIn reports.
                        SettingStatusLabelConn(Utils.lg("error_loading_data") + "(0xID006)", "error_loading_data", (int)ConnStatusLabel.Error);
                    });
                }
                else
                {
                    SettingStatusLabelConn(Utils.lg("error_loading_data") + "(0xID006)", "error_loading_data", (int)ConnStatusLabel.Error);
                }
            }
        }

        /// <summary>
        ///  Get datas from server after logged in
        /// </summary>
        private bool GetDataAfterLoggedIn()
        {
            // Posts the login object, with device details attached, to the login-information
            // endpoint. Three checks on the response dictionary and one on the parsed JSON each
            // set the server-error status and return false. On success,
            // APIConnection.SettingsLoggedIn copies the JSON into the shared state. Any exception,
            // including a JSON parse failure, is logged and returns false with error code 0xID007.
            try
            {
                Utils.writeLog(logger, 1, "Getting datas after logged in from API");
                //post from API
                LogInInfor.userLogin.macAddressDevice = LogInInfor.macAddressDevice;
                LogInInfor.userLogin.computerName = LogInInfor.computerName;
                LogInInfor.userLogin.appType = Constants.appType.ToUpper();
                //
                Dictionary<string, string> postContentInfor = APIConnectionBase.PostData(LogInInfor.userLogin, null, null, null, Constants.getLoginInforsLink, true, "");
                string serverErrorMsg = Utils.lg("server_error_msg");

                //
                if (postContentInfor.ContainsKey("error_content"))
                {
                    // The post reported a transport or HTTP failure under the key error_content.
                    SettingStatusLabelConn(serverErrorMsg, "server_error_msg", (int)ConnStatusLabel.Error);
                    return false;
                }
                //
                if (postContentInfor.ContainsKey("jsonResponseString") == false)
                {
                    // A response with no body key is treated the same as an error.
                    SettingStatusLabelConn(serverErrorMsg, "server_error_msg", (int)ConnStatusLabel.Error);
                    return false;
                }
                //
                if (postContentInfor["jsonResponseString"] == "")
                {
                    // An empty body cannot be parsed into a JObject, so it is rejected here rather
                    // than thrown by JObject.Parse.
                    SettingStatusLabelConn(serverErrorMsg, "server_error_msg", (int)ConnStatusLabel.Error);
                    return false;
                }
                //
                string jsonReturn = postContentInfor["jsonResponseString"];
                //
                JObject jsonObject = JObject.Parse(jsonReturn);
                if (jsonObject.ContainsKey("error_server"))
                {
                    // The server can return valid JSON that still reports a failure under
                    // error_server, and that also counts as a failed load.
                    SettingStatusLabelConn(serverErrorMsg, "server_error_msg", (int)ConnStatusLabel.Error);
                    return false;
                }
                //setting datas for all classes
                APIConnection.SettingsLoggedIn(jsonObject);
                //
                Utils.writeLog(logger, 1, "Done!");
                //
                return true;
            }
            catch (Exception e)
            {
                Utils.writeLog(logger, 0, "Error while getting data after logged in with: " + e.Message);
                SettingStatusLabelConn(Utils.lg("error_loading_data") + "(0xID007)", "error_loading_data", (int)ConnStatusLabel.Error);
                return false;
            }
        }
        #endregion

        #region Panels Actions

        /// <summary>
        /// Initializing panels
        /// </summary>
        private void InitializingPanels()
        {
            // The left settings panel is loaded with "General" and this form first, then the
            // account panel and the connection panel read their data.
            Utils.writeLog(logger, 1, "Initializing data on panels!");
            panelLeftSett.LoadComponents(this, "General");
            //setting panel account
            panelSettAccount.LoadData();
            //setting panel connections
            panelSettConnection.LoadData();
            //
            Utils.writeLog(logger, 1, "Done!");
        }

        #endregion

        #region Map Actions and Functions

        /// <summary>
        /// Init MapControl
        /// </summary>
        private void InitMapControl()
        {
            // Sets up the GMap.NET control. Tiles come from the server and the local cache, the
            // map is dragged with the left button, and zoom limits and the starting zoom come from
            // Constants. All markers in LogInInfor.listMarkers are added to one overlay named
            // "markers". Any exception shows the map-error status.
            try
            {
                logger.Info("Initializing map");

                //config basic map
                GMaps.Instance.Mode = AccessMode.ServerAndCache;
                // Left-button dragging pans the map, and ShowCenter draws the centre cross.
                mapControl.DragButton = MouseButtons.Left;
                mapControl.CanDragMap = true;
                mapControl.ShowCenter = true;
                mapControl.MapProvider = GMapProviders.GoogleMap;
                mapControl.MinZoom = Constants.minZoomMap;
                mapControl.MaxZoom = Constants.maxZoomMap;
                mapControl.Zoom = Constants.currentZoomMap;
                //
                GMapOverlay markersOverlay = new GMapOverlay("markers");
                //Create markers and muti markers
                if (LogInInfor.listMarkers != null && LogInInfor.listMarkers.Count > 0)
                {
                    foreach (MarkerEntity markerObj in LogInInfor.listMarkers)
                    {
                        // The click handler later casts the marker Tag to int and looks it up with
                        // MapUtils.GetMarkerByTag, so it relies on the tag set by
                        // CreateMarkerFromEntity.
                        markersOverlay.Markers.Add(MapUtils.CreateMarkerFromEntity(markerObj));
                    }
                }
                //
                mapControl.Overlays.Add(markersOverlay);
                //
                GMaps.Instance.OptimizeMapDb(null);
                // Refresh redraws the control so the new overlay and its markers appear.
                mapControl.Refresh();

                logger.Info("Initializing map[Done]");
            }
            catch (Exception e)
            {
                // The exception is not rethrown. The user sees a map-loading error in the status
                // label instead.
                SettingStatusLabelConn(Utils.lg("error_loading_map"), "error_loading_map", (int)ConnStatusLabel.Error);
            }
        }

        /// <summary>
        /// Handles a click on a map marker. The map is centred on the marker even while a
        /// connection is in progress, but a new connection starts only when isConnecting is false.
        /// The marker's region and the user's saved protocol are used to prepare connection data,
        /// marked as not going through a room, and the connection is then established.
        /// </summary>
        private void MapControl_OnMarkerClick(GMapMarker item, MouseEventArgs e)
        {
            try
            {
                // Open popups are closed first so that a click on the map dismisses them even when
                // no marker is hit.
                ClosePopupsIfVisiable();
                if (item != null)
                {
                    //Move map to item
                    mapControl.Position = item.Position;
                    //
                    if (isConnecting) { return; }
                    //
                    MarkerEntity selectedMarkerObj = MapUtils.GetMarkerByTag((int)item.Tag);
                    //
                    if (LogInInfor.connectionInfosTemp == null) { LogInInfor.connectionInfosTemp = new ConnectionInfors(); }
                    //
                    LogInInfor.connectionInfosTemp.connectViaRoom = false;
                    //
                    bool isHasData = APIConnection.SettingConnInforsByRegion(selectedMarkerObj.regionEntity, Constants.exceptProtos, LogInInfor.userSetting.VpnProtocol);
                    // connectViaRoom was set to false before the data was prepared, so this
                    // connection is treated as a region connection rather than a room connection.
                    if (isHasData == false)
                    {
                        //
                        string txtMsg = Utils.lg("msg_has_no_data");
                        string txtCapt = Utils.lg("");
                        // The region name goes in front of the message text, so the popup names
                        // the region that has no data.
                        string textTitle = selectedMarkerObj.regionEntity.regionName + " " + txtMsg;
                        // The popup uses the error icon here, while ProcessConnectionOnLaunch uses
                        // the warning icon for the same message.
                        Utils.Popup(this, textTitle, txtCapt, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Same handoff as connect-on-launch: connectionInfosTemp has just been
                        // filled for this region.
                        EstablishNewConnection(false, false);
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure during the click, such as a missing marker entity, is reported as a
                // map error.
                SettingStatusLabelConn(Utils.lg("error_loading_map"), "error_loading_map", (int)ConnStatusLabel.Error);
            }
        }
        /// <summary>
        /// Centres the map on the marker's region coordinates and applies that region's own zoom
        /// level. Callers in this file check the marker for null before calling.
        /// </summary>
        public void MoveToMarkerEntity(MarkerEntity currentMarkerObj)
        {
            mapControl.Position = new PointLatLng(currentMarkerObj.regionEntity.latitude, currentMarkerObj.regionEntity.longitude);
            mapControl.Zoom = currentMarkerObj.regionEntity.zoomLevel;
        }
        #endregion

        #region Gridview on main board

        /// <summary>
        /// Load datas for gridviews
        /// </summary>
        private void LoadDataGridViews()
        {
            // Rebuilds the four dashboard grids in order: regions, my servers, rooms, then recent
            // connections. All of them apply the current search text.
            Utils.writeLog(logger, 1, "Loading data for gridviews!");
            ReloadRegions();
            ReloadMyServers();
            // Room loading is delegated to LoadAllRooms with five flags.
            LoadAllRooms(false, true, true, false, false);
            ReloadRecentConns();
            Utils.writeLog(logger, 1, "Done!");
        }

        /// <summary>
        /// Sets up the layout of the four dashboard grids. Rows grow to fit wrapped text, and row
        /// and column headers are hidden. In every grid, column 0 is hidden and holds the key
        /// (region code, server code or room hash) that the click and paint handlers read back. The
        /// name column is 30 pixels narrower than the grid to leave room for the 30-pixel actions
        /// column. For example, a 300-pixel grid gets a 270-pixel name column.
        /// </summary>
        private void LoadDataGridViewComponents()
        {
            //(region, recent, my servers, rooms)

            grdview_recent_conns.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders; //just for data
            // Wrapping together with AllCellsExceptHeaders lets long names take several lines
            // instead of being cut off.
            grdview_recent_conns.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grdview_recent_conns.RowHeadersVisible = false;
            grdview_recent_conns.ColumnHeadersVisible = false;
            //
            grdview_all_regions.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders; //just for data
            grdview_all_regions.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grdview_all_regions.RowHeadersVisible = false;
            grdview_all_regions.ColumnHeadersVisible = false;
            //
            grdview_my_servers.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders; //just for data
            grdview_my_servers.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grdview_my_servers.RowHeadersVisible = false;
            grdview_my_servers.ColumnHeadersVisible = false;
            //
            grdview_rooms.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders; //just for data
            grdview_rooms.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grdview_rooms.RowHeadersVisible = false;
            grdview_rooms.ColumnHeadersVisible = false;
            //


            //recent columns
            grdview_recent_conns.ColumnCount = 3;
            grdview_recent_conns.Columns[0].Name = "Code";
            grdview_recent_conns.Columns[0].Visible = false;
            grdview_recent_conns.Columns[1].Name = "Name";
            // The width is taken from the grid's width at the time this runs, so later resizing
            // does not change it.
            grdview_recent_conns.Columns[1].Width = grdview_recent_conns.Width - 30;
            grdview_recent_conns.Columns[2].Name = "Actions";
            grdview_recent_conns.Columns[2].Width = 30;

            //all region columns
            grdview_all_regions.ColumnCount = 3;
            grdview_all_regions.Columns[0].Name = "Code";
            grdview_all_regions.Columns[0].Visible = false;
            grdview_all_regions.Columns[1].Name = "Name";
            grdview_all_regions.Columns[1].Width = grdview_all_regions.Width - 30;
            grdview_all_regions.Columns[2].Name = "Actions";
            grdview_all_regions.Columns[2].Width = 30;

            //my server columns
            grdview_my_servers.ColumnCount = 2;
            grdview_my_servers.Columns[0].Name = "ServerCode";
            grdview_my_servers.Columns[0].Visible = false;
            grdview_my_servers.Columns[1].Name = "DisplayName";
            grdview_my_servers.Columns[1].Width = grdview_my_servers.Width - 30;

            //rooms columns
            grdview_rooms.ColumnCount = 3;
            // This hidden column holds the room hashString, which ReloadDataRoomsOnDashboard fills
            // and UpdateStatusLANByRoomObj compares against.
            grdview_rooms.Columns[0].Name = "Has";
            grdview_rooms.Columns[0].Visible = false;
            grdview_rooms.Columns[1].Name = "Name";
            grdview_rooms.Columns[1].Width = grdview_rooms.Width - 30;
            grdview_rooms.Columns[2].Name = "Actions";
            grdview_rooms.Columns[2].Width = 30;

        }

        /// <summary>
        /// Rebuilds the my-servers grid from LogInInfor.listMyServers, filtered by the search text.
        /// Each row shows the server code with its region, for example code "sg1" and region
        /// "Singapore" give "sg1 (Singapore)". The quick-connect link is shown only when the list
        /// has entries.
        /// </summary>
        private void ReloadMyServers()
        {
            if (grdview_my_servers == null) return;
            string txtFilter = GetTextSearch();
            if (txtFilter == "")
            {
                txtFilter = string.Empty;
            }
            grdview_my_servers.Rows.Clear();
            //my servers
            if (LogInInfor.listMyServers != null && LogInInfor.listMyServers.Count > 0)
            {
                linklbl_quick_connect_mine.Visible = true;
                //
                foreach (ServerEntity obj in LogInInfor.listMyServers)
                {
                    string txtFum = obj.serverCode + " (" + obj.regionName + ")";
                    // With an empty filter every server is listed. Otherwise the filter must
                    // appear in the lowercased display text, so with filter "sing" the row "sg1
                    // (Singapore)" matches.
                    if (txtFilter == string.Empty || (txtFilter != "" && txtFum.ToLower().Contains(txtFilter)))
                    {
                        // The hidden first cell keeps the bare server code, which the painting and
                        // status handlers compare against PrivateServerCode.
                        string[] row = new string[] { obj.serverCode, txtFum };
                        grdview_my_servers.Rows.Add(row);
                    }
                }
                //
                if (grdview_my_servers.Height > grdview_my_servers.Rows.GetRowsHeight(DataGridViewElementStates.Visible))
                {
                    grdview_my_servers.Columns[1].Width = grdview_my_servers.Width - 30;
                }
                else
                {
                    grdview_my_servers.Columns[1].Width = grdview_my_servers.Width - 48;
                }
                //
                if (!grdview_my_servers.Columns.Contains("btn"))
                {
                    DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();
                    buttonColumn.Width = 30;
                    grdview_my_servers.Columns.Add(buttonColumn);
                    //
                    buttonColumn.HeaderText = string.Empty;
                    buttonColumn.Text = "...";
                    buttonColumn.Name = "btn";
                    buttonColumn.UseColumnTextForButtonValue = true;
                }
                grdview_my_servers.ClearSelection();
            }
            else
            {
                // A null or empty list hides the quick-connect link and leaves the grid empty.
                linklbl_quick_connect_mine.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the recent-connections grid from LogInInfor.listRecentConns. Entries whose
        /// region code or name is null or blank after trimming are skipped, and the search text is
        /// matched against the lowercased name. Rows fill only the code and name columns, and
        /// selection is cleared even when the list is empty.
        /// </summary>
        private void ReloadRecentConns()
        {
            if (grdview_recent_conns == null) return;
            string txtFilter = GetTextSearch();
            if (txtFilter == "")
            {
                txtFilter = string.Empty;
            }
            grdview_recent_conns.Rows.Clear();
            if (LogInInfor.listRecentConns != null && LogInInfor.listRecentConns.Count > 0)
            {
                foreach (var obj in LogInInfor.listRecentConns)
                {
                    // Trimming first means a code made only of spaces counts as blank and is
                    // skipped below.
                    string codeLoca = obj.regionCode != null ? obj.regionCode.Trim() : "";
                    string nameLoca = obj.regionName != null ? obj.regionName.Trim() : "";
                    //
                    if (codeLoca == "" || nameLoca == "")
                    {
                        continue;
                    }
                    else
                    {
                        if (txtFilter == string.Empty || (txtFilter != "" && nameLoca.ToLower().Contains(txtFilter)))
                        {
                            // The trimmed code goes into the hidden column because the click
                            // handler passes it to MapUtils.GetMarkerByRegionCode.
                            string[] row = new string[] { codeLoca, nameLoca };
                            grdview_recent_conns.Rows.Add(row);
                        }
                    }

                }
                //
                if (grdview_recent_conns.Height > grdview_recent_conns.Rows.GetRowsHeight(DataGridViewElementStates.Visible))
                {
                    grdview_recent_conns.Columns[1].Width = grdview_recent_conns.Width - 30;
                }
                else
                {
                    grdview_recent_conns.Columns[1].Width = grdview_recent_conns.Width - 48;
                }
            }
            grdview_recent_conns.ClearSelection();
        }

        /// <summary>
        /// Rebuilds the all-regions grid from LogInInfor.listRegions. It stores the region code in
        /// the hidden column and the name in the visible one, filtering by the lowercased name.
        /// Selection is cleared only when the list has entries.
        /// </summary>
        private void ReloadRegions()
        {
            if (grdview_all_regions == null) return;
            string txtFilter = GetTextSearch();
            if (txtFilter == "")
            {
                txtFilter = string.Empty;
            }
            grdview_all_regions.Rows.Clear();
            if (LogInInfor.listRegions != null && LogInInfor.listRegions.Count > 0)
            {
                foreach (var obj in LogInInfor.listRegions)
                {
                    // A region appears when there is no filter, or when its lowercased name
                    // contains the filter text.
                    if (txtFilter == string.Empty || (txtFilter != string.Empty && obj.regionName.ToLower().Contains(txtFilter)))
                    {
                        string[] row = new string[] { obj.regionCode, obj.regionName };
                        grdview_all_regions.Rows.Add(row);
                    }
                }

                //
                if (grdview_all_regions.Height > grdview_all_regions.Rows.GetRowsHeight(DataGridViewElementStates.Visible))
                {
                    grdview_all_regions.Columns[1].Width = grdview_all_regions.Width - 30;
                }
                else
                {
                    grdview_all_regions.Columns[1].Width = grdview_all_regions.Width - 48;
                }

                grdview_all_regions.ClearSelection();
            }
        }

        /// <summary>
        /// Rebuilds the rooms grid. If the active connection goes through a room, that room is
        /// added first and coloured blue, ignoring the search text. The other rooms are listed only
        /// when they are no longer waiting to be created, not pending VPN, and their LAN status is
        /// done. Errors are logged without details and leave the grid as far as it was built.
        /// </summary>
        public void ReloadDataRoomsOnDashboard()
        {
            try
            {
                if (grdview_rooms == null) return;
                string txtFilter = GetTextSearch();
                if (txtFilter == "")
                {
                    txtFilter = string.Empty;
                }
                grdview_rooms.Rows.Clear();
                //
                if (LogInInfor.listRooms != null && LogInInfor.listRooms.Count > 0)
                {
                    //
                    string currentHashString = string.Empty;
                    //current connection
                    if (LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.isConnected == true && LogInInfor.connectionInfosUsing.connectViaRoom == true && LogInInfor.connectionInfosUsing.roomObj != null)
                    {
                        // Storing the active room's hash lets the loop below skip that room, so it
                        // does not appear a second time.
                        currentHashString = LogInInfor.connectionInfosUsing.roomObj.hashString;
                        string[] row = new string[] { LogInInfor.connectionInfosUsing.roomObj.hashString, LogInInfor.connectionInfosUsing.roomObj.roomName };
                        grdview_rooms.Rows.Add(row);
                        // Index 0 is correct because Rows.Clear ran just before and this is the
                        // first row added.
                        grdview_rooms.Rows[0].Cells[1].Style.ForeColor = Color.Blue;
                    }
                    //
                    foreach (var obj in LogInInfor.listRooms)
                    {
                        // For example, a room with waiting_created 1, or one whose LAN status is
                        // not yet done, is hidden until a later reload sees it ready.
                        if (obj.waiting_created == 0 && obj.is_pending_vpn == 0 && obj.created_lan_status == (int)Constants.LAN_GROUND.done && obj.hashString != currentHashString)
                        {
                            if (txtFilter == string.Empty || (txtFilter != "" && obj.roomName.ToLower().Contains(txtFilter)))
                            {
                                string[] row = new string[] { obj.hashString, obj.roomName };
                                grdview_rooms.Rows.Add(row);
                            }
                        }
                    }
                    //
                    if (grdview_rooms.Height > grdview_rooms.Rows.GetRowsHeight(DataGridViewElementStates.Visible))
                    {
                        grdview_rooms.Columns[1].Width = grdview_rooms.Width - 30;
                    }
                    else
                    {
                        grdview_rooms.Columns[1].Width = grdview_rooms.Width - 48;
                    }

                    grdview_rooms.ClearSelection();
                }
            }
            catch (Exception e)
            {
                //
                Utils.writeLog(logger, 0, "Error while reloading the list of rooms");
            }
        }

        /// <summary>
        /// Recolours room rows after a connection change. The row whose hash matches
        /// preConnectedHashString goes back to MenuHighlight. The row of the given room turns blue
        /// when connected and MenuHighlight when not. If both hashes are the same, the second check
        /// runs last and sets the final colour.
        /// </summary>
        public void UpdateStatusLANByRoomObj(RoomEntity _roomObj, bool _isConnected)
        {
            //
            if (grdview_rooms != null && grdview_rooms.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in grdview_rooms.Rows)
                {
                    // Each row's Value is converted with ToString, so the method relies on every
                    // row having a hash in column 0, as the reload methods provide.
                    if (row.Cells[0].Value.ToString() == preConnectedHashString)
                    {
                        row.Cells[1].Style.ForeColor = SystemColors.MenuHighlight;
                    }
                    if (row.Cells[0].Value.ToString() == _roomObj.hashString)
                    {
                        if (_isConnected == true)
                        {
                            row.Cells[1].Style.ForeColor = Color.Blue;
                        }
                        else
                        {
                            row.Cells[1].Style.ForeColor = SystemColors.MenuHighlight;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the background of the rows whose code equals either the previous or the changed
        /// server code. The colour depends only on whether the changed code is the user's
        /// PrivateServerCode, so both rows get the same colour. For example, changing to the
        /// private server colours both the old and new rows gold.
        /// </summary>
        public void UpdateStatusMyserverByCode(string _preServerCode, string _changedServerCode)
        {
            //
            if (grdview_my_servers != null && grdview_my_servers.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in grdview_my_servers.Rows)
                {
                    if (row.Cells[0].Value.ToString() == _changedServerCode || row.Cells[0].Value.ToString() == _preServerCode)
                    {
                        if (_changedServerCode == LogInInfor.userSetting.PrivateServerCode)
                        {
                            // Column 0 is the hidden ServerCode column, so this colour is set on a
                            // cell that is not displayed.
                            row.Cells[0].Style.BackColor = Color.Gold;
                        }
                        else
                        {
                            row.Cells[0].Style.BackColor = SystemColors.Control;
                        }
                    }
                }
            }
        }

        private void SetForceColorCellGrv(DataGridViewCell _cell, Color _forceColor)
        {
            _cell.Style.ForeColor = _forceColor;
        }

        /// <summary>
        /// Paints the cell normally and then draws the image centred on it. For a 30x22 cell at
        /// left 100, top 50 with a 16x16 image: x = 100 + (30 - 16) / 2 = 107 and y = 50 + (22 -
        /// 16) / 2 = 53. Handled = true stops the grid from painting over the image.
        /// </summary>
        private void PaintGrvItem(DataGridViewCellPaintingEventArgs e, Bitmap image)
        {
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            int x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
            int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;
            e.Graphics.DrawImage(image, new Point(x, y));
            e.Handled = true;
        }

        /// <summary>
        /// While cells are painted, marks the user's private server in the my-servers grid. This
        /// happens only when a PrivateServerCode is set, and only for the DisplayName column. The
        /// matching row gets gold text through SetForceColorCellGrv; other rows get their
        /// background set back to the Control colour.
        /// </summary>
        private void Grdview_my_servers_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Header rows have index -1 and are skipped, because they have no server code to
                // compare.
                if (e.RowIndex < 0 || grdview_my_servers == null) { return; }
                //
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.PrivateServerCode != null && LogInInfor.userSetting.PrivateServerCode != string.Empty)
                {
                    if (e.ColumnIndex == grdview_my_servers.Columns["DisplayName"].Index)
                    {
                        //Reset change color
                        string firstCell = grdview_my_servers.Rows[e.RowIndex].Cells[0].Value.ToString();
                        //
                        if (firstCell == LogInInfor.userSetting.PrivateServerCode)
                        {
                            SetForceColorCellGrv(grdview_my_servers.Rows[e.RowIndex].Cells[1], Color.Gold);
                        }
                        else
                        {
                            grdview_my_servers.Rows[e.RowIndex].Cells[1].Style.BackColor = SystemColors.Control;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions during painting are logged and swallowed, so one bad row does not
                // stop the rest of the grid from being drawn.
                Utils.writeLog(logger, 0, "Error while click on gridview-myservers with: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles clicks on the recent-connections grid. Clicks outside the name and actions
        /// columns, or on the header, only clear the selection. The actions column opens the
        /// confirm panel for that entry with the kind "recents". The name column moves the map to
        /// the region's marker and, unless a connection is in progress, prepares a region
        /// connection and connects.
        /// </summary>
        private void Grdview_recent_conns_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Popups are closed before any other check, so any click on the grid dismisses
                // them.
                ClosePopupsIfVisiable();
                if (grdview_recent_conns == null) return;
                if (e.RowIndex < 0 || (e.ColumnIndex != 1 && e.ColumnIndex != 2))
                {
                    grdview_recent_conns.ClearSelection();
                    return;
                }
                //Clicked item
                if (e.ColumnIndex == 2)
                {
                    string typeCode = grdview_recent_conns.Rows[e.RowIndex].Cells[0].Value.ToString();
                    string typeName = grdview_recent_conns.Rows[e.RowIndex].Cells[1].Value.ToString();
                    //
                    grdview_recent_conns.ClearSelection();
                    ClosePopupsIfVisiable();
                    //
                    ReloadSelectedRecent(typeCode);
                    // The confirm panel gets the code, name and kind "recents", and is placed at
                    // the body board's x position, 72 pixels from the top.
                    pnConfirmConn.LoadCurrentData(this, typeCode, typeName, "recents");
                    pnConfirmConn.Location = new Point(pn_body_board.Location.X, 72);
                    pnConfirmConn.Show();
                }
                else if (e.ColumnIndex == 1)
                {
                    string regionCode = grdview_recent_conns.Rows[e.RowIndex].Cells[0].Value.ToString();
                    grdview_recent_conns.ClearSelection();
                    // When the region code has no marker, nothing further happens and no
                    // connection is attempted.
                    MarkerEntity markerObj = MapUtils.GetMarkerByRegionCode(regionCode);
                    if (markerObj != null)
                    {
                        //Move to then connect
                        MoveToMarkerEntity(markerObj);
                        //
                        if (isConnecting) { return; }
                        //
                        if (LogInInfor.connectionInfosTemp == null) { LogInInfor.connectionInfosTemp = new ConnectionInfors(); }
                        //
                        LogInInfor.connectionInfosTemp.connectViaRoom = false;
                        //
                        bool isHasData = APIConnection.SettingConnInforsByRegion(markerObj.regionEntity, Constants.exceptProtos, LogInInfor.userSetting.VpnProtocol);
                        //
                        if (isHasData == false)
                        {
                            //
                            string txtMsg = Utils.lg("msg_has_no_data");
                            string txtCapt = Utils.lg("");
                            string textTitle = markerObj.regionEntity.regionName + " " + txtMsg;
                            Utils.Popup(this, textTitle, txtCapt, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // connectViaRoom was set to false above, so the connection made from a
                            // recent entry is treated as a region connection.
                            EstablishNewConnection(false, false);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while click on gridview-recent with: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles clicks on the all-regions grid the same way as the recent grid. The actions
        /// column highlights the row and opens the confirm panel with the kind "regions". The name
        /// column moves the map and connects to the region unless a connection is in progress.
        /// Errors are logged and swallowed.
        /// </summary>
        private void Grdview_all_regions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                ClosePopupsIfVisiable();
                if (grdview_all_regions == null) return;
                if (e.RowIndex < 0 || (e.ColumnIndex != 1 && e.ColumnIndex != 2))
                {
                    grdview_all_regions.ClearSelection();
                    return;
                }
                //Clicked an item
                if (e.ColumnIndex == 2)
                {
                    string typeCode = grdview_all_regions.Rows[e.RowIndex].Cells[0].Value.ToString();
                    string typeName = grdview_all_regions.Rows[e.RowIndex].Cells[1].Value.ToString();
                    //
                    grdview_all_regions.ClearSelection();
                    ClosePopupsIfVisiable();
                    //
                    ReloadSelectedRegion(typeCode);
                    pnConfirmConn.LoadCurrentData(this, typeCode, typeName, "regions");
                    pnConfirmConn.Location = new Point(pn_body_board.Location.X, 72);
                    pnConfirmConn.Show();
                }
                else if (e.ColumnIndex == 1)
                {
                    string regionCode = grdview_all_regions.Rows[e.RowIndex].Cells[0].Value.ToString();
                    grdview_all_regions.ClearSelection();
                    // A region that has no marker on the map does nothing, so it cannot start a
                    // connection from the list.
                    MarkerEntity markerObj = MapUtils.GetMarkerByRegionCode(regionCode);


                    if (markerObj != null)
                    {
                        //Move to then connect
                        MoveToMarkerEntity(markerObj);
                        //
                        if (isConnecting) { return; }
                        //
                        if (LogInInfor.connectionInfosTemp == null) { LogInInfor.connectionInfosTemp = new ConnectionInfors(); }
                        //
                        LogInInfor.connectionInfosTemp.connectViaRoom = false;
                        //
                        bool isHasData = APIConnection.SettingConnInforsByRegion(markerObj.regionEntity, Constants.exceptProtos, LogInInfor.userSetting.VpnProtocol);
                        if (isHasData == false)
                        {
                            //
                            string txtMsg = Utils.lg("msg_has_no_data");
                            string txtCapt = Utils.lg("");
                            string textTitle = markerObj.regionEntity.regionName + " " + txtMsg;
                            Utils.Popup(this, textTitle, txtCapt, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // Same connection handoff as a map-marker click on this region.
                            EstablishNewConnection(false, false);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while click on gridview-regions with: " + ex.Message);
            }
        }

        /// <summary>
        /// Highlights the row whose hidden code equals the given region code, giving its name and
        /// actions cells the Info background, and resets all other rows to the Window background.
        /// The default empty code resets every row, which removes any highlight.
        /// </summary>
        public void ReloadSelectedRegion(string _regionCode = "")
        {
            //
            if (grdview_all_regions != null && grdview_all_regions.Rows.Count > 0)
            {
                //Reset change color
                foreach (DataGridViewRow row in grdview_all_regions.Rows)
                {
                    if (row.Cells[0] != null)
                    {
                        //
                        if (_regionCode != "" && row.Cells[0].Value.ToString() == _regionCode)
                        {
                            row.Cells[1].Style.BackColor = SystemColors.Info;
                            row.Cells[2].Style.BackColor = SystemColors.Info;
                        }
                        else
                        {
                            row.Cells[1].Style.BackColor = SystemColors.Window;
                            row.Cells[2].Style.BackColor = SystemColors.Window;
                        }
                    }
                }
            }
        }

        #endregion

    }
}
