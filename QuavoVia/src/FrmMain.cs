/*
 * Builds the application's main window: the designer controls, a set of child panels for login,
 * settings and room management, and the timers that poll in the background. The constructor may
 * first show a blocking alert, then lays out the controls, loads language text, builds every child
 * panel hidden, and restores the saved window layout when saving is turned on. SaveUXSettings
 * writes the same layout values back to the INI store through LogInInfor.UXSettingIni. Child
 * panels get this form and drive it through the public getters, setters and Show* toggles.
 * StartAllTimers creates one-shot System.Timers.Timer instances, some only when matching user or
 * app settings are 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms.ToolTips;
using GMap.NET.WindowsForms;
using GMap.NET;
using NLog;
using System.Diagnostics;
using System.Timers;
using QuavoVia.Popups;
using QuavoVia.UserControls;
using QuavoVia.Libraries;
using QuavoVia.FileModels;
using QuavoVia.EntityModels;
using QuavoVia.Core;
using System.Net.NetworkInformation;

namespace QuavoVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// True while the constructor builds and restores the form, and set back to false once
        /// setup finishes.
        /// </summary>
        private bool isLoading = false;
        private String logConnection = "";
        private String key_lang_status = "";
        private bool isPermitSearch = true;
        private bool isConnecting = false;
        private bool isDisconnecting = false;
        private bool isCancelling = false;
        /// <summary>
        /// The current screen of the window. It starts as "DashBoard", and panels change or read it
        /// through SetMode and GetMode.
        /// </summary>
        private String mode = "DashBoard";
        /// <summary>
        /// Fields for dragging the window; not used anywhere in the code shown here.
        /// </summary>
        private bool dragging = false;
        private Point startPoint = new Point(0, 0);
        private bool LoginByAuto = false;
        public UserControls.PanelLefSetting panelLeftSett;
        public UserControls.PanelSettGeneral panelSettGeneral;
        public UserControls.PanelListRoom panelListRoom;
        public UserControls.PanelAccountSetting panelSettAccount;
        public UserControls.PanelConnectionsSetting panelSettConnection;
        public UserControls.PanelDetailRoom panelDetailRoom;
        public UserControls.PanelJoinRoom panelJoinRoom;
        public UserControls.PanelCreateRoom panelCreateRoom;
        public UserControls.PanelDeleteRoom panelDeleteRoom;
        public UserControls.PanelLeaveRoom panelLeaveRoom;
        public UserControls.PanelChangePasswordRoom panelChangePasswordRoom;
        public UserControls.PanelChangeNameRoom panelChangeNameRoom;
        public UserControls.PanelDevicesRoom panelDevicesOnRoom;
        public UserControls.PanelRemoveDeviceOnRoom panelRemoveDeviceOnRoom;
        public FrmTrayMenu trayMenu;
        public UserControls.PanelNotification pnNotification;
        public UserControls.PanelSendError pnSendError;
        public UserControls.PanelConfirmConn pnConfirmConn;
        public UserControls.PanelServerOptions pnServerOptions;
        public UserControls.PanelRightLogin pnLogin;
        public UserControls.PanelRightLogin2FA pnLogin2FA;
        public UserControls.PanelLeftLogin pnLeftLogin;
        public UserControls.PanelBeforeLogin pnBeforeLogin;
        private System.Windows.Forms.NotifyIcon notify_tray;
        private System.Windows.Forms.Panel pn_top;
        public System.Windows.Forms.Label lbl_notifications;
        private System.Windows.Forms.Label lbl_setting;
        private System.Windows.Forms.Label lbl_minimized;
        private System.Windows.Forms.Label lbl_maximized;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.Label lbl_back_dashboard;
        private System.Windows.Forms.Panel pn_bottom;
        public System.Windows.Forms.Panel pn_body_board;
        private GMap.NET.WindowsForms.GMapControl mapControl;
        public System.Windows.Forms.Panel pn_left_dashboard;
        private System.Windows.Forms.TextBox txb_search_location;
        private System.Windows.Forms.Panel pn_between;
        private System.Windows.Forms.Label lbl_status_connection;
        private System.Windows.Forms.Button btn_change_connection;
        private System.Windows.Forms.TextBox txb_show_ip;
        private System.Windows.Forms.Panel pn_left_content;
        private System.Windows.Forms.Panel pn_regions;
        private System.Windows.Forms.Splitter spl_left_content;
        private System.Windows.Forms.Panel pn_tabs_top;
        private System.Windows.Forms.TabControl tabs_rooms_recent_conns;
        private System.Windows.Forms.TabPage tab_rooms;
        private System.Windows.Forms.Panel pn_tabs_actions;
        private System.Windows.Forms.LinkLabel linklbl_join_room;
        private System.Windows.Forms.LinkLabel linklbl_goto_rooms;
        private System.Windows.Forms.TabPage tab_recent_conns;
        private System.Windows.Forms.DataGridView grdview_recent_conns;
        private System.Windows.Forms.Panel pn_data_rooms;
        private System.Windows.Forms.DataGridView grdview_rooms;
        private System.Windows.Forms.TabControl tabs_regions_servers;
        private System.Windows.Forms.TabPage tab_regions;
        private System.Windows.Forms.TabPage tab_my_servers;
        private System.Windows.Forms.DataGridView grdview_all_regions;
        private System.Windows.Forms.Panel pn_bottom_tab_servers;
        private System.Windows.Forms.LinkLabel linklbl_quick_connect_mine;
        private System.Windows.Forms.Panel pn_data_servers;
        private System.Windows.Forms.DataGridView grdview_my_servers;
        public System.Windows.Forms.Label lbl_warning;
        public System.Windows.Forms.Label lbl_conn_error;
        private System.Windows.Forms.Panel pn_raise_icons;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Left edge of the right-hand settings panels. The 231 here is only a starting value:
        /// AddAllPanelLefsAndBodys replaces it with the real width of panelLeftSett.
        /// </summary>
        int locationXRightSetting = 231;
        /// <summary>
        /// Top edge of the popup panels. AddAllPanelLefsAndBodys resets it to pn_top.Height + 2, so
        /// popups sit just below the top bar.
        /// </summary>
        int locationY = 33;
        /// <summary>
        /// Left edge of the right-hand login panels. AddAllPanelLefsAndBodys replaces 555 with the
        /// width of pnLeftLogin.
        /// </summary>
        int locationXRightLogin = 555;
        //Thread
        private System.Timers.Timer threadGetNotification = null;
        /// <summary>
        /// The timers below are one-shot: StartAllTimers and TurnOnThreadRefreshRooms create them
        /// with AutoReset false, so each raises Elapsed once per Start. A field stays null until
        /// its timer is created.
        /// </summary>
        public System.Timers.Timer threadGetStatusConnection = null;
        public System.Timers.Timer threadCancelConnection = null;
        private System.Timers.Timer threadPingTest = null;
        private System.Timers.Timer threadRefreshStatusUser = null;
        private System.Timers.Timer threadRefreshListRoom = null;
        private System.Timers.Timer threadCheckUpdatedApp = null;
        private System.Timers.Timer threadPostDisConnect = null;
        private System.Timers.Timer threadPostConnected = null;
        private System.Timers.Timer threadAddRulesFirewall = null;
        private System.Timers.Timer threadRemoveRulesFirewall = null;
        private System.Timers.Timer threadShowPopup = null;
        public System.Timers.Timer threadCheckStatusAfterConnection = null;
        private System.Timers.Timer threadProcessLogout = null;
        //complete all datas
        public System.Timers.Timer threadCompleteLoggedinDatas = null;
        /// <summary>
        /// Retry counts and in-progress flags for posting the disconnected and connected states,
        /// and for the check after connecting. They start at 0 and false. GetIsPostingConnected and
        /// GetIsPostingDisConn expose the two posting flags.
        /// </summary>
        int CurrentRetryPostDisConn = 0;
        bool IsPostingDisConn = false;
        int CurrentRetryPostConnected = 0;
        bool IsPostingConnected = false;
        int CurrentRetryCheckStatusAfterConn = 0;
        bool CurrentResultCheckStatusAfterConn = false;
        /// <summary>
        /// Loopback placeholders that stand until the local, public and real addresses are known.
        /// </summary>
        String CurrentLocalIP = "127.0.0.1";
        String CurrentPublicIP = "127.0.0.1";
        String CurrentRealIP = "127.0.0.1";
        /// <summary>
        /// Getters and setters below let panels built with this form read and change its private
        /// connection, logout and mode flags.
        /// </summary>
        public bool GetIsConnectingValue()
        {
            return isConnecting;
        }

        public void SetIsConnectingValue(bool _isConnecting)
        {
            isConnecting = _isConnecting;
        }

        /// <summary>
        /// Set while a logout is running, and exposed through GetIsProcessingLogout and
        /// SetIsProcessingLogout.
        /// </summary>
        private bool IsProcessingLogout = false;
        private bool IsClosedApp = false;
        private bool HasJustLoggedOut = false;
        /// <summary>
        /// Starts empty and is only read here, through GetPreConnectedHashString.
        /// </summary>
        private String preConnectedHashString = "";

        public String GetPreConnectedHashString()
        {
            return preConnectedHashString;
        }

        public bool GetHasJustLoggedOut()
        {
            return HasJustLoggedOut;
        }

        public void SetHasJustLoggedOut(bool _HasJustLoggedOut)
        {
            HasJustLoggedOut = _HasJustLoggedOut;
        }


        public bool GetIsProcessingLogout()
        {
            return IsProcessingLogout;
        }

        public void SetLoginByAuto(bool _LoginByAuto)
        {
            LoginByAuto = _LoginByAuto;
        }

        public void SetIsProcessingLogout(bool _IsProcessingLogout)
        {
            IsProcessingLogout = _IsProcessingLogout;
        }

        public void SetMode(String _mode)
        {
            mode = _mode;
        }

        public String GetMode()
        {
            return mode;
        }

        public bool GetIsClosedApp()
        {
            return IsClosedApp;
        }

        public void SetIsClosedApp(bool _IsClosedApp)
        {
            IsClosedApp = _IsClosedApp;
        }

        public bool GetIsPostingConnected()
        {
            return IsPostingConnected;
        }

        public bool GetIsPostingDisConn()
        {
            return IsPostingDisConn;
        }
        /// <summary>
        /// One flag for each of the four tabs. All start false; SettingUX raises the flag of each
        /// tab it selects from the saved settings.
        /// </summary>
        bool FirstClickOnTabRooms = false;
        bool FirstClickOnTabRecents = false;
        bool FirstClickOnTabRegions = false;
        bool FirstClickOnTabMyServers = false;
        public FrmMain()
        {
            try
            {
                // The alert is shown modally before any control exists, so building the main form
                // waits until the user closes it. The null check skips the alert when user
                // settings are not loaded.
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.ShowAlertPopup == 1)
                {
                    FrmAlertBefore frm = new FrmAlertBefore();
                    frm.ShowDialog();
                }
                Utils.writeLog(logger, 1, "Initializing ... main form!");
                isLoading = true;
                logger.Info("Start main form!");
                // This must run first, because LoadLangText, AddAllPanelLefsAndBodys and SettingUX
                // all use controls the designer creates here.
                InitializeComponent();
                LoadLangText(false);
                SetStyle(ControlStyles.ResizeRedraw, true);
                MinimumSize = new Size(Constants.minimumWidthMain, Constants.minimumHeightMain);
                // The form can grow to the primary screen's working area, which excludes the
                // taskbar, but no further.
                MaximumSize = Screen.PrimaryScreen.WorkingArea.Size;
                AddAllPanelLefsAndBodys();
                // The saved layout is restored only when StatusSave is 1. Otherwise the form keeps
                // its designer size and position.
                if (LogInInfor.UXSetting.StatusSave == 1)
                {
                    SettingUX();
                }
                isLoading = false;
            }
            catch (Exception ex)
            {
                // Any failure during setup is logged with its stack trace and shown in the status
                // label with code 0xID001, and is not thrown further. This includes a division by
                // zero in SettingUX if the saved Scale is 0.
                Utils.writeLog(logger, 0, "Error on while initializing main-form with: " + ex.StackTrace);
                SettingStatusLabelConn(Utils.lg("error_loading_data") + "(0xID001)", "error_loading_data", 2);
            }
        }

        private void SettingUX()
        {
            // Saved sizes were recorded at LogInInfor.UXSetting.Scale and are converted to the
            // current scale as value * currentScale / savedScale. Multiplying before dividing
            // keeps integer precision.
            int currentScale = GetCurrentScale();
            // Example: a top panel height of 200 saved at scale 100 becomes 200 * 125 / 100 = 250
            // when the current scale is 125.
            pn_tabs_top.Size = new Size(pn_tabs_top.Size.Width, LogInInfor.UXSetting.PnTabsTopHeight * currentScale / LogInInfor.UXSetting.Scale);
            // If both LAN and Recent are marked active, LAN wins. If neither is marked, the tab
            // the designer selected stays.
            if (LogInInfor.UXSetting.Main_Tab_LAN_Active == 1)
            {
                FirstClickOnTabRooms = true;
                tabs_rooms_recent_conns.SelectedTab = tabs_rooms_recent_conns.TabPages["tab_rooms"];
            }
            else if (LogInInfor.UXSetting.Main_Tab_Recent_Active == 1)
            {
                FirstClickOnTabRecents = true;
                tabs_rooms_recent_conns.SelectedTab = tabs_rooms_recent_conns.TabPages["tab_recent_conns"];
            }

            // The same rule applies here: Regions wins over My Servers, and with no flag the
            // designer's selection stays.
            if (LogInInfor.UXSetting.Main_Tab_Region_Active == 1)
            {
                FirstClickOnTabRegions = true;
                tabs_regions_servers.SelectedTab = tabs_regions_servers.TabPages["tab_regions"];
            }
            else if (LogInInfor.UXSetting.Main_Tab_Server_Active == 1)
            {
                FirstClickOnTabMyServers = true;
                tabs_regions_servers.SelectedTab = tabs_regions_servers.TabPages["tab_my_servers"];
            }
            // Position and size use the same scaling. For example, a saved width of 800 at scale
            // 100 with a current scale of 150 gives a client width of 800 * 150 / 100 = 1200.
            // Integer division drops any remainder.
            DesktopLocation = new Point(LogInInfor.UXSetting.PositionX * currentScale / LogInInfor.UXSetting.Scale, LogInInfor.UXSetting.PositionY * currentScale / LogInInfor.UXSetting.Scale);
            ClientSize = new Size(LogInInfor.UXSetting.WidthMain * currentScale / LogInInfor.UXSetting.Scale, LogInInfor.UXSetting.HeightMain * currentScale / LogInInfor.UXSetting.Scale);
        }

        /// <summary>
        /// Writes the window's position, size, maximized state, selected tabs and map centre to the
        /// MAIN_FORM, TABS_MAIN and MAP_POSITION sections. The keys must match the ones the loading
        /// side reads.
        /// </summary>
        private void SaveUXSettings()
        {
            LogInInfor.UXSettingIni.UpdateBySectionKey("MAIN_FORM", "PN_TABS_TOP_H", "" + pn_tabs_top.Size.Height);
            LogInInfor.UXSettingIni.UpdateBySectionKey("MAIN_FORM", "POSITION_X", "" + DesktopLocation.X);
            LogInInfor.UXSettingIni.UpdateBySectionKey("MAIN_FORM", "POSITION_Y", "" + DesktopLocation.Y);
            // Width and height here are the outer size of the form, taken from this.Width and
            // this.Height.
            LogInInfor.UXSettingIni.UpdateBySectionKey("MAIN_FORM", "WIDTH_FORM", "" + this.Width);
            LogInInfor.UXSettingIni.UpdateBySectionKey("MAIN_FORM", "HEIGHT_FORM", "" + this.Height);
            // 1 means maximized. Both a normal and a minimized window are saved as 0.
            int statusForm = 0;
            if (WindowState == FormWindowState.Maximized)
            {
                statusForm = 1;
            }
            LogInInfor.UXSettingIni.UpdateBySectionKey("MAIN_FORM", "STATUS_FORM", "" + statusForm);
            // Each tab gets its own 0 or 1 key, and the page is looked up by its Name string. If a
            // page name did not match, the indexer would return null and the key would be saved as
            // 0.
            if (tabs_rooms_recent_conns.SelectedTab == tabs_rooms_recent_conns.TabPages["tab_rooms"])
            {
                LogInInfor.UXSettingIni.UpdateBySectionKey("TABS_MAIN", "TAB_LANS", "1");
            }
            else
            {
                LogInInfor.UXSettingIni.UpdateBySectionKey("TABS_MAIN", "TAB_LANS", "0");
            }

            if (tabs_rooms_recent_conns.SelectedTab == tabs_rooms_recent_conns.TabPages["tab_recent_conns"])
            {
                LogInInfor.UXSettingIni.UpdateBySectionKey("TABS_MAIN", "TAB_RECENTS", "1");
            }
            else
            {
                LogInInfor.UXSettingIni.UpdateBySectionKey("TABS_MAIN", "TAB_RECENTS", "0");
            }

            if (tabs_regions_servers.SelectedTab == tabs_regions_servers.TabPages["tab_regions"])
            {
                LogInInfor.UXSettingIni.UpdateBySectionKey("TABS_MAIN", "TAB_REGIONS", "1");
            }
            else
            {
                LogInInfor.UXSettingIni.UpdateBySectionKey("TABS_MAIN", "TAB_REGIONS", "0");
            }

            if (tabs_regions_servers.SelectedTab == tabs_regions_servers.TabPages["tab_my_servers"])
            {
                LogInInfor.UXSettingIni.UpdateBySectionKey("TABS_MAIN", "TAB_SERVERS", "1");
            }
            else
            {
                LogInInfor.UXSettingIni.UpdateBySectionKey("TABS_MAIN", "TAB_SERVERS", "0");
            }
            
            // The map centre is saved as it is, and these key spellings must stay the same to be
            // read back.
            LogInInfor.UXSettingIni.UpdateBySectionKey("MAP_POSITION", "LATITUTE", "" + mapControl.Position.Lat);
            LogInInfor.UXSettingIni.UpdateBySectionKey("MAP_POSITION", "LONGITUTE", "" + mapControl.Position.Lng);
        }

         

        /// <summary>
        /// Builds every child panel once, hosts it, names it, places it and hides it; later code
        /// only shows or hides these instances. Layout is suspended on each panel and on pn_bottom
        /// while panels are added, so the layout runs once at the end instead of once per Add.
        /// </summary>
        private void AddAllPanelLefsAndBodys()
        {
            Utils.writeLog(logger, 1, "Load all components on main form!");
            // Panels built with this form keep a reference to it and can call its public members.
            pnBeforeLogin = new UserControls.PanelBeforeLogin(this);
            pnBeforeLogin.SuspendLayout();

            pnLogin = new UserControls.PanelRightLogin(this);
            pnLogin.SuspendLayout();

            pnLogin2FA = new UserControls.PanelRightLogin2FA(this);
            pnLogin2FA.SuspendLayout();

            pnLeftLogin = new UserControls.PanelLeftLogin();
            pnLeftLogin.SuspendLayout();

            panelLeftSett = new UserControls.PanelLefSetting();
            panelLeftSett.SuspendLayout();

            panelSettGeneral = new UserControls.PanelSettGeneral(this);
            panelSettGeneral.SuspendLayout();

            panelListRoom = new UserControls.PanelListRoom(this);
            panelListRoom.SuspendLayout();

            panelSettAccount = new UserControls.PanelAccountSetting();
            panelSettAccount.SuspendLayout();

            panelSettConnection = new UserControls.PanelConnectionsSetting(this);
            panelSettConnection.SuspendLayout();

            panelDetailRoom = new UserControls.PanelDetailRoom(this);
            panelDetailRoom.SuspendLayout();

            panelJoinRoom = new UserControls.PanelJoinRoom(this);
            panelJoinRoom.SuspendLayout();

            panelCreateRoom = new UserControls.PanelCreateRoom(this);
            panelCreateRoom.SuspendLayout();

            panelDeleteRoom = new UserControls.PanelDeleteRoom(this);
            panelDeleteRoom.SuspendLayout();

            panelLeaveRoom = new UserControls.PanelLeaveRoom(this);
            panelLeaveRoom.SuspendLayout();

            // These two panels take panelDetailRoom and panelLeftSett as arguments, so those two
            // panels must be created before them.
            panelChangePasswordRoom = new UserControls.PanelChangePasswordRoom(panelDetailRoom, panelLeftSett);
            panelChangePasswordRoom.SuspendLayout();

            panelChangeNameRoom = new UserControls.PanelChangeNameRoom(panelDetailRoom, panelLeftSett);
            panelChangeNameRoom.SuspendLayout();

            panelDevicesOnRoom = new UserControls.PanelDevicesRoom(this);
            panelDevicesOnRoom.SuspendLayout();

            panelRemoveDeviceOnRoom = new UserControls.PanelRemoveDeviceOnRoom(this);
            panelRemoveDeviceOnRoom.SuspendLayout();

            // The popup panels are built without this form.
            pnConfirmConn = new UserControls.PanelConfirmConn();
            pnConfirmConn.SuspendLayout();

            pnNotification = new UserControls.PanelNotification();
            pnNotification.SuspendLayout();

            pnSendError = new UserControls.PanelSendError(this);
            pnSendError.SuspendLayout();

            pnServerOptions = new UserControls.PanelServerOptions();
            pnServerOptions.SuspendLayout();

            // Anchored on all four sides, the right-hand panels stretch with pn_bottom when the
            // window is resized.
            panelSettGeneral.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelListRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelSettAccount.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelSettConnection.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelDetailRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelJoinRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelCreateRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelDeleteRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelLeaveRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelChangePasswordRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelChangeNameRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelDevicesOnRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelRemoveDeviceOnRoom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The same anchoring is set on pnLeftLogin, the left login panel.
            pnLeftLogin.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The left settings panel is not anchored on the right, so it keeps a fixed width and
            // the panels beside it start at its right edge.
            panelLeftSett.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            
            // The three right-hand login panels are docked to the right of pn_bottom instead of
            // being anchored.
            pnLogin.Dock = DockStyle.Right;
            pnLogin2FA.Dock = DockStyle.Right;
            pnBeforeLogin.Dock = DockStyle.Right;
            
            // The Name is the key that ControlCollection's string indexer and Find match on, so
            // these strings must stay unique and unchanged for lookups by name.
            pnBeforeLogin.Name = "PanelBeforeLogin";
            pnLeftLogin.Name = "PanelLeftLogin";
            pnLogin.Name = "PanelRightLogin";
            pnLogin2FA.Name = "PanelRightLogin2FA";

            panelLeftSett.Name = "PanelLefSetting";
            panelSettGeneral.Name = "PanelSettGeneral";
            panelListRoom.Name = "PanelListRoom";
            panelSettAccount.Name = "PanelAccountSetting";
            panelSettConnection.Name = "PanelConnectionsSetting";
            panelDetailRoom.Name = "PanelDetailRoom";
            panelJoinRoom.Name = "PanelJoinRoom";
            panelCreateRoom.Name = "PanelCreateRoom";
            panelDeleteRoom.Name = "PanelDeleteRoom";
            panelLeaveRoom.Name = "PanelLeaveRoom";
            panelChangePasswordRoom.Name = "PanelChangePasswordRoom";
            panelChangeNameRoom.Name = "PanelChangeNameRoom";
            panelDevicesOnRoom.Name = "PanelDevicesRoom";
            panelRemoveDeviceOnRoom.Name = "PanelRemoveDeviceOnRoom";
            pnConfirmConn.Name = "PanelConfirmConn";
            pnNotification.Name = "PanelNotification";
            pnSendError.Name = "PanelSendError";
            pnServerOptions.Name = "PanelServerOptions";

            // Suspended so that the Adds below do not each trigger a layout. It is resumed, with
            // one PerformLayout, once every body panel is in place.
            pn_bottom.SuspendLayout();
            //wait
            pn_bottom.Controls.Add(pnBeforeLogin);
            this.pnBeforeLogin.ResumeLayout(false);

            //login
            pn_bottom.Controls.Add(pnLogin);
            this.pnLogin.ResumeLayout(false);

            //login 2fa
            pn_bottom.Controls.Add(pnLogin2FA);
            this.pnLogin2FA.ResumeLayout(false);

            //left_after_login
            pn_bottom.Controls.Add(pnLeftLogin);
            this.pnLeftLogin.ResumeLayout(false);

            //SettingLeft
            pn_bottom.Controls.Add(panelLeftSett);
            this.panelLeftSett.ResumeLayout(false);

            //SettingGeneral
            pn_bottom.Controls.Add(panelSettGeneral);
            this.panelSettGeneral.ResumeLayout(false);

            //List Room
            pn_bottom.Controls.Add(panelListRoom);
            this.panelListRoom.ResumeLayout(false);

            //SettingAccount
            pn_bottom.Controls.Add(panelSettAccount);
            this.panelSettAccount.ResumeLayout(false);


            //SettingConnection
            pn_bottom.Controls.Add(panelSettConnection);
            this.panelSettConnection.ResumeLayout(false);

            //Room Detail
            pn_bottom.Controls.Add(panelDetailRoom);
            this.panelDetailRoom.ResumeLayout(false);

            //JoinRoom
            pn_bottom.Controls.Add(panelJoinRoom);
            this.panelJoinRoom.ResumeLayout(false);

            //Create Room
            pn_bottom.Controls.Add(panelCreateRoom);
            this.panelCreateRoom.ResumeLayout(false);

            //Delete Room
            pn_bottom.Controls.Add(panelDeleteRoom);
            this.panelDeleteRoom.ResumeLayout(false);

            //Leave Room
            pn_bottom.Controls.Add(panelLeaveRoom);
            this.panelLeaveRoom.ResumeLayout(false);

            //Change Password Room
            pn_bottom.Controls.Add(panelChangePasswordRoom);
            this.panelChangePasswordRoom.ResumeLayout(false);

            //Change Name Room
            pn_bottom.Controls.Add(panelChangeNameRoom);
            this.panelChangeNameRoom.ResumeLayout(false);

            //Devices On Room
            pn_bottom.Controls.Add(panelDevicesOnRoom);
            this.panelDevicesOnRoom.ResumeLayout(false);

            //Remove Device On Room
            pn_bottom.Controls.Add(panelRemoveDeviceOnRoom);
            this.panelRemoveDeviceOnRoom.ResumeLayout(false);
            
            // The popup panels below are added to the form itself rather than to pn_bottom. That
            // puts them on the window and measures their Location from the form.
            pn_bottom.ResumeLayout(false);
            pn_bottom.PerformLayout();
            SuspendLayout();
            //Popup Connection
            Controls.Add(pnConfirmConn);
            pnConfirmConn.ResumeLayout(false);


            Controls.Add(pnNotification);
            pnNotification.ResumeLayout(false);

            Controls.Add(pnSendError);
            pnSendError.ResumeLayout(false);

            Controls.Add(pnServerOptions);
            pnServerOptions.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();


            // Positions are taken from the real panel widths after layout, which replaces the
            // starting values of the location fields.
            locationXRightLogin = pnLeftLogin.Width;
            pnLeftLogin.Location = new Point(0, 0);
            pnLogin.Location = new Point(locationXRightLogin, 0);
            pnLogin2FA.Location = new Point(locationXRightLogin, 0);
            pnBeforeLogin.Location = new Point(locationXRightLogin, 0);

            //Setting UI
            locationXRightSetting = panelLeftSett.Width;
            panelLeftSett.Location = new Point(0, 0);
            panelSettGeneral.Location = new Point(locationXRightSetting, 0);
            panelListRoom.Location = new Point(locationXRightSetting, 0);
            panelSettAccount.Location = new Point(locationXRightSetting, 0);
            panelSettConnection.Location = new Point(locationXRightSetting, 0);
            panelDetailRoom.Location = new Point(locationXRightSetting, 0);
            panelJoinRoom.Location = new Point(locationXRightSetting, 0);
            panelCreateRoom.Location = new Point(locationXRightSetting, 0);
            panelDeleteRoom.Location = new Point(locationXRightSetting, 0);
            panelLeaveRoom.Location = new Point(locationXRightSetting, 0);
            panelChangePasswordRoom.Location = new Point(locationXRightSetting, 0);
            panelChangeNameRoom.Location = new Point(locationXRightSetting, 0);
            panelDevicesOnRoom.Location = new Point(locationXRightSetting, 0);
            panelRemoveDeviceOnRoom.Location = new Point(locationXRightSetting, 0);
            // Two pixels of space below the top bar so the popups do not cover it.
            locationY = pn_top.Height + 2;
            pnConfirmConn.Location = new Point(locationXRightSetting, locationY);
            pnServerOptions.Location = new Point(locationXRightSetting, locationY);
            // The notification and error panels get their positions from the helper methods rather
            // than from locationXRightSetting.
            pnNotification.Location = CreatePointLocationPanel();
            pnSendError.Location = CreatePointSendErrorPanel();

            panelLeftSett.BackColor = SystemColors.Control;

            // Everything starts hidden, and the caller shows the panels it needs.
            panelLeftSett.Hide();
            panelSettGeneral.Hide();
            panelListRoom.Hide();
            panelDetailRoom.Hide();
            panelJoinRoom.Hide();
            panelCreateRoom.Hide();
            panelDeleteRoom.Hide();
            panelLeaveRoom.Hide();
            panelChangePasswordRoom.Hide();
            panelChangeNameRoom.Hide();
            panelDevicesOnRoom.Hide();
            panelRemoveDeviceOnRoom.Hide();
            panelSettAccount.Hide();
            panelSettConnection.Hide();
            pnConfirmConn.Hide();
            pnNotification.Hide();
            pnSendError.Hide();
            pnServerOptions.Hide();
            pnLogin.Hide();
            pnLogin2FA.Hide();
            pnBeforeLogin.Hide();
            pnLeftLogin.Hide();
            Utils.writeLog(logger, 1, "Done!");
        }

        /// <summary>
        /// This and ShowLblConnError both toggle lbl_conn_error.
        /// </summary>
        public void ShowWarningConnError(bool isShow)
        {
            lbl_conn_error.Visible = isShow;
        }

        public void ShowLblBack(bool isShow)
        {
            lbl_back_dashboard.Visible = isShow;
        }

        public void ShowLblNotification(bool isShow)
        {
            lbl_notifications.Visible = isShow;
        }

        public void ShowLblWaring(bool isShow)
        {
            lbl_warning.Visible = isShow;
        }

        public void ShowLblMinimize(bool isShow)
        {
            lbl_minimized.Visible = isShow;
        }

        public void ShowLblMaximize(bool isShow)
        {
            lbl_maximized.Visible = isShow;
        }

        public void ShowLblConnError(bool isShow)
        {
            lbl_conn_error.Visible = isShow;
        }

        public void ShowLblSetting(bool isShow)
        {
            lbl_setting.Visible = isShow;
        }

        public void ShowNotifyTray(bool isShow)
        {
            notify_tray.Visible = isShow;
        }

        /// <summary>
        /// Creates and starts the background timers. The notification, status-refresh and ping
        /// timers are always started. The connection-status timer starts only when
        /// ShowVpnNotification is 1, the update check only when turnThreadCheckAppUpdated is 1, and
        /// room refresh only when AutoRefreshListLans is 1.
        /// </summary>
        private void StartAllTimers()
        {
            threadGetNotification = new System.Timers.Timer(Constants.timeIntervalForGetNotifications);
            // Tell the timer what to do when it elapses
            threadGetNotification.AutoReset = false;
            threadGetNotification.Elapsed += new ElapsedEventHandler(OnTimedEventGetNotifications);
            threadGetNotification.Start();

            // The connection-status timer is created only when user settings are loaded and
            // ShowVpnNotification is 1. Otherwise threadGetStatusConnection stays null, so code
            // that uses this public field must check for null.
            if (LogInInfor.userSetting != null && LogInInfor.userSetting.ShowVpnNotification == 1)
            {
                threadGetStatusConnection = new System.Timers.Timer(Constants.timeIntervalForGetStatus);
                // Tell the timer what to do when it elapses
                threadGetStatusConnection.AutoReset = false;
                threadGetStatusConnection.Elapsed += new ElapsedEventHandler(OnTimedEventGetStatusConnection);
                threadGetStatusConnection.Start();
            }

            // The ping timer is set up by its own method, which is also callable apart from
            // StartAllTimers.
            StartPingThread();

            // With AutoReset false this fires once, after timeIntervalForCheckStatusUser.
            threadRefreshStatusUser = new System.Timers.Timer(Constants.timeIntervalForCheckStatusUser);
            // Tell the timer what to do when it elapses
            threadRefreshStatusUser.AutoReset = false;
            threadRefreshStatusUser.Elapsed += new ElapsedEventHandler(OnTimedEventCheckStatusUser);
            threadRefreshStatusUser.Start();

            // The update check is turned on by a global flag, not by a per-user setting.
            if (LogInInfor.turnThreadCheckAppUpdated == 1)
            {
                threadCheckUpdatedApp = new System.Timers.Timer(Constants.timeIntervalForCheckUpdatedApp);
                // Tell the timer what to do when it elapses
                threadCheckUpdatedApp.AutoReset = false;
                threadCheckUpdatedApp.Elapsed += new ElapsedEventHandler(OnTimedEventCheckUpdatedApp);
                threadCheckUpdatedApp.Start();
            }

            // userSetting is checked for null here, as at the ShowVpnNotification test above.
            if (LogInInfor.userSetting != null && LogInInfor.userSetting.AutoRefreshListLans == 1)
            {
                TurnOnThreadRefreshRooms();
            }
        }

        /// <summary>
        /// Starts the one-shot room-refresh timer at timeIntervalForRefreshListRoomsNoCreating.
        /// Each call creates a new Timer object and stores it in threadRefreshListRoom.
        /// </summary>
        public void TurnOnThreadRefreshRooms()
        {
            threadRefreshListRoom = new System.Timers.Timer(Constants.timeIntervalForRefreshListRoomsNoCreating);
            // Tell the timer what to do when it elapses
            threadRefreshListRoom.AutoReset = false;
            threadRefreshListRoom.Elapsed += new ElapsedEventHandler(OnTimedEventRefreshListRoom);
            threadRefreshListRoom.Start();
        }

        /// <summary>
        /// Disposing the timer stops it. Setting the field back to null lets
        /// TurnOnThreadRefreshRooms create a fresh one. The null check makes a second call, or a
        /// call when refresh was never turned on, do nothing.
        /// </summary>
        public void TurnOffThreadRefreshRooms()
        {
            if (threadRefreshListRoom != null)
            {
                threadRefreshListRoom.Dispose();
                threadRefreshListRoom = null;
            }
        }
    }
}
