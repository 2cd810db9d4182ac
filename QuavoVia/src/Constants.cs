/*
 * Holds the application's shared settings as public static fields of one class: refresh and retry
 * timings, file and executable names, adapter and firewall rule names, menu and protocol keys,
 * combo box choices, service link slots and two enums. No field is readonly or const, so any code
 * can read them without an instance and can also overwrite them or add items to them at runtime.
 * This is how the empty link strings and lists declared here can gain content later. All
 * initializers run together the first time the class is touched.
 */
using QuavoVia.Extended;
using QuavoVia.Properties;
using System;
using System.Collections.Generic;

namespace QuavoVia
{
    public class Constants
    {
        /// <summary>
        /// Nothing to set up here: every field is static, so an instance carries no state of its
        /// own.
        /// </summary>
        public Constants() { }

        #region flags
        public static int maxCountItemsInDashboard = 6;
        /// <summary>
        /// Unlike the interval fields further down, which are in milliseconds, this value is in
        /// seconds, so 60 means one minute; treating it as milliseconds would make the period 1000
        /// times shorter.
        /// </summary>
        public static long intervalReloadRequiredDatas = 60; //seconds
        #endregion

        #region Keys
        /// <summary>
        /// Lookups use the default case-sensitive string comparer, so "list_room" does not find
        /// "LIST_ROOM". The indexer throws KeyNotFoundException for a missing key, while
        /// TryGetValue returns false instead.
        /// </summary>
        public static Dictionary<string, string> keyMenus = new Dictionary<string, string>
        {
            { "LIST_ROOM", "List-room"},
            { "CREATE_ROOM", "Create-room" },
            { "DETAIL_ROOM", "Detail-room" },
            { "DEVICES_ROOM", "Room-devices" },
            { "ACCOUNT", "Account" },
            { "CONNECTION", "Connection" },
            { "GENERAL", "General" },
            { "REQUESTS_ROOM", "Requests-room" },
            { "USERS_ROOM", "Users-room" },
        };

        /// <summary>
        /// Collection initializers call Add, so a repeated key would throw while the type
        /// initializes and surface as a TypeInitializationException on any later use of Constants.
        /// The same holds for every dictionary in this class.
        /// </summary>
        public static Dictionary<string, int> connectionTypes = new Dictionary<string, int>
        {
            {"wireguard", 1},
            {"openvpn", 2}
        };

        /// <summary>
        /// Each key maps to the same string, so the key and the value can be used interchangeably.
        /// protoDefaultUsed further down is one of these keys.
        /// </summary>
        public static Dictionary<string, string> supportProtocols = new Dictionary<string, string>
        {
            { "wg-udp", "wg-udp" },
            { "ovpn-udp", "ovpn-udp"},
            { "ovpn-tcp", "ovpn-tcp" },
        };

        /// <summary>
        /// Each entry pairs a language code with a display name and a flag image from Resources.
        /// Because static initializers run together, the three flag images are loaded as soon as
        /// any member of Constants is first used.
        /// </summary>
        public static List<ComboBoxItem> langEntities = new List<ComboBoxItem>
        {
            new ComboBoxItem("en", "English", Resources.eng_flag),
            new ComboBoxItem("vn", "Tiếng Việt", Resources.vn_flag),
            new ComboBoxItem("cn", "中国人", Resources.cn_flag),
        };

        /// <summary>
        /// This list, vpnProtocolSearch and TypesOfServer start with no items. They are shared
        /// static lists, so items one caller adds are seen by every other caller.
        /// </summary>
        public static List<ComboBoxItem> vpnProtocols = new List<ComboBoxItem>
        {
        };

        public static List<ComboBoxItem> vpnProtocolSearch = new List<ComboBoxItem>
        {
        };

        public static List<ComboBoxItem> TypesOfServer = new List<ComboBoxItem>
        {
        };

        /// <summary>
        /// Codes are strings, not numbers, so matching must compare text. The list runs "0", "1",
        /// "2", "3", "5", so a status code of "4" finds no entry here.
        /// </summary>
        public static List<ComboBoxItem> StatusesOfRoom = new List<ComboBoxItem>
        {
            new ComboBoxItem("0", "Toàn bộ"),
            new ComboBoxItem("1", "Sẵn sàng"),
            new ComboBoxItem("2", "Đang xử lý"),
            new ComboBoxItem("3", "Lỗi xảy ra"),
            new ComboBoxItem("5", "Đang khởi tạo"),
        };


        /// <summary>
        /// Same layout as StatusesOfRoom and StatusesOfConnection: a "0" entry comes first,
        /// followed by the specific codes in order.
        /// </summary>
        public static List<ComboBoxItem> TypesRequest = new List<ComboBoxItem>
        {
            new ComboBoxItem("0", "Toàn bộ"),
            new ComboBoxItem("1", "Tham gia LAN"),
            new ComboBoxItem("2", "Kết nối LAN"),
        };

        public static List<ComboBoxItem> StatusesOfConnection = new List<ComboBoxItem>
        {
            new ComboBoxItem("0", "Toàn bộ"),
            new ComboBoxItem("1", "Đã kết nối"),
            new ComboBoxItem("2", "Ngắt kết nối"),
        };

        /// <summary>
        /// Both feature dictionaries start empty. Being static, anything added at runtime stays for
        /// the whole process.
        /// </summary>
        public static Dictionary<string, string> featureHiddenRooms = new Dictionary<string, string>
        {
        };

        public static Dictionary<string, string> featureStaticIpRooms = new Dictionary<string, string>
        {
        };
        #endregion

        public static string appType = "WINDOW";
        public static string GuidFWPolicy2 = "{E2B3C97F-6AE1-41AC-817A-F6F92166D7DD}";
        public static string GuidRWRule = "{2C5BC43E-3369-4C33-AB0C-BE9469677AF4}";

        public static string defaultLangCode = "EN";

        // Default Values for Map
        public static int currentZoomMap = 10;
        /// <summary>
        /// The allowed zoom range is 2 to 18, and the starting value of 10 lies inside it. A value
        /// outside this pair would break that relation.
        /// </summary>
        public static int minZoomMap = 2;
        public static int maxZoomMap = 18;
        public static long timeIntervalServices = 5000; // miliseconds
        public static long timeIntervalForGetNotifications = 120000; // miliseconds
        public static long timeIntervalForGetRequests = 5000; // miliseconds
        public static long timeIntervalForGetStatus = 5000;
        public static long timeIntervalForPingTest = 60000;
        /// <summary>
        /// 300000 ms is 5 minutes.
        /// </summary>
        public static long timeIntervalForCheckStatusUser = 300000;
        public static long timeIntervalForRefreshListRoomsNoCreating = 60000;
        /// <summary>
        /// 86400000 ms is 24 hours, so the update check runs at most once a day at this interval.
        /// </summary>
        public static long timeIntervalForCheckUpdatedApp = 86400000;

        /// <summary>
        /// These are attempt counts, not durations: 60 for a normal connection and 30 when
        /// updating.
        /// </summary>
        public static int timesRetryGetVpnIp = 60;
        public static int timesRetryGetVpnIpForUpdate = 30;
        /// <summary>
        /// Declared as int rather than long like the intervals above. 5000 ms is 5 seconds.
        /// </summary>
        public static int timeIntervalForCompleteData = 5000; //miliseconds
        // End

        // File Names
        public static string clientOvpnFileName = "client.ovpn";
        /// <summary>
        /// Paths are relative, and the doubled backslash in the literal is one separator, so the
        /// file lives in a subfolder named Executable.
        /// </summary>
        public static string ovpnExeFileName = "Executable\\QUAVOVIAClient.exe";
        public static string wgExeFileName = "Wg\\IntoVPNWGConn.exe";
        /// <summary>
        /// This is the bare file name from ovpnExeFileName without its folder, the form a running
        /// process name takes.
        /// </summary>
        public static string ovpnImageName = "QUAVOVIAClient.exe";
        public static string wgImageName = "QuavoViaWGConn.exe";
        public static string updateAppFileName = "SelreVia.exe";
        // End

        // Adapter names
        public static string adaptOvpnName = "QuavoVia.net";
        /// <summary>
        /// There are two WireGuard adapter names, primary and secondary, each distinct from the
        /// OpenVPN adapter name above.
        /// </summary>
        public static string adaptWGvpnNamePrimary = "WgQuavoVia.net";
        public static string adaptWGvpnNameSecondary = "WgQuavoViaSec.net";

        public static string tapWindowDescription = "TAP-Windows Adapter V9";

        public static string wgWindowDescription = "QuavoViaWG";
        public static string wgWindowDespDefault = "WireGuard Tunnel";
        /// <summary>
        /// This holds the same text as wgWindowDescription, while wgWindowDespDefault differs.
        /// </summary>
        public static string wgWindowDespUsed = "QuavoViaWG";

        public static string tapWindowExeFile = "Tap\\tapV9.exe";
        public static string tapCtlExeFile = "Tap\\tapctl.exe";
        // End

        // Check Initialize Connection
        public static string msgCheckInitConnectionSuccess = "VERIFY OK";
        /// <summary>
        /// These two texts are markers matched against connection output, one for success and one
        /// for failure.
        /// </summary>
        public static string msgCheckInitConnectionFailed = "TLS Error";
        // End

        // Paths file
        public static string serverFile = "Servers";
        /// <summary>
        /// Names are given without folder or extension, so whatever builds the full path adds
        /// those.
        /// </summary>
        public static string notificationFile = "Notifications";
        public static string recentConnectionsFile = "RecentConnections";
        public static string recentLANsFile = "RecentLANs";
        public static string userSettingsFile = "UserSettings";
        public static string UXSettingsFile = "UXSettings";
        public static string GENSettingsFile = "GENSettings";
        public static string userRememberLoginFile = "UserRemembers";
        public static string connectionInfosFile = "ConnectionInfos";
        public static string adaptersDetectedFile = "AdaptersDetected";
        public static string updateVersionFile = "UpdateVersions";
        public static string connErrorFile = "ErrorConnection";
        public static string logConnErrorFile = "ContentLogConnError";
        
        public static string newVersionContentFileName = "ContentUpdateApp";
        // End

        public static string passwordCrypto = "YOUR_CRYPTO_PASSWORD";

        public static int countRetryPostStatusConnection = 1;

        // Password is hidden
        public static char passwordChar = '*';

        // Password will be shown
        public static char passwordCharClear = '\0';

        // Plan Type Name
        public static string plan_type_free = "FREE_SERVICE";
        public static string plan_type_personal = "PERSONAL_SERVICE";
        public static string plan_type_enterprise = "ENTERPRISE_SERVICE";

        public static string logFileName = "Log\\QuavoVia_Logs.txt";

        /// <summary>
        /// There is one alert text per language, with the suffix matching the en and vn codes in
        /// langEntities.
        /// </summary>
        public static string alertAdvanceAFeature_en = "You need to subscribe a plan to change this feature!";
        public static string alertAdvanceAFeature_vn = "Bạn cần đăng ký gói dịch vụ để thay đổi tính năng này!";

        public static string ruleFirewallName = "QuavoViaRulesThrough";
        public static string ruleFirewallAllowPing = "QuavoViaRulesAllowPing";
        public static string ruleFirewallAllowAppWg = "QuavoViaRulesAllowWG";
        public static string ruleFirewallDescription = "Rules for accessing QuavoVia features";

        public static int maxCountLoopForWaiting = 40;
        public static int maxCountLoopForWaitingForDone = 500;

        /// <summary>
        /// 5 * 1000 is 5 seconds, and the value for the done check below is 30 seconds.
        /// </summary>
        public static int timeIntervalForWaitingCheck = 5 * 1000;
        public static int timeIntervalForWaitingCheckForDone = 30 * 1000;

        public static int percentAfterCreateOrChange = 10;
        /// <summary>
        /// 180 * 1000 is 3 minutes.
        /// </summary>
        public static int timeForWaitingCheckAgainInternet = 180 * 1000;

        /// <summary>
        /// 15 * 1000 is 15 seconds.
        /// </summary>
        public static int timeoutPostRequest = 15 * 1000;
        public static string strTimeoutPingResultDefault = "timedout";

        /// <summary>
        /// The reconnect retry limit of 3 matches maxCountRetryRestore further down.
        /// </summary>
        public static int maxTimeRetryReconnect = 3;
        public static int durationShowNotification = 2000;
        public static int countDownResend2FaCode = 60;
        /// <summary>
        /// 60 * 1000 is 60 seconds.
        /// </summary>
        public static int timeWaitingReadyExe = 60 * 1000;
        public static int RESIZE_HANDLE_SIZE = 10;

        /// <summary>
        /// The minimum main window size is 900 by 506 pixels.
        /// </summary>
        public static int minimumWidthMain = 900;
        public static int minimumHeightMain = 506;

        /// <summary>
        /// The default map centre is given as decimal-degree latitude and longitude.
        /// </summary>
        public static double map_position_lat = 21.0066094;
        public static double map_position_long = 105.7753897;

        public static string hostTestInternet = "8.8.8.8";
        public static string locationByIpLink = "http://ip-api.com/json/";
        public static int timeoutPingTestServer = 11010;

        public static int maxCountCreatingRoom = 5;

        public static int LimitNotifications = 3;

        public static string addressCheckInternet = "www.google.com";

        public static int TimeoutConnecting = 12;
        public static int IntervalCheckConnection = 3000;

        public static string DefaultPublicIP = "... ... ... ...";
        public static string DefaultLocalIP = "... ... ... ...";

        public static string vcRuntimeFile = "vcruntime140.dll";
        /// <summary>
        /// These are separate folders by process bitness, each expected to hold vcRuntimeFile.
        /// </summary>
        public static string relativeVCRuntimeFile32Bit = "VCRuntimes\\32bit";
        public static string relativeVCRuntimeFile64Bit = "VCRuntimes\\64bit";

        /// <summary>
        /// These are System.Drawing colors, one for labels and one for links.
        /// </summary>
        public static System.Drawing.Color enterControlForceColorLabel = System.Drawing.Color.SteelBlue;
        public static System.Drawing.Color enterControlForceColorLink = System.Drawing.Color.Teal;

        /// <summary>
        /// The string holds 63 characters: 26 upper-case letters, 26 lower-case letters, 10 digits
        /// and an apostrophe.
        /// </summary>
        public static string charsForRandom = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789'";
        public static string protoDefaultUsed = "wg-udp";
        public static string exceptProtos = "";

        #region Base Constants

        // Tokens
        public static string appTokens = "YOUR_APP_TOKEN";
        public static string tokenLoggedIn = "YOUR_APP_TOKEN";
        // End

        // Links (Parameters)
        public static string verifyLoginByPassLink = "";
        /// <summary>
        /// All link fields are mutable static strings with no initial content. Code that uses them
        /// sees whatever was last assigned.
        /// </summary>
        public static string getLoginInforsLink = "";
        public static string verifyLoginBy2FALink = "";
        public static string getResend2FALink = "";

        public static string createRoomLink = "";
        public static string deleteRoomByHashLink = "";
        public static string updateRequestByIDLink = "";
        public static string changeApproveLANForUserLink = "";
        public static string leaveRoomByHashLink = "";
        public static string getAllDevicesByRoomLink = "";
        public static string getAllUsersByRoomLink = "";
        public static string getRoomByHashLink = "";
        public static string joinRoomByHashLink = "";
        public static string changePasswordRoomLink = "";
        public static string clearPasswordRoomLink = "";
        public static string updateRoomByHashLink = "";
        public static string checkCommittedRoomLink = "";
        public static string checkStatusRoomLink = "";
        public static string removeDeviceFromRoomLink = "";
        public static string getRoomsByUserLink = "";
        public static string changeNameRoomLink = "";
        public static string changeFavoriteRoomLink = "";
        public static string changeApproveRoomLink = "";

        public static string checkRefreshListRoomsLink = "";
        public static string updateConnectedLink = "";
        public static string updateDisconnectedLink = "";
        public static string checkValidConnectionLink = "";
        public static string getContentOvpnByVpnCodeLink = "";
        public static string getContentOvpnByServerLink = "";

        public static string getNotificationsLink = "";
        public static string getRequestsLink = "";
        public static string checkStatusUserLink = "";
        public static string getCurrentPublicIPLink = "";
        public static string checkNewVersionLink = "";
        public static string getServersForLANLink = "";

        public static string sendConnectionErrorLink = "";
        public static string updateReleaseClientLink = "";

        public static string getPlanNameByLangCodeLink = "";
        public static string getServerDatasByUser = "";
        public static string checkPostConnection = "";
        public static string requestAccessLAN = "";
        public static string changeNameDeviceRoom = "";
        public static string changePasswordLink = "";
        public static string renewLink = "";
        public static string resetPasswordLink = "";
        public static string createAccountLink = "";
        public static string getIsChangedIp = "";
        public static string helpLink = "";
        public static string getParamsLink = "";
        // End
        #endregion

        public static string pidAppFileName = "";

        public static int maxCountRetryRestore = 3;

        public static string accountDefault = "";
        public static string passworDefault = "";

        // Modes of Utils.writeLog
        public enum logLevel { Error = 0, Info = 1, Warning = 2 }

        // Kinds of popup, as BoxConfirmUser.ShowPopup and MainForm.CreateThreadShowPopup take them
        public enum TypeNotification { NORMAL = 1, generalWarning = 2 }
    }
}
