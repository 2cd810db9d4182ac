/*
 * Handles the main form's user actions: refreshing interface texts, placing panels, opening room
 * creation, logging out, shutting down, filtering the dashboard from the search box, restoring the
 * VPN connection left by a previous session, and quick connect. Nearly all of it reads and writes
 * the static LogInInfor state, including connVPN, connectionInfosTemp, connectionInfosUsing,
 * userSetting and the remember-login ini, alongside form flags such as isConnecting and
 * isPermitSearch. Exit must run in order: ProcessUXSettingBeforeOut, tray shutdown, the background
 * teardown in ProcessBeforeExit, and only then CloseApp. Several paths start one-shot
 * System.Timers.Timer objects whose Elapsed handlers run on pool threads, and the session-restore
 * code can show popups through Invoke for that reason.
 */
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using QuavoVia.Core;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuavoVia
{
    public partial class FrmMain : Form
    {
        //--------[DE] Language for texts
        public void LoadLangText(bool isReload = false)
        {
            // With isReload false, only the dashboard tab texts and the connect button are set.
            // With isReload true, the search box, status label, room list, IP label and every
            // child panel are refreshed as well.
            Utils.writeLog(logger, 1, "Load lang text!");
            // Tab 1: Dashboard
            tab_regions.Text = Utils.lg("tab_all_regions");
            tab_my_servers.Text = Utils.lg("tab_private_ips");
            linklbl_quick_connect_mine.Text = Utils.lg("quick_conn_title");
            tab_rooms.Text = Utils.lg("tab_rooms_title");
            linklbl_join_room.Text = Utils.lg("link_join_rooms");
            linklbl_goto_rooms.Text = Utils.lg("link_goto_list");
            tab_recent_conns.Text = Utils.lg("tab_recent_access_title");
            // Region connection
            ChangeLangTextBtnConnect();
            // In the reload branch the search box is always reset to the placeholder text, so any
            // search typed before a language change is dropped.
            if (isReload)
            {
                Utils.writeLog(logger, 1, "With reload!");
                txb_search_location.Text = Utils.lg("p_holder_search");

                // Re-Status Conn
                ChangeLangStatusConn();

                // Rooms
                ReloadDataRoomsOnDashboard();
                // connVPN is created here if missing, as in ChangeLangTextBtnConnect, so the
                // isConnected read below never meets a null object.
                if (LogInInfor.connVPN == null)
                {
                    LogInInfor.connVPN = new ConnectionVPN();
                }
                if (LogInInfor.connVPN.isConnected)
                {
                    // While connected, the IP label is built from connectionInfosUsing; otherwise
                    // ShowRealIP runs. Both get false for the same flag that
                    // ProcessConnPreviousSession fills from isCheckInvoke.
                    SetTextForShowIPLabel(LogInInfor.connectionInfosUsing, false);

                }
                else
                {
                    ShowRealIP(false);
                }

                // Components child
                pnBeforeLogin.LoadLangText();
                pnLogin2FA.LoadLangText();

                panelLeftSett.LoadLangText();
                panelSettGeneral.LoadLangText();
                panelSettAccount.LoadLangText();
                panelSettConnection.LoadLangText();

                panelDetailRoom.LoadLangText();
                // panelListRoom and panelDevicesOnRoom are the only children that receive the
                // isReload flag; the others take no argument.
                panelListRoom.LoadLangText(isReload);
                panelJoinRoom.LoadLangText();
                panelCreateRoom.LoadLangText();
                panelDeleteRoom.LoadLangText();
                panelLeaveRoom.LoadLangText();
                panelChangePasswordRoom.LoadLangText();
                panelChangeNameRoom.LoadLangText();
                panelDevicesOnRoom.LoadLangText(isReload);
                pnConfirmConn.LoadLangText();
                panelRemoveDeviceOnRoom.LoadLangText();

                pnNotification.LoadLangText();
                pnServerOptions.LoadLangText();
                pnSendError.LoadLangText();

                // trayMenu may still be null at this point, so the tray is refreshed only when it
                // exists.
                if(trayMenu != null)
                {
                    trayMenu.LoadLangText();
                }
               
            }
            Utils.writeLog(logger, 1, "Done!");
        }
        public void ChangeLangStatusConn()
        {
            // key_lang_status holds the text key of the current status. By default the label shows
            // the Utils.lg text for that key. For the two connected keys, the room name or the
            // server location is appended. This requires connectionInfosUsing to be non-null
            // whenever one of those keys is set.
            Utils.writeLog(logger, 1, "Change status of connection!");
            string bindText = Utils.lg(key_lang_status);
            if (key_lang_status == "lbl_status_conn_connected_room")
            {
                if (LogInInfor.connectionInfosUsing.roomObj != null)
                {
                    bindText = Utils.lg("lbl_status_conn_connected_room") + " " + LogInInfor.connectionInfosUsing.roomObj.roomName;
                }
            }
            else
            if (key_lang_status == "lbl_status_conn_connected_vpn")
            {
                if (LogInInfor.connectionInfosUsing.serverObj != null)
                {
                    // Example: regionCode "DE" and serverCode "01" produce the connected-VPN text
                    // followed by " DE#01". If serverObj is null, only the plain text is shown.
                    bindText = Utils.lg("lbl_status_conn_connected_vpn") + " " + LogInInfor.connectionInfosUsing.serverObj.regionCode + "#" + LogInInfor.connectionInfosUsing.serverObj.serverCode;
                }

            }
            // Bind text
            lbl_status_connection.Text = bindText;

            Utils.writeLog(logger, 1, "Done!");
        }
        private void ChangeLangTextBtnConnect()
        {
            // The connect/disconnect text is set first. isConnecting then overrides it with the
            // cancel text. isCancelling changes the status label instead of the button, so it
            // stacks on whichever button text was chosen.
            if (LogInInfor.connVPN == null)
            {
                LogInInfor.connVPN = new ConnectionVPN();
            }
            if (LogInInfor.connVPN.isConnected)
            {
                btn_change_connection.Text = Utils.lg("status_connection_disconnect");
            }
            else
            if (!LogInInfor.connVPN.isConnected)
            {
                btn_change_connection.Text = Utils.lg("status_connection_connect");
            }
            if (this.isConnecting)
            {
                btn_change_connection.Text = Utils.lg("status_connection_cancel");
            }
            if (this.isCancelling)
            {
                SettingStatusLabelConn(Utils.lg("status_connection_cancelling"), "");
            }
        }
        //--------[DE] Language for texts
        /// <summary>
        /// Create point for location of panel notification
        /// </summary>
        /// <returns></returns>
        private Point CreatePointLocationPanel()
        {
            // Aligns the notification panel's right edge with pn_bottom's right edge at
            // pn_bottom's top. Example: pn_bottom width 800 and notification width 300 give X =
            // 500.
            return new Point(this.pn_bottom.Width - this.pnNotification.Width, this.pn_bottom.Location.Y);
        }
        public Point CreatePointSendErrorPanel()
        {
            // Centres the send-error panel in the client area using integer division. Example: a
            // 1000x600 client area and a 400x200 panel give (300, 200).
            return new Point(this.ClientSize.Width / 2 - pnSendError.Size.Width / 2, this.ClientSize.Height / 2 - this.pnSendError.Size.Height / 2);
        }
        /// <summary>
        /// Process for goto create room after user select option on 'pnServerOption'
        /// </summary>
        /// <param name="_serverCode"></param>
        public  void GotoCreateRoom(string _serverCode)
        {
            // The code is searched for only in LogInInfor.listMyServers. An unknown code leaves
            // the screen unchanged.
            ServerEntity selectedServer = EntityModels.Models.GetServerByCode(_serverCode, LogInInfor.listMyServers);
            if (selectedServer != null)
            {
                panelCreateRoom.LoadCurrentData(selectedServer);
                // The create-room form is filled before the left settings panel is shown with
                // "Room-create" active. The dashboard panels are then hidden and the back label is
                // shown.
                panelLeftSett.SetWhatIsActive("Room-create");
                panelLeftSett.Show();
                panelLeftSett.ShowAllComponent();
                this.ShowLblBack(true);
                this.pn_left_dashboard.Hide();
                this.pn_body_board.Hide();
            }
        }
        /// <summary>
        /// Process logged out the current and back to login form
        /// </summary>
        public void LoggedOut()
        {
            // The form stays disabled for the whole logout and is enabled again at the end even
            // after a logged exception, because the catch does not return.
            this.Enabled = false;
            SetHasJustLoggedOut(true);
            SetIsProcessingLogout(true);
            try
            {
                // InternetKill is read before Utils.ReleaseLogInInfors runs, so the screen chosen
                // at the end uses the setting as it stood when logout began.
                bool isKillOrNot = LogInInfor.userSetting != null && LogInInfor.userSetting.InternetKill == 1;
                // Process before logged out
                Utils.UserSuccessfullyAuthenticated = false;
                Utils.User2FACodeAuthenticated = false;
                LogInInfor.isCompleteLoadingDatas = false;

                ShowWarningConnError(false);

                // Release data
                Utils.ReleaseLogInInfors();

                // A one-shot 100 ms timer (AutoReset false) runs OnTimedEventLogout on a
                // thread-pool thread. The rest of this method does not wait for it.
                this.threadProcessLogout = new System.Timers.Timer(100);
                this.threadProcessLogout.AutoReset = false;
                this.threadProcessLogout.Elapsed += OnTimedEventLogout;
                this.threadProcessLogout.Start();

                // Reset on logged out on RoomLists
                panelListRoom.ResetOnLogout();

                // Setting form for state logout
                if (isKillOrNot)
                {
                    // With InternetKill equal to 1 the form goes to the pre-login state; otherwise
                    // it goes to the login state with true.
                    SettingsBeforeLogin();
                }
                else
                {
                    SettingsLogin(true);
                }
            }
            catch (Exception e)
            {
                Utils.writeLog(logger, 0, "Error while logging out with: " + e.Message);
            }

            this.Enabled = true;
        }

        /// <summary>
        /// Process when close app via PnTray
        /// </summary>
        private Task<bool> ProcessBeforeExit(bool requireDisconnect)
        {
            // The returned task completes through this TaskCompletionSource rather than through
            // Task.Run itself. Because the catch swallows every exception, SetResult(true) is
            // reached on every path, so an awaiting caller always resumes with true.
            TaskCompletionSource<bool> taskExit = new TaskCompletionSource<bool>();
            // Run in background
            Task.Run(async () =>
            {
                // Disconnect work runs only when requireDisconnect is true and
                // BaseUtils.IsInternetAvailable succeeds for the check address. Otherwise only the
                // adapter and timer steps below can run.
                try
                {
                    // Kill connection VPN if user connected
                    if (requireDisconnect && BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
                    {
                        // Kill connection VPN
                        bool isKilled = false;
                        // The image name passed to KillConnByIM depends on the protocol: "wg-udp",
                        // compared in lower case, selects wgImageName, and any other value selects
                        // ovpnImageName. vpnProtocol must be non-null here.
                        string adapterName = Constants.ovpnImageName;
                        if (LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                        {
                            adapterName = Constants.wgImageName;
                        }
                        isKilled = LogInInfor.connVPN.KillConnByIM(adapterName);
                        // Remove adapter for case wg using tapctl
                        if (LogInInfor.osVersion != "10" && LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                        {
                            // When the OS version is not "10" and the protocol is WireGuard, the
                            // adapter is also removed through tapctl. The executable path is
                            // wrapped in quotes, e.g. C:\App becomes "C:\App\<tapctl file>", so
                            // folders containing spaces stay one argument.
                            string exeFullPathFileName = "\"" + Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                            LogInInfor.netAdapter.DeleteAdapterByTapctl(exeFullPathFileName, Constants.adaptWGvpnName);
                        }

                        if (LogInInfor.rememberLoginIni == null)
                        {
                            // The remember-login ini is created lazily from the app folder path
                            // and the crypto password, as in ProcessConnPreviousSession.
                            LogInInfor.rememberLoginIni = new RememberUserIni(Utils.currentRealPath + "\\" + Constants.userRememberLoginFile, Constants.passwordCrypto);
                        }
                        // Storing IS_CONNECTED = 0 makes ProcessConnPreviousSession return early
                        // at the next start instead of trying to restore this connection.
                        LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                        // Dissmiss connected by connection info in used to api
                        APIConnectionBase.PostDisconnectedStatus(LogInInfor.connectionInfosUsing);
                        // Waits 300 ms after posting the disconnected status, before the adapter
                        // and timer cleanup.
                        await Task.Delay(300).ConfigureAwait(false);
                    }

                    // Process recovery adapters before exit
                    if (LogInInfor.userSetting != null && LogInInfor.userSetting.InternetKill == 1 && LogInInfor.statusAdapters && requireDisconnect)
                    {
                        // Runs only when InternetKill is 1, statusAdapters is set and a disconnect
                        // was requested. statusAdapters is cleared afterwards so this step does
                        // not repeat.
                        LogInInfor.netAdapter.DisableAllAdapters();
                        LogInInfor.statusAdapters = false;
                    }
                    // Release data for timers in use
                    ReleaseTimers();
                    // A final 100 ms delay follows ReleaseTimers before the task is signalled.
                    await Task.Delay(100).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, 0, "Error on while processing before exit with: " + ex.Message);
                }
                taskExit.SetResult(true);
            }).ConfigureAwait(false);
            // Returns at once; the Task.Run work is not awaited here, and completion is signalled
            // only through taskExit.
            return taskExit.Task;
        }
        /// <summary>
        /// Close app
        /// </summary>
        public void CloseApp()
        {
            // Close is followed by base.Dispose on the same form.
            this.Close();
            base.Dispose();
        }
        /// <summary>
        /// Process for save UX setting by after exit!
        /// </summary>
        public void ProcessUXSettingBeforeOut()
        {
            // Setting current value
            LogInInfor.UXSettingIni.UpdateBySectionKey("STATUS", "IS_SAVE", "1");
            // IS_SAVE = 1 and the current scale are written before the form, room list and devices
            // panel save their own settings. LogInInfor.UXSettingIni must already exist.
            LogInInfor.UXSettingIni.UpdateBySectionKey("STATUS", "SCALE", GetCurrentScale().ToString());
            // UX settings
            this.SaveUXSettings();
            this.panelListRoom.SaveUXSettings();
            this.panelDevicesOnRoom.SaveUXSettings();
        }
        /// <summary>
        /// Exited app process when user click exit on PnTray
        /// </summary>
        public async void ExitedApp(bool requireDisconnect)
        {
            // UX settings are saved and the tray is stopped before the teardown. CloseApp runs
            // only after ProcessBeforeExit has finished. Because the method is async void, callers
            // cannot await it; exceptions raised before or after the await are logged by the catch
            // below.
            try
            {
                // Support save UX setting for next time using
                this.ProcessUXSettingBeforeOut();
                trayMenu.StopTimer();
                trayMenu.CloseTray();
                // Process before exit
                bool done = await ProcessBeforeExit(requireDisconnect);
                CloseApp();
            }
            catch (Exception e)
            {
                Utils.writeLog(logger, 0, "Error on while exitting with: " + e.Message);
            }
        }
        /// <summary>
        /// Get text in textbox
        /// </summary>
        /// <returns></returns>
        private string GetTextSearch()
        {
            // Both the typed text and the placeholder are trimmed and lowered, and every
            // occurrence of the placeholder is removed. Example: placeholder "Search" and box text
            // " Search " give "", so the placeholder never acts as a search term.
            string placeHolderSearch = Utils.lg("p_holder_search");
            string txtSearch = this.txb_search_location.Text.Trim().ToLower();
            txtSearch = txtSearch.Replace(placeHolderSearch.Trim().ToLower(), "");
            return txtSearch;
        }
        /// <summary>
        /// Focus textbox, focus first to clear data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FocusTxbSearch(object sender, EventArgs e)
        {
            // Open popups are closed first. The box is cleared only when it exactly matches the
            // placeholder. isPermitSearch is set to false so the TextChanged raised by Clear does
            // not start a search.
            ClosePopupsIfVisiable();
            string placeHolderSearch = Utils.lg("p_holder_search");
            if (txb_search_location.Text == placeHolderSearch)
            {
                txb_search_location.Clear();
                this.isPermitSearch = false;
            }
        }
        /// <summary>
        /// Func dummy for tabcontrol can show 2 components
        /// </summary>
        /// <param name="txtSearch"></param>
        private void SearchByText(string txtSearch)
        {
            // Each tab control has one selected tab, so at most one reload runs per control: rooms
            // or recent connections, and regions or my servers. Any exception is logged and not
            // rethrown.
            try
            {
                // Dashboards =================================
                //#tab_rooms
                if (this.tabs_rooms_recent_conns.SelectedTab == tabs_rooms_recent_conns.TabPages["tab_rooms"])
                {
                    // Search rooms
                    ReloadDataRoomsOnDashboard();
                }
                //#tab_recent_access
                if (this.tabs_rooms_recent_conns.SelectedTab == tabs_rooms_recent_conns.TabPages["tab_recent_conns"])
                {
                    // Search recent connections
                    ReloadRecentConns();
                }
                //#tab_all_regions
                if (this.tabs_regions_servers.SelectedTab == tabs_regions_servers.TabPages["tab_regions"])
                {
                    // Search regions
                    ReloadRegions();
                }
                //#tab_private_ips
                if (this.tabs_regions_servers.SelectedTab == tabs_regions_servers.TabPages["tab_my_servers"])
                {
                    // Search my servers
                    ReloadMyServers();
                }
            }
            catch (Exception e)
            {
                Utils.writeLog(logger, 0, "Error on while searching by text on dashboard with: " + e.Message);
            }
        }
        /// <summary>
        /// Lostfocus textbox, if not typing, force display default text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LostForcusTxtSearch(object sender, EventArgs e)
        {
            // When the placeholder is restored while isPermitSearch is still true from an earlier
            // key press, TextChanged fires and GetTextSearch turns the placeholder into "", so the
            // search runs with empty text.
            if (string.IsNullOrWhiteSpace(txb_search_location.Text))
                txb_search_location.Text = Utils.lg(key: "p_holder_search");
        }
        /// <summary>
        /// Key down for textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txb_search_location_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+F toggles LogInInfor.debugMode. Every key press, including this one, sets
            // isPermitSearch, so only text changes that follow typing trigger a search.
            if (e.KeyCode == Keys.F & e.Modifiers == (Keys.Alt))
            {
                if (LogInInfor.debugMode)
                {
                    LogInInfor.debugMode = false;
                }
                else
                {
                    LogInInfor.debugMode = true;
                }
            }
            this.isPermitSearch = true;
        }
        /// <summary>
        /// Text changed in textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txb_search_location_TextChanged(object sender, EventArgs e)
        {
            // Programmatic changes made while isPermitSearch is false, such as the Clear on focus,
            // do not search.
            if (this.isPermitSearch)
            {
                // Search content updated
                SearchByText(GetTextSearch());
            }
        }
        /// <summary>
        /// Process the connection previous session
        /// </summary>
        private void ProcessConnPreviousSession(bool isCheckInvoke)
        {
            // Restores the connection recorded by the previous session. It reads IS_CONNECTED and
            // PROCESS_ID, checks the owning user and, for rooms, the room status on the server,
            // then reuses a running VPN process or starts a new connection. isCheckInvoke true
            // means popups and label changes go through Invoke when the method runs off the UI
            // thread; with false they are called directly.
            try
            {
                int isConnected = 0;
                if (LogInInfor.rememberLoginIni == null)
                {
                    LogInInfor.rememberLoginIni = new RememberUserIni(Utils.currentRealPath + "\\" + Constants.userRememberLoginFile, Constants.passwordCrypto);
                }
                string outString = LogInInfor.rememberLoginIni.GetIniByKey("PROCESSCONN", "IS_CONNECTED");
                // A missing, empty or unparseable value leaves isConnected at 0. Example: "1"
                // continues the restore, while "abc" or "" ends it here.
                if (outString != null && outString != "" && outString != string.Empty)
                {
                    int.TryParse(outString, out isConnected);
                }
                // LogInInfor.connVPN is not created in this method, so it must already exist
                // before this point.
                if (isConnected == 0)
                {
                    // Setting status connection to view
                    LogInInfor.connVPN.isConnected = false;
                    // Completed
                    return;
                }
                // processId stays 0 when PROCESS_ID is missing or unparseable. It is only used for
                // the process check further below.
                int processId = 0;
                string outString2 = LogInInfor.rememberLoginIni.GetIniByKey("PROCESSCONN", "PROCESS_ID");
                if (outString2 != null && outString2 != "" && outString2 != string.Empty)
                {
                    int.TryParse(outString2, out processId);
                }
                // Setting text for status
                if (this.InvokeRequired && isCheckInvoke)
                {
                    // Control.Invoke blocks until the UI thread has set the restoring status and
                    // the cancel text on the button.
                    this.Invoke(new MethodInvoker(delegate
                    {
                        SettingStatusLabelConn(Utils.lg("lbl_status_conn_restoring_previous"), "lbl_status_conn_restoring_previous");
                        // Change text of button connection to cancel
                        SettingBtnConnect(Utils.lg("status_connection_cancel"));
                    }));
                }
                else
                {
                    // Reached on the UI thread, or whenever isCheckInvoke is false.
                    SettingStatusLabelConn(Utils.lg("lbl_status_conn_restoring_previous"), "lbl_status_conn_restoring_previous");
                    // Change text of button connection to cancel
                    SettingBtnConnect(Utils.lg("status_connection_cancel"));
                }
                // Set variables connection previous
                Dictionary<string, string> dictConn = LogInInfor.rememberLoginIni.GetLastConnectionsPreviousSession();
                // Without stored connection data the user is warned and the method ends.
                // IS_CONNECTED is left unchanged in the ini.
                if (dictConn == null)
                {
                    // Notice fail
                    if (this.InvokeRequired && isCheckInvoke)
                    {
                        this.Invoke(new MethodInvoker(delegate {
                            Utils.Popup(this, Utils.lg("msg_previous_conn_lost_data"), Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }));
                    }
                    else // From anothers shown it
                    {
                        Utils.Popup(this, Utils.lg("msg_previous_conn_lost_data"), Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Setting status connection to view
                    LogInInfor.connVPN.isConnected = false;
                    // Completed
                    return;
                }
                // Set connection info from previous session
                LogInInfor.connectionInfosTemp = Utils.ConvertDictionaryToConnectionInfors(dictConn);
                // The restored data is marked not connected before it is applied. The kill steps
                // below read vpnProtocol from connectionInfosUsing after this call.
                LogInInfor.connectionInfosTemp.isConnected = false;
                Utils.ApplyConnectionInforsTempToUse();
                // Check current data exits ? - for room
                int statusCheckRoom = 0;
                // For user not the same with the current
                if (dictConn.ContainsKey("USER_EMAIL") && dictConn["USER_EMAIL"] != LogInInfor.userLogin.userEmail)
                {
                    // Runs when the stored USER_EMAIL differs from the logged-in user; a missing
                    // key counts as the same user. The old VPN is killed, IS_CONNECTED is reset, a
                    // disconnect post is scheduled and a warning ends the method.
                    bool isKilled = false;
                    string adapterName = Constants.ovpnImageName;
                    if (LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                    {
                        adapterName = Constants.wgImageName;
                    }
                    isKilled = LogInInfor.connVPN.KillConnByIM(adapterName);
                    // Remove adapter for case wg using tapctl
                    if (LogInInfor.osVersion != "10" && LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                    {
                        string exeFullPathFileName = "\"" + Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                        LogInInfor.netAdapter.DeleteAdapterByTapctl(exeFullPathFileName, Constants.adaptWGvpnName);
                    }

                    // The disconnect post follows the same sequence used in this method's other
                    // abort paths. The retry count is reset to 0, IsPostingDisConn is set, and a
                    // one-shot timer at timeIntervalForWaitingPostStatusConn hands control to
                    // OnTimedEventPostDisconnect.
                    LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                    // Setting status connection to view
                    LogInInfor.connVPN.isConnected = false;
                    // Set thread for post status for disconnect
                    this.CurrentRetryPostDisConn = 0;
                    this.IsPostingDisConn = true;
                    this.threadPostDisConnect = new System.Timers.Timer(Constants.timeIntervalForWaitingPostStatusConn);
                    this.threadPostDisConnect.AutoReset = false;
                    this.threadPostDisConnect.Elapsed += OnTimedEventPostDisconnect;
                    this.threadPostDisConnect.Start();
                    if (this.InvokeRequired && isCheckInvoke)
                    {
                        this.Invoke(new MethodInvoker(delegate {
                            Utils.Popup(this, Utils.lg("msg_previous_disconn_other_user"), Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }));
                    }
                    else // From anothers shown it
                    {
                        Utils.Popup(this, Utils.lg("msg_previous_disconn_other_user"), Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Setting status connection to view
                    LogInInfor.connVPN.isConnected = false;
                    // Completed
                    return;
                }
                // The server room check applies only to restored room connections with a roomObj.
                // Server connections skip straight to the process check.
                string txtContentCheck = string.Empty;
                if (LogInInfor.connectionInfosTemp.connectViaRoom && LogInInfor.connectionInfosTemp.roomObj != null)
                {
                    // The request carries the user's credentials, device MAC, client id and room
                    // hash. The room password is added only when the room requires one.
                    TempEntity data = new TempEntity();
                    data.userEmail = LogInInfor.userLogin.userEmail;
                    data.userPassword = LogInInfor.userLogin.userPassoword;
                    data.hashString = LogInInfor.connectionInfosTemp.roomObj.hashString;
                    data.isOnline = 1;
                    data.macAddressDevice = LogInInfor.userLogin.macAddressDevice;
                    data.clientId = LogInInfor.connectionInfosTemp.clientId;
                    data.roomName = LogInInfor.connectionInfosTemp.roomObj.roomName;
                    // For required password!
                    if (LogInInfor.connectionInfosTemp.roomObj.isRequiredPassword == 1)
                    {
                        data.isRequiredPassword = 1;
                        data.roomPassword = LogInInfor.connectionInfosTemp.roomObj.roomPassword;
                    }
                    // Check user has permission on room
                    Dictionary<string, string> resultData = APIConnectionBase.PostData(null, null, data, null, Constants.checkStatusRoomLink, false, "");
                    // A transport error or a missing response body sets the failure text but
                    // leaves statusCheckRoom at 0. The kill block below is then skipped, and the
                    // flow goes on to the process check.
                    if (resultData.ContainsKey("error_content") || !resultData.ContainsKey("jsonResponseString"))
                    {
                        txtContentCheck = Utils.lg("msg_previous_failed");
                    }
                    else
                    {
                        // Process convert response data
                        string jsonResponse = resultData["jsonResponseString"];
                        // JObject.Parse throws on malformed JSON. The outer catch then logs the
                        // error and marks the VPN not connected.
                        JObject jsonObject = JObject.Parse(jsonResponse);
                        if (jsonObject.ContainsKey("error_server"))
                        {
                            // Notice fail
                            txtContentCheck = Utils.lg("msg_previous_failed");
                        }
                        else
                        {
                            // Check current data
                            statusCheckRoom = jsonObject.ContainsKey("status_lan") ? (int)jsonObject["status_lan"] : 0;
                            // status_lan values 1 to 6 each build a message that ends with the
                            // common append text. Example: status 3 for room "Alpha" gives "Alpha
                            // <deleted-room text>.\n<append text>". Any other value leaves the
                            // text empty.
                            if (statusCheckRoom == 1)
                            {
                                txtContentCheck = Utils.lg("msg_user_not_valid") + ".\n" + Utils.lg("msg_required_disconn_append_pre");
                            }
                            else if (statusCheckRoom == 2)
                            {
                                txtContentCheck = Utils.lg("msg_required_device_removed_by") + " " + LogInInfor.connectionInfosTemp.roomObj.roomName + ".\n" + Utils.lg("msg_required_disconn_append_pre");
                            }
                            else if (statusCheckRoom == 3)
                            {
                                txtContentCheck = LogInInfor.connectionInfosTemp.roomObj.roomName + " " + Utils.lg("msg_required_disconn_by_delete_room1") + ".\n" + Utils.lg("msg_required_disconn_append_pre");
                            }
                            else if (statusCheckRoom == 4)
                            {
                                txtContentCheck = Utils.lg("msg_required_disconn_by_leave_room1") + " " + LogInInfor.connectionInfosTemp.roomObj.roomName + ".\n" + Utils.lg("msg_required_disconn_append_pre");
                            }
                            else if (statusCheckRoom == 5)
                            {
                                txtContentCheck = Utils.lg("msg_manager_notvalid") + " (" + LogInInfor.connectionInfosTemp.roomObj.roomName + ").\n" + Utils.lg("msg_required_disconn_append_pre");
                            }
                            else if (statusCheckRoom == 6)
                            {
                                txtContentCheck = LogInInfor.connectionInfosTemp.roomObj.roomName + " " + Utils.lg("msg_required_disconn_by_changeserver_room1") + ".\n" + Utils.lg("msg_required_disconn_append_pre");
                            }
                        }
                        // check update name of room ?
                        int cNr = jsonObject.ContainsKey("changed_name") ? (int)jsonObject["changed_name"] : 0;
                        // The rename check runs even when error_server was returned. If new_name
                        // is absent, the name falls back to connectionInfosUsing's room name.
                        if (cNr != 0)
                        {
                            // Get new name
                            string newR = jsonObject.ContainsKey("new_name") ? (string)jsonObject["new_name"] : LogInInfor.connectionInfosUsing.roomObj.roomName;
                            LogInInfor.connectionInfosTemp.roomObj.roomName = newR;
                        }
                    }
                }
                // The kill sequence needs both a non-zero status and a message, so a non-zero
                // status outside 1 to 6 does not trigger it.
                if (statusCheckRoom != 0 && txtContentCheck != null && txtContentCheck != string.Empty)
                {
                    bool isKilled = false;
                    string adapterName = Constants.ovpnImageName;
                    if (LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                    {
                        adapterName = Constants.wgImageName;
                    }
                    isKilled = LogInInfor.connVPN.KillConnByIM(adapterName);
                    // Remove adapter for case wg using tapctl
                    if (LogInInfor.osVersion != "10" && LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                    {
                        string exeFullPathFileName = "\"" + Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                        LogInInfor.netAdapter.DeleteAdapterByTapctl(exeFullPathFileName, Constants.adaptWGvpnName);
                    }
                    LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                    // Setting status connection to view
                    LogInInfor.connVPN.isConnected = false;
                    // Set thread for post status for disconnect
                    this.CurrentRetryPostDisConn = 0;
                    this.IsPostingDisConn = true;
                    this.threadPostDisConnect = new System.Timers.Timer(Constants.timeIntervalForWaitingPostStatusConn);
                    this.threadPostDisConnect.AutoReset = false;
                    this.threadPostDisConnect.Elapsed += OnTimedEventPostDisconnect;
                    this.threadPostDisConnect.Start();
                    // ELSE not shown notify-fail
                    if (statusCheckRoom != 2 && statusCheckRoom != 0) // device removed
                    {
                        // Statuses other than 2 show the message and end the method. For status 2
                        // no popup is shown, and the flow continues to the process check with
                        // IS_CONNECTED already 0 and the disconnect timer already started.
                        if (this.InvokeRequired && isCheckInvoke)
                        {
                            this.Invoke(new MethodInvoker(delegate {
                                Utils.Popup(this, txtContentCheck, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }));
                        }
                        else // From anothers shown it
                        {
                            Utils.Popup(this, txtContentCheck, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // Setting status connection to view
                        LogInInfor.connVPN.isConnected = false;
                        // Completed
                        return;
                    }

                }
                bool isProcessExitsYet = false;
                // The process check is skipped when processId is 0 or below, and the process then
                // counts as gone.
                if (processId > 0)
                {
                    isProcessExitsYet = LogInInfor.connVPN.CheckExistsProcessById(processId);
                }
                if (!isProcessExitsYet)
                {
                    // With no running process, the stored state is reset and a disconnect is
                    // posted. The else branch below then starts a fresh connection.
                    LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                    // Setting status connection to view
                    LogInInfor.connVPN.isConnected = false;
                    // Set thread for post status for disconnect
                    this.CurrentRetryPostDisConn = 0;
                    this.IsPostingDisConn = true;
                    this.threadPostDisConnect = new System.Timers.Timer(Constants.timeIntervalForWaitingPostStatusConn);
                    this.threadPostDisConnect.AutoReset = false;
                    this.threadPostDisConnect.Elapsed += OnTimedEventPostDisconnect;
                    this.threadPostDisConnect.Start();
                }
                if (isProcessExitsYet) // -> true
                {
                    Utils.writeLog(logger, 1, "Còn tiến trình");
                    // Get ip vpn
                    bool isResultGet = false;
                    int timesRetry = 0;
                    // Each attempt sleeps 500 ms on the calling thread before asking for the VPN
                    // IPs. The loop allows timesRetryGetVpnIp + 1 attempts. Example: a limit of 3
                    // gives up to 4 attempts and at least 2000 ms of waiting.
                    do
                    {
                        Thread.Sleep(500);
                        isResultGet = GetIPsWhenConnectedVPN(LogInInfor.connectionInfosUsing);
                        timesRetry += 1;
                    } while (timesRetry <= Constants.timesRetryGetVpnIp && !isResultGet);
                    if (!isResultGet)
                    {
                        // Kill previous connection
                        bool isKilled = false;
                        // When no IP was obtained, the running process is killed, IS_CONNECTED is
                        // reset, the failure is posted and a disconnect is scheduled, followed by
                        // an error popup.
                        string adapterName = Constants.ovpnImageName;
                        if (LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                        {
                            adapterName = Constants.wgImageName;
                        }
                        isKilled = LogInInfor.connVPN.KillConnByIM(adapterName);
                        // Remove adapter for case wg using tapctl
                        if (LogInInfor.osVersion != "10" && LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                        {
                            string exeFullPathFileName = "\"" + Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                            LogInInfor.netAdapter.DeleteAdapterByTapctl(exeFullPathFileName, Constants.adaptWGvpnName);
                        }
                        LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                        // Post status connection Failed
                        ProcessConnectionFailed(LogInInfor.connectionInfosUsing);
                        // Thread on loop for check my ip
                        this.CurrentRetryPostDisConn = 0;
                        this.IsPostingDisConn = true;
                        this.threadPostDisConnect = new System.Timers.Timer(Constants.timeIntervalForWaitingPostStatusConn);
                        this.threadPostDisConnect.AutoReset = false;
                        this.threadPostDisConnect.Elapsed += OnTimedEventPostDisconnect;
                        this.threadPostDisConnect.Start();
                        // Notice fail
                        if (this.InvokeRequired && isCheckInvoke)
                        {
                            this.Invoke(new MethodInvoker(delegate {
                                Utils.Popup(this, Utils.lg("msg_conn_failed"), Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }));
                        }
                        else // From anothers with open-private not shown anything
                        {
                            Utils.Popup(this, Utils.lg("msg_conn_failed"), Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        LogInInfor.connVPN.isConnected = false;
                        // Completed
                        return;
                    }
                    // Both the connection info and connVPN are marked connected before the IP
                    // label, status view and room lists are refreshed.
                    LogInInfor.connectionInfosUsing.isConnected = true;
                    // Setting status connection to view
                    LogInInfor.connVPN.isConnected = true;
                    // Focus and update ip on button & activiy form display
                    SetTextForShowIPLabel(LogInInfor.connectionInfosUsing, isCheckInvoke);
                    // Update status conn
                    UpdateStatusConnectionToView(LogInInfor.connVPN.isConnected, isCheckInvoke);
                    // Reload recent connections
                    LoadAllRooms(true, true, true);
                }
                else
                {
                    // Fresh connection path, taken when the recorded process no longer exists.
                    Utils.writeLog(logger, 1, "Khôi phục kế nối session trước đó: khởi tạo kết nối mới");
                    // Establish new connection
                    EstablishNewConnection(false, isCheckInvoke);
                }
            }
            catch (Exception e)
            {
                // Any exception ends the restore with the VPN shown as not connected.
                Utils.writeLog(logger, 0, "Error on while processing connection the previous session with: " + e.Message);
                // Setting status connection to view
                LogInInfor.connVPN.isConnected = false;
            }
        }
        /// <summary>
        /// Click use option quick connection in form list servers
        /// </summary>
        public void ProcessQuickConnect()
        {
            try
            {
                // Quick connect is ignored while a connection attempt is already running.
                if (this.isConnecting)
                {
                    return;
                }
                string protoFromSetting = null;
                ServerEntity serverLocating = null;
                // Get vpn protocol from setting
                if (LogInInfor.userSetting != null)
                {
                    // protoFromSetting stays null when there are no user settings.
                    protoFromSetting = LogInInfor.userSetting.VpnProtocol;
                }
                // Get nearest with location server
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.ServerCode != "" && LogInInfor.userSetting.ServerCode != string.Empty)
                {
                    // A server code that is set but not found in listServersForConnect yields
                    // null, which falls back to choosing the best server below.
                    serverLocating = EntityModels.Models.GetServerByCode(LogInInfor.userSetting.ServerCode, LogInInfor.listServersForConnect);
                }
                if (LogInInfor.connectionInfosTemp == null)
                {
                    // connectViaRoom is cleared so the prepared connection is treated as a server
                    // connection, not a room one.
                    LogInInfor.connectionInfosTemp = new ConnectionInfors();
                }
                LogInInfor.connectionInfosTemp.connectViaRoom = false;
                bool isGetResult = false;
                if (serverLocating == null)
                {
                    // Both helpers return false when no connection info could be prepared, and the
                    // user then sees the no-data error.
                    isGetResult = APIConnection.SettingConnInforsBest(LogInInfor.listServersForConnect, LogInInfor.listVpnServers, Constants.exceptProtos, protoFromSetting);
                }
                else
                {
                    isGetResult = APIConnection.SettingConnInforsByServer(serverLocating, LogInInfor.listVpnServers, Constants.exceptProtos, protoFromSetting);
                }
                if (!isGetResult)
                {
                    // Error has no data?
                    string txtMsg = Utils.lg("msg_has_no_data");
                    string titleMsg = Utils.lg("");
                    Utils.Popup(this, txtMsg, titleMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // MOVING MAP TO SERVER
                    if (LogInInfor.connectionInfosTemp.serverObj != null)
                    {
                        // The map moves to the chosen server's region marker only when serverObj
                        // is set and a marker exists. EstablishNewConnection(true) then starts the
                        // connection.
                        MarkerEntity selectedMarkerEntity = MapUtils.GetMarkerByRegionCode(LogInInfor.connectionInfosTemp.serverObj.regionCode);
                        if (selectedMarkerEntity != null)
                        {
                            MoveToMarkerEntity(selectedMarkerEntity);
                        }
                    }
                    // Process connection by choiced server or locations;
                    EstablishNewConnection(true);
                }
            }
            catch (Exception e)
            {
                // Error has no data?
                string txtMsg = Utils.lg("msg_has_no_data");
                string titleMsg = Utils.lg("");
                // Errors show the same no-data popup, going through Invoke when off the UI thread,
                // and are logged.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate {
                        Utils.Popup(this, txtMsg, titleMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                else // From anothers
                {
                    Utils.Popup(this, txtMsg, titleMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Utils.writeLog(logger, 0, "Error while process quick-connect with: " + e.Message);
            }
        }
    }
}
