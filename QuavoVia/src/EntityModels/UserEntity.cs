using System;

namespace QuavoVia.EntityModels
{
    /// <summary>
    /// The logged-in user (LogInInfor.userLogin).
    /// </summary>
    public class UserEntity
    {
        public string userEmail;
        public string userPassoword;
        public DateTime userCreatedAt;          // user_created_at
        public string langCode;
        public string version_client;
        public int asGuest;
        public double longitude;
        public double latitude;
        public bool isLoggedIn;
        public string macAddressDevice;
        public string ipAddress;
        public string computerName;
        public string status2fa;                // "ON" / "OFF"
        public int expired2faMinute;            // expired2faMinutes
        public int rememberMe;
        public string isSend2fa;
        public string code2fa;
    }

    /// <summary>
    /// A member of a LAN (RoomEntity.listUsersIn).
    /// </summary>
    public class UserShortEntity
    {
        public string fullName;                 // full_name
        public string userEmail;                // user_email
        public int isApprovePermission;
    }

    /// <summary>
    /// User settings from the UserSettings file. Flags are 0/1.
    /// </summary>
    public class UserSettingsEntity
    {
        public string LangCode;
        public int LaunchStartup;
        public int LaunchMinimized;
        public int ShowAlertPopup;
        public int ShowVpnNotification;
        public int AutoLogin;
        public int AutoRefreshListLans;
        public string ServerCode;
        public string VpnProtocol;
        public int ConnectionOnLaunch;
    }

    /// <summary>
    /// Window layout settings; version A reads none of them.
    /// </summary>
    public class UXSettingsEntity
    {
    }

    /// <summary>
    /// The remembered login from the UserRemembers file.
    /// </summary>
    public class UserRememberLogin
    {
        public int rememberMe;
        public string userEmail;
        public string password;
        public int asGuest;
    }

    /// <summary>
    /// The user's plan (LogInInfor.planUser).
    /// </summary>
    public class PlanEntity
    {
        public string planCode;
        public string planType;
        public string planName;
        public int ft_limit_bandwidth;
        public int ft_private_lan;
        public int ft_simutaneous_connections;
    }
}
