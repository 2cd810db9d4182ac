using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using QuavoVia.Popups;
using QuavoVia.Properties;
using QuavoVia.UserControls;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace QuavoVia
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Win32 call used only by evnt_EventSignalled, after Show, to ask that this window be
        /// brought to the foreground.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern Boolean SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// WinINet query of the system's connection state; IsInternetAvailable reads only its bool
        /// result and discards the flags written through lpdwFlags. A true result means Windows
        /// reports some connection, not that any server answers.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(ref InternetConnectionState_e lpdwFlags, int dwReserved);

        /// <summary>
        /// Bit flags matching the values the WinINet call may combine in lpdwFlags; a configured
        /// LAN connection, for instance, would come back as 0x2 | 0x40 = 0x42.
        /// </summary>
        [Flags]
        private enum InternetConnectionState_e : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }

        public EventSignalledHandler eventSignalled;
        /// <summary>
        /// Tray context menu window; created on a right click of the tray icon when missing or
        /// disposed, refilled through ReloadDatas before each show and after room refreshes, and
        /// torn down through DestroyTray during exit.
        /// </summary>
        public TrayMenu frmTrayMenu;
        public BoxSendError boxSendError;
        public BoxChangeName boxChangeName;
        public BoxChangeNameInRoom boxChangeNameInRoom;
        public BoxNotifications boxNotification;
        public BoxChangePassword boxChangePassword;
        public BoxConfirmClearPassword boxConfirmClearPassword;
        public BoxJoinLAN boxJoinLan;
        public BoxSelectServer boxSelectServer;
        public BoxConfirmLeave boxConfirmLeave;
        public BoxConfirmDelete boxConfirmDelete;
        public BoxConfirmActionRequest boxConfirmRequest;
        public BoxConfirmRemoveDevice boxConfirmRemoveDevice;
        public BoxConfirmUser boxConfirmUser;
        public BoxConfirmUserMore boxConfirmUserMore;
        public BoxConfirmLogout boxConfirmLogout;
        public BoxConfirmExit boxConfirmExit;
        public BoxConfirmUpdate boxConfirmUpdate;
        public BoxRightLogin boxRightLogin;
        public BoxLogin boxLogin;
        public BoxLogin2FA boxLogin2FA;
        public BoxMainMenu boxMainMenu;
        public BoxLeftDashboard boxLeftDashboard;
        public BoxRightDashboard boxRightDashboard;
        /// <summary>
        /// Owner of the live connection: its connectionInfosUsing (isConnected, connectViaRoom,
        /// serverObj, roomObj) and its IsBusy flag are read by the network handlers, the status
        /// check and each retry loop in this class before they act.
        /// </summary>
        public BoxConnection boxConnection;
        public BoxMenuSetting boxMenuSetting;
        public BoxGeneralSetting boxGeneralSetting;
        public BoxRoomSetting boxRoomSetting;
        public BoxDevicesOnRoom boxDevicesOnRoom;
        public BoxUsersOnRoom boxUsersOnRoom;
        public BoxRequestApproveOnRoom boxRequestApproveOnRoom;
        public BoxConnectionSetting boxConnectionSetting;
        public BoxAccountSetting boxAccountSetting;
        public BoxCreateRoom boxCreateRoom;
        public BoxDetailRoom boxDetailRoom;
        public BoxServersInRegion boxServerInRegion;

        //widnows states
        private String mode = "DashBoard";

        /// <summary>
        /// Shared by the title-bar and logo mouse handlers; StartPoint is where the button went
        /// down, in the coordinates of the control pressed, so moving the window keeps that point
        /// under the cursor.
        /// </summary>
        private Boolean Dragging = false;
        private Point StartPoint = new Point(0, 0);
        /// <summary>
        /// True only while TaskProcessLogout runs; lbl_close_Click then just hides the window and
        /// sets isClosedApp, and OnTimedEventLogout closes the app once the logout reaches that
        /// check.
        /// </summary>
        private Boolean isProcessingLogout = false;
        private Boolean isClosedApp = false;
        /// <summary>
        /// Set by TaskProcessLogout; the timer handlers and the four retry loops test it and stop,
        /// and LoadingDataInitDashboard skips the map setup while it is true.
        /// </summary>
        private Boolean hasJustLoggedOut = false;
        private Boolean loginByAuto = false;
        /// <summary>
        /// Raised by SettingsDashboard for the length of its work; lbl_new_requests_Click answers
        /// with a "processing" popup instead of navigating while it is set.
        /// </summary>
        private Boolean isLoadingForLoggedIn = false;

        /// <summary>
        /// All log lines of this class go through this logger via Utils.writeLog.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Dashboard");

        /// <summary>
        /// Each of these timers is created with AutoReset = false, so it fires once; the handler
        /// calls the matching Start* method to schedule the next run, and the matching Release*
        /// method disposes the timer and nulls the field. With no SynchronizingObject set, Elapsed
        /// is raised on a thread-pool thread, so the handlers reach controls through Invoke.
        /// </summary>
        private System.Timers.Timer threadRefreshStatusUser = null;
        private System.Timers.Timer threadServices = null;
        public System.Timers.Timer threadCheckChangedConnection = null;
        private System.Timers.Timer threadProcessRequestRR = null;
        private System.Timers.Timer threadReconnectAndRestore = null;
        private System.Timers.Timer threadResume = null;
        private System.Timers.Timer threadRestore = null;
        private System.Timers.Timer threadReturn = null;
        private System.Timers.Timer threadRestorePreSession = null;

        /// <summary>
        /// One attempt counter per recovery flow (reconnect, resume, restore, return); each feeds
        /// GetTimeWaiting to pick the wait before the next attempt and is zeroed when its flow
        /// ends.
        /// </summary>
        private Int32 countRetryReconnect = 0;
        private Int32 countRetryResume = 0;
        private Int32 countRetryRestore = 0;
        private Int32 countRetryReturn = 0;
        /// <summary>
        /// Milliseconds of back-off summed over the attempts of whichever recovery flow is running;
        /// a flow gives up once it reaches Constants.maxTimeRetryReconnect. The four flows share
        /// this one field, and the code that starts a flow sets it to 0 first.
        /// </summary>
        private Int32 totalTimeRetry = 0;
        /// <summary>
        /// Request flag: the status check and the failed-internet path set it, and
        /// OnTimedEventProcessRequestRR polls it every 100 ms, clears it and starts the reconnect
        /// loop.
        /// </summary>
        private Boolean requiredReconnect = false;
        /// <summary>
        /// Records which path asked for the reconnect: 1 is set by the status-check paths, 2 by
        /// ProcessRequiredRRByInternet. When the reconnect loop gives up on a server connection, a
        /// value of 1 makes it show the failure popup.
        /// </summary>
        private Int32 reconnectForInit = 0;
        /// <summary>
        /// When true, OnTimedEventReconnectVPN skips its check of whether the current connection
        /// has already come up and goes straight to the internet test and a new attempt.
        /// </summary>
        private Boolean tryToKeepPreConnection = false;
        /// <summary>
        /// Set after any failed GetDataAfterLoggedIn; OnTimedEventCheckStatusUser repeats the fetch
        /// on its runs while it stays true, with the failure popup turned off.
        /// </summary>
        private Boolean requiredGetDataLoggedInAgain = false;
        /// <summary>
        /// True while GetDataAfterLoggedIn is waiting on the server; each exit path of that method,
        /// the catch included, sets it back to false.
        /// </summary>
        private Boolean isGettingDataAfterLoggedIn = false;
        /// <summary>
        /// Each stopwatch times one task run by OnTimedEventServices; a null stopwatch turns that
        /// task off, and after each run the task gets a fresh started stopwatch so it waits a full
        /// interval again.
        /// </summary>
        private Stopwatch _watchRefreshNotifications;
        private Stopwatch _watchPingTest;
        private Stopwatch _watchRefreshRooms;
        private Stopwatch _watchCheckUpdate;
        private Stopwatch _watchGetRequest;

        //constructor

        #region CONSTRUCTOR

        public MainForm()
        {
            //Load popup before
            if (LogInInfor.userSetting != null && LogInInfor.userSetting.ShowAlertPopup == 1)
            {
                // Shown modally before the window is built, so ShowDialog holds the constructor
                // until the user closes the alert.
                FrmAlertBefore boxAlert = new FrmAlertBefore();
                boxAlert.ShowDialog();
            }

            InitializeComponent();

            // Reading Handle creates the window handle; setting MaximizedBounds to the screen's
            // working area keeps the maximized borderless window from covering the taskbar.
            MaximizedBounds = Screen.FromHandle(Handle).WorkingArea;

            // The update warning stays hidden until SettingsLogin or CheckNewVersion shows it from
            // LogInInfor.hasNewVersion.
            SetLabelVisible(lbl_version_warning, false);
            // The title-bar icons are first shown from worker threads; their handles are made here, on the UI thread (as boxConfirmUser's),
            // in the title bar's window.
            IntPtr panelTopHandle = panel_top.Handle;
            IntPtr versionWarningHandle = lbl_version_warning.Handle;
            IntPtr connErrorHandle = lbl_conn_error.Handle;
            IntPtr newRequestsHandle = lbl_new_requests.Handle;

            // Order matters: the panels are scaled first so the boxes placed later read scaled
            // sizes, and AddBoxesDashboard must run before AllBoxesSettings, which places
            // panel_setting by boxMainMenu.Width.
            ResizeScalePanels();
            // Popups go in first, directly on the form; the three calls after it fill the login,
            // dashboard and settings panels.
            AddAllBoxesInto();
            AddBoxesLoginScreens();
            AddBoxesDashboard();
            AllBoxesSettings();

            //WakeUp
            SystemEvents.PowerModeChanged += OnPowerModeChanged;
            // NetworkChange raises both events on thread-pool threads, so the two handlers below
            // run off the UI thread and their waits do not freeze the window.
            NetworkChange.NetworkAddressChanged += OnEventAddressChangedCallback;
            NetworkChange.NetworkAvailabilityChanged += OnEventAvailabilityChanged;

        }

        #endregion CONSTRUCTOR

        #region DEPLOY CALL FUNCTIONS

        /// <summary>
        /// Returns only WinINet's verdict; the status check pairs it with Utils.CheckPostConnect
        /// before it treats the internet as up.
        /// </summary>
        public bool IsInternetAvailable()
        {
            try
            {
                InternetConnectionState_e flags = 0x0;
                bool isConnect = InternetGetConnectedState(ref flags, 0);
                return isConnect;
            }
            catch (Exception)
            {
                // Any failure of the native call, such as the library or entry point not being
                // found, is read as "no internet".
                return false;
            }
        }

        private void OnEventAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            // Ignored while a connection is up or being made, while an outage is already recorded,
            // and while any resume, restore, reconnect or return flow runs; in those states the
            // status-check timer is what reacts to the network.
            if (boxConnection.IsBusy || boxConnection.connectionInfosUsing.isConnected || LogInInfor.isInterruptInternet || LogInInfor.statusRestoring || LogInInfor.statusReconnecting || LogInInfor.statusResuming || LogInInfor.statusReturning) return;
            // Acts only on a real change of availability; hasJustAvaiabilityChanged tells the next
            // address-change callback that this change just happened, so a false→true change gives
            // a lagging WinINet up to 30 s to agree there.
            if (LogInInfor.availableInternet != e.IsAvailable)
            {
                LogInInfor.availableInternet = e.IsAvailable;
                LogInInfor.hasJustAvaiabilityChanged = true;
                boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);
                Utils.writeLog(logger, 1, "Changed status internet: " + LogInInfor.availableInternet.ToString());
                // Going offline records the outage and disconnects; coming back online only
                // refreshes the shown IP here, and the restore that follows is started by
                // OnTimedEventCheckStatusUser once it sees isInterruptInternet.
                if (!e.IsAvailable)
                {
                    //No-Internet
                    if (!LogInInfor.isInterruptInternet && !LogInInfor.statusRestoring
                        && !LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning)
                    {
                        Utils.writeLog(logger, 1, "Interrupted ... case-1 ...");
                        PrepareToInterruptedByInternet();
                    }
                }
            }
        }

        private void OnEventAddressChangedCallback(object sender, EventArgs e)
        {
            // Same guard as the availability handler, so both stay quiet under the same
            // conditions.
            if (boxConnection.IsBusy || boxConnection.connectionInfosUsing.isConnected || LogInInfor.isInterruptInternet || LogInInfor.statusRestoring || LogInInfor.statusReconnecting || LogInInfor.statusResuming || LogInInfor.statusReturning) return;

            // Holds WinINet's current status (true = online), not whether anything changed.
            Boolean isChangedStatus = IsInternetAvailable();
            // Case where the availability event just said "online" but WinINet still says offline:
            // the flag is cleared so only this first callback waits, then WinINet is polled
            // back-to-back for at most 30 s until it reports online.
            if (LogInInfor.hasJustAvaiabilityChanged && LogInInfor.availableInternet && !isChangedStatus)
            {
                //Case null DNS
                if (LogInInfor.hasJustAvaiabilityChanged) LogInInfor.hasJustAvaiabilityChanged = false;
                Stopwatch watch = new Stopwatch();
                watch.Start();
                while (watch.Elapsed.TotalSeconds <= 30 && !isChangedStatus)
                {
                    isChangedStatus = IsInternetAvailable();
                }
                watch.Stop();
            }

            // Compared with the stored state after any wait; stored true and still offline after
            // 30 s stores false and, with no flow running, starts the outage path.
            if (LogInInfor.availableInternet != isChangedStatus)
            {
                LogInInfor.availableInternet = isChangedStatus;
                boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);
                if (!isChangedStatus)
                {
                    //No-Internet
                    if (!LogInInfor.isInterruptInternet && !LogInInfor.statusRestoring
                        && !LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning)
                    {
                        Utils.writeLog(logger, 1, "Interrupted ... case-2 ...");
                        PrepareToInterruptedByInternet();
                    }
                }
            }
        }

        /// <summary>
        /// async void handler of SystemEvents.PowerModeChanged; a suspend is only logged, and all
        /// work happens on resume.
        /// </summary>
        private async void OnPowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                Utils.writeLog(logger, 1, "Sleep/ Hibernate me ......");
                if (boxConnection.connectionInfosUsing.isConnected)
                {
                    Utils.writeLog(logger, 1, "Has a vpn-connection before sleep ......");
                }
            }
            else if (e.Mode == PowerModes.Resume)
            {
                //check and maintain vpn-connection
                Utils.writeLog(logger, 1, "Wake up ..... to continue: check & maintain vpn-connection");

                // Set before the waits below so the timers and network handlers stand aside while
                // the resume is being prepared.
                LogInInfor.statusResuming = true;
                // The PROCESSCONN/IS_CONNECTED key is written "0" on exit and on logout; missing,
                // empty or non-numeric text leaves previousIsConnected at 0, which means there is
                // nothing to resume.
                Int32 previousIsConnected = 0;
                ConnectionIni _connectoinIni = new ConnectionIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.connectionInfosFile, Constants.passwordCrypto);
                String _previousIsConnectedStr = _connectoinIni.GetIniByKey("PROCESSCONN", "IS_CONNECTED");
                if (_previousIsConnectedStr != null && _previousIsConnectedStr != "" && _previousIsConnectedStr != string.Empty)
                {
                    Int32.TryParse(_previousIsConnectedStr, out previousIsConnected);
                }

                if (previousIsConnected == 0)
                {
                    Utils.writeLog(logger, 1, "Not connection to resume ......");
                    // Leaves the clean-up of the resume state to boxConnection before returning.
                    boxConnection.ResetStatusesResume();
                    return;
                }

                // Cleared so the internet-returned restore in ProcessRequiredRRByInternet does not
                // also act on this connection.
                LogInInfor.requiredReconnectByInternet = false;
                boxConfirmUser.ShowHide(false);
                Utils.writeLog(logger, 1, "Started resuming...");
                Stopwatch _waitStopWatch = new Stopwatch();
                _waitStopWatch.Start();
                // Waits at most 60 s for the network to come back; if it returns after 4 s the
                // loop ends after about 20 rounds of 200 ms. The resume goes on even when the
                // minute runs out, and the retry loop then waits for the internet itself.
                while (!IsInternetAvailable() && _waitStopWatch.Elapsed.TotalSeconds <= 60)
                {
                    await Task.Delay(200); // raised on the UI thread: waiting keeps the window responsive
                }
                _waitStopWatch.Stop();

                Utils.writeLog(logger, 1, "Disconnect before resuming processing .....");
                // ConfigureAwait(false) lets the rest of the method continue on a thread-pool
                // thread.
                await Task.Delay(200).ConfigureAwait(false);
                // The previous session's connection as stored in the connection file; with none
                // stored the method ends here.
                Dictionary<String, String> _preConnectionInfos = _connectoinIni.GetLastConnectionsPreviousSession();
                if (_preConnectionInfos != null)
                {
                    ConnectionInfors _currentConnInfos = Utils.ConvertDictionaryToConnectionInfors(_preConnectionInfos);
                    // The old tunnel is torn down and the view set to "disconnected" before the
                    // retry loop makes a fresh connection with the same details.
                    boxConnection.ProcessKillConnection(_currentConnInfos);
                    _currentConnInfos.isConnected = false;
                    boxConnection.connectionInfosUsing.isConnected = false;
                    boxConnection.UpdateViewByConnectionInfos(_currentConnInfos);
                    boxConnection.UpdateViewByStatusConnection();
                    // Budget and attempt count start from zero, so the first resume attempt waits
                    // 3000 ms.
                    TotalTimeRetry = 0;
                    CountRetryResume = 0;
                    StartResumeThread(_currentConnInfos);
                }
            }
        }

        /// <summary>
        /// Invoke holds the calling thread until the UI thread has applied the change.
        /// </summary>
        public void ShowNotifyTray(Boolean isShow)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {

                    notifyIcon.Visible = isShow;
                }
                ));
            }
            else
            {
                notifyIcon.Visible = isShow;
            }
        }

        /// <summary>
        /// Tests the label's own InvokeRequired but marshals through the form's Invoke, which
        /// targets the same UI thread.
        /// </summary>
        public void SetLabelVisible(Label _lbl, Boolean _visible)
        {
            if (_lbl.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    if (_visible)
                    {
                        _lbl.Show();
                    }
                    else
                    {
                        _lbl.Hide();
                    }
                }
                ));
            }
            else
            {
                if (_visible)
                {
                    _lbl.Show();
                }
                else
                {
                    _lbl.Hide();
                }
            }
        }

        public void ShowLblWaring(Boolean isShow)
        {
            SetLabelVisible(lbl_version_warning, isShow);
        }

        /// <summary>
        /// One try covers all four loads, so an exception in an early one skips the later ones; the
        /// error is logged and the dashboard still opens.
        /// </summary>
        private void InitializingPanels()
        {
            Utils.writeLog(logger, 1, "Initializing data on panels!");
            try
            {
                boxConnectionSetting.LoadDatas();
                boxConnection.Initializing();
                boxGeneralSetting.Initializing();
                boxAccountSetting.LoadDatasPreDone();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex001) => " + ex.Message);
            }
            Utils.writeLog(logger, 1, "Done!");
        }

        /// <summary>
        /// Runs after a successful login: switches to the dashboard, loads the per-user
        /// notifications, starts the background data fetch, fills the panels, then starts the
        /// timers and may restore the previous connection. Any exception logs the user out and
        /// returns to the login screen.
        /// </summary>
        public void SettingsDashboard()
        {
            try
            {
                SetMode("DashBoard");
                // Held true until the end of the try or the catch; lbl_new_requests_Click refuses
                // to navigate in between.
                IsLoadingForLoggedIn = true;
                Utils.writeLog(logger, 1, "Loading after logged in ...");

                ShowHidePanelLogin(false);
                ShowHidePanelSetting(false);
                if (!panel_dashboard.Visible) ShowHidePanelDashboard(true);

                boxMainMenu.SetActivedItem(0);
                boxMainMenu.ShowHide(true);
                GotoDashboardRegions();
                SetLabelVisible(lbl_minimized, true);
                SetLabelVisible(lbl_maximized, true);
                SetLabelVisible(lbl_notification, true);

                // The whole window is disabled during the load and enabled again at the end of the
                // try or in the catch.
                SetMainFormEnable(false);

                //Getting all notifications
                NotificationsIni _notificationIni = new NotificationsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.notificationFile + "_" + LogInInfor.userLogin.userEmail, Constants.passwordCrypto);
                // Notifications are read from a per-user file whose name ends with "_" plus the
                // user's email, before the background refresh starts.
                LogInInfor.listNotifications = _notificationIni.LoadListNotifications();
                // The refresh and the login data fetch run on background threads, so the rest of
                // this method goes on without waiting for the server.
                Thread _thrNotifications = new Thread(() => ProcessRefreshNotifications());
                _thrNotifications.IsBackground = true;
                _thrNotifications.Start();

                // Passing true makes a failed fetch show the "internet not stable" popup; the
                // status check's later retries pass false.
                Thread _thrGetDataLogged = new Thread(() => GetDataAfterLoggedIn(true));
                _thrGetDataLogged.IsBackground = true;
                _thrGetDataLogged.Start();

                boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);

                // Runs while GetDataAfterLoggedIn may still be fetching, so these boxes start from
                // whatever data is already loaded.
                InitializingPanels();

                CreateThreadShowPopup(Utils.lg("pop_title_loggedin"), Utils.lg("pop_conent_loggedin") + " " + LogInInfor.userLogin.userEmail + " " + Utils.lg("pop_conent_loggedin_1"), 0);

                //Notify to tray
                ShowNotifyTray(true);

                // Timers start after the panels are filled; which ones start depends on the user's
                // settings, as StartAllTimers shows.
                StartAllTimers();
                Utils.writeLog(logger, 1, "Completed!");
                IsLoadingForLoggedIn = false;
                SetMainFormEnable(true);

                // The previous connection is restored only when no outage or recovery flow is
                // already running.
                if (!LogInInfor.isInterruptInternet && !LogInInfor.statusRestoring
                    && !LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning)
                {
                    //Processing for persisted connection ......
                    StartRestorePreSessionThread();
                }
            }
            catch (Exception ex)
            {
                // Failure path: flags are reset, the form re-enabled, every timer released, and
                // the user logged out back to the login screen.
                Utils.writeLog(logger, 0, "(0ex002) => " + ex.Message);
                LogInInfor.isProcessATask = false;
                RequiredGetDataLoggedInAgain = false;
                IsLoadingForLoggedIn = false;
                SetMainFormEnable(true);
                ReleaseTimers();
                if (boxMenuSetting != null) boxMenuSetting.PrepareToLogout();
                TaskProcessLogout(true, Utils.lg(""));
            }
        }

        /// <summary>
        /// Swaps the login box for the 2FA box inside the login panel; the panels and title icons
        /// stay as SettingsLogin left them, and the tray icon is hidden.
        /// </summary>
        public void SettingsLogin2FA()
        {
            try
            {
                SetMode("Login2FA");
                Utils.writeLog(logger, 1, "Loading login2fa-form!");
                boxLogin.Visible = false;
                boxLogin2FA.LoadComponents();
                boxLogin2FA.StartTimer();
                boxLogin2FA.ShowHide(true);
                ShowNotifyTray(false);
                Utils.writeLog(logger, 1, "Done!");
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex003) => " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the login screen. from2fa is true when coming back from the 2FA box, so the panel
        /// and title-bar work done before is skipped; a non-empty _msgErrorToLogin is shown as an
        /// error on the login box; auto-login is tried only on a fresh screen with isCheckAutoLogin
        /// set.
        /// </summary>
        public void SettingsLogin(Boolean isCheckAutoLogin, Boolean from2fa = false, String _msgErrorToLogin = "")
        {
            try
            {
                // Re-enables the content boxes and title bar that a logout may have left disabled.
                EnableExceptPopupLogout(true);
                SetMode("Login");

                String _rememberUserFile = Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userRememberLoginFile;
                RememberUserIni _remembertUserIni = new RememberUserIni(_rememberUserFile, Constants.passwordCrypto);
                LogInInfor.userRememberLogin = _remembertUserIni.LoadRememberObj();
                // The tray icon shows on the login screen only when the app was started minimized.
                ShowNotifyTray(LogInInfor.minimizedWhenStart);
                if (!from2fa)
                {
                    ShowHidePanelDashboard(false);
                    ShowHidePanelSetting(false);
                    SetLabelVisible(lbl_minimized, false);
                    SetLabelVisible(lbl_maximized, false);
                    // The connection-error and new-requests icons go too; they come back only
                    // through ShowWarningConnError and ShowHideNewRequest.
                    SetLabelVisible(lbl_conn_error, false);
                    SetLabelVisible(lbl_notification, false);
                    SetLabelVisible(lbl_new_requests, false);

                }

                if (!from2fa) ShowHidePanelLogin(true);
                boxLogin2FA.ShowHide(false);
                boxRightLogin.ShowHide(true);
                boxLogin.LoadComponents(from2fa);
                if (_msgErrorToLogin != "")
                {
                    boxLogin.SettingError(Resources.error_system, Color.FromArgb(255, 100, 124), _msgErrorToLogin, false, "");
                }
                boxLogin.ShowHide(true);
                if (!from2fa)
                {
                    boxGeneralSetting.SettingsUpdateLabel();
                    // The update warning follows LogInInfor.hasNewVersion, which CheckNewVersion
                    // sets.
                    ShowLblWaring(LogInInfor.hasNewVersion);
                    ChangeWindowState(FormWindowState.Normal);
                    boxLogin.CheckShowRequiredLogout();
                    if (isCheckAutoLogin) boxLogin.CheckAutoLogin();
                }
                Utils.writeLog(logger, 1, "Done!");
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex004) => " + ex.Message);
            }
        }

        /// <summary>
        /// Hides each listed popup that is visible; one try covers the whole list, so an exception
        /// stops the rest from being hidden.
        /// </summary>
        public void CloseAllPopups()
        {
            try
            {
                if (boxSendError.Visible) boxSendError.ShowHide(false);
                if (boxChangeName.Visible) boxChangeName.ShowHide(false);
                if (boxChangeNameInRoom.Visible) boxChangeNameInRoom.ShowHide(false);
                if (boxNotification.Visible) boxNotification.ShowHide(false);
                if (boxChangePassword.Visible) boxChangePassword.ShowHide(false);
                if (boxConfirmClearPassword.Visible) boxConfirmClearPassword.ShowHide(false);
                if (boxJoinLan.Visible) boxJoinLan.ShowHide(false);
                if (boxSelectServer.Visible) boxSelectServer.ShowHide(false);
                if (boxConfirmUser.Visible) boxConfirmUser.ShowHide(false);
                if (boxConfirmUserMore.Visible) boxConfirmUserMore.ShowHide(false);
                if (boxConfirmLogout.Visible) boxConfirmLogout.ShowHide(false);
                if (boxConfirmUpdate.Visible) boxConfirmUpdate.ShowHide(false);
                if (boxConfirmExit.Visible) boxConfirmExit.ShowHide(false);
                if (boxConfirmLeave.Visible) boxConfirmLeave.ShowHide(false);
                if (boxConfirmDelete.Visible) boxConfirmDelete.ShowHide(false);
                if (boxConfirmRemoveDevice.Visible) boxConfirmRemoveDevice.ShowHide(false);
                if (boxServerInRegion.Visible) boxServerInRegion.ShowHide(false);
                if (boxConfirmRequest.Visible) boxConfirmRequest.ShowHide(false);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex005) => " + ex.Message);
            }
        }

        /// <summary>
        /// When called from another thread the panel is also brought to the front; on the UI thread
        /// it is only shown, keeping its place in the z-order.
        /// </summary>
        public void ShowHidePanelDashboard(Boolean _visible)
        {
            if (panel_dashboard.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    if (_visible)
                    {
                        panel_dashboard.BringToFront();
                        panel_dashboard.Show();
                    }
                    else
                    {
                        panel_dashboard.Hide();
                    }
                }
                ));
            }
            else
            {
                if (_visible)
                {
                    panel_dashboard.Show();
                }
                else
                {
                    panel_dashboard.Hide();
                }

            }
        }

        /// <summary>
        /// Same pattern as ShowHidePanelDashboard, for the login panel.
        /// </summary>
        public void ShowHidePanelLogin(Boolean _visible)
        {
            if (panel_login.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    if (_visible)
                    {
                        panel_login.BringToFront();
                        panel_login.Show();
                    }
                    else
                    {
                        panel_login.Hide();
                    }
                }
                ));
            }
            else
            {
                if (_visible)
                {
                    panel_login.Show();
                }
                else
                {
                    panel_login.Hide();
                }

            }
        }

        /// <summary>
        /// Same pattern as ShowHidePanelDashboard, for the settings panel.
        /// </summary>
        public void ShowHidePanelSetting(Boolean _visible)
        {
            if (panel_setting.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    if (_visible)
                    {
                        panel_setting.BringToFront();
                        panel_setting.Show();
                    }
                    else
                    {
                        panel_setting.Hide();
                    }
                }
                ));
            }
            else
            {
                if (_visible)
                {
                    panel_setting.Show();
                }
                else
                {
                    panel_setting.Hide();
                }

            }
        }

        /// <summary>
        /// Builds the settings screen the way designer code does: create each box, suspend its
        /// layout, name it, add it to panel_setting, resume, then anchor and place it. Each content
        /// box is placed at x = boxMenuSetting.Width so it sits right of the left-docked settings
        /// menu.
        /// </summary>
        private void AllBoxesSettings()
        {
            try
            {
                // Replaces the scaled 45-pixel x from ResizeScalePanels with the real main-menu
                // width, so boxMainMenu must already exist.
                panel_setting.Location = new Point(boxMainMenu.Width, 0);

                boxRoomSetting = new BoxRoomSetting(this);
                boxRoomSetting.SuspendLayout();

                boxDevicesOnRoom = new BoxDevicesOnRoom(this);
                boxDevicesOnRoom.SuspendLayout();

                boxUsersOnRoom = new BoxUsersOnRoom(this);
                boxUsersOnRoom.SuspendLayout();

                boxRequestApproveOnRoom = new BoxRequestApproveOnRoom(this);
                boxRequestApproveOnRoom.SuspendLayout();

                boxConnectionSetting = new BoxConnectionSetting(this);
                boxConnectionSetting.SuspendLayout();

                boxAccountSetting = new BoxAccountSetting(this);
                boxAccountSetting.SuspendLayout();

                boxCreateRoom = new BoxCreateRoom(this);
                boxCreateRoom.SuspendLayout();

                boxDetailRoom = new BoxDetailRoom(this);
                boxDetailRoom.SuspendLayout();

                boxGeneralSetting = new BoxGeneralSetting(this);
                boxGeneralSetting.SuspendLayout();

                boxMenuSetting = new BoxMenuSetting(this);
                boxMenuSetting.SuspendLayout();

                //
                // boxRoomSetting
                // 
                this.boxRoomSetting.Name = "boxRoomSetting";

                //
                // boxDevicesOnRoom
                // 
                this.boxDevicesOnRoom.Name = "boxDevicesOnRoom";

                //
                // boxUsersOnRoom
                // 
                this.boxUsersOnRoom.Name = "boxUsersOnRoom";

                //
                // boxRequestApproveOnRoom
                // 
                this.boxRequestApproveOnRoom.Name = "boxRequestApproveOnRoom";

                // 
                // boxConnectionSetting
                // 
                this.boxConnectionSetting.Name = "boxConnectionSetting";

                //
                // boxAccountSetting
                //
                this.boxAccountSetting.Name = "boxAccountSetting";

                //
                // boxCreateRoom
                //
                this.boxCreateRoom.Name = "boxCreateRoom";

                //
                // boxDetailRoom
                //
                this.boxDetailRoom.Name = "boxDetailRoom";

                //
                // boxGeneralSetting
                //
                this.boxGeneralSetting.Name = "boxGeneralSetting";

                //
                // boxMenuSetting
                //
                this.boxMenuSetting.Name = "boxMenuSetting";

                //
                // panel_setting
                // 
                this.panel_setting.SuspendLayout();
                // In WinForms the first control added sits frontmost, so boxRoomSetting starts in
                // front of the boxes added after it.
                this.panel_setting.Controls.Add(this.boxRoomSetting);
                boxRoomSetting.ResumeLayout(false);
                this.panel_setting.Controls.Add(this.boxDevicesOnRoom);
                boxDevicesOnRoom.ResumeLayout(false);
                this.panel_setting.Controls.Add(this.boxUsersOnRoom);
                boxUsersOnRoom.ResumeLayout(false);
                this.panel_setting.Controls.Add(this.boxRequestApproveOnRoom);
                boxRequestApproveOnRoom.ResumeLayout(false);
                this.panel_setting.Controls.Add(this.boxConnectionSetting);
                boxConnectionSetting.ResumeLayout(false);
                this.panel_setting.Controls.Add(this.boxAccountSetting);
                boxAccountSetting.ResumeLayout(false);
                this.panel_setting.Controls.Add(this.boxCreateRoom);
                boxCreateRoom.ResumeLayout(false);
                this.panel_setting.Controls.Add(this.boxDetailRoom);
                boxDetailRoom.ResumeLayout(false);
                this.panel_setting.Controls.Add(this.boxGeneralSetting);
                boxGeneralSetting.ResumeLayout(false);
                this.panel_setting.Controls.Add(this.boxMenuSetting);
                boxMenuSetting.ResumeLayout(false);
                this.panel_setting.ResumeLayout(false);
                this.panel_setting.PerformLayout();

                this.boxRoomSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.boxDevicesOnRoom.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
                this.boxUsersOnRoom.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
                this.boxRequestApproveOnRoom.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));

                // A settings menu 200 px wide, for example, places these four boxes at (200, 0).
                this.boxRoomSetting.Location = new System.Drawing.Point(this.boxMenuSetting.Width, 0);
                this.boxDevicesOnRoom.Location = new System.Drawing.Point(this.boxMenuSetting.Width, 0);
                this.boxUsersOnRoom.Location = new System.Drawing.Point(this.boxMenuSetting.Width, 0);
                this.boxRequestApproveOnRoom.Location = new System.Drawing.Point(this.boxMenuSetting.Width, 0);

                this.boxConnectionSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.boxConnectionSetting.Location = new System.Drawing.Point(this.boxMenuSetting.Width, 0);

                this.boxAccountSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.boxAccountSetting.Location = new System.Drawing.Point(this.boxMenuSetting.Width, 0);

                this.boxCreateRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.boxCreateRoom.Location = new System.Drawing.Point(this.boxMenuSetting.Width, 0);

                this.boxDetailRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.boxDetailRoom.Location = new System.Drawing.Point(this.boxMenuSetting.Width, 0);

                this.boxGeneralSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.boxGeneralSetting.Location = new System.Drawing.Point(this.boxMenuSetting.Width, 0);

                // Docked left, the menu fills the panel's height against its left edge.
                this.boxMenuSetting.Dock = DockStyle.Left;
                this.boxMenuSetting.Location = new System.Drawing.Point(0, 0);

                // These boxes start hidden; the Goto* methods and boxMenuSetting show them later.
                this.boxRequestApproveOnRoom.ShowHide(false);
                this.boxConnectionSetting.ShowHide(false);
                this.boxAccountSetting.ShowHide(false);
                this.boxCreateRoom.ShowHide(false);
                this.boxDetailRoom.ShowHide(false);
                this.boxGeneralSetting.ShowHide(false);
                this.boxMenuSetting.ShowHide(false);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex006) => " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the dashboard: main menu and left dashboard docked left, the right dashboard
        /// placed after them, the connection box anchored to the bottom, and the server-in-region
        /// box beside the left dashboard; all start hidden until SettingsDashboard shows them.
        /// </summary>
        private void AddBoxesDashboard()
        {
            try
            {
                boxConnection = new BoxConnection(this);
                boxConnection.SuspendLayout();

                boxRightDashboard = new BoxRightDashboard(this);
                boxRightDashboard.SuspendLayout();

                boxLeftDashboard = new BoxLeftDashboard(this);
                boxLeftDashboard.SuspendLayout();

                boxMainMenu = new BoxMainMenu(this);
                boxMainMenu.SuspendLayout();

                boxServerInRegion = new BoxServersInRegion(this);
                boxServerInRegion.SuspendLayout();


                //
                // boxServerInRegion
                // 
                this.boxServerInRegion.Name = "boxServerInRegion";

                //
                // boxConnection
                // 
                this.boxConnection.Name = "boxConnection";
                // Size scaled from a 400×104 base; at scale 1.25 it becomes 500×130.
                this.boxConnection.Size = new System.Drawing.Size((int)(400 * GetCurrentScale()), (int)(104 * GetCurrentScale()));

                //
                // boxRightDashboard
                // 
                this.boxRightDashboard.Name = "boxRightDashboard";

                //
                // boxLeftDashboard
                // 
                this.boxLeftDashboard.Name = "boxLeftDashboard";

                //
                // boxMainMenu
                // 
                this.boxMainMenu.Name = "boxMainMenu";

                //
                // panel_dashboard
                // 
                this.panel_dashboard.SuspendLayout();
                this.panel_dashboard.Controls.Add(this.boxRightDashboard);
                boxRightDashboard.ResumeLayout(false);
                this.panel_dashboard.Controls.Add(this.boxLeftDashboard);
                boxLeftDashboard.ResumeLayout(false);
                this.panel_dashboard.Controls.Add(this.boxMainMenu);
                boxMainMenu.ResumeLayout(false);
                this.panel_dashboard.Controls.Add(this.boxServerInRegion);
                boxServerInRegion.ResumeLayout(false);
                this.panel_dashboard.Controls.Add(this.boxConnection);
                boxConnection.ResumeLayout(false);
                this.panel_dashboard.ResumeLayout(false);
                this.panel_dashboard.PerformLayout();

                // Both docked left, so the main menu lies against the edge and the left dashboard
                // next to it.
                boxMainMenu.Dock = DockStyle.Left;
                boxMainMenu.Location = new Point(0, 0);
                boxLeftDashboard.Dock = DockStyle.Left;
                boxLeftDashboard.Location = new Point(boxMainMenu.Width, 0);

                boxRightDashboard.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
                // x = menu width + left dashboard width + 12×scale; widths of 45 and 300 at scale
                // 1.0, for example, give 357.
                boxRightDashboard.Location = new Point(boxMainMenu.Width + boxLeftDashboard.Width + (int)(12 * GetCurrentScale()), 0);

                // Anchored to the bottom only, so on resize it keeps its distance from the bottom
                // edge and does not stretch.
                boxConnection.Anchor = AnchorStyles.Bottom;
                // Base point (366, 358) scaled; at 1.5 it becomes (549, 537).
                boxConnection.Location = new Point((int)(366 * GetCurrentScale()), (int)(358 * GetCurrentScale()));
                // Top sits 2 px below the title bar's height.
                boxServerInRegion.Location = new Point(boxLeftDashboard.Width, panel_top.Height + 2);

                boxConnection.ShowHide(false);
                boxRightDashboard.ShowHide(false);
                boxLeftDashboard.ShowHide(false);
                boxMainMenu.ShowHide(false);
                boxServerInRegion.ShowHide(false);

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex007) => " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the login screen: the login box and the 2FA box share (0, 0) and only one is
        /// shown at a time, and the right-hand box starts after the login box's width, anchored on
        /// all sides so it stretches with the panel.
        /// </summary>
        private void AddBoxesLoginScreens()
        {
            try
            {
                boxRightLogin = new BoxRightLogin(this);
                boxRightLogin.SuspendLayout();

                boxLogin = new BoxLogin(this);
                boxLogin.SuspendLayout();

                boxLogin2FA = new BoxLogin2FA(this);
                boxLogin2FA.SuspendLayout();

                // 
                // boxRightLogin
                // 
                this.boxRightLogin.Name = "boxRightLogin";
                // Base sizes are for 96 dpi; at scale 1.25 the right box becomes 681×523, since
                // 545×1.25 = 681.25 and 419×1.25 = 523.75 are cut by the int cast.
                this.boxRightLogin.Size = new System.Drawing.Size((int)(545 * GetCurrentScale()), (int)(419 * GetCurrentScale()));

                // 
                // boxLogin
                // 
                this.boxLogin.Name = "boxLogin";
                this.boxLogin.Size = new System.Drawing.Size((int)(280 * GetCurrentScale()), (int)(419 * GetCurrentScale()));


                //
                // boxLogin2FA
                // 
                this.boxLogin2FA.Name = "boxLogin2FA";
                this.boxLogin2FA.Size = new System.Drawing.Size((int)(280 * GetCurrentScale()), (int)(419 * GetCurrentScale()));

                // 
                // panel_login
                // 
                this.panel_login.SuspendLayout();
                this.panel_login.Controls.Add(this.boxRightLogin);
                boxRightLogin.ResumeLayout(false);
                this.panel_login.Controls.Add(this.boxLogin);
                boxLogin.ResumeLayout(false);
                this.panel_login.Controls.Add(this.boxLogin2FA);
                boxLogin2FA.ResumeLayout(false);
                this.panel_login.ResumeLayout(false);
                this.panel_login.PerformLayout();

                this.boxRightLogin.Location = new System.Drawing.Point(boxLogin.Width, 0);
                this.boxRightLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                this.boxLogin.Location = new System.Drawing.Point(0, 0);
                this.boxLogin2FA.Location = new System.Drawing.Point(0, 0);

                boxRightLogin.ShowHide(false);
                boxLogin.ShowHide(false);
                boxLogin2FA.ShowHide(false);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex008) => " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the popup boxes and adds them to the form itself rather than to a panel, so they
        /// are placed in form coordinates and can appear over any screen.
        /// </summary>
        private void AddAllBoxesInto()
        {
            try
            {
                boxNotification = new BoxNotifications(this);
                boxNotification.SuspendLayout();
                //
                // boxNotification
                //
                this.boxNotification.Name = "boxNotification";

                boxSendError = new BoxSendError(this);
                boxSendError.SuspendLayout();
                //
                // boxSendError
                //
                this.boxSendError.Name = "boxSendError";

                boxChangeName = new BoxChangeName(this);
                boxChangeName.SuspendLayout();
                //
                // boxChangeName
                //
                this.boxChangeName.Name = "boxChangeName";

                boxChangeNameInRoom = new BoxChangeNameInRoom(this);
                boxChangeNameInRoom.SuspendLayout();
                //
                // boxChangeNameInRoom
                //
                this.boxChangeNameInRoom.Name = "boxChangeNameInRoom";

                boxConfirmRemoveDevice = new BoxConfirmRemoveDevice(this);
                boxConfirmRemoveDevice.SuspendLayout();
                //
                // boxConfirmRemoveDevice
                // 
                this.boxConfirmRemoveDevice.Name = "boxConfirmRemoveDevice";

                boxConfirmLeave = new BoxConfirmLeave(this);
                boxConfirmLeave.SuspendLayout();
                //
                // boxConfirmLeave
                //
                this.boxConfirmLeave.Name = "boxConfirmLeave";

                boxConfirmDelete = new BoxConfirmDelete(this);
                boxConfirmDelete.SuspendLayout();
                //
                // boxConfirmDelete
                //
                this.boxConfirmDelete.Name = "boxConfirmDelete";

                boxConfirmRequest = new BoxConfirmActionRequest(this);
                boxConfirmRequest.SuspendLayout();
                //
                // boxConfirmRequest
                //
                this.boxConfirmRequest.Name = "boxConfirmRequest";

                boxConfirmUser = new BoxConfirmUser(this);
                boxConfirmUser.SuspendLayout();
                //
                // boxConfirmUser
                //
                this.boxConfirmUser.Name = "boxConfirmUser";

                boxConfirmUserMore = new BoxConfirmUserMore(this);
                boxConfirmUserMore.SuspendLayout();
                //
                // boxConfirmUserMore
                //
                this.boxConfirmUserMore.Name = "boxConfirmUserMore";

                boxConfirmLogout = new BoxConfirmLogout(this);
                boxConfirmLogout.SuspendLayout();
                //
                // boxConfirmLogout
                //
                this.boxConfirmLogout.Name = "boxConfirmLogout";

                boxConfirmUpdate = new BoxConfirmUpdate(this);
                boxConfirmUpdate.SuspendLayout();
                //
                // boxConfirmUpdate
                //
                this.boxConfirmUpdate.Name = "boxConfirmUpdate";

                boxConfirmExit = new BoxConfirmExit(this);
                boxConfirmExit.SuspendLayout();
                //
                // boxConfirmExit
                //
                this.boxConfirmExit.Name = "boxConfirmExit";

                boxChangePassword = new BoxChangePassword(this);
                boxChangePassword.SuspendLayout();
                //
                // boxChangePassword
                //
                this.boxChangePassword.Name = "boxChangePassword";

                boxConfirmClearPassword = new BoxConfirmClearPassword(this);
                boxConfirmClearPassword.SuspendLayout();
                //
                // boxConfirmClearPassword
                //
                this.boxConfirmClearPassword.Name = "boxConfirmClearPassword";

                boxJoinLan = new BoxJoinLAN(this);
                boxJoinLan.SuspendLayout();
                //
                // boxJoinLan
                //
                this.boxJoinLan.Name = "boxJoinLan";

                boxSelectServer = new BoxSelectServer(this);
                boxSelectServer.SuspendLayout();
                //
                // boxSelectServer
                //
                this.boxSelectServer.Name = "boxSelectServer";

                //////////////////
                //  this
                /////////////////
                this.SuspendLayout();

                this.Controls.Add(this.boxSendError);
                boxSendError.ResumeLayout(false);
                this.Controls.Add(this.boxNotification);
                boxNotification.ResumeLayout(false);
                this.Controls.Add(this.boxChangeName);
                boxChangeName.ResumeLayout(false);
                this.Controls.Add(this.boxChangeNameInRoom);
                boxChangeNameInRoom.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmLeave);
                boxConfirmLeave.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmDelete);
                boxConfirmDelete.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmRequest);
                boxConfirmRequest.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmRemoveDevice);
                boxConfirmRemoveDevice.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmUser);
                boxConfirmUser.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmUserMore);
                boxConfirmUserMore.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmLogout);
                boxConfirmLogout.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmExit);
                boxConfirmExit.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmUpdate);
                boxConfirmUpdate.ResumeLayout(false);
                this.Controls.Add(this.boxChangePassword);
                boxChangePassword.ResumeLayout(false);
                this.Controls.Add(this.boxConfirmClearPassword);
                boxConfirmClearPassword.ResumeLayout(false);
                this.Controls.Add(this.boxJoinLan);
                boxJoinLan.ResumeLayout(false);
                this.Controls.Add(this.boxSelectServer);
                boxSelectServer.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();

                // Each popup is centred in the client area with integer halves; a 400×200 box in a
                // 900×506 client lands at (250, 153).
                boxNotification.Location = new Point(ClientSize.Width / 2 - boxNotification.Size.Width / 2, ClientSize.Height / 2 - boxNotification.Size.Height / 2);
                boxSendError.Location = new Point(ClientSize.Width / 2 - boxSendError.Size.Width / 2, ClientSize.Height / 2 - boxSendError.Size.Height / 2);
                boxChangeName.Location = new Point(ClientSize.Width / 2 - boxChangeName.Size.Width / 2, ClientSize.Height / 2 - boxChangeName.Size.Height / 2);
                boxChangeNameInRoom.Location = new Point(ClientSize.Width / 2 - boxChangeNameInRoom.Size.Width / 2, ClientSize.Height / 2 - boxChangeNameInRoom.Size.Height / 2);
                boxChangePassword.Location = new Point(ClientSize.Width / 2 - boxChangePassword.Size.Width / 2, ClientSize.Height / 2 - boxChangePassword.Size.Height / 2);
                boxConfirmClearPassword.Location = new Point(ClientSize.Width / 2 - boxConfirmClearPassword.Size.Width / 2, ClientSize.Height / 2 - boxConfirmClearPassword.Size.Height / 2);
                boxJoinLan.Location = new Point(ClientSize.Width / 2 - boxJoinLan.Size.Width / 2, ClientSize.Height / 2 - boxJoinLan.Size.Height / 2);
                boxSelectServer.Location = new Point(ClientSize.Width / 2 - boxSelectServer.Size.Width / 2, ClientSize.Height / 2 - boxSelectServer.Size.Height / 2);
                boxConfirmLeave.Location = new Point(ClientSize.Width / 2 - boxConfirmLeave.Size.Width / 2, ClientSize.Height / 2 - boxConfirmLeave.Size.Height / 2);
                boxConfirmDelete.Location = new Point(ClientSize.Width / 2 - boxConfirmDelete.Size.Width / 2, ClientSize.Height / 2 - boxConfirmDelete.Size.Height / 2);
                boxConfirmRequest.Location = new Point(ClientSize.Width / 2 - boxConfirmRequest.Size.Width / 2, ClientSize.Height / 2 - boxConfirmRequest.Size.Height / 2);
                boxConfirmRemoveDevice.Location = new Point(ClientSize.Width / 2 - boxConfirmRemoveDevice.Size.Width / 2, ClientSize.Height / 2 - boxConfirmRemoveDevice.Size.Height / 2);
                boxConfirmUser.Location = new Point(ClientSize.Width / 2 - boxConfirmUser.Size.Width / 2, ClientSize.Height / 2 - boxConfirmUser.Size.Height / 2);
                boxConfirmUserMore.Location = new Point(ClientSize.Width / 2 - boxConfirmUserMore.Size.Width / 2, ClientSize.Height / 2 - boxConfirmUserMore.Size.Height / 2);
                boxConfirmExit.Location = new Point(ClientSize.Width / 2 - boxConfirmExit.Size.Width / 2, ClientSize.Height / 2 - boxConfirmExit.Size.Height / 2);
                boxConfirmUpdate.Location = new Point(ClientSize.Width / 2 - boxConfirmUpdate.Size.Width / 2, ClientSize.Height / 2 - boxConfirmUpdate.Size.Height / 2);
                boxConfirmLogout.Location = new Point(ClientSize.Width / 2 - boxConfirmLogout.Size.Width / 2, ClientSize.Height / 2 - boxConfirmLogout.Size.Height / 2);

                // The popups start hidden; they are shown on demand through ShowHide and closed
                // together by CloseAllPopups.
                boxNotification.ShowHide(false);
                boxSendError.ShowHide(false);
                boxChangeName.ShowHide(false);
                boxChangeNameInRoom.ShowHide(false);
                boxConfirmClearPassword.ShowHide(false);
                boxJoinLan.ShowHide(false);
                boxSelectServer.ShowHide(false);
                boxConfirmLeave.ShowHide(false);
                boxConfirmDelete.ShowHide(false);
                boxConfirmRequest.ShowHide(false);
                boxConfirmRemoveDevice.ShowHide(false);
                boxConfirmUser.ShowHide(false);
                // Mono sees a call from another thread (InvokeRequired) only once the handle exists; made here, on the UI thread.
                IntPtr confirmUserHandle = boxConfirmUser.Handle;
                boxConfirmUserMore.ShowHide(false);
                boxConfirmExit.ShowHide(false);
                boxConfirmUpdate.ShowHide(false);
                boxConfirmLogout.ShowHide(false);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex009) => " + ex.Message);
            }
        }

        /// <summary>
        /// Scales the designer's 96-dpi layout by GetCurrentScale, which reads the desktop dpi on
        /// every call.
        /// </summary>
        private void ResizeScalePanels()
        {
            //==> panel real
            ClientSize = new Size((int)(900 * GetCurrentScale()), (int)(506 * GetCurrentScale()));

            //panel setting: boxroomsetting, boxdevices
            panel_setting.Size = new Size((int)(855 * GetCurrentScale()), (int)(475 * GetCurrentScale()));
            panel_setting.Location = new Point((int)(45 * GetCurrentScale()), 0);

            //panel dashboard
            int _heightDashboard = (int)(475 * GetCurrentScale());
            // At 1.25 the height 475×1.25 = 593.75 truncates to 593, and 2 px more gives 595.
            if (GetCurrentScale() == 1.25) _heightDashboard = (int)(475 * GetCurrentScale()) + 2; //increase 2 pixel
            panel_dashboard.Size = new Size((int)(900 * GetCurrentScale()), _heightDashboard);
            panel_dashboard.Location = new Point(0, (int)(31 * GetCurrentScale()));


            //panel login
            panel_login.Size = new Size((int)(825 * GetCurrentScale()), (int)(419 * GetCurrentScale()));
            panel_login.Location = new Point((int)(38 * GetCurrentScale()), (int)(55 * GetCurrentScale()));

            //panel top
            panel_top.Size = new Size((int)(900 * GetCurrentScale()), (int)(30 * GetCurrentScale()));
            // Title-bar icons keep their designer x, scaled; at 1.25 the close icon moves from 871
            // to 1088.
            lbl_close.Location = new Point((int)(871 * GetCurrentScale()), 0);
            lbl_maximized.Location = new Point((int)(839 * GetCurrentScale()), 0);
            lbl_minimized.Location = new Point((int)(814 * GetCurrentScale()), 0);
            pictureBox1.Location = new Point((int)(10 * GetCurrentScale()), (int)(5 * GetCurrentScale()));
            lbl_version_warning.Location = new Point((int)(789 * GetCurrentScale()), 0);
            lbl_notification.Location = new Point((int)(764 * GetCurrentScale()), 0);
            lbl_conn_error.Location = new Point((int)(739 * GetCurrentScale()), 0);
        }

        /// <summary>
        /// The flags behind these properties are read and written from the UI thread, the timer
        /// threads and the network handlers alike.
        /// </summary>
        public Boolean RequiredGetDataLoggedInAgain
        {
            get { return this.requiredGetDataLoggedInAgain; }
            set
            {
                this.requiredGetDataLoggedInAgain = value;
            }
        }

        public Boolean IsGettingDataAfterLoggedIn
        {
            get { return this.isGettingDataAfterLoggedIn; }
            set
            {
                this.isGettingDataAfterLoggedIn = value;
            }
        }

        public Int32 ReconnectForInit
        {
            get { return this.reconnectForInit; }
            set
            {
                this.reconnectForInit = value;
            }
        }

        public Boolean RequiredReconnect
        {
            get { return this.requiredReconnect; }
            set
            {
                this.requiredReconnect = value;
            }
        }

        public Boolean TryToKeepPreConnection
        {
            get { return this.tryToKeepPreConnection; }
            set
            {
                this.tryToKeepPreConnection = value;
            }
        }

        public Boolean LoginByAuto
        {
            get { return this.loginByAuto; }
            set
            {
                this.loginByAuto = value;
            }
        }

        #endregion DEPLOY CALL FUNCTIONS

        #region POST

        /// <summary>
        /// Holds "Login", "Login2FA" or "DashBoard", set through SetMode; lbl_close_Click compares
        /// it with "DashBoard" to choose between exiting and hiding to the tray.
        /// </summary>
        public String Mode
        {
            get { return this.mode; }
            set
            {
                this.mode = value;
            }
        }

        public Int32 TotalTimeRetry
        {
            get { return this.totalTimeRetry; }
            set
            {
                this.totalTimeRetry = value;
            }
        }

        public Int32 CountRetryReconnect
        {
            get { return this.countRetryReconnect; }
            set
            {
                this.countRetryReconnect = value;
            }
        }

        public Int32 CountRetryResume
        {
            get { return this.countRetryResume; }
            set
            {
                this.countRetryResume = value;
            }
        }

        /// <summary>
        /// Attempt counter of the restore flow, backed by countRetryRestore.
        /// </summary>
        public Int32 CountRetryRetore
        {
            get { return this.countRetryRestore; }
            set
            {
                this.countRetryRestore = value;
            }
        }

        public Int32 CountRetryReturn
        {
            get { return this.countRetryReturn; }
            set
            {
                this.countRetryReturn = value;
            }
        }

        public Boolean HasJustLoggedOut
        {
            get { return this.hasJustLoggedOut; }
            set
            {
                this.hasJustLoggedOut = value;
            }
        }

        public Boolean IsLoadingForLoggedIn
        {
            get { return this.isLoadingForLoggedIn; }
            set
            {
                this.isLoadingForLoggedIn = value;
            }
        }

        public Boolean IsProcessingLogout
        {
            get { return this.isProcessingLogout; }
            set
            {
                this.isProcessingLogout = value;
            }
        }

        /// <summary>
        /// Set when the close icon is clicked during a logout; OnTimedEventLogout then closes the
        /// app.
        /// </summary>
        public Boolean IsClosedApp
        {
            get { return this.isClosedApp; }
            set
            {
                this.isClosedApp = value;
            }
        }

        #endregion POST

        #region TIMER FUNCTIONS

        //label

        #region LABEL ACTION

        private void lbl_new_requests_Click(object sender, EventArgs e)
        {
            try
            {
                // Guest users (asGuest == 1) cannot open the requests list.
                if (LogInInfor.userLogin.asGuest == 1) return;
                if (IsLoadingForLoggedIn)
                {
                    CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                    return;
                }
                GotoListRequests();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex262) => " + ex.Message);
            }

        }

        /// <summary>
        /// Starts the updater executable that sits next to the app; the wait cursor shows while it
        /// launches.
        /// </summary>
        private void lbl_version_warning_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Core.BaseUtils.CallOtherApp(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.updateAppFileName);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex170) => " + ex.Message);
            }
        }

        private void lbl_conn_error_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Other popups are closed first so the error form is the only one showing.
                CloseAllPopups();
                boxSendError.ShowHide(true);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex171) => " + ex.Message);
            }
        }

        private void lbl_notification_Click(object sender, EventArgs e)
        {
            try
            {
                CloseAllPopups();
                // Putting back the white icon marks the notifications as seen;
                // UpdateStatusNotification switches icons again when new ones arrive.
                lbl_notification.Image = Resources.notification_white;
                boxNotification.ViewData();
                // MovePositionNotificationPanel hides, repositions and shows the box.
                MovePositionNotificationPanel();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex172) => " + ex.Message);
            }
        }

        private void lbl_maximized_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles on the current state: Normal goes to maximized, anything else back to
                // normal. The three grids are laid out again after the size change, and an open
                // notification box is realigned to the dashboard's new right edge.
                if (WindowState == FormWindowState.Normal)
                {
                    SettingInMaximizeWindow();
                    boxRoomSetting.SettingGridView();
                    boxUsersOnRoom.SettingGridView();
                    boxRequestApproveOnRoom.SettingGridView();

                    if (boxNotification.Visible) MovePositionNotificationPanel();
                }
                else
                {
                    SettingInNormalWindow();
                    boxRoomSetting.SettingGridView();
                    boxUsersOnRoom.SettingGridView();
                    boxRequestApproveOnRoom.SettingGridView();

                    if (boxNotification.Visible) MovePositionNotificationPanel();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex019) => " + ex.Message);
            }
        }

        private void lbl_minimized_Click(object sender, EventArgs e)
        {
            ChangeWindowState(FormWindowState.Minimized);
        }

        /// <summary>
        /// Three outcomes: during a logout the window hides and the app closes when the logout
        /// finishes; outside the dashboard (login or 2FA) the app exits; on the dashboard the
        /// window hides to the tray and keeps running.
        /// </summary>
        private void lbl_close_Click(object sender, EventArgs e)
        {
            if (IsProcessingLogout)
            {
                Hide();
                IsClosedApp = true;
                return;
            }
            if (Mode != "DashBoard")
            {
                CloseThisAppNotLogin();
            }
            else
            {
                ShowNotifyTray(true);
                Hide();
            }
        }

        #endregion LABEL ACTION

        /// <summary>
        /// async void: errors are caught and logged here and never reach the caller.
        /// isRequirdRefreshData first fetches the room list from the server; the other three flags
        /// choose which views reload.
        /// </summary>
        public async void LoadAllRooms(Boolean isReloadDetail, Boolean isReloadList, Boolean isReloadDashboard, Boolean isRequirdRefreshData)
        {
            try
            {
                Boolean isReloadAnyTime = true;
                if (isRequirdRefreshData)
                {
                    // ConfigureAwait(false): after a server refresh the rest may run on a
                    // thread-pool thread.
                    Boolean result = await APIConnection.UpdateDataListRooms(false).ConfigureAwait(false);
                }

                if (boxConnection.connectionInfosUsing.isConnected && boxConnection.connectionInfosUsing.connectViaRoom)
                {
                    RoomEntity _tempObj = null;
                    // Re-sorts the room list with the connected room first; through the ref
                    // argument it also hands back that room's entity, whose name is compared with
                    // the one on the live connection.
                    LogInInfor.listRooms = Models.SortRoomsTopConnected(boxConnection.connectionInfosUsing.roomObj.hashString, LogInInfor.listRooms, ref _tempObj);
                    if (_tempObj != null)
                    {
                        // A name changed on the server is copied into the live connection and its
                        // label.
                        if (!_tempObj.roomName.Equals(boxConnection.connectionInfosUsing.roomObj.roomName))
                        {
                            boxConnection.connectionInfosUsing.roomObj.roomName = _tempObj.roomName;
                            boxConnection.UpdateTextConnectionByLAN(_tempObj.roomName);
                        }
                    }
                    _tempObj = null;
                }

                // isReloadAnyTime is set true above, so only the three parameters decide which
                // views reload.
                if (isReloadDashboard && isReloadAnyTime) boxLeftDashboard.RequiredReloadLANS();
                if (isReloadDetail && isReloadAnyTime) boxDetailRoom.SettingStatusConn();
                if (isReloadList && isReloadAnyTime) boxRoomSetting.RequiredReloadListRooms();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex020) => " + ex.Message);
            }
        }

        /// <summary>
        /// The new-requests icon follows LogInInfor.listRequests: shown when it holds at least one
        /// request, hidden when it is null or empty.
        /// </summary>
        public void ShowHideNewRequest()
        {
            if (LogInInfor.listRequests != null && LogInInfor.listRequests.Count > 0)
            {
                SetLabelVisible(lbl_new_requests, true);
            }
            else
            {
                SetLabelVisible(lbl_new_requests, false);
            }
        }

        /// <summary>
        /// Enables or disables the content boxes and the title bar together; the popup boxes are
        /// not in this list, so they stay usable.
        /// </summary>
        public void EnableExceptPopupLogout(Boolean _enable)
        {
            try
            {
                boxAccountSetting.Enabled = _enable;
                boxConnection.Enabled = _enable;
                boxConnectionSetting.Enabled = _enable;
                boxCreateRoom.Enabled = _enable;
                boxDetailRoom.Enabled = _enable;
                boxDevicesOnRoom.Enabled = _enable;
                boxUsersOnRoom.Enabled = _enable;
                boxRequestApproveOnRoom.Enabled = _enable;
                boxGeneralSetting.Enabled = _enable;
                boxLeftDashboard.Enabled = _enable;
                boxMainMenu.Enabled = _enable;
                boxMenuSetting.Enabled = _enable;
                boxRoomSetting.Enabled = _enable;
                panel_top.Enabled = _enable;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex150) => " + ex.Message);
            }
        }

        private void MovePositionNotificationPanel()
        {
            // Hidden first so ShowHide below shows it again at the new spot.
            if (boxNotification.Visible) boxNotification.Visible = false;
            // Right-aligns the box to the dashboard panel at the panel's top; a 300-px box on a
            // 900-px panel whose top is 31 lands at (600, 31).
            boxNotification.Location = new Point(panel_dashboard.Width - boxNotification.Width, panel_dashboard.Location.Y);
            boxNotification.ShowHide(true);

        }

        public void ChangeWindowState(FormWindowState _formState)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    WindowState = _formState;
                }
                ));
            }
            else
            {
                WindowState = _formState;
            }
        }

        /// <summary>
        /// Desktop horizontal dpi over 96: 96 dpi gives 1.0, 120 gives 1.25, 144 gives 1.5. A
        /// Graphics object is made and disposed on each call.
        /// </summary>
        public float GetCurrentScale()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) return g.DpiX / 96f;
        }

        /// <summary>
        /// Exit clean-up run on its own thread by TaskProcessExitApp: with requireDisconnect it
        /// kills the tunnel, records IS_CONNECTED = "0" so a later resume check finds nothing to
        /// resume, and tells the server when online; timers are released in both cases, and errors
        /// are swallowed.
        /// </summary>
        private async void ProcessBeforeExit(Boolean requireDisconnect)
        {
            try
            {
                if (requireDisconnect)
                {
                    boxConnection.ProcessKillConnection(boxConnection.connectionInfosUsing);
                    ConnectionIni _connectoinIni = new ConnectionIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.connectionInfosFile, Constants.passwordCrypto);
                    // The file write runs on a further background thread so the server post below
                    // is not held up by it.
                    Thread _thr1Update = new Thread(() => _connectoinIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0"));
                    _thr1Update.IsBackground = true;
                    _thr1Update.Start();
                    if (IsInternetAvailable())
                    {
                        await APIConnectionBase.PostDisconnectedStatus(boxConnection.connectionInfosUsing);
                    }
                }

                ReleaseTimers();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Exit sequence on a thread-pool thread: tear down the tray window on the UI thread, start
        /// ProcessBeforeExit, wait one second, then close the app on the UI thread. The returned
        /// task is completed only after the Invoke of CloseApp returns.
        /// </summary>
        private Task<Boolean> TaskProcessExitApp(Boolean requireDisconnect)
        {
            var taskProcessExitApp = new TaskCompletionSource<Boolean>();

            Task.Run(async () =>
            {
                try
                {
                    // The windows are closed on the UI thread that owns them (closed from here, Mono disposed them twice).
                    Invoke(new MethodInvoker(frmTrayMenu.DestroyTray));

                    // The clean-up runs on a background thread; the one-second delay below is the
                    // time it gets before CloseApp ends the process.
                    Thread _clearThread = new Thread(() => ProcessBeforeExit(requireDisconnect));
                    _clearThread.IsBackground = true;
                    _clearThread.Start();

                    await Task.Delay(1000).ConfigureAwait(false);
                    _clearThread = null;
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, 0, "(0ex010) => " + ex.Message);
                }
                finally
                {
                    // In finally, so a failure while tearing down the tray still closes the app.
                    Invoke(new MethodInvoker(CloseApp));
                }
                taskProcessExitApp.SetResult(true);

            }).ConfigureAwait(false);

            return taskProcessExitApp.Task;

        }

        /// <summary>
        /// async void wrapper, so callers start the exit and do not wait for it.
        /// </summary>
        public async void ExitedApp(Boolean requireDisconnect)
        {
            await TaskProcessExitApp(requireDisconnect).ConfigureAwait(false);
        }

        /// <summary>
        /// Connects when "connect on launch" is set and nothing is connected or connecting; called once the restore of
        /// the previous session has found nothing to restore, or has failed.
        /// </summary>
        public void ProcessConnectionOnLaunch()
        {
            // Nothing happens unless the user setting ConnectionOnLaunch is 1 and no connection is
            // up or being made.
            if (LogInInfor.userSetting == null || LogInInfor.userSetting.ConnectionOnLaunch != 1 || boxConnection.connectionInfosUsing.isConnected || boxConnection.IsBusy)
            {
                return;
            }
            try
            {
                ServerEntity _connObj = null;
                // A saved server code picks that server from listServersForConnect; with no code,
                // or no match, the best server for the saved protocol is chosen instead.
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.ServerCode != "" && LogInInfor.userSetting.ServerCode != string.Empty)
                {
                    _connObj = Models.GetServerByCode(LogInInfor.userSetting.ServerCode, LogInInfor.listServersForConnect);
                }
                ConnectionInfors _autoConnectionInfors = null;
                if (_connObj != null)
                {
                    _autoConnectionInfors = new ConnectionInfors();
                    _autoConnectionInfors.serverObj = _connObj;
                }
                else
                {
                    String _exceptServerCode = null;
                    if (boxConnection.connectionInfosUsing.isConnected)
                    {
                        if (!boxConnection.connectionInfosUsing.connectViaRoom)
                        {
                            _exceptServerCode = boxConnection.connectionInfosUsing.serverObj.serverCode;
                        }
                    }
                    // SettingConnInforsBest gets the server list and protocol with no region, and
                    // -1 where the reconnect path passes the dynamic-ip flag.
                    _autoConnectionInfors = APIConnection.SettingConnInforsBest(LogInInfor.listServersForConnect, LogInInfor.userSetting.VpnProtocol, null, -1, _exceptServerCode, null);

                }
                // No server could be chosen: the user gets a popup tagged "(0d002)" that does not
                // close by itself.
                if (_autoConnectionInfors == null)
                {
                    boxConfirmUser.MaybeCloseAuto = false;
                    boxConfirmUser.ShowPopup(Utils.lg(""), Utils.lg(""), 1, "(0d002)");
                    return;
                }
                _autoConnectionInfors.vpnProtocol = LogInInfor.userSetting.VpnProtocol;
                boxConnection.EstablishNewConnection(_autoConnectionInfors);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex011) => " + ex.Message);
            }
        }

        public void ShowMainScreens()
        {
            boxLeftDashboard.ShowHide(true);
            boxRightDashboard.ShowHide(true);
        }

        /// <summary>
        /// Merges the user's servers with the room servers into listServersCreateLAN and builds the
        /// map markers from the regions; the map control is set up only while HasJustLoggedOut is
        /// false.
        /// </summary>
        private void LoadingDataInitDashboard()
        {
            try
            {
                Utils.writeLog(logger, 1, "Loading data for dashboard!");
                LogInInfor.listServersCreateLAN = Models.MergerTwoListOfServers(LogInInfor.listMyServers, LogInInfor.listServersForRoom);
                MapUtils.CreateMarkersFromRegions();
                if (!HasJustLoggedOut)
                {
                    boxRightDashboard.InitMapControl();
                }
                Utils.writeLog(logger, 1, "Done!");
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex012) => " + ex.Message);
            }
        }

        /// <summary>
        /// Re-calls itself on the UI thread when needed, so the icon is assigned there;
        /// ChangeIconTray below works the same way.
        /// </summary>
        public void ChangeIconMainForm(Icon _icon)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { ChangeIconMainForm(_icon); }));
                return;
            }
            this.Icon = _icon;
        }

        public void ChangeIconTray(Icon _icon)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { ChangeIconTray(_icon); }));
                return;
            }
            this.notifyIcon.Icon = _icon;
        }

        public void ShowWarningConnError(Boolean isShow)
        {
            SetLabelVisible(lbl_conn_error, isShow);
        }

        /// <summary>
        /// MaybeCloseAuto = true lets the code that later handles the problem (status check,
        /// reconnect request) hide this popup without the user.
        /// </summary>
        private void ProcessGettingDataFailed()
        {
            Utils.writeLog(logger, 1, "Get data after logged in failed...");
            boxConfirmUser.MaybeCloseAuto = true;
            boxConfirmUser.ShowPopup(Utils.lg(""), Utils.lg("msg_internet_notstable"), 1, Utils.lg("msg_internet_continue"));
        }

        /// <summary>
        /// Runs on the fetch thread after SettingsLoggedIn has stored the fresh data: recent
        /// connections are matched against the new regions and recent LANs against the new rooms,
        /// so both must load after it.
        /// </summary>
        private void ProcessGettingDataComplete()
        {
            RecentConnectionsIni _recentConnectionsIni = new RecentConnectionsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.recentConnectionsFile, Constants.passwordCrypto);
            LogInInfor.listRecentConns = _recentConnectionsIni.LoadListRecentConnectionsByEmail(LogInInfor.userLogin.userEmail, LogInInfor.listRegions);
            RecentLANsIni _recentLANsIni = new RecentLANsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.recentLANsFile, Constants.passwordCrypto);
            LogInInfor.listRecentLANs = _recentLANsIni.LoadListRecentLANsByEmail(LogInInfor.userLogin.userEmail, LogInInfor.listRooms);
            // The room views are reloaded now only when the app was not started minimized.
            if (!LogInInfor.minimizedWhenStart) LoadAllRooms(false, true, false, false);
            LoadingDataInitDashboard();
            ShowHideNewRequest();
            boxLeftDashboard.Initializing();

            boxAccountSetting.LoadDatasAfterDone();
            Invoke(new MethodInvoker(boxConnectionSetting.LoadDataServers)); // its server is looked up in the list loaded just now
        }

        /// <summary>
        /// Fetches the account data needed after login and hands it to
        /// APIConnection.SettingsLoggedIn. Each failure (transport error, empty body,
        /// "error_server" in the JSON, exception) sets RequiredGetDataLoggedInAgain so the
        /// status-check timer tries again; the popup appears only when _requreProcessAfterFailed is
        /// true.
        /// </summary>
        private async void GetDataAfterLoggedIn(Boolean _requreProcessAfterFailed)
        {
            try
            {
                Utils.writeLog(logger, 1, "Getting datas after logged in");
                this.IsGettingDataAfterLoggedIn = true;
                boxLeftDashboard.SearchByText();
                Dictionary<String, String> _data = new Dictionary<String, String>();
                _data["app_token"] = Constants.tokenLoggedIn;
                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                _data["appType"] = Constants.appType.ToUpper();
                _data["longitude"] = LogInInfor.userLogin.longitude.ToString();
                _data["latitude"] = LogInInfor.userLogin.latitude.ToString();
                _data["langCode"] = LogInInfor.userLogin.langCode;
                _data["appType"] = Constants.appType.ToUpper();
                // PostData returns a dictionary holding "has_error" on a transport failure, or the
                // body under "jsonResponseString".
                Dictionary<String, String> resultPost = await APIConnectionBase.PostData(Constants.getLoginInforsLink, _data, Constants.timeoutPostRequest);
                if (resultPost.ContainsKey("has_error"))
                {
                    RequiredGetDataLoggedInAgain = true;
                    this.IsGettingDataAfterLoggedIn = false;
                    if (_requreProcessAfterFailed)
                        ProcessGettingDataFailed();
                    return;
                }

                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    RequiredGetDataLoggedInAgain = true;
                    this.IsGettingDataAfterLoggedIn = false;
                    if (_requreProcessAfterFailed)
                        ProcessGettingDataFailed();
                    return;
                }
                String jsonResponseGetLogin = resultPost["jsonResponseString"];
                JObject oGetLogin = JObject.Parse(jsonResponseGetLogin);
                if (oGetLogin.ContainsKey("error_server"))
                {
                    RequiredGetDataLoggedInAgain = true;
                    this.IsGettingDataAfterLoggedIn = false;
                    if (_requreProcessAfterFailed)
                        ProcessGettingDataFailed();
                    return;
                }

                // Applies the login data; both flags are cleared before the dependent loading
                // below.
                APIConnection.SettingsLoggedIn(oGetLogin);
                Utils.writeLog(logger, 1, "Complete!");
                RequiredGetDataLoggedInAgain = false;
                this.IsGettingDataAfterLoggedIn = false;
                ProcessGettingDataComplete();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex013) => " + ex.Message);
                RequiredGetDataLoggedInAgain = true;
                this.IsGettingDataAfterLoggedIn = false;
                if (_requreProcessAfterFailed)
                    ProcessGettingDataFailed();
            }
        }

        /// <summary>
        /// Acts only when LogInInfor.hasNewNotifications is set: swaps in the "new" bell icon and
        /// saves the current list to the per-user notifications file.
        /// </summary>
        public void UpdateStatusNotification()
        {
            try
            {
                if (LogInInfor.hasNewNotifications)
                {
                    if (lbl_notification.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            lbl_notification.Image = Resources.notification_y;
                        }
                        ));
                    }
                    else
                    {
                        lbl_notification.Image = Resources.notification_y;
                    }

                    NotificationsIni _notificationIni = new NotificationsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.notificationFile + "_" + LogInInfor.userLogin.userEmail, Constants.passwordCrypto);
                    Boolean _resultNotificationIni = _notificationIni.WriteListNotifications(LogInInfor.listNotifications);
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex151) => " + ex.Message);
            }
        }

        /// <summary>
        /// Reloads the texts of the boxes listed after a language change; isReload is passed only
        /// to boxUsersOnRoom.
        /// </summary>
        public void LoadLangText(Boolean isReload)
        {
            try
            {
                boxNotification.LoadLangText();
                boxSendError.LoadLangText();
                boxAccountSetting.LoadLangText();
                boxChangeName.LoadLangText();
                boxChangeNameInRoom.LoadLangText();
                boxConfirmClearPassword.LoadLangText();
                boxConfirmDelete.LoadLangText();
                boxConfirmRequest.LoadLangText();
                boxConfirmLeave.LoadLangText();
                boxConfirmRemoveDevice.LoadLangText();
                boxConnection.LoadLangText();
                boxConnectionSetting.LoadLangText();
                boxCreateRoom.LoadLangText();
                boxDetailRoom.LoadLangText();
                boxGeneralSetting.LoadLangText();
                boxJoinLan.LoadLangText();
                boxLeftDashboard.LoadLangText();
                boxLogin.LoadLangText();
                boxLogin2FA.LoadLangText();
                boxMenuSetting.LoadLangText();
                boxConfirmUser.LoadLangText();
                boxConfirmUserMore.LoadLangText();
                boxConfirmLogout.LoadLangText();
                boxConfirmUpdate.LoadLangText();
                boxConfirmExit.LoadLangText();
                boxRoomSetting.LoadLangText();
                boxDevicesOnRoom.LoadLangText();
                boxUsersOnRoom.LoadLangText(isReload);
                boxRequestApproveOnRoom.LoadLangText();
                boxSelectServer.LoadLangText();
                boxServerInRegion.LoadLangText();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex014) => " + ex.Message);
            }
        }

        /// <summary>
        /// Same launch as the version-warning click, for callers outside this form.
        /// </summary>
        public void CallUpdateApp()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Core.BaseUtils.CallOtherApp(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.updateAppFileName);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex256) => " + ex.Message);
            }
        }

        /// <summary>
        /// Marshals only when the window is visible; when it is hidden, Enabled is assigned
        /// straight from the calling thread.
        /// </summary>
        public void SetMainFormEnable(Boolean _enable)
        {
            if (InvokeRequired && Visible)
            {
                Invoke(new MethodInvoker(delegate
                {
                    this.Enabled = _enable;

                }
                ));
            }
            else
            {

                this.Enabled = _enable;
            }
        }

        #endregion TIMER FUNCTIONS

        #region GENERAL FUNCTIONS

        #region UI Functions

        private void SetMode(String _mode)
        {
            mode = _mode;
        }

        /// <summary>
        /// Pairs the window state with the title-bar icon: normal shows the square icon, maximized
        /// the zoom-normal icon.
        /// </summary>
        public void SettingInNormalWindow()
        {
            ChangeWindowState(FormWindowState.Normal);
            if (lbl_maximized.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    lbl_maximized.Image = Resources.square_w;
                }
                ));
            }
            else
            {
                lbl_maximized.Image = Resources.square_w;

            }
        }

        private void SettingInMaximizeWindow()
        {
            ChangeWindowState(FormWindowState.Maximized);
            if (lbl_maximized.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    lbl_maximized.Image = Resources.zoom_normal_w;
                }
                ));
            }
            else
            {
                lbl_maximized.Image = Resources.zoom_normal_w;
            }
        }

        #endregion UI functions

        #region POST XXX

        /// <summary>
        /// Closes and disposes the form, hides the tray icon, then ends the process with exit code
        /// 0; Environment.Exit ends the process, so code after a successful call to CloseApp does
        /// not run.
        /// </summary>
        public void CloseApp()
        {
            try
            {
                this.Close();
                this.Dispose();
                notifyIcon.Visible = false; // a tray icon left visible is removed by its finalizer at exit, which Mono waits ~40 s for
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex152) => " + ex.Message);
            }
        }

        /// <summary>
        /// Exit used when no user is logged in; it closes at once, with no disconnect and no timer
        /// release.
        /// </summary>
        public void CloseThisAppNotLogin()
        {
            CloseApp();
        }

        /// <summary>
        /// Fire-and-forget: the new background thread marshals the popup onto the UI thread, so the
        /// caller is not held up by the Invoke.
        /// </summary>
        public void CreateThreadShowPopup(String _title, String _contentAlert, Int32 forStatus)
        {
            Thread _thrShowPopup = new Thread(() => OnTimedEventShowPopup(_title, _contentAlert, forStatus));
            _thrShowPopup.IsBackground = true;
            _thrShowPopup.Start();
        }

        /// <summary>
        /// Shows a toast with the alert image; a _duration of 0 means
        /// Constants.durationShowNotification. forStatus picks the text color: 1 is blue when
        /// connected and red when not, 2 orange, 3 red, 4 blue, any other value orange.
        /// </summary>
        private void ShowPopupAlert(String _title, String _content, Int32 forStatus, Int32 _duration = 0)
        {
            try
            {
                if (_duration == 0) _duration = Constants.durationShowNotification;
                Tulpep.NotificationWindow.PopupNotifier popup = new Tulpep.NotificationWindow.PopupNotifier
                {
                    AnimationDuration = _duration,
                    Image = Properties.Resources.alert,
                    TitleText = _title,
                    ContentText = _content
                };
                if (forStatus == 1)
                {
                    if (boxConnection.connectionInfosUsing.isConnected)
                    {
                        popup.ContentColor = Color.Blue;
                    }
                    else
                    {
                        popup.ContentColor = Color.Red;
                    }
                }
                else if (forStatus == 2)
                {
                    popup.ContentColor = Color.Orange;
                }
                else if (forStatus == 3)
                {
                    popup.ContentColor = Color.Red;
                }
                else if (forStatus == 4)
                {
                    popup.ContentColor = Color.Blue;
                }
                else
                {
                    popup.ContentColor = Color.Orange;
                }
                popup.Popup();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex153) => " + ex.Message);
            }
        }

        /// <summary>
        /// Builds details for a new attempt from the short dictionary made by
        /// FilterPreviousConnInfos (keys protocol, dynamic_ip, region_code, server_code), asking
        /// for the best server in the same region and protocol while skipping the previous server
        /// and each server in _excepListServers. An exception yields null.
        /// </summary>
        private ConnectionInfors PrepareReconnectWithFailedServer(Dictionary<String, String> _preInfos = null, List<ServerEntity> _excepListServers = null)
        {
            try
            {
                String _excepServerCode = null;
                if (_preInfos != null)
                {
                    _excepServerCode = _preInfos["server_code"];
                }
                Int32 _isDynamicIp;
                // A non-numeric dynamic_ip leaves _isDynamicIp at 0.
                Int32.TryParse(_preInfos["dynamic_ip"], out _isDynamicIp);
                ConnectionInfors _executeInfos = APIConnection.SettingConnInforsBest(LogInInfor.listServersForConnect, _preInfos["protocol"], _preInfos["region_code"], _isDynamicIp, _excepServerCode, _excepListServers);
                if (_executeInfos != null)
                {
                    // A non-null result is set to a server connection with the previous protocol,
                    // whatever the chooser filled in.
                    _executeInfos.connectViaRoom = false;
                    _executeInfos.vpnProtocol = _preInfos["protocol"];
                }

                return _executeInfos;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex015) => " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Asks the server for a newer version. When there is one, the update details and release
        /// notes are written to the update files in the app folder, the required-update flags are
        /// set and the warning icon is shown; each failure shape, and "no new version", sets
        /// LogInInfor.hasNewVersion to false.
        /// </summary>
        public async void CheckNewVersion(String _imageUsed = null)
        {
            try
            {
                //call api
                Dictionary<String, String> data = new Dictionary<String, String>();
                data["app_token"] = Constants.appTokens;
                data["appType"] = Constants.appType;
                data["langCode"] = LogInInfor.userLogin.langCode;
                data["version_client"] = LogInInfor.userLogin.version_client;
                Dictionary<String, String> resultPost = await APIConnectionBase.PostData(Constants.checkNewVersionLink, data, Constants.timeoutPostRequest);

                if (resultPost.ContainsKey("has_error"))
                {
                    LogInInfor.hasNewVersion = false;
                    return;
                }

                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    LogInInfor.hasNewVersion = false;
                    return;
                }
                String jsonResponseCheckNewVersion = resultPost["jsonResponseString"];
                JObject oCheckNewVersion = JObject.Parse(jsonResponseCheckNewVersion);
                if (oCheckNewVersion.ContainsKey("error_server"))
                {
                    LogInInfor.hasNewVersion = false;
                    return;
                }

                // A missing key counts as 0; any value above 0 means a newer version exists.
                Int32 hasNewVersion = oCheckNewVersion.ContainsKey("has_new_version") ? (Int32)oCheckNewVersion["has_new_version"] : 0;
                if (hasNewVersion > 0)
                {
                    LogInInfor.descriptionNewVersion = oCheckNewVersion.ContainsKey("version") ? (String)oCheckNewVersion["version"] : "";
                    Dictionary<String, String> updateVersionData = new Dictionary<String, String>();
                    // Missing keys fall back to fixed text.
                    updateVersionData["title_version"] = oCheckNewVersion.ContainsKey("title_version") ? (String)oCheckNewVersion["title_version"] : "QuavoVia";
                    updateVersionData["link_update"] = oCheckNewVersion.ContainsKey("link_update") ? (String)oCheckNewVersion["link_update"] : "QuavoVia";
                    updateVersionData["files_list"] = oCheckNewVersion.ContainsKey("files_list") ? (String)oCheckNewVersion["files_list"] : "QuavoVia";
                    // The running process id, user email, language and wait time are stored
                    // alongside the server's data.
                    updateVersionData["process_quavovia_id"] = LogInInfor.quavoViaProcessId;
                    updateVersionData["call_by_quavovia"] = "1";
                    updateVersionData["user_email"] = LogInInfor.userLogin.userEmail;
                    updateVersionData["lang_code"] = LogInInfor.userLogin.langCode;
                    updateVersionData["time_waiting_ready"] = Constants.timeWaitingReadyExe.ToString();
                    // Present only when the caller passes an image name; OnTimedEventServices
                    // passes the default image name or the one the live connection uses.
                    if (_imageUsed != null) updateVersionData["image_used"] = _imageUsed;
                    UpdateVersionIni _updateVersionIni = new UpdateVersionIni(Utils.currentRealPath, Constants.updateVersionFile, Constants.newVersionContentFileName, Constants.passwordCrypto);
                    _updateVersionIni.UpdateNewVersion(updateVersionData);

                    String contentUpdateVersion = oCheckNewVersion.ContainsKey("content_version") ? (String)oCheckNewVersion["content_version"] : "QuavoVia";
                    _updateVersionIni.UpdateContentVersion(contentUpdateVersion);

                    LogInInfor.isRequiredUpdateVersion = false;
                    // Compared as the string "1"; the required version falls back to the client's
                    // own version when the response has none.
                    if (oCheckNewVersion.ContainsKey("required_version") && (String)oCheckNewVersion["required_version"] == "1")
                    {
                        LogInInfor.isRequiredUpdateVersion = true;
                        LogInInfor.RequiredVersion = oCheckNewVersion.ContainsKey("version") ? (String)oCheckNewVersion["version"] : LogInInfor.userLogin.version_client;
                    }

                    LogInInfor.hasNewVersion = true;
                    boxGeneralSetting.SettingsUpdateLabel();
                    ShowLblWaring(LogInInfor.hasNewVersion);
                    return;
                }
                else
                {
                    LogInInfor.hasNewVersion = false;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex095) => " + ex.Message);
                LogInInfor.hasNewVersion = false;
            }
        }

        #endregion POST XXX

        /// <summary>
        /// In the Goto* methods, main-menu index 0 goes with SettingRegionMenu, 1 with
        /// SettingConnectionMenu, and 2 with every settings-side screen; the settings-menu indexes
        /// used are 3 room list, 4 room detail, 5 create room, 7 requests.
        /// </summary>
        public void GotoDashboardConnections()
        {
            try
            {
                CloseAllPopups();
                ShowDashboardPanels();
                boxMainMenu.SetActivedItem(1);
                boxLeftDashboard.SettingConnectionMenu();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex154) => " + ex.Message);
            }
        }

        public void GotoDashboardRegions()
        {
            try
            {
                ShowDashboardPanels();
                boxMainMenu.SetActivedItem(0);
                boxLeftDashboard.SettingRegionMenu();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex155) => " + ex.Message);
            }
        }

        /// <summary>
        /// Switches the visible set to the dashboard: popups closed, settings panel and menu
        /// hidden, left, right and connection boxes shown. Each change is guarded by the current
        /// visibility, so a repeat call changes nothing besides closing popups.
        /// </summary>
        public void ShowDashboardPanels()
        {
            try
            {
                CloseAllPopups();
                if (panel_setting.Visible) ShowHidePanelSetting(false);
                if (boxMenuSetting.Visible) boxMenuSetting.ShowHide(false);
                if (!boxLeftDashboard.Visible) boxLeftDashboard.ShowHide(true);
                if (!boxRightDashboard.Visible) boxRightDashboard.ShowHide(true);
                if (!boxConnection.Visible) boxConnection.ShowHide(true);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex016) => " + ex.Message);
            }
        }

        /// <summary>
        /// Reverse of ShowDashboardPanels: hides the dashboard boxes and shows the settings panel
        /// and its menu.
        /// </summary>
        public void ShowSettingPanels()
        {
            try
            {
                CloseAllPopups();

                if (boxLeftDashboard.Visible) boxLeftDashboard.ShowHide(false);
                if (boxRightDashboard.Visible) boxRightDashboard.ShowHide(false);
                if (boxConnection.Visible) boxConnection.ShowHide(false);
                if (!panel_setting.Visible) ShowHidePanelSetting(true);

                if (!boxMenuSetting.Visible) boxMenuSetting.ShowHide(true);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex017) => " + ex.Message);
            }
        }

        public void GotoDetailRoom()
        {
            try
            {
                CloseAllPopups();
                ShowSettingPanels();
                boxMainMenu.SetActivedItem(2);
                boxMenuSetting.SetActivedItem(4);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex156) => " + ex.Message);
            }
        }

        public void GotoCreateRoom()
        {
            try
            {
                CloseAllPopups();
                ShowSettingPanels();
                boxMainMenu.SetActivedItem(2);
                // WhatIsActive is set from Constants.keyMenus before SetActivedItem runs.
                boxMenuSetting.WhatIsActive = Constants.keyMenus["CREATE_ROOM"];
                boxMenuSetting.SetActivedItem(5);
                boxCreateRoom.InitializingDatas();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex157) => " + ex.Message);
            }
        }

        public void GotoListRoom(Boolean _isRequiredReloadRooms = true)
        {
            try
            {
                CloseAllPopups();
                ShowSettingPanels();
                boxMainMenu.SetActivedItem(2);
                boxMenuSetting.WhatIsActive = Constants.keyMenus["LIST_ROOM"];
                boxMenuSetting.SetActivedItem(3);
                // Reloads the room list unless the caller passes false.
                if (_isRequiredReloadRooms) boxRoomSetting.RequiredReloadListRooms();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex158) => " + ex.Message);
            }
        }

        public void GotoListRequests()
        {
            try
            {
                CloseAllPopups();
                ShowSettingPanels();
                boxMainMenu.SetActivedItem(2);
                boxMenuSetting.WhatIsActive = Constants.keyMenus["REQUESTS_ROOM"];
                boxMenuSetting.SetActivedItem(7);
                boxRequestApproveOnRoom.RequiredReload();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex263) => " + ex.Message);
            }
        }
        #endregion GENERAL FUNCTIONS

        #region MOVING MOUSE ACTION

        /// <summary>
        /// Starts a window drag unless maximized; the press point is kept in title-bar coordinates.
        /// </summary>
        private void panel_top_MouseDown(object sender, MouseEventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        Dragging = true;
                        StartPoint = new Point(e.X, e.Y);

                    }
                    ));
                }
                else
                {
                    Dragging = true;
                    StartPoint = new Point(e.X, e.Y);
                }
            }
        }

        private void panel_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                if (Dragging == true)
                {
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            // With the window at (200, 100) and a press at (50, 10), moving the
                            // mouse to (60, 12) in the panel gives p = (260, 112) and a new
                            // location of (210, 102), keeping the press point under the cursor.
                            Point p = PointToScreen(e.Location);
                            Location = new Point(p.X - StartPoint.X, p.Y - StartPoint.Y);
                        }
                        ));
                    }
                    else
                    {
                        Point p = PointToScreen(e.Location);
                        Location = new Point(p.X - StartPoint.X, p.Y - StartPoint.Y);
                    }
                }
            }
        }

        private void panel_top_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag; when the window is maximized Dragging is left as it is.
            if (WindowState != FormWindowState.Maximized)
            {
                Dragging = false;
            }
        }

        /// <summary>
        /// Same drag as the title bar, started on the logo; StartPoint and the MouseMove position
        /// are both in the logo's coordinates, so their difference moves the window the same way.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                Dragging = true;
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        StartPoint = new Point(e.X, e.Y);
                    }
                    ));
                }
                else
                {
                    StartPoint = new Point(e.X, e.Y);
                }
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                if (Dragging == true)
                {
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            Point p = PointToScreen(e.Location);
                            Location = new Point(p.X - StartPoint.X, p.Y - StartPoint.Y);
                        }
                        ));
                    }
                    else
                    {
                        Point p = PointToScreen(e.Location);
                        Location = new Point(p.X - StartPoint.X, p.Y - StartPoint.Y);
                    }
                }
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (WindowState != FormWindowState.Maximized)
            {
                Dragging = false;
            }
        }

        #endregion MOVING MOUSE ACTION

        #region LIST SCREEN ACTIONS

        /// <summary>
        /// Shared by the tray icon's clicks: closes the tray menu, then restores a minimized or
        /// hidden window to normal and activates it; a visible window that is not minimized is left
        /// alone.
        /// </summary>
        private void processActionDoubleClick()
        {
            if (frmTrayMenu != null)
            {
                frmTrayMenu.ShowHide(false);
            }

            if (WindowState == FormWindowState.Minimized || !Visible)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        Show();
                        WindowState = FormWindowState.Normal;
                        Activate();
                    }
                    ));
                }
                else
                {
                    Show();
                    WindowState = FormWindowState.Normal;
                    Activate();
                }
            }
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            processActionDoubleClick();
        }

        /// <summary>
        /// Right button opens the tray menu, left button restores the window; other buttons do
        /// nothing.
        /// </summary>
        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (frmTrayMenu == null || frmTrayMenu.IsDisposed)
                    {
                        // Created at the cursor position; ReloadDatas(1) refills it each time it
                        // opens.
                        frmTrayMenu = new TrayMenu(this, Cursor.Position.X, Cursor.Position.Y);
                    }
                    frmTrayMenu.ReloadDatas(1);
                    if (!frmTrayMenu.Visible)
                    {
                        // ShowDialog is modal, so this handler waits here until the tray menu
                        // closes.
                        frmTrayMenu.ShowDialog();
                    }
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // A single left click restores the window, the same as a double click.
                    processActionDoubleClick();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex018) => " + ex.Message);
            }
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            processActionDoubleClick();
        }

        /// <summary>
        /// Runs on the thread made by CreateThreadShowPopup and moves the toast onto the UI thread.
        /// </summary>
        private void OnTimedEventShowPopup(String _title, String _content, Int32 forStatus)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        ShowPopupAlert(_title, _content, forStatus, 0);

                    }
                    ));
                }
                else
                {
                    ShowPopupAlert(_title, _content, forStatus, 0);
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex021) => " + ex.Message);
            }
        }

        /// <summary>
        /// Watches for the connection turning on or off and shows a toast on each change when
        /// ShowVpnNotification is 1; it reschedules itself every 100 ms except right after a
        /// logout.
        /// </summary>
        public void OnTimedEventCheckChangedConnection(Object sender, ElapsedEventArgs e)
        {
            try
            {

                // While a recovery flow runs, the check waits for the next round.
                if (LogInInfor.statusResuming || LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusReturning)
                {
                    StartCheckChangedConnectionThread();
                    return;
                }

                // After a logout the chain stops; this is the one exit that does not restart the
                // timer.
                if (HasJustLoggedOut) return;

                if (!Utils.UserSuccessfullyAuthenticated || !(IsInternetAvailable()) || boxConnection.IsBusy)
                {
                    StartCheckChangedConnectionThread();
                    return;
                }

                // Toasts only on a change from the last seen state: PreStatusConnection false and
                // now connected gives one "connected" toast, and later runs stay silent until the
                // state flips again.
                if (boxConnection.connectionInfosUsing != null && (boxConnection.connectionInfosUsing.isConnected != LogInInfor.connVPN.PreStatusConnection))
                {
                    LogInInfor.connVPN.PreStatusConnection = boxConnection.connectionInfosUsing.isConnected;
                    if (LogInInfor.userSetting != null && LogInInfor.userSetting.ShowVpnNotification == 1)
                    {
                        String currKeyTextAlert = ((boxConnection.connectionInfosUsing.isConnected) ? Utils.lg("status_connection_connected") : Utils.lg("status_connection_disconnected"));
                        CreateThreadShowPopup(Utils.lg("pop_title_conn_vpn"), Utils.lg("pop_content_conn_vpn") + ": " + currKeyTextAlert + "!", 1);
                    }
                }
                StartCheckChangedConnectionThread();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex022) => " + ex.Message);
                StartCheckChangedConnectionThread();
            }
        }

        public void StartCheckChangedConnectionThread()
        {
            try
            {
                // A null field (never started, or released) makes a new 100-ms one-shot timer, so
                // a handler that calls this after a release starts a fresh chain; otherwise the
                // existing timer is started again.
                if (threadCheckChangedConnection == null)
                {
                    threadCheckChangedConnection = new System.Timers.Timer(100);
                    threadCheckChangedConnection.AutoReset = false;
                    threadCheckChangedConnection.Elapsed += OnTimedEventCheckChangedConnection;
                }

                threadCheckChangedConnection.Start();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex159) => " + ex.Message);
            }
        }

        public void ReleaseCheckChangedConnectionThread()
        {
            if (threadCheckChangedConnection != null)
            {
                // Dispose stops the timer; a run already in progress finishes on its own.
                threadCheckChangedConnection.Dispose();
                threadCheckChangedConnection = null;
            }
        }

        private void StartServicesThread()
        {
            try
            {
                if (threadServices == null)
                {
                    // Interval from Constants.timeIntervalServices; each run schedules the next
                    // from its finally.
                    threadServices = new System.Timers.Timer(Constants.timeIntervalServices);
                    threadServices.AutoReset = false;
                    threadServices.Elapsed += OnTimedEventServices;

                }
                threadServices.Start();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex301) => " + ex.Message);
            }
        }

        private void ReleaseServicesThread()
        {
            if (threadServices != null)
            {
                threadServices.Dispose();
                threadServices = null;
            }
        }

        private void StartCheckStatusUserThread()
        {
            try
            {
                if (threadRefreshStatusUser == null)
                {
                    // Interval from Constants.timeIntervalForCheckStatusUser;
                    // OnTimedEventCheckStatusUser restarts it on most exits.
                    threadRefreshStatusUser = new System.Timers.Timer(Constants.timeIntervalForCheckStatusUser);
                    threadRefreshStatusUser.AutoReset = false;

                    threadRefreshStatusUser.Elapsed += OnTimedEventCheckStatusUser;
                }
                threadRefreshStatusUser.Start();

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex161) => " + ex.Message);
            }
        }

        private void ReleaseThreadCheckStatusUser()
        {
            if (threadRefreshStatusUser != null)
            {
                threadRefreshStatusUser.Dispose();
                threadRefreshStatusUser = null;
            }
        }

        private void StartProcessRequestRRThread()
        {
            try
            {
                if (threadProcessRequestRR == null)
                {
                    // Polls the reconnect request flag every 100 ms.
                    threadProcessRequestRR = new System.Timers.Timer(100);
                    threadProcessRequestRR.AutoReset = false;
                    threadProcessRequestRR.Elapsed += OnTimedEventProcessRequestRR;
                }
                threadProcessRequestRR.Start();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex162) => " + ex.Message);
            }
        }

        /// <summary>
        /// Once the timer exists its handler stays bound to the ConnectionInfors given when it was
        /// created; later calls only restart it. OnTimedEventProcessRequestRR releases the timer
        /// first so each new request binds the current details.
        /// </summary>
        private void StartReconnectAndRestoreThread(ConnectionInfors _connInfos)
        {
            try
            {
                //Processing restore on reconnect
                if (threadReconnectAndRestore == null)
                {
                    threadReconnectAndRestore = new System.Timers.Timer(100);
                    threadReconnectAndRestore.AutoReset = false;
                    threadReconnectAndRestore.Elapsed += (sender, e) => OnTimedEventReconnectVPN(sender, e, _connInfos);
                }
                threadReconnectAndRestore.Start();

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex162) => " + ex.Message);
            }
        }

        /// <summary>
        /// Same binding rule: the details given when the timer is created are the ones every resume
        /// attempt uses until ReleaseResumeThread.
        /// </summary>
        private void StartResumeThread(ConnectionInfors _connInfos)
        {
            try
            {
                if (threadResume == null)
                {
                    threadResume = new System.Timers.Timer(100);
                    threadResume.AutoReset = false;
                    threadResume.Elapsed += (sender, e) => OnTimedEventResumeVPN(sender, e, _connInfos);
                }
                threadResume.Start();

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex251) => " + ex.Message);
            }
        }

        /// <summary>
        /// Same binding rule for the restore flow; public so other code can start a restore with
        /// its own details.
        /// </summary>
        public void StartRestoreThread(ConnectionInfors _connInfos)
        {
            try
            {
                if (threadRestore == null)
                {
                    threadRestore = new System.Timers.Timer(100);
                    threadRestore.AutoReset = false;
                    threadRestore.Elapsed += (sender, e) => OnTimedEventRestoreVPN(sender, e, _connInfos);
                }
                threadRestore.Start();

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex252) => " + ex.Message);
            }
        }

        /// <summary>
        /// Each run is handed to boxConnection.OnTimedEventRestorePreSessionVPN; this class only
        /// creates and starts the one-shot timer.
        /// </summary>
        public void StartRestorePreSessionThread()
        {
            try
            {
                if (threadRestorePreSession == null)
                {
                    threadRestorePreSession = new System.Timers.Timer(100);
                    threadRestorePreSession.AutoReset = false;
                    threadRestorePreSession.Elapsed += (sender, e) => boxConnection.OnTimedEventRestorePreSessionVPN(sender, e);
                }
                threadRestorePreSession.Start();

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex300) => " + ex.Message);
            }
        }

        /// <summary>
        /// Same binding rule for the return flow started by ProcessRequiredRRByInternet.
        /// </summary>
        private void StartReturnThread(ConnectionInfors _connInfos)
        {
            try
            {
                if (threadReturn == null)
                {
                    threadReturn = new System.Timers.Timer(100);
                    threadReturn.AutoReset = false;
                    threadReturn.Elapsed += (sender, e) => OnTimedEventReturnVPN(sender, e, _connInfos);
                }
                threadReturn.Start();

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex253) => " + ex.Message);
            }
        }

        /// <summary>
        /// The Release* methods dispose and null their timer so the next Start* builds a new one.
        /// </summary>
        public void ReleaseProcessRRThread()
        {
            if (threadProcessRequestRR != null)
            {
                threadProcessRequestRR.Dispose();
                threadProcessRequestRR = null;
            }
        }

        public void ReleaseReconnectAndRestoreThread()
        {
            if (threadReconnectAndRestore != null)
            {
                threadReconnectAndRestore.Dispose();
                threadReconnectAndRestore = null;
            }
        }

        public void ReleaseResumeThread()
        {
            if (threadResume != null)
            {
                threadResume.Dispose();
                threadResume = null;
            }
        }

        public void ReleaseRestoreThread()
        {
            if (threadRestore != null)
            {
                threadRestore.Dispose();
                threadRestore = null;
            }
        }

        public void ReleaseRestorePreSessionThread()
        {
            if (threadRestorePreSession != null)
            {
                threadRestorePreSession.Dispose();
                threadRestorePreSession = null;
            }
        }

        public void ReleaseReturnThread()
        {
            if (threadReturn != null)
            {
                threadReturn.Dispose();
                threadReturn = null;
            }
        }

        /// <summary>
        /// These Start* methods only create and start a stopwatch; the work itself is done by
        /// OnTimedEventServices when the stopwatch passes its interval.
        /// </summary>
        private void StartGetRequestThread()
        {
            try
            {
                if (_watchGetRequest == null)
                {
                    _watchGetRequest = new Stopwatch();
                }
                // Start on a running stopwatch changes nothing, so repeated calls keep the time
                // already measured.
                _watchGetRequest.Start();

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex277) => " + ex.Message);
            }
        }

        private void StartCheckUpdateAppThread()
        {
            try
            {
                if (_watchCheckUpdate == null)
                {
                    _watchCheckUpdate = new Stopwatch();
                }
                _watchCheckUpdate.Start();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex163) => " + ex.Message);
            }
        }

        public void StartPingThread()
        {
            try
            {
                if (_watchPingTest == null)
                {
                    _watchPingTest = new Stopwatch();
                }
                _watchPingTest.Start();

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex164) => " + ex.Message);
            }
        }

        public void StartThreadRefreshRooms()
        {
            try
            {
                if (_watchRefreshRooms == null)
                {
                    _watchRefreshRooms = new Stopwatch();
                }
                _watchRefreshRooms.Start();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex165) => " + ex.Message);
            }
        }

        private void StartGetNotificationThread()
        {
            try
            {
                if (_watchRefreshNotifications == null)
                {
                    _watchRefreshNotifications = new Stopwatch();
                }
                _watchRefreshNotifications.Start();

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex160) => " + ex.Message);
            }
        }

        /// <summary>
        /// Stopping and nulling the stopwatch switches the task off in OnTimedEventServices.
        /// </summary>
        public void ReleasePingThread()
        {
            if (_watchPingTest != null)
            {
                _watchPingTest.Stop();
                _watchPingTest = null;
            }
        }

        private void ReleaseGetNotificationsThread()
        {
            if (_watchRefreshNotifications != null)
            {
                _watchRefreshNotifications.Stop();
                _watchRefreshNotifications = null;
            }
        }

        private void ReleaseCheckUpdateAppThread()
        {
            if (_watchCheckUpdate != null)
            {
                _watchCheckUpdate.Stop();
                _watchCheckUpdate = null;
            }
        }

        public void ReleaseThreadRefreshRooms()
        {
            if (_watchRefreshRooms != null)
            {
                _watchRefreshRooms.Stop();
                _watchRefreshRooms = null;
            }
        }

        public void ReleaseGetRequestThread()
        {
            if (_watchGetRequest != null)
            {
                _watchGetRequest.Stop();
                _watchGetRequest = null;
            }
        }

        /// <summary>
        /// Notifications, ping test, status check, reconnect request, requests and the services hub
        /// start in each case; the change watcher needs ShowVpnNotification = 1, the update check
        /// turnThreadCheckAppUpdated = 1, and the room refresh AutoRefreshListLans = 1.
        /// </summary>
        private void StartAllTimers()
        {
            try
            {
                StartGetNotificationThread();
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.ShowVpnNotification == 1)
                {
                    StartCheckChangedConnectionThread();
                }
                StartPingThread();
                StartCheckStatusUserThread();
                StartProcessRequestRRThread();
                if (LogInInfor.turnThreadCheckAppUpdated == 1)
                {
                    StartCheckUpdateAppThread();
                }
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.AutoRefreshListLans == 1)
                {
                    StartThreadRefreshRooms();
                }
                StartGetRequestThread();
                StartServicesThread();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex166) => " + ex.Message);
            }
        }

        /// <summary>
        /// Stops every timer and stopwatch of this class, the four retry loops and the
        /// previous-session restore included.
        /// </summary>
        public void ReleaseTimers()
        {
            try
            {
                ReleaseServicesThread();
                ReleaseCheckChangedConnectionThread();
                ReleaseThreadCheckStatusUser();
                ReleasePingThread();
                ReleaseThreadRefreshRooms();
                ReleaseCheckUpdateAppThread();
                ReleaseGetNotificationsThread();
                ReleaseGetRequestThread();
                ReleaseRestoreThread();
                ReleaseRestorePreSessionThread();
                ReleaseResumeThread();
                ReleaseReturnThread();
                ReleaseReconnectAndRestoreThread();
                ReleaseProcessRRThread();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex023) => " + ex.Message);
            }
        }

        /// <summary>
        /// Asks the server whether the room list changed and, unless rooms are being executed,
        /// loads the reply into the temporary room data. The task's result is true for any
        /// well-formed reply and false for any failure, and each path sets it exactly once.
        /// </summary>
        private Task<Boolean> TaskRefreshListRooms()
        {
            var taskThreadRefreshListRooms = new TaskCompletionSource<Boolean>();

            Task.Run(async () =>
            {
                try
                {
                    //call api
                    Dictionary<String, String> _data = new Dictionary<String, String>();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;

                    Dictionary<String, String> resultPost = await APIConnectionBase.PostData(Constants.checkRefreshListRoomsLink, _data, Constants.timeoutPostRequest);

                    if (resultPost.ContainsKey("has_error"))
                    {
                        taskThreadRefreshListRooms.SetResult(false);
                        return;
                    }

                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        taskThreadRefreshListRooms.SetResult(false);
                        return;
                    }
                    String jsonResponseRefreshRooms = resultPost["jsonResponseString"];
                    JObject oRoom = JObject.Parse(jsonResponseRefreshRooms);
                    if (oRoom.ContainsKey("error_server"))
                    {
                        taskThreadRefreshListRooms.SetResult(false);
                        return;
                    }
                    // While rooms are being executed the reply is not applied but still counts as
                    // success.
                    if (LogInInfor.listExecutingRooms == null || LogInInfor.listExecutingRooms.Count <= 0)
                    {
                        APIConnection.ReloadTempRoomsData(oRoom);
                    }
                    taskThreadRefreshListRooms.SetResult(true);
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, 0, "(0ex167) => " + ex.Message);
                    taskThreadRefreshListRooms.SetResult(false);
                }

            }).ConfigureAwait(false);

            return taskThreadRefreshListRooms.Task;

        }

        /// <summary>
        /// Skips the fetch when not authenticated, offline or busy; on success the bell icon and
        /// file are updated through UpdateStatusNotification. Being async void, it hands control
        /// back to its caller at the first await.
        /// </summary>
        public async void ProcessRefreshNotifications()
        {
            try
            {
                if (Utils.UserSuccessfullyAuthenticated && (IsInternetAvailable()) && !boxConnection.IsBusy)
                {
                    Boolean _result = await Utils.GetNotifications().ConfigureAwait(false);
                    if (_result)
                    {
                        UpdateStatusNotification();
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex028) => " + ex.Message);
            }
        }

        /// <summary>
        /// Hub run every Constants.timeIntervalServices: while no recovery flow runs, the
        /// connection is idle, the internet is up and a user is logged in, it checks five
        /// stopwatches in turn (requests, room refresh, notifications, update check, ping test) and
        /// runs each task whose interval has passed, then restarts that task's stopwatch.
        /// </summary>
        private async void OnTimedEventServices(Object sender, ElapsedEventArgs e)
        {
            try
            {
                // Recovery running or connection busy: skip this round and try again.
                if (LogInInfor.statusResuming || LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusReturning || boxConnection.IsBusy)
                {
                    StartServicesThread();
                    return;
                }

                if (!IsInternetAvailable())
                {
                    StartServicesThread();
                    return;
                }

                // Every exit, these two returns included, passes through the finally, which
                // schedules the next run.
                if (HasJustLoggedOut) return;
                if (!Utils.UserSuccessfullyAuthenticated) return;

                //request request
                if (_watchGetRequest != null && (_watchGetRequest.ElapsedMilliseconds >= Constants.timeIntervalForGetRequests))
                {
                    // The requests icon, an open requests view and the bell are updated only when
                    // the fetch reports success.
                    try
                    {
                        Boolean _result = await Utils.GetRequests().ConfigureAwait(false);
                        if (_result)
                        {
                            ShowHideNewRequest();
                            if (boxRequestApproveOnRoom.Visible) boxRequestApproveOnRoom.RequiredReload();
                            UpdateStatusNotification();
                        }
                    }
                    catch (Exception ex)
                    {
                        Utils.writeLog(logger, 0, "(0ex278) => " + ex.Message);
                    }
                    finally
                    {
                        // In finally, so the next request check waits a full interval even after a
                        // failure.
                        _watchGetRequest = new Stopwatch();
                        _watchGetRequest.Start();
                    }
                }

                //refresh rooms
                if (_watchRefreshRooms != null && (_watchRefreshRooms.ElapsedMilliseconds >= Constants.timeIntervalForRefreshListRoomsNoCreating))
                {
                    // Room refresh is skipped while rooms are being executed; a good reply is
                    // compared with the current list, only the changed rooms are pushed to the
                    // settings view, then the dashboard and tray menu reload.
                    try
                    {
                        if (LogInInfor.listExecutingRooms == null || LogInInfor.listExecutingRooms.Count <= 0)
                        {
                            Boolean _result = await TaskRefreshListRooms().ConfigureAwait(false);
                            if (_result)
                            {
                                List<RoomEntity> _changedList = Utils.filterChangedDataRooms(LogInInfor.listRooms, LogInInfor.tempListRooms);
                                boxRoomSetting.UpdateListRooms(_changedList);
                                LoadAllRooms(false, false, true, false);
                                if (frmTrayMenu != null) frmTrayMenu.ReloadDatas(2);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utils.writeLog(logger, 0, "(0ex024) => " + ex.Message);
                    }
                    finally
                    {
                        _watchRefreshRooms = new Stopwatch();
                        _watchRefreshRooms.Start();
                    }
                }

                //notifications
                if (_watchRefreshNotifications != null && (_watchRefreshNotifications.ElapsedMilliseconds >= Constants.timeIntervalForGetNotifications))
                {
                    try
                    {
                        // Not awaited; being async void it returns at its first await and logs its
                        // own errors, so the catch here sees only synchronous failures.
                        ProcessRefreshNotifications();
                    }
                    catch (Exception ex)
                    {
                        Utils.writeLog(logger, 0, "(0ex027) => " + ex.Message);
                    }
                    finally
                    {
                        _watchRefreshNotifications = new Stopwatch();
                        _watchRefreshNotifications.Start();
                    }
                }

                //refresh app version
                if (_watchCheckUpdate != null && (_watchCheckUpdate.ElapsedMilliseconds >= Constants.timeIntervalForCheckUpdatedApp))
                {
                    try
                    {
                        // The image name sent is the default one unless a connection is up, in
                        // which case that connection's image name is sent.
                        String _imageUsed = Constants.wgImageName;
                        if (boxConnection.connectionInfosUsing != null && boxConnection.connectionInfosUsing.isConnected)
                        {
                            _imageUsed = boxConnection.connectionInfosUsing.imageNameUsed;
                        }
                        // Also async void; the stopwatch restarts without waiting for the answer.
                        CheckNewVersion(_imageUsed);
                    }
                    catch (Exception ex)
                    {
                        Utils.writeLog(logger, 0, "(0ex026) => " + ex.Message);
                    }
                    finally
                    {
                        _watchCheckUpdate = new Stopwatch();
                        _watchCheckUpdate.Start();
                    }
                }

                //ping-test
                if (_watchPingTest != null && (_watchPingTest.ElapsedMilliseconds >= Constants.timeIntervalForPingTest))
                {
                    try
                    {
                        // The ping test runs only with nothing connected and no recovery, busy
                        // state or outage; the same test is repeated before each server, so a
                        // change mid-pass stops it.
                        Boolean _requiredStopMe = false;
                        Boolean _isConnected = (boxConnection.connectionInfosUsing != null && boxConnection.connectionInfosUsing.isConnected);
                        _requiredStopMe = (LogInInfor.statusResuming || LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusReturning || !IsInternetAvailable() || boxConnection.IsBusy) ? true : _isConnected;

                        if (!_requiredStopMe)
                        {
                            Boolean _isFinished = true;
                            List<ServerEntity> _newListServers = new List<ServerEntity>();
                            try
                            {
                                if (LogInInfor.listServersForConnect != null && LogInInfor.listServersForConnect.Count > 0)
                                {
                                    foreach (ServerEntity eachServer in LogInInfor.listServersForConnect)
                                    {
                                        _requiredStopMe = (LogInInfor.statusResuming || LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusReturning || !IsInternetAvailable() || boxConnection.IsBusy) || boxConnection.connectionInfosUsing.isConnected;
                                        if (_requiredStopMe)
                                        {
                                            _isFinished = false;
                                            break;
                                        }
                                        // Utils.PingTest returns the server entity with its ping
                                        // results, collected into a new list.
                                        _newListServers.Add(Utils.PingTest(eachServer));
                                    }
                                }
                                else
                                {
                                    _isFinished = false;
                                }

                            }
                            catch (Exception exx)
                            {
                                Utils.writeLog(logger, 0, "(0ex044) => " + exx.Message);
                                _isFinished = false;
                            }

                            // Only a full pass replaces the server list; a pass cut short or
                            // failing leaves the old order.
                            if (_isFinished)
                            {
                                // Sorted by failed attempts, then round-trip time; A (0 failures,
                                // 80 ms), B (1, 20 ms) and C (0, 30 ms) order as C, A, B.
                                LogInInfor.listServersForConnect = _newListServers.OrderBy(item => item.countFailedTryConnection).ThenBy(item => item.timeRoundTrip).ToList();

                                //Sorting server
                                Utils.sortServersOnAllRegions();
                                // The sorted list is saved to the servers file for this user.
                                ServersIni _serverIni = new ServersIni(Utils.currentRealPath + "\\" + Constants.serverFile, Constants.passwordCrypto);
                                _serverIni.UpdateListServers(LogInInfor.listServersForConnect, LogInInfor.userLogin.userEmail);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utils.writeLog(logger, 0, "(0ex025) => " + ex.Message);
                    }
                    finally
                    {
                        _watchPingTest = new Stopwatch();
                        _watchPingTest.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex302) => " + ex.Message);
            }
            finally
            {
                //re- run thread services
                StartServicesThread();
            }
        }

        /// <summary>
        /// Short form of a connection kept for later attempts: protocol, dynamic_ip ("0" when there
        /// is no server), connect_via_room as "1" or "0", and region_code and server_code, both
        /// null when there is no server. A failure returns an empty dictionary.
        /// </summary>
        public Dictionary<String, String> FilterPreviousConnInfos(ConnectionInfors _previousConnInfos)
        {
            try
            {
                Dictionary<String, String> _preShortInfos = new Dictionary<String, String>();
                _preShortInfos["protocol"] = _previousConnInfos.vpnProtocol;
                _preShortInfos["dynamic_ip"] = (_previousConnInfos.serverObj != null) ? _previousConnInfos.serverObj.dynamicIP.ToString() : "0";
                _preShortInfos["connect_via_room"] = _previousConnInfos.connectViaRoom ? "1" : "0";
                _preShortInfos["region_code"] = (_previousConnInfos.serverObj != null) ? _previousConnInfos.serverObj.regionCode : null;
                _preShortInfos["server_code"] = (_previousConnInfos.serverObj != null) ? _previousConnInfos.serverObj.serverCode : null;
                return _preShortInfos;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex029) => " + ex.Message);
                return new Dictionary<String, String>();
            }
        }

        /// <summary>
        /// Saves the short details, sets whether the client must be removed, and disconnects; the
        /// caller uses the details to pick a replacement server.
        /// </summary>
        private Dictionary<String, String> ProcessRequiredDisconnect(String _requiredDisconnect)
        {
            try
            {
                Dictionary<String, String> _preInfos = FilterPreviousConnInfos(boxConnection.connectionInfosUsing);
                boxConnection.connectionInfosUsing.requireRemoveClient = 0;
                // "0CON00x4" is the value that sets requireRemoveClient to 1 before the
                // disconnect.
                if (_requiredDisconnect == "0CON00x4")
                {
                    boxConnection.connectionInfosUsing.requireRemoveClient = 1;
                }
                boxConnection.ProcessDisconnect(true);

                return _preInfos;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex168) => " + ex.Message);
                return new Dictionary<String, String>();
            }

        }

        /// <summary>
        /// Records the outage in isInterruptInternet, which the network handlers and the status
        /// check act on; a live connection is dropped, marked for restore through
        /// requiredReconnectByInternet, and the user is told by a toast and by a popup marked to
        /// close itself when the restore begins.
        /// </summary>
        private void PrepareToInterruptedByInternet()
        {
            try
            {
                LogInInfor.isInterruptInternet = true;
                if (boxConnection.connectionInfosUsing.isConnected)
                {
                    Utils.writeLog(logger, 1, "Disconnecting by interrupted internet .....");
                    LogInInfor.requiredReconnectByInternet = true;
                    boxConnection.ProcessDisconnect(false);
                    CreateThreadShowPopup(Utils.lg("pop_title_required_disconnect"), Utils.lg("pop_content_required_disconnect"), 3);
                    boxConfirmUser.MaybeCloseAuto = true;
                    boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("pop_title_required_disconnect"), 1, Utils.lg("pop_content_required_disconnect"));
                }
                boxLeftDashboard.UpdateRealIP(false);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex169) => " + ex.Message);
            }

        }

        /// <summary>
        /// Run by the status check once the internet is back after an outage. When a restore was
        /// marked, it either starts the return flow with the same connection or, for a dynamic-ip
        /// server the server reports as changed, asks for a reconnect to another server instead.
        /// </summary>
        private async void ProcessRequiredRRByInternet()
        {
            try
            {
                // Cleared first, so the status check stops calling this method.
                LogInInfor.isInterruptInternet = false;
                if (LogInInfor.requiredReconnectByInternet)
                {
                    Utils.writeLog(logger, 1, "Has required restoring after internet returned ...");
                    LogInInfor.requiredReconnectByInternet = false;
                    if (boxConfirmUser.MaybeCloseAuto) boxConfirmUser.ShowHide(false);

                    Boolean _requiredRestore = true;
                    // Only dynamic-ip servers reached directly, not through a room, are asked
                    // whether their address changed.
                    if (!boxConnection.connectionInfosUsing.connectViaRoom && boxConnection.connectionInfosUsing.serverObj != null && boxConnection.connectionInfosUsing.serverObj.dynamicIP == 1)
                    {
                        Dictionary<String, String> __data = new Dictionary<String, String>();
                        __data["userEmail"] = LogInInfor.userLogin.userEmail;
                        __data["macAddressDevice"] = LogInInfor.macAddressDevice;
                        __data["app_token"] = Constants.tokenLoggedIn;
                        __data["serverCode"] = boxConnection.connectionInfosUsing.serverObj.serverCode;
                        Dictionary<String, String> __resultPost = await APIConnectionBase.PostData(Constants.getIsChangedIp, __data, Constants.timeoutPostRequest);

                        if (__resultPost.ContainsKey("jsonResponseString") && __resultPost["jsonResponseString"].Trim() != "")
                        {
                            String _jsonResponse = __resultPost["jsonResponseString"];
                            JObject _jsonObj = JObject.Parse(_jsonResponse);
                            // A missing "is_changed_ip" counts as changed (1), which skips the
                            // restore; with no usable reply the restore goes ahead.
                            Int32 _currIsChangedIp = _jsonObj.ContainsKey("is_changed_ip") ? (int)_jsonObj["is_changed_ip"] : 1;
                            if (_currIsChangedIp == 1)
                            {
                                _requiredRestore = false;
                            }
                        }
                    }

                    if (_requiredRestore)
                    {
                        //disconnect this connection before restoring
                        try
                        {

                            // The server is told about the dropped connection first; the loop
                            // waits in 100-ms steps until boxConnection reports the post finished.
                            boxConnection.CreateThreadPostStatusDisconnection(boxConnection.connectionInfosUsing);
                            do
                            {
                                await Task.Delay(100).ConfigureAwait(false);
                            } while (boxConnection.IsPostingDisConnection);

                            CreateThreadShowPopup(Utils.lg("pop_title_required_reconnect"), Utils.lg("pop_content_required_reconnect"), 4);

                            TotalTimeRetry = 0;
                            CountRetryReturn = 0;

                            // statusReturning is set before the timer starts, so the other timers
                            // stand aside during the return.
                            LogInInfor.statusReturning = true;
                            boxConfirmUser.ShowHide(false);

                            StartReturnThread(boxConnection.connectionInfosUsing);
                        }
                        catch (Exception)
                        { }
                    }
                    else
                    {
                        // The changed server joins retriedServers so the reconnect picks a
                        // different one; ReconnectForInit = 2 marks this source, and
                        // OnTimedEventProcessRequestRR picks up RequiredReconnect.
                        if (!boxConnection.connectionInfosUsing.connectViaRoom && boxConnection.connectionInfosUsing.serverObj != null)
                        {
                            LogInInfor.retriedServers.Add(boxConnection.connectionInfosUsing.serverObj);
                        }
                        ReconnectForInit = 2;
                        RequiredReconnect = true;
                    }
                }

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 1, "(0ex256) => " + ex.Message);
            }
        }

        /// <summary>
        /// Handles the internet failing while a connection exists. An idle connection to a
        /// dynamic-ip server is saved for restore and queued for reconnect; any other idle
        /// connection goes through the outage path; with boxConnection busy, a live connection is
        /// queued for reconnect.
        /// </summary>
        private void ProcessFailedInternetOnCheckStatusUser()
        {
            LogInInfor.availableInternet = false;
            if (!boxConnection.IsBusy) //if viper is not busy
            {
                //if dynamic and going to reconnect
                if (!boxConnection.connectionInfosUsing.connectViaRoom && boxConnection.connectionInfosUsing.serverObj != null && boxConnection.connectionInfosUsing.serverObj.dynamicIP == 1)
                {
                    // The copy kept here is what the end of OnTimedEventCheckStatusUser reconnects
                    // once the server's new address is known.
                    boxConnection.dynamicInfosRequiredRestore = boxConnection.ApplyConnectionInforsToOther(boxConnection.connectionInfosUsing);
                    LogInInfor.retriedServers.Add(boxConnection.connectionInfosUsing.serverObj);
                    ReconnectForInit = 1;
                    // The request is raised only when no internet restore, reconnect or
                    // user-requested connection is already pending; requiredConnectionByUser true,
                    // for instance, leaves RequiredReconnect false.
                    RequiredReconnect = !(LogInInfor.requiredReconnectByInternet || LogInInfor.statusReconnecting || LogInInfor.requiredConnectionByUser);
                }
                else
                {
                    //No-Internet
                    if (!LogInInfor.isInterruptInternet && !LogInInfor.statusRestoring
                        && !LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning)
                    {
                        PrepareToInterruptedByInternet();
                    }
                }
            }
            else
            {
                if (boxConnection.connectionInfosUsing.isConnected)
                {
                    if (!boxConnection.connectionInfosUsing.connectViaRoom && boxConnection.connectionInfosUsing.serverObj != null)
                    {
                        LogInInfor.retriedServers.Add(boxConnection.connectionInfosUsing.serverObj);
                    }

                    //viper is busy
                    ReconnectForInit = 1;
                    RequiredReconnect = !(LogInInfor.requiredReconnectByInternet || LogInInfor.statusReconnecting || LogInInfor.requiredConnectionByUser);
                }

            }
        }

        /// <summary>
        /// Main periodic check: it retests the internet, handles outage and return, repeats the
        /// login data fetch and a pending restore, checks the VPN adapter and process, then posts
        /// the device status and acts on the reply (forced logout, forced disconnect, room rename,
        /// data reload, dynamic-ip restore). Most exits restart the timer; an unauthenticated user,
        /// a recent logout and a forced logout end the chain.
        /// </summary>
        private async void OnTimedEventCheckStatusUser(Object sender, ElapsedEventArgs e)
        {
            try
            {
                // While a recovery flow runs, the check only reschedules.
                if (LogInInfor.statusResuming || LogInInfor.statusReconnecting || LogInInfor.statusReturning || LogInInfor.statusRestoring)
                {
                    StartCheckStatusUserThread();
                    return;
                }

                // No restart on these two exits: the chain resumes only when StartAllTimers runs
                // again.
                if (!Utils.UserSuccessfullyAuthenticated) return;
                if (HasJustLoggedOut) return;
                if (boxConnection.IsBusy)
                {
                    StartCheckStatusUserThread();
                    return;
                }

                //check internet again for fixing interrequet between logged in already
                Boolean _currStatusInternet = IsInternetAvailable();
                // Two stages: WinINet must report a connection and then Utils.CheckPostConnect
                // must succeed; only both together count as online.
                if (_currStatusInternet)
                {
                    //realy connection internet ................
                    _currStatusInternet = Utils.CheckPostConnect();
                }
                if (LogInInfor.availableInternet != _currStatusInternet)
                {
                    LogInInfor.availableInternet = _currStatusInternet;
                }

                // Offline with nothing connected waits for the next run; offline with a connection
                // goes to ProcessFailedInternetOnCheckStatusUser.
                if (!_currStatusInternet)
                {
                    //if has no connection before
                    if (!boxConnection.connectionInfosUsing.isConnected)
                    {
                        StartCheckStatusUserThread();
                        return;
                    }
                    else
                    {
                        ProcessFailedInternetOnCheckStatusUser();
                        StartCheckStatusUserThread();
                        return;
                    }
                }

                //availble so processing required reconnect by internet interrupted before
                if (LogInInfor.isInterruptInternet && !boxConnection.connectionInfosUsing.isConnected)
                {
                    // Back online after an outage with nothing connected:
                    // ProcessRequiredRRByInternet returns at its first await and finishes on its
                    // own.
                    Utils.writeLog(logger, 1, "Check required restoring after internet returned ..." + _currStatusInternet.ToString());
                    boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);
                    ProcessRequiredRRByInternet();
                    StartCheckStatusUserThread();
                    return;
                }

                //required again get logged-in info
                if (!LogInInfor.isInterruptInternet && !LogInInfor.statusRestoring
                        && !LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && RequiredGetDataLoggedInAgain)
                {
                    // Repeats the login data fetch with the popup off; being async void, this run
                    // goes on at once.
                    Utils.writeLog(logger, 1, "Getting data after logged in again ...");
                    GetDataAfterLoggedIn(false);
                }
                if (!LogInInfor.isInterruptInternet && !LogInInfor.statusRestoring
                        && !LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && LogInInfor.requiredCheckAgainBeforeRestoring)
                {
                    // Cleared before the restore timer starts, so it runs once per request.
                    LogInInfor.requiredCheckAgainBeforeRestoring = false;
                    if (boxConfirmUser.MaybeCloseAuto) boxConfirmUser.ShowHide(false);
                    Utils.writeLog(logger, 1, "Check again to restore previous connection ...");
                    StartRestorePreSessionThread();
                }

                //find out whether there is no connection
                String newIp = String.Empty;
                // isChangedIp takes "is_changed_ip" from the reply; newIp starts as the connected
                // server's address and may be replaced by "new_ip_server". Both feed the
                // dynamic-ip restore at the end.
                Int32 isChangedIp = 0;
                if (boxConnection.connectionInfosUsing != null && boxConnection.connectionInfosUsing.isConnected)
                {
                    // If the adapter named in the connection is gone, the connection is dropped
                    // and the user told with a popup that stays until closed.
                    NetAdaptersUtils _netAdapter = new NetAdaptersUtils();
                    if (!_netAdapter.CheckExistsAdapter(boxConnection.connectionInfosUsing.adapterDescription))
                    {
                        boxConnection.ProcessDisconnect(true);
                        CreateThreadShowPopup(Utils.lg("pop_title_required_disconnect"), Utils.lg("pop_content_vpn_interrupt"), 3);
                        boxConfirmUser.MaybeCloseAuto = false;
                        boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("pop_title_required_disconnect"), 1, Utils.lg("pop_content_vpn_interrupt"));

                        StartCheckStatusUserThread();
                        return;
                    }

                    //find out whether processing has been disconnected
                    Boolean _isExistProcessConnection = LogInInfor.connVPN.CheckExistsProcessById(LogInInfor.connVPN.MyConnectionId);
                    // A known connection process id (above 0) whose process no longer exists means
                    // the tunnel process has ended: a copy of the details, marked disconnected, is
                    // connected again.
                    if (LogInInfor.connVPN.MyConnectionId > 0 && !_isExistProcessConnection)
                    {
                        ConnectionInfors _currentConnInfos = boxConnection.ApplyConnectionInforsToOther(boxConnection.connectionInfosUsing);
                        _currentConnInfos.isConnected = false;
                        boxConnection.EstablishNewConnection(_currentConnInfos);
                        StartCheckStatusUserThread();
                        return;
                    }
                }

                //call api
                RoomEntity roomObj = new RoomEntity();
                // Status payload: isOnline, ipAddressVpn and static_ip_address describe a live
                // idle connection, the room fields are added when it runs through a room, and
                // serverCodeCheckChanged names a dynamic-ip server waiting to be restored.
                Dictionary<String, String> _data = new Dictionary<String, String>();
                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                _data["appType"] = Constants.appType.ToUpper();
                _data["isCheckRoom"] = "0";
                _data["isOnline"] = "0";
                _data["currentPlanCode"] = LogInInfor.planUser.planCode;
                _data["userPassword"] = LogInInfor.userLogin.userPassoword;
                _data["app_token"] = Constants.tokenLoggedIn;
                _data["isGetPublicIP"] = "1";
                Boolean _viaRoom = boxConnection.connectionInfosUsing.connectViaRoom;
                String currentRoomName = string.Empty;

                if (boxConnection.connectionInfosUsing.clientId != null) _data["clientId"] = boxConnection.connectionInfosUsing.clientId;
                if (boxConnection.dynamicInfosRequiredRestore != null && !boxConnection.dynamicInfosRequiredRestore.connectViaRoom && boxConnection.dynamicInfosRequiredRestore.serverObj != null)
                {
                    _data["serverCodeCheckChanged"] = boxConnection.dynamicInfosRequiredRestore.serverObj.serverCode;
                }
                // Only an idle live connection reports itself online; while boxConnection is busy
                // isOnline stays "0".
                if (!boxConnection.IsBusy && boxConnection.connectionInfosUsing.isConnected)
                {
                    _data["isOnline"] = "1";
                    _data["static_ip_address"] = "0";
                    _data["ipAddressVpn"] = boxConnection.connectionInfosUsing.ipAddressVpn;
                    if (!boxConnection.connectionInfosUsing.connectViaRoom && boxConnection.connectionInfosUsing.serverObj != null)
                    {
                        newIp = boxConnection.connectionInfosUsing.serverObj.ipAddressServer;
                    }
                    if (boxConnection.connectionInfosUsing.connectViaRoom && boxConnection.connectionInfosUsing.roomObj != null)
                    {
                        //Start checking to changing lan-name
                        roomObj = Models.GetRoomByHashString(boxConnection.connectionInfosUsing.roomObj.hashString, LogInInfor.listRooms);
                        _data["isCheckRoom"] = "1";
                        _data["hashString"] = boxConnection.connectionInfosUsing.roomObj.hashString;
                        _data["roomName"] = boxConnection.connectionInfosUsing.roomObj.roomName;
                        _data["static_ip_address"] = boxConnection.connectionInfosUsing.roomObj.static_ip_address.ToString();
                        currentRoomName = boxConnection.connectionInfosUsing.roomObj.roomName;
                    }
                }

                Dictionary<String, String> resultPost = await APIConnectionBase.PostData(Constants.checkStatusUserLink, _data, Constants.timeoutPostRequest);
                // A transport failure is handled like losing the internet.
                if (resultPost.ContainsKey("has_error"))
                {
                    ProcessFailedInternetOnCheckStatusUser();
                    StartCheckStatusUserThread();
                    return;
                }

                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    StartCheckStatusUserThread();
                    return;
                }
                String jsonResponseStatusUser = resultPost["jsonResponseString"];
                JObject oStatusUser = JObject.Parse(jsonResponseStatusUser);
                if (oStatusUser.ContainsKey("error_server"))
                {
                    StartCheckStatusUserThread();
                    return;
                }
                // A new address from the server replaces the one taken from the live connection.
                if (oStatusUser.ContainsKey("new_ip_server"))
                {
                    newIp = (String)oStatusUser["new_ip_server"];
                }
                String _currentPublicId = oStatusUser.ContainsKey("public_ip_addr") ? (String)oStatusUser["public_ip_addr"] : "";
                // A server connection whose public address, as the server sees it, is empty or
                // differs from the server's address is queued for a reconnect to another server;
                // the check then goes on with the reply.
                if (boxConnection.connectionInfosUsing.isConnected && !boxConnection.connectionInfosUsing.connectViaRoom && boxConnection.connectionInfosUsing.serverObj != null)
                {
                    if (_currentPublicId == "" || !_currentPublicId.Equals(boxConnection.connectionInfosUsing.serverObj.ipAddressServer))
                    {
                        //Processing for required change server
                        LogInInfor.retriedServers.Add(boxConnection.connectionInfosUsing.serverObj);
                        ReconnectForInit = 1;
                        RequiredReconnect = !(LogInInfor.requiredReconnectByInternet || LogInInfor.requiredConnectionByUser);
                        StartCheckStatusUserThread();
                    }
                }

                isChangedIp = oStatusUser.ContainsKey("is_changed_ip") ? (int)oStatusUser["is_changed_ip"] : 0;
                //0ACC00x0 is no-error
                String statusUser = oStatusUser.ContainsKey("status_user") ? (String)oStatusUser["status_user"] : "0ACC00x0.000";
                // "code.error" split: "0ACC00x7.123" gives code "0ACC00x7" and error "123"; a
                // value without exactly one dot keeps the defaults and counts as no error.
                String[] _arrCodes = statusUser.Split('.');
                String _code = "0ACC00x0", _error = "000";
                if (_arrCodes.Length == 2)
                {
                    _code = _arrCodes[0];
                    _error = _arrCodes[1];
                }

                if (!_code.Equals("0ACC00x0"))
                {
                    //required logout
                    boxMenuSetting.PrepareToLogout();
                    // Logs out without going to the login screen, then shows the logout popup with
                    // the code's text and error number; the status chain ends here.
                    TaskProcessLogout(false);
                    String detailMsg = string.Empty;
                    if (_code.Equals("0ACC00x7")) detailMsg = Utils.lg("msg_warning_contact_user");
                    boxConfirmLogout.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg(_code) + " (" + _error + ")", detailMsg);
                    return;
                }

                // Same split for the disconnect order; the default code, or a value that does not
                // split in two, leads to no action below.
                String requiredDisconnectCode = oStatusUser.ContainsKey("required_disconnect") ? (String)oStatusUser["required_disconnect"] : "0xDIS000.000";
                String[] _arrCodes1 = requiredDisconnectCode.Split('.');
                String _code1 = "0xDIS000", _error1 = "000";
                if (_arrCodes1.Length == 2)
                {
                    _code1 = _arrCodes1[0];
                    _error1 = _arrCodes1[1];
                }

                // Only a live idle connection is disconnected on order.
                if (boxConnection.connectionInfosUsing.isConnected && (!boxConnection.IsBusy) && (!_code1.Equals("0xDIS000")))
                {
                    Dictionary<String, String> _preInfors = ProcessRequiredDisconnect(requiredDisconnectCode);

                    //possible reconnect
                    if (_code1 != "0LAN00x6" || boxConnection.connectionInfosUsing.connectViaRoom)
                    {
                        // For room connections, and for any code other than "0LAN00x6", the user
                        // is told why, with the room name for room connections; "0LAN00x6" on a
                        // server connection instead connects straight to another server in the
                        // same region.
                        String _content1 = "", _content2 = "", _content3 = "";
                        if (boxConnection.connectionInfosUsing.connectViaRoom)
                        {
                            _content1 = "LAN: " + currentRoomName;
                            _content2 = Utils.lg(_code1) + " (" + _error1 + ")";
                            _content3 = Utils.lg("msg_required_disconn_append");
                        }
                        else
                        {
                            _content1 = Utils.lg(_code1) + " (" + _error1 + ")";
                            _content2 = Utils.lg("msg_required_disconn_append");
                        }
                        boxConfirmUserMore.ShowPopup(Utils.lg(""), 1, _content1, _content2, _content3);
                    }
                    else
                    {
                        // Uses the short details saved before the disconnect, skipping the old
                        // server.
                        ConnectionInfors _currentConnInfos = PrepareReconnectWithFailedServer(_preInfors);
                        if (_currentConnInfos == null)
                        {
                            boxConfirmUserMore.ShowPopup(Utils.lg(""), 1, Utils.lg(_code1) + " (" + _error1 + ")", Utils.lg("msg_required_disconn_append"), "");
                            StartCheckStatusUserThread();
                            return;
                        }

                        boxConnection.EstablishNewConnection(_currentConnInfos);
                        StartCheckStatusUserThread();
                        return;
                    }

                }

                // Room rename: the live connection's label changes at once, then the room list is
                // refreshed from the server and the boxes showing the room get the new name.
                int isChangedName = oStatusUser.ContainsKey("changed_name") ? (int)oStatusUser["changed_name"] : 0;
                if (isChangedName == 1)
                {
                    //Reconnect to change new name
                    String newName = oStatusUser.ContainsKey("new_name") ? (String)oStatusUser["new_name"] : boxConnection.connectionInfosUsing.roomObj.roomName;
                    if (boxConnection.connectionInfosUsing.isConnected && boxConnection.connectionInfosUsing.connectViaRoom && boxConnection.connectionInfosUsing.roomObj != null)
                    {
                        boxConnection.connectionInfosUsing.roomObj.roomName = newName;
                        boxConnection.UpdateTextConnectionByLAN(newName);
                    }
                    Boolean resultRefresh = await APIConnection.UpdateDataListRooms(true).ConfigureAwait(false);
                    if (resultRefresh)
                    {
                        List<RoomEntity> _changedList = Utils.filterChangedDataRooms(LogInInfor.listRooms, LogInInfor.tempListRooms);
                        boxRoomSetting.UpdateListRooms(_changedList);
                        LoadAllRooms(false, false, true, false);
                        if (frmTrayMenu != null) frmTrayMenu.ReloadDatas(2);
                    }
                    // roomObj is the room looked up from the live room connection, or the empty
                    // RoomEntity made before the request.
                    if (roomObj != null)
                    {
                        boxDetailRoom.ChangedRoomName(roomObj.hashString, newName);
                        boxJoinLan.ChangedRoomName(roomObj.hashString, newName);
                        boxDevicesOnRoom.ChangedRoomName(roomObj.hashString, newName);
                        boxUsersOnRoom.ChangedRoomName(roomObj.hashString, newName);
                    }
                }

                // A reload order rebuilds servers, rooms, markers and recent connections from this
                // reply and refreshes the lists.
                Int32 isRequiredReloadData = oStatusUser.ContainsKey("required_reload_data") ? (int)oStatusUser["required_reload_data"] : 0;
                if (isRequiredReloadData == 1)
                {
                    APIConnection.ReloadServersData(oStatusUser);
                    APIConnection.ReloadTempRoomsData(oStatusUser);
                    boxConnection.UpdateTextConnectionByServer();
                    List<RoomEntity> _changedList = Utils.filterChangedDataRooms(LogInInfor.listRooms, LogInInfor.tempListRooms);
                    MapUtils.CreateMarkersFromRegions();
                    RecentConnectionsIni recentIni = new RecentConnectionsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.recentConnectionsFile, Constants.passwordCrypto);
                    LogInInfor.listRecentConns = recentIni.LoadListRecentConnectionsByEmail(LogInInfor.userLogin.userEmail, LogInInfor.listRegions);
                    boxLeftDashboard.RequiredReloadRegions();
                    boxLeftDashboard.RequiredReloadVisisted();
                    if (boxServerInRegion.Visible)
                    {
                        boxServerInRegion.UpdateDataByChanged();
                        boxServerInRegion.SearchByText();
                    }
                    boxRoomSetting.UpdateListRooms(_changedList);
                    LoadAllRooms(false, false, true, false);
                    if (frmTrayMenu != null) frmTrayMenu.ReloadDatas(2);
                    // The settings menu moves to item 3 when an item at or below 2 is active.
                    if (boxMenuSetting.GetMenuActiveItem() <= 2) boxMenuSetting.SetActivedItem(3);
                }

                // Restore of a dynamic-ip server after its address moved: it needs nothing
                // connected or busy, a saved server connection with dynamicIP 1, a non-blank
                // address from the reply that differs from the saved one, is_changed_ip 0 and no
                // recovery running. With saved address A, reply new_ip_server B and is_changed_ip
                // 0, the entry is updated to B and a connection is made to it.
                if (!boxConnection.IsBusy && !boxConnection.connectionInfosUsing.isConnected && boxConnection.dynamicInfosRequiredRestore != null
                    && !boxConnection.dynamicInfosRequiredRestore.connectViaRoom && boxConnection.dynamicInfosRequiredRestore.serverObj != null && boxConnection.dynamicInfosRequiredRestore.serverObj.dynamicIP == 1
                    && newIp != String.Empty && newIp.Trim() != "" && !newIp.Equals(boxConnection.dynamicInfosRequiredRestore.serverObj.ipAddressServer)
                     && isChangedIp == 0 && !LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring) //Dynamic-ip but not changed and viper is not busy
                {
                    Utils.writeLog(logger, 1, "Went into restore ... dynamic...");
                    boxConnection.dynamicInfosRequiredRestore.serverObj.ipAddressServer = newIp;
                    Dictionary<String, Object> _changedInfos = new Dictionary<String, Object>
                        {
                            {"ipAddressServer", newIp}
                        };
                    // The new address is also stored against the server code through
                    // Utils.UpdateInfosByServerCode.
                    Utils.UpdateInfosByServerCode(boxConnection.dynamicInfosRequiredRestore.serverObj.serverCode, _changedInfos, false);

                    //processing reconnect
                    LogInInfor.retriedServers.Add(boxConnection.dynamicInfosRequiredRestore.serverObj);
                    Utils.writeLog(logger, 1, "Started to connect with previous dynamic ...");
                    ConnectionInfors _executeInfos = boxConnection.ApplyConnectionInforsToOther(boxConnection.dynamicInfosRequiredRestore);
                    // Cleared before connecting, so the restore is tried once per saved
                    // connection.
                    boxConnection.dynamicInfosRequiredRestore = null;
                    Boolean _resultConnection = await boxConnection.TaskConnectToVPN(_executeInfos, false).ConfigureAwait(false);
                }
                StartCheckStatusUserThread();
                return;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex030) => " + ex.Message);
                StartCheckStatusUserThread();
                return;
            }
        }

        private Int32 GetTimeWaiting(Int32 countRetry)
        {
            // Back-off by attempt number: 1 or less waits 3000 ms, 2–4 wait 5000, 5–7 wait 10000,
            // 8–10 wait 30000, later ones 60000. Summed into TotalTimeRetry, four attempts come to
            // 3000 + 3×5000 = 18000 ms and ten to 138000 ms.
            if (countRetry <= 1) return 3000;
            else if (countRetry > 1 && countRetry <= 4) return 5000;
            else if (countRetry > 4 && countRetry <= 7) return 10000;
            else if (countRetry > 7 && countRetry <= 10) return 30000;
            else return 60000;
        }

        /// <summary>
        /// Turns RequiredReconnect into a reconnect: a live connection is dropped with a popup,
        /// statusReconnecting is set, and the reconnect timer is rebuilt with the current details.
        /// It polls every 100 ms and waits while any recovery runs.
        /// </summary>
        private void OnTimedEventProcessRequestRR(Object sender, ElapsedEventArgs e)
        {
            try
            {
                if (LogInInfor.statusRestoring || LogInInfor.statusReconnecting || LogInInfor.statusResuming || LogInInfor.statusReturning)
                {
                    StartProcessRequestRRThread();
                    return;
                }

                if (RequiredReconnect && !boxConnection.IsBusy && !HasJustLoggedOut)
                {
                    // Cleared first, so one request leads to one reconnect run.
                    RequiredReconnect = false;
                    if (!boxConnection.IsBusy)
                    {
                        if (boxConnection.connectionInfosUsing.isConnected)
                        {
                            boxConnection.connectionInfosUsing.requireRemoveClient = 0;
                            boxConnection.ProcessDisconnect(true);
                            CreateThreadShowPopup(Utils.lg("pop_title_required_disconnect"), Utils.lg("pop_content_vpn_interrupt"), 3);
                            boxConfirmUser.MaybeCloseAuto = true;
                            boxConfirmUser.ShowPopup(Utils.lg("pop_title_required_disconnect"), Utils.lg("pop_content_vpn_interrupt"), 1, Utils.lg("title_reconnect_confirm"));
                        }
                    }
                    // Sleeps one second on the timer thread after the disconnect.
                    Thread.Sleep(1000);

                    LogInInfor.statusReconnecting = true;
                    if (boxConnection.connectionInfosUsing.connectViaRoom && boxConnection.connectionInfosUsing.roomObj != null)
                    {
                        // For a room connection the room's hash string is kept for the reconnect.
                        LogInInfor.currHashStringReconnect = boxConnection.connectionInfosUsing.roomObj.hashString;
                    }

                    Utils.writeLog(logger, 1, "Start reconnecting ...");
                    // The popup shown above is closed after half a second when it was marked to
                    // close itself.
                    if (boxConfirmUser.MaybeCloseAuto)
                    {
                        Thread.Sleep(500);
                        boxConfirmUser.ShowHide(false);
                    }

                    boxConnection.SettingEnablePictureConnect(true);
                    // Release first so the new timer binds these details rather than those of an
                    // earlier reconnect.
                    ReleaseReconnectAndRestoreThread();
                    StartReconnectAndRestoreThread(boxConnection.connectionInfosUsing);
                }

                StartProcessRequestRRThread();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex147) => " + ex.Message);
                StartProcessRequestRRThread();
            }
        }

        /// <summary>
        /// One reconnect attempt per run, rescheduled through StartReconnectAndRestoreThread until
        /// success, logout, cancel or the time budget runs out. A live connection first gets up to
        /// IntervalCheckConnection to finish; with the internet down the run just retries without
        /// counting an attempt. Server connections move to another server each attempt, room
        /// connections retry the same room.
        /// </summary>
        private async void OnTimedEventReconnectVPN(Object sender, ElapsedEventArgs e, ConnectionInfors _connInfos)
        {
            try
            {
                //check status connection
                if (boxConnection.connectionInfosUsing.isConnected && !TryToKeepPreConnection)
                {
                    //processing reconnected background
                    Stopwatch _waitingStopWatch = new Stopwatch();
                    // Waits in 200-ms steps while boxConnection is busy, up to
                    // IntervalCheckConnection.
                    _waitingStopWatch.Start();
                    while (_waitingStopWatch.ElapsedMilliseconds < Constants.IntervalCheckConnection && boxConnection.IsBusy)
                    {
                        Thread.Sleep(200);
                    }
                    Boolean _statusPost = Utils.CheckPostConnect();

                    // Success needs both a completed connection and a working server post; the
                    // non-short-circuit & evaluates both sides. The loop then ends without
                    // rescheduling, and the counters are zeroed only for server connections.
                    if (boxConnection.IsCompletedConnection & _statusPost)
                    {
                        Utils.writeLog(logger, 1, "Reconnecting is successful");
                        LogInInfor.availableInternet = _statusPost;
                        boxConnection.dynamicInfosRequiredRestore = null;
                        boxConnection.ResetStatuesReconnect();
                        if (!_connInfos.connectViaRoom)
                        {
                            TotalTimeRetry = 0;
                            CountRetryReconnect = 0;
                        }
                        return;
                    }
                    Utils.writeLog(logger, 1, "Not complete reconnection ...");
                    // A connection that did not complete is dropped before the next attempt.
                    boxConnection.ProcessDisconnect(false);
                }

                //find out internet status
                if (IsInternetAvailable())
                {
                    //find out post-status
                    Boolean _statusPost = Utils.CheckPostConnect();
                    // Outage: the IP view shows none and the run retries in 100 ms without
                    // counting an attempt.
                    if (!_statusPost)
                    {
                        boxLeftDashboard.UpdateRealIP(false);
                        StartReconnectAndRestoreThread(_connInfos);
                        return;
                    }
                    LogInInfor.availableInternet = _statusPost;
                }
                else
                {
                    //accept check 
                    //restart thread
                    boxLeftDashboard.UpdateRealIP(false);
                    StartReconnectAndRestoreThread(_connInfos);
                    return;
                }

                // After a logout the loop stops and its counters are cleared.
                if (HasJustLoggedOut)
                {
                    boxConnection.ResetStatuesReconnect();
                    TotalTimeRetry = 0;
                    CountRetryReconnect = 0;
                    return;
                }

                CountRetryReconnect++;
                Utils.writeLog(logger, 1, "Update real ip before reconnecting ...");
                boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);

                // On the fourth attempt the sum is 3000 + 5000 + 5000 + 5000 = 18000 ms; when it
                // reaches Constants.maxTimeRetryReconnect, or canNotRetryReconnect is set, the
                // loop gives up.
                TotalTimeRetry += GetTimeWaiting(CountRetryReconnect);
                if (TotalTimeRetry >= Constants.maxTimeRetryReconnect || LogInInfor.canNotRetryReconnect)
                {
                    Utils.writeLog(logger, 1, "Reconnecting is failed");
                    TotalTimeRetry = 0;
                    CountRetryReconnect = 0;
                    boxConnection.UpdateViewByStatusConnection();
                    boxConnection.UpdateViewByConnectionInfos(boxConnection.connectionInfosUsing);

                    // The failure popup appears for room connections, for server connections asked
                    // for by the status check (ReconnectForInit 1), and for server connections
                    // without a clientId.
                    Boolean _isShowPop = false;
                    if (_connInfos.connectViaRoom) _isShowPop = true;
                    if (!_connInfos.connectViaRoom && ReconnectForInit == 1) _isShowPop = true;
                    if (!_connInfos.connectViaRoom && _connInfos.clientId == null) _isShowPop = true;

                    boxConnection.ResetStatuesReconnect();

                    if (_isShowPop)
                    {
                        boxConfirmUser.MaybeCloseAuto = false;
                        boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg(""), 1, Utils.lg("msg_conn_failed"));
                    }
                    return;
                }

                if (!LogInInfor.requiredConnectionByUser && !LogInInfor.requiredCancelReconnectByUser)
                {
                    boxConnection.SettingStatusLabelConn("status_connection_reconnecting", true);
                    boxConnection.ResetColorConnection();
                    // Waits this attempt's back-off on the timer thread, e.g. 5000 ms on the third
                    // attempt.
                    Thread.Sleep(GetTimeWaiting(CountRetryReconnect)); //timetowait
                }

                // Tested again after the wait, so a cancel during the sleep is honoured before
                // connecting.
                if (LogInInfor.requiredConnectionByUser || LogInInfor.requiredCancelReconnectByUser)
                {
                    Utils.writeLog(logger, 1, "Reconnecting has been cancelled by User ...");
                    String _currentKeyText = boxConnection.KeyTexts.ContainsKey("lbl_status_connection") ? boxConnection.KeyTexts["lbl_status_connection"] : "status_connection_connect";

                    // The view is reset when the user cancelled, or when the status label still
                    // reads "reconnecting".
                    if (LogInInfor.requiredCancelReconnectByUser || _currentKeyText.Equals("status_connection_reconnecting"))
                    {
                        boxConnection.UpdateViewByStatusConnection();
                        boxConnection.UpdateViewByConnectionInfos(boxConnection.connectionInfosUsing);
                    }
                    boxConnection.ResetStatuesReconnect();
                    TotalTimeRetry = 0;
                    CountRetryReconnect = 0;
                    return;
                }

                //processing reconnect
                ConnectionInfors _usedConnInfos = _connInfos;
                if (!_usedConnInfos.connectViaRoom)
                {
                    Dictionary<String, String> _preShortInfos = FilterPreviousConnInfos(_connInfos);
                    String _dataConverted = JsonConvert.SerializeObject(_preShortInfos, Formatting.Indented);
                    // No region, as when the old details had no server, makes further attempts
                    // impossible; the flag makes the next run give up.
                    if (!_preShortInfos.ContainsKey("region_code") || _preShortInfos["region_code"] == null)
                    {
                        LogInInfor.canNotRetryReconnect = true;
                        StartReconnectAndRestoreThread(_usedConnInfos);
                        return;
                    }
                    // Picks the best other server in the same region, skipping the old one and
                    // each server already tried; with no candidate the flag again makes the next
                    // run give up.
                    _usedConnInfos = PrepareReconnectWithFailedServer(_preShortInfos, LogInInfor.retriedServers);
                    if (_usedConnInfos == null)
                    {
                        LogInInfor.canNotRetryReconnect = true;
                        StartReconnectAndRestoreThread(_usedConnInfos);
                        return;
                    }

                    // The chosen server joins retriedServers, so the next attempt skips it.
                    LogInInfor.retriedServers.Add(_usedConnInfos.serverObj);
                }

                // The next run checks whether this attempt succeeded.
                Boolean _resultConnection = await boxConnection.TaskConnectToVPN(_usedConnInfos, true).ConfigureAwait(false);
                StartReconnectAndRestoreThread(_usedConnInfos);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex019) => " + ex.Message);
                StartReconnectAndRestoreThread(_connInfos);
                return;
            }
        }
               
        /// <summary>
        /// Resume after waking from sleep: the same loop as the reconnect, but with the stored
        /// details each time and no server switching, cancelled by requiredCancelResumingByUser; it
        /// releases its timer whenever it stops.
        /// </summary>
        private async void OnTimedEventResumeVPN(Object sender, ElapsedEventArgs e, ConnectionInfors _connInfos)
        {
            try
            {
                Utils.writeLog(logger, 1, "Checking to resume ...");
                //check status connection
                if (boxConnection.connectionInfosUsing.isConnected)
                {
                    //processing reconnected background
                    Stopwatch _waitingStopWatch = new Stopwatch();
                    _waitingStopWatch.Start();
                    while (_waitingStopWatch.ElapsedMilliseconds < Constants.IntervalCheckConnection && boxConnection.IsBusy)
                    {
                        Thread.Sleep(200);
                    }

                    Boolean _statusPost = Utils.CheckPostConnect();
                    if (boxConnection.IsCompletedConnection & _statusPost)
                    {
                        Utils.writeLog(logger, 1, "Resuming is successful");
                        LogInInfor.availableInternet = _statusPost;
                        boxConnection.ResetStatusesResume();
                        if (!_connInfos.connectViaRoom)
                        {
                            TotalTimeRetry = 0;
                            CountRetryResume = 0;
                        }
                        // Released so a later resume builds a new timer bound to new details.
                        ReleaseResumeThread();
                        return;

                    }
                    Utils.writeLog(logger, 1, "Not complete resuming ...");
                    boxConnection.ProcessDisconnect(false);
                }

                //find out internet status
                if (IsInternetAvailable())
                {
                    //find out post-status
                    Boolean _statusPost = Utils.CheckPostConnect();
                    if (!_statusPost)
                    {
                        boxLeftDashboard.UpdateRealIP(false);
                        StartResumeThread(_connInfos);
                        return;
                    }
                    LogInInfor.availableInternet = _statusPost;
                }
                else
                {
                    //accept check 
                    //restart thread
                    boxLeftDashboard.UpdateRealIP(false);
                    // Offline: retried in 100 ms without counting an attempt.
                    StartResumeThread(_connInfos);
                    return;
                }

                if (HasJustLoggedOut)
                {
                    boxConnection.ResetStatusesResume();
                    TotalTimeRetry = 0;
                    CountRetryResume = 0;
                    ReleaseResumeThread();
                    return;
                }

                CountRetryResume++;
                Utils.writeLog(logger, 1, "Update real ip before resuming ...");
                boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);

                TotalTimeRetry += GetTimeWaiting(CountRetryResume);
                // Gives up at the shared time budget or when canNotRetryResume is set, telling the
                // user with a popup that stays until closed.
                if (TotalTimeRetry >= Constants.maxTimeRetryReconnect || LogInInfor.canNotRetryResume)
                {
                    Utils.writeLog(logger, 1, "Resuming is failed");
                    TotalTimeRetry = 0;
                    CountRetryResume = 0;
                    boxConnection.UpdateViewByStatusConnection();
                    boxConnection.UpdateViewByConnectionInfos(boxConnection.connectionInfosUsing);
                    boxConnection.ResetStatusesResume();
                    boxConfirmUser.MaybeCloseAuto = false;
                    boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg(""), 1, Utils.lg("msg_conn_failed"));

                    ReleaseResumeThread();
                    return;
                }

                if (!LogInInfor.requiredConnectionByUser && !LogInInfor.requiredCancelResumingByUser)
                {
                    boxConnection.SettingStatusLabelConn("lbl_status_conn_resuming_previous", true);
                    Utils.writeLog(logger, 1, "Continue to resume ...");
                    boxConnection.ResetColorConnection();
                    // Back-off for this attempt, e.g. 3000 ms for the first.
                    Thread.Sleep(GetTimeWaiting(CountRetryResume));
                }

                if (LogInInfor.requiredConnectionByUser || LogInInfor.requiredCancelResumingByUser)
                {
                    Utils.writeLog(logger, 1, "Resuming has been cancelled by User");
                    String _currentKeyText = boxConnection.KeyTexts.ContainsKey("lbl_status_connection") ? boxConnection.KeyTexts["lbl_status_connection"] : "status_connection_connect";

                    if (LogInInfor.requiredCancelResumingByUser || _currentKeyText.Equals("lbl_status_conn_resuming_previous"))
                    {
                        boxConnection.UpdateViewByStatusConnection();
                        boxConnection.UpdateViewByConnectionInfos(boxConnection.connectionInfosUsing);
                    }
                    boxConnection.ResetStatusesResume();
                    TotalTimeRetry = 0;
                    CountRetryResume = 0;
                    ReleaseResumeThread();
                    return;
                }

                Utils.writeLog(logger, 1, "New connection with resuming processing .....");
                // Retries with the same details every attempt; the next run checks the result.
                Boolean _resultConnection = await boxConnection.TaskConnectToVPN(_connInfos, true).ConfigureAwait(false);
                StartResumeThread(_connInfos);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex256) => " + ex.Message);
                StartResumeThread(_connInfos);
                return;
            }
        }

        /// <summary>
        /// Return after an internet outage, started by ProcessRequiredRRByInternet: the same loop
        /// as resume, retrying the connection that was up before the outage, with its own counter,
        /// cancel flag and status text.
        /// </summary>
        private async void OnTimedEventReturnVPN(Object sender, ElapsedEventArgs e, ConnectionInfors _connInfos)
        {
            try
            {
                //check status connection
                if (boxConnection.connectionInfosUsing.isConnected)
                {
                    //processing reconnected background
                    Stopwatch _waitingStopWatch = new Stopwatch();
                    _waitingStopWatch.Start();
                    while (_waitingStopWatch.ElapsedMilliseconds < Constants.IntervalCheckConnection && boxConnection.IsBusy)
                    {
                        Thread.Sleep(200);
                    }
                    Boolean _statusPost = Utils.CheckPostConnect();

                    if (boxConnection.IsCompletedConnection & _statusPost)
                    {
                        Utils.writeLog(logger, 1, "Returning is successful");
                        LogInInfor.availableInternet = _statusPost;
                        boxConnection.ResetStatusesRetrurn();
                        if (!_connInfos.connectViaRoom)
                        {
                            TotalTimeRetry = 0;
                            CountRetryReturn = 0;
                        }
                        // Released on each exit that ends the loop, as in the resume flow.
                        ReleaseReturnThread();
                        return;
                    }
                    Utils.writeLog(logger, 1, "Not complete returning ...");
                    boxConnection.ProcessDisconnect(false);
                }

                //find out internet status
                if (IsInternetAvailable())
                {
                    //find out post-status
                    Boolean _statusPost = Utils.CheckPostConnect();
                    if (!_statusPost)
                    {
                        boxLeftDashboard.UpdateRealIP(false);
                        StartReturnThread(_connInfos);
                        return;
                    }
                    LogInInfor.availableInternet = _statusPost;
                }
                else
                {
                    //accept check 
                    //restart thread
                    boxLeftDashboard.UpdateRealIP(false);
                    StartReturnThread(_connInfos);
                    return;
                }

                if (HasJustLoggedOut)
                {
                    boxConnection.ResetStatusesRetrurn();
                    TotalTimeRetry = 0;
                    CountRetryReturn = 0;
                    ReleaseReturnThread();
                    return;
                }

                CountRetryReturn++;
                Utils.writeLog(logger, 1, "Update real ip before returning ...");
                boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);

                TotalTimeRetry += GetTimeWaiting(CountRetryReturn);
                // Gives up at the shared budget or when canNotRetryReturn is set.
                if (TotalTimeRetry >= Constants.maxTimeRetryReconnect || LogInInfor.canNotRetryReturn)
                {
                    Utils.writeLog(logger, 1, "Resturning is failed");
                    TotalTimeRetry = 0;
                    CountRetryReturn = 0;
                    boxConnection.UpdateViewByStatusConnection();
                    boxConnection.UpdateViewByConnectionInfos(boxConnection.connectionInfosUsing);
                    boxConnection.ResetStatusesRetrurn();
                    boxConfirmUser.MaybeCloseAuto = false;
                    boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg(""), 1, Utils.lg("msg_conn_failed"));
                    ReleaseReturnThread();
                    return;
                }

                if (!LogInInfor.requiredConnectionByUser && !LogInInfor.requiredCancelReturningByUser)
                {
                    boxConnection.SettingStatusLabelConn("lbl_status_conn_resturning_previous", true);
                    boxConnection.ResetColorConnection();
                    Utils.writeLog(logger, 1, "go to return ....");
                    // Back-off for this attempt on the timer thread.
                    Thread.Sleep(GetTimeWaiting(CountRetryReturn)); //timetowait
                }

                if (LogInInfor.requiredConnectionByUser || LogInInfor.requiredCancelReturningByUser)
                {
                    Utils.writeLog(logger, 1, "Returning has been cancelled by User ...");
                    String _currentKeyText = boxConnection.KeyTexts.ContainsKey("lbl_status_connection") ? boxConnection.KeyTexts["lbl_status_connection"] : "status_connection_connect";

                    if (LogInInfor.requiredCancelResumingByUser || _currentKeyText.Equals("lbl_status_conn_resturning_previous"))
                    {
                        boxConnection.UpdateViewByStatusConnection();
                        boxConnection.UpdateViewByConnectionInfos(boxConnection.connectionInfosUsing);
                    }
                    boxConnection.ResetStatusesRetrurn();
                    TotalTimeRetry = 0;
                    CountRetryReturn = 0;
                    ReleaseReturnThread();
                    return;
                }

                // Same details every attempt; the next run checks the result.
                Boolean _resultConnection = await boxConnection.TaskConnectToVPN(_connInfos, true).ConfigureAwait(false);
                StartReturnThread(_connInfos);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex254) => " + ex.Message);
                StartReturnThread(_connInfos);
                return;
            }
        }

        /// <summary>
        /// Restore of a previous connection, started through StartRestoreThread: the same loop
        /// again, with its own counter and cancel flag; when it gives up it also tries the
        /// connect-on-launch setting.
        /// </summary>
        private async void OnTimedEventRestoreVPN(Object sender, ElapsedEventArgs e, ConnectionInfors _connInfos)
        {
            try
            {
                //check status connection
                if (boxConnection.connectionInfosUsing.isConnected)
                {
                    //processing reconnected background
                    Stopwatch _waitingStopWatch = new Stopwatch();
                    _waitingStopWatch.Start();
                    while (_waitingStopWatch.ElapsedMilliseconds < Constants.IntervalCheckConnection && boxConnection.IsBusy)
                    {
                        Thread.Sleep(200);
                    }

                    Boolean _statusPost = Utils.CheckPostConnect();
                    if (boxConnection.IsCompletedConnection & _statusPost)
                    {
                        Utils.writeLog(logger, 1, "Restoring is successful");
                        LogInInfor.availableInternet = _statusPost;
                        boxConnection.ResetStatusesRestore();
                        if (!_connInfos.connectViaRoom)
                        {
                            TotalTimeRetry = 0;
                            CountRetryRetore = 0;
                        }
                        ReleaseRestoreThread();
                        return;
                    }
                    Utils.writeLog(logger, 1, "Not complete restoring");
                    boxConnection.ProcessDisconnect(false);
                }

                //find out internet status
                if (IsInternetAvailable())
                {
                    //find out post-status
                    Boolean _statusPost = Utils.CheckPostConnect();
                    if (!_statusPost)
                    {
                        boxLeftDashboard.UpdateRealIP(false);
                        StartRestoreThread(_connInfos);
                        return;
                    }
                    LogInInfor.availableInternet = _statusPost;
                }
                else
                {
                    //accept check 
                    //restart thread
                    boxLeftDashboard.UpdateRealIP(false);
                    StartRestoreThread(_connInfos);
                    return;
                }

                if (HasJustLoggedOut)
                {
                    boxConnection.ResetStatusesRestore();
                    TotalTimeRetry = 0;
                    CountRetryRetore = 0;
                    ReleaseRestoreThread();
                    return;
                }

                CountRetryRetore++;
                Utils.writeLog(logger, 1, "Update real ip before restoring ...");
                boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);

                TotalTimeRetry += GetTimeWaiting(CountRetryRetore);
                // Gives up at the shared budget or when canNotRetryRestore is set.
                if (TotalTimeRetry >= Constants.maxTimeRetryReconnect || LogInInfor.canNotRetryRestore)
                {
                    Utils.writeLog(logger, 1, "Restoring is failed");
                    TotalTimeRetry = 0;
                    CountRetryRetore = 0;
                    boxConnection.UpdateViewByStatusConnection();
                    boxConnection.UpdateViewByConnectionInfos(boxConnection.connectionInfosUsing);
                    boxConnection.ResetStatusesRestore();
                    boxConfirmUser.MaybeCloseAuto = false;
                    boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg(""), 1, Utils.lg("msg_conn_failed"));

                    // Runs before the timer is released; it returns at once unless
                    // connect-on-launch is set and nothing is connected.
                    ProcessConnectionOnLaunch();
                    ReleaseRestoreThread();
                    return;
                }

                if (!LogInInfor.requiredConnectionByUser && !LogInInfor.requiredCancelRestoringByUser)
                {
                    boxConnection.SettingStatusLabelConn("lbl_status_conn_restoring_previous", true);
                    boxConnection.ResetColorConnection();
                    Utils.writeLog(logger, 1, "go to restor ....");
                    // Back-off for this attempt on the timer thread.
                    Thread.Sleep(GetTimeWaiting(CountRetryRetore)); //timetowait
                }

                if (LogInInfor.requiredConnectionByUser || LogInInfor.requiredCancelRestoringByUser)
                {
                    Utils.writeLog(logger, 1, "Restoring has been cancelled by User ...");
                    String _currentKeyText = boxConnection.KeyTexts.ContainsKey("lbl_status_connection") ? boxConnection.KeyTexts["lbl_status_connection"] : "status_connection_connect";

                    if (LogInInfor.requiredCancelResumingByUser || _currentKeyText.Equals("lbl_status_conn_restoring_previous"))
                    {
                        boxConnection.UpdateViewByStatusConnection();
                        boxConnection.UpdateViewByConnectionInfos(boxConnection.connectionInfosUsing);
                    }
                    boxConnection.ResetStatusesRestore();
                    TotalTimeRetry = 0;
                    CountRetryRetore = 0;
                    ReleaseRestoreThread();
                    return;
                }

                // Same details every attempt; the next run checks the result.
                Boolean _resultConnection = await boxConnection.TaskConnectToVPN(_connInfos, true).ConfigureAwait(false);
                StartRestoreThread(_connInfos);

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex255) => " + ex.Message);
                StartRestoreThread(_connInfos);
                return;
            }
        }

        /// <summary>
        /// Logs out in place: the flags are set first so timers and loops see HasJustLoggedOut at
        /// once, then authentication is cleared, the connection killed and session data released;
        /// with isGoToLogin the login screen follows. IsProcessingLogout is cleared on both the
        /// normal and the error path.
        /// </summary>
        public void TaskProcessLogout(Boolean isGoToLogin, String _msgErrorToLogin = "")
        {
            HasJustLoggedOut = true;
            IsProcessingLogout = true;
            try
            {
                Utils.UserSuccessfullyAuthenticated = false;
                Utils.User2FACodeAuthenticated = false;
                ShowWarningConnError(false);

                // The connection is torn down before the session data is released.
                OnTimedEventLogout();
                Utils.ReleaseLogInInfors();
                boxRoomSetting.ResetOnLogout();
                IsProcessingLogout = false;
                if (isGoToLogin)
                {
                    SettingsLogin(false, false, _msgErrorToLogin);
                }
            }
            catch (Exception ex)
            {
                IsProcessingLogout = false;
                Utils.writeLog(logger, 0, "(0ex031) => " + ex.Message);
            }
        }

        /// <summary>
        /// Tears the session down: a live or in-progress connection is killed, its flag set to "0"
        /// in the connection file on a background thread, and after-kill work run; room data is
        /// cleared and a fresh ConnectionVPN set. If the close icon was clicked during the logout,
        /// the app closes here.
        /// </summary>
        private void OnTimedEventLogout()
        {
            try
            {
                if (boxConnection.connectionInfosUsing.isConnected || boxConnection.IsBusy)
                {
                    boxConnection.ProcessKillConnection(boxConnection.connectionInfosUsing);
                    boxConnection.ResetStatusesConnection();
                    boxConnection.connectionInfosUsing.isConnected = false;
                    ConnectionIni _connectoinIni = new ConnectionIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.connectionInfosFile, Constants.passwordCrypto);
                    // Same background file write as on exit, so a later resume check finds nothing
                    // to resume.
                    Thread _thr2Update = new Thread(() => _connectoinIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0"));
                    _thr2Update.IsBackground = true;
                    _thr2Update.Start();
                    boxConnection.ProcessAfterKillCurrConn(true, false);
                }
                boxDetailRoom.ClearData();
                Utils.ReleaseExecutingRooms();
                LogInInfor.connVPN = new ConnectionVPN();

                if (IsClosedApp)
                {
                    CloseApp();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex032) => " + ex.Message);
            }
        }

        #endregion LIST SCREEN ACTIONS

        /// <summary>
        /// Brings the window back: shows it in normal state, asks Windows to put it in front, and
        /// sets TopMost to true and back to its saved value, which raises the window above others
        /// without leaving it topmost.
        /// </summary>
        public void evnt_EventSignalled()
        {
            try
            {
                Show();
                WindowState = FormWindowState.Normal;
                SetForegroundWindow(this.Handle);
                Boolean tm = this.TopMost;
                this.TopMost = true;
                this.TopMost = tm;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex173) => " + ex.Message);
            }
        }
    }
}
