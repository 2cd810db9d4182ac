/*
 * Keeps the signed-in session and app-wide runtime state as public static fields of one static
 * class, so forms and threads share the same values without passing them around. Most reference
 * fields start null, so readers must handle null until something assigns them; listExecutingRooms
 * and retriedServers are the exceptions and start as empty collections. The fields have no locking
 * of their own.
 */
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using System;
using System.Collections.Generic;

namespace QuavoVia
{
    public static class LogInInfor
    {
        public static UserEntity userLogin = null;
        public static PlanEntity planUser = null;
        /// <summary>
        /// The dates are nullable, so a missing plan date stays distinct from any real date.
        /// </summary>
        public static DateTime? planStartDate = null;
        public static DateTime? planEndDate = null;
        public static List<RoomEntity> listRooms = null;
        /// <summary>
        /// This is a second room list kept beside listRooms; both start null.
        /// </summary>
        public static List<RoomEntity> tempListRooms = null;
        public static List<RegionEntity> listRegions = null;
        public static List<RegionEntity> listMyRegions = null;
        public static List<MarkerEntity> listMarkers = null;
        public static List<RecentConnEntity> listRecentConns = null;
        public static List<RoomEntity> listRecentLANs = null;
        public static List<ServerEntity> listServersForConnect = null;
        public static List<ServerEntity> listServersForRoom = null;
        public static List<ServerEntity> listMyServers = null;
        public static List<ServerEntity> listServersCreateLAN = null;
        public static UserSettingsEntity userSetting = null;
        public static UXSettingsEntity UXSetting = null;

        public static List<NotificationEntity> listNotifications = null;
        public static List<RequestJoinEntity> listRequests = null;

        public static bool hasNewNotifications = false;

        public static ConnectionVPN connVPN = null; // Kết nối VPN hiện tại
        public static bool statusAdapters = true;
        public static bool isValidData = true;
        public static string macAddressDevice = null;
        public static string computerName = null;

        public static UserRememberLogin userRememberLogin = null;
        /// <summary>
        /// This starts as an empty dictionary, so callers can add entries without a null check.
        /// Keys compare case-sensitively, and Add throws on a duplicate key.
        /// </summary>
        public static Dictionary<string, ProcessInforsEntity> listExecutingRooms = new Dictionary<string, ProcessInforsEntity>();

        // Custom data
        public static string quavoViaProcessId = null;
        // End

        // Languages
        public static Lang langObj = null;
        // End

        public static bool isRequiredUpdateVersion = false;
        public static string RequiredVersion = null;
        public static bool hasNewVersion = false;
        public static string descriptionNewVersion = null;

        /// <summary>
        /// This starts true rather than false like most other flags here.
        /// </summary>
        public static bool debugMode = true;
        public static int turnThreadCheckAppUpdated = 0;
        public static string tokenAutoLogin = null;
        /// <summary>
        /// The version is held as a string, with "10" as the starting value.
        /// </summary>
        public static string osVersion = "10";
        public static bool isInterruptInternet = false;
        public static bool availableInternet = true;
        public static bool hasJustAvaiabilityChanged = false;
        public static bool requiredReconnectByInternet = false;
        public static bool minimizedWhenStart = false;
        public static bool requiredCancelConnection = false;
        public static bool requiredConnectionByUser = false;
        public static bool requiredCancelReconnectByUser = false;
        public static bool canNotRetryReconnect = false;
        public static bool statusReconnecting = false;
        public static bool statusRestoring = false;
        public static bool requiredCancelRestoringByUser = false;
        public static bool canNotRetryRestore = false;
        public static bool statusResuming = false;
        public static bool requiredRestoreByResuming = false;
        public static bool requiredCancelResumingByUser = false;
        public static bool canNotRetryResume = false;
        public static bool statusReturning = false;
        public static bool requiredCancelReturningByUser = false;
        public static bool canNotRetryReturn = false;
        /// <summary>
        /// This starts as an empty list, unlike the server lists above, which start null.
        /// </summary>
        public static List<ServerEntity> retriedServers = new List<ServerEntity>();
        public static string currHashStringReconnect = null;
        public static bool requiredCheckAgainBeforeRestoring = false;
        public static bool requiredContinueWithNewIP = false;
        public static bool isProcessATask = false;
        public static bool isStartedByStartup = false;
        // 0: by UI, 1: by handling Service, 2: by Updating, default 0
        public static int startedFrom = 0;
    }
}
