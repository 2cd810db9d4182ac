namespace QuavoVia.EntityModels
{
    /// <summary>
    /// A device in a LAN (RoomEntity.listDevicesIn).
    /// </summary>
    public class DeviceEntity
    {
        public string deviceRoomId;             // device_room_id
        public string name;                     // name_device
        public string computerName;             // computer_name
        public string userEmail;                // user_email
        public string userName;                 // full_name
        public string macAddressDevice;         // mac_address
        public int isOnline;                    // is_online
        public int isPendingDelete;             // is_pending_del_conn
        public string ipAddressVpn;             // ip_address_vpn
        public string clientIdInLan;            // client_id_in_lan
        public string clientIdOnline;           // online_by_client_id
    }

    /// <summary>
    /// A request to join (type 1) or connect to (type 2) a LAN.
    /// </summary>
    public class RequestJoinEntity
    {
        public string ID;
        public string hashString;               // hash_string
        public string roomName;                 // room_name
        public string userName;                 // full_name
        public string userEmail;                // user_email
        public int type;
        public string computerName;             // computer_name
        public string deviceName;               // device_name
    }

    /// <summary>
    /// A notification from the API, merged with the read flags saved in the file.
    /// </summary>
    public class NotificationEntity
    {
        public string code;                     // notification_code
        public string title;                    // notification_title
        public string content;                  // notification_content
        public string pushedTime;               // updated_at
        public bool isRead;
    }

    /// <summary>
    /// A recently connected region.
    /// </summary>
    public class RecentConnEntity
    {
        public string userEmail;
        public string regionCode;
        public string regionName;
        public string imageBase64;
        public string createdAt;                // "yyyy-MM-dd HH:mm:ss,fff"
    }

    /// <summary>
    /// Progress of a LAN being created or changed (LogInInfor.listExecutingRooms).
    /// statusExtend "" means the percent is still counting.
    /// </summary>
    public class ProcessInforsEntity
    {
        public int countLoop;
        public int percent;
        public string statusExtend;
    }
}
