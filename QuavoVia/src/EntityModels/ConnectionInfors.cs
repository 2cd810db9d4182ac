using System;
using System.Threading.Tasks;
using QuavoVia.Libraries;

namespace QuavoVia.EntityModels
{
    /// <summary>
    /// State of one VPN connection, through a server (serverObj) or a LAN (roomObj, connectViaRoom).
    /// </summary>
    public class ConnectionInfors
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("CONNECTION-INFORS");

        public bool isConnected;
        public bool isConnecting;
        public bool connectViaRoom;
        public ServerEntity serverObj;
        public RoomEntity roomObj;

        // Filled by the API when the tunnel config is fetched.
        public int hasErrorData;
        public string msgErrorData;
        public string contentOvpn;
        public string vpnServerCode;
        public string vpnProtocol;
        public string networkVPN;
        public string clientId;
        public string clientCode;
        public string ipGateway;
        public string imageNameUsed;
        public string adapterNameUsed;
        public string adapterDescription;
        public string currentIpAddressServer;

        public string userEmail;
        public string macDevice;
        public string ipAddressVpn;
        public string publicIP;
        public string imageBase64Region;
        public string configFileNameFullPath;
        public int requireRemoveClient;

        /// <summary>
        /// The public IP seen once connected: the server's address, or for a LAN that hides the
        /// IP the LAN server's address. A LAN that does not hide it keeps the real IP, asked from
        /// the API.
        /// </summary>
        public void UpdatePublicIP()
        {
            try
            {
                if (connectViaRoom)
                {
                    if (roomObj != null)
                    {
                        if (roomObj.hidden_ip_address == 0)
                        {
                            publicIP = Task.Run(() => Utils.GetPublicIpViaCI4()).GetAwaiter().GetResult();
                        }
                        else
                        {
                            publicIP = roomObj.ipAddressServer;
                        }
                    }
                }
                else if (serverObj != null)
                {
                    publicIP = serverObj.ipAddressServer;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "UpdatePublicIP => " + ex.Message);
            }
        }
    }
}
