using System.Collections.Generic;

namespace QuavoVia.EntityModels
{
    /// <summary>
    /// A LAN ("room"). Filled from the listRooms entries of the API; the JSON key of each field is
    /// noted where it differs from the name.
    /// </summary>
    public class RoomEntity
    {
        public string hashString;               // hash_string
        public string roomName;                 // room_name
        public string roomPassword;             // room_password
        public string list_user_ids;
        public string request_user_ids;
        public string approve_user_ids;
        public int accessible;                  // accessable
        public int permitApprove;               // permit_approve
        public int hidden_ip_address;
        public int static_ip_address;
        public string managerUserEmail;         // manager_user_email
        public string vpnserverCode;            // vpnserver_code
        public string serverCode;               // server_code
        public string regionCode;               // region_code
        public string regionName;               // region_name
        public string ipAddressServer;          // ip_address_server
        public string vpnNetwork;               // network_vpn
        public string vpnProtocol;              // protocol
        public int isRequiredPassword;          // is_required_password
        public int isFavorite;                  // is_favorite
        public int requiredApprove;             // required_approve
        public string qrCodeBase64;             // image_qrcode

        /// <summary>
        /// 0 done, 1 and 2 processing, 3 failed, 4 initializing (set locally), see CreateStatus.
        /// </summary>
        public int waiting_created;
        public int is_pending_vpn;

        /// <summary>
        /// 0 pending, 1 ready, 2 failed.
        /// </summary>
        public int created_lan_status;

        // Local values, not from the API.
        public bool isAddedNew;
        public int percentComplete;
        public int ft_limit_bandwidth;
        public int ft_simutaneous_connections;
        public List<DeviceEntity> listDevicesIn;
        public List<UserShortEntity> listUsersIn;
    }
}
