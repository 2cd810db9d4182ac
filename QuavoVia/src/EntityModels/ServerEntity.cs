namespace QuavoVia.EntityModels
{
    /// <summary>
    /// A VPN server, from listServersForConnect or listServersForRoom. The ping values come from
    /// the servers file or from Utils.PingTest.
    /// </summary>
    public class ServerEntity
    {
        public string regionCode;               // region_code
        public string regionName;               // region_name
        public string serverCode;               // server_code
        public int numberLANs;                  // number_vpn_lans
        public int maxLANs;                     // max_num_vpn_lan

        // has_valid_*: only listServersForConnect sends them, so they count as valid until the
        // API says otherwise.
        public int hasValidOVPNTcp = 1;
        public int hasValidOVPNUdp = 1;
        public int hasValidWgUdp = 1;
        public string speed;
        public string ipAddressServer;          // ip_address_server
        public int dynamicIP;                   // dynamic_ip

        /// <summary>
        /// 1 both protocols, 2 OpenVPN only, 3 WireGuard only.
        /// </summary>
        public int installedVPN;
        public string linkValidated;            // link_validated
        public string typeOfServer;

        /// <summary>
        /// A server not pinged yet counts as timed out, so the load pings it.
        /// </summary>
        public bool isTimedout = true;
        public int countFailedTryConnection;

        /// <summary>
        /// Round trip in ms; 11010 marks a timed-out server.
        /// </summary>
        public long timeRoundTrip;
        public string displayTimeRoundTrip;
    }
}
