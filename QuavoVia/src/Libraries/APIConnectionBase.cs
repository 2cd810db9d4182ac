using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using QuavoVia.EntityModels;

namespace QuavoVia.Libraries
{
    /// <summary>
    /// HTTP layer of the backend API: form-urlencoded POSTs of string fields, answered by one JSON
    /// object. APIConnection derives from this class.
    /// </summary>
    public class APIConnectionBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("APIs-base");
        private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        /// <summary>
        /// Any HTTP answer gives ["jsonResponseString"] = body. A failure, timeout or missing
        /// connection gives ["has_error"] = message and no jsonResponseString. A null value is
        /// sent as an empty string.
        /// </summary>
        public static async Task<Dictionary<string, string>> PostData(string url, Dictionary<string, string> data, int timeoutMs)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                string body = string.Join("&", data.Select(item => WebUtility.UrlEncode(item.Key) + "=" + WebUtility.UrlEncode(item.Value)));
                using (CancellationTokenSource cts = new CancellationTokenSource(timeoutMs))
                using (StringContent content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded"))
                using (HttpResponseMessage response = await client.PostAsync(url, content, cts.Token).ConfigureAwait(false))
                {
                    result["jsonResponseString"] = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Post to " + url + " failed: " + ex.Message);
                result["has_error"] = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Blocking PostData with timeoutPostRequest; a failure is ["error_content"] = message.
        /// </summary>
        public static Dictionary<string, string> PostDataNormal(string url, Dictionary<string, string> data)
        {
            Dictionary<string, string> result = Task.Run(() => PostData(url, data, Constants.timeoutPostRequest)).Result;
            if (result.ContainsKey("has_error"))
            {
                return new Dictionary<string, string> { ["error_content"] = result["has_error"] };
            }
            return result;
        }

        /// <summary>
        /// Fetches the tunnel config of a room's VPN server into the connection.
        /// </summary>
        public static async Task<ConnectionInfors> GetContentOvpnByVpnCode(string vpnServerCode, ConnectionInfors connInfos, string adapterNameInUse)
        {
            Dictionary<string, string> data = NewIdentityData();
            data["vpnServerCode"] = vpnServerCode;
            data["hashString"] = connInfos.roomObj.hashString;
            data["vpnProtocol"] = connInfos.roomObj.vpnProtocol;
            data["computerName"] = LogInInfor.computerName;
            return await GetContent(Constants.getContentOvpnByVpnCodeLink, data, connInfos, adapterNameInUse).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches the tunnel config of the chosen server into the connection. A protocol listed in
        /// exceptProtos (not usable on this Windows version) is replaced by the default one.
        /// </summary>
        public static async Task<ConnectionInfors> GetContentByServer(string adapterNameInUse, string exceptProtos, ConnectionInfors connInfos)
        {
            string protocol = connInfos.vpnProtocol;
            if (protocol == exceptProtos)
            {
                protocol = Constants.protoDefaultUsed;
            }
            Dictionary<string, string> data = NewIdentityData();
            data["serverCode"] = connInfos.serverObj.serverCode;
            data["regionCode"] = connInfos.serverObj.regionCode;
            data["vpnProtocol"] = protocol;
            data["computerName"] = LogInInfor.computerName;
            return await GetContent(Constants.getContentOvpnByServerLink, data, connInfos, adapterNameInUse).ConfigureAwait(false);
        }

        /// <summary>
        /// Tells the server the tunnel is up. True when it answers without error_server.
        /// </summary>
        public static async Task<bool> PostConnectedStatus(ConnectionInfors connInfos, int timeoutMs)
        {
            try
            {
                Dictionary<string, string> data = NewIdentityData();
                AddTarget(data, connInfos);
                data["vpnServerCode"] = connInfos.vpnServerCode;
                data["clientId"] = connInfos.clientId;
                data["clientCode"] = connInfos.clientCode;
                data["vpnProtocol"] = connInfos.vpnProtocol;
                data["ipAddressVpn"] = connInfos.ipAddressVpn;
                data["computerName"] = LogInInfor.computerName;
                return IsAccepted(await PostData(Constants.updateConnectedLink, data, timeoutMs).ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                logger.Error("Post connected status failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Tells the server the tunnel is down; requireRemoveClient = 1 also drops the client.
        /// True when it answers without error_server.
        /// </summary>
        public static async Task<bool> PostDisconnectedStatus(ConnectionInfors connInfos)
        {
            try
            {
                Dictionary<string, string> data = NewIdentityData();
                AddTarget(data, connInfos);
                data["clientId"] = connInfos.clientId;
                data["requireRemoveClient"] = connInfos.requireRemoveClient.ToString();
                return IsAccepted(await PostData(Constants.updateDisconnectedLink, data, Constants.timeoutPostRequest).ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                logger.Error("Post disconnected status failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Frees a client fetched by GetContent* that will not be used. The answer is not read.
        /// </summary>
        public static async Task PostReleaseClient(ConnectionInfors connInfos)
        {
            try
            {
                Dictionary<string, string> data = NewIdentityData();
                data["clientId"] = connInfos.clientId;
                data["clientCode"] = connInfos.clientCode;
                data["vpnServerCode"] = connInfos.vpnServerCode;
                await PostData(Constants.updateReleaseClientLink, data, Constants.timeoutPostRequest).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                logger.Error("Post release client failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Fields that identify the logged-in user and device on every connection call.
        /// </summary>
        private static Dictionary<string, string> NewIdentityData()
        {
            return new Dictionary<string, string>
            {
                ["app_token"] = Constants.tokenLoggedIn,
                ["userEmail"] = LogInInfor.userLogin.userEmail,
                ["macAddressDevice"] = LogInInfor.macAddressDevice,
                ["appType"] = Constants.appType.ToUpper()
            };
        }

        /// <summary>
        /// The room (hashString) or the server (serverCode) the connection goes through.
        /// </summary>
        private static void AddTarget(Dictionary<string, string> data, ConnectionInfors connInfos)
        {
            data["connectionViaRoom"] = connInfos.connectViaRoom ? "1" : "0";
            if (connInfos.connectViaRoom)
            {
                data["hashString"] = connInfos.roomObj.hashString;
            }
            else
            {
                data["serverCode"] = connInfos.serverObj.serverCode;
            }
        }

        private static bool IsAccepted(Dictionary<string, string> resultPost)
        {
            if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
            {
                return false;
            }
            return !JObject.Parse(resultPost["jsonResponseString"]).ContainsKey("error_server");
        }

        /// <summary>
        /// Posts the request and fills the connection from the answer. hasErrorData stays 1 on any
        /// failure; msgErrorData is set only for an error_server "KEY.NUM" (lg(KEY) + " (NUM)").
        /// The adapter and process names are chosen here from the protocol the server gives.
        /// </summary>
        private static async Task<ConnectionInfors> GetContent(string url, Dictionary<string, string> data, ConnectionInfors connInfos, string adapterNameInUse)
        {
            connInfos.hasErrorData = 1;
            connInfos.msgErrorData = null;
            try
            {
                Dictionary<string, string> resultPost = await PostData(url, data, Constants.timeoutPostRequest).ConfigureAwait(false);
                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    return connInfos;
                }
                JObject oContent = JObject.Parse(resultPost["jsonResponseString"]);
                if (oContent.ContainsKey("error_server"))
                {
                    string[] codes = oContent["error_server"].ToString().Split('.');
                    if (codes.Length == 2)
                    {
                        connInfos.msgErrorData = Utils.lg(codes[0]) + " (" + codes[1] + ")";
                    }
                    return connInfos;
                }
                connInfos.contentOvpn = (string)oContent["content_ovpn"];
                connInfos.clientId = (string)oContent["client_id"];
                connInfos.clientCode = (string)oContent["client_code"];
                connInfos.ipGateway = (string)oContent["ip_gateway"];
                connInfos.networkVPN = (string)oContent["network_vpn"];
                connInfos.currentIpAddressServer = (string)oContent["ip_address_server"];
                connInfos.vpnServerCode = (string)oContent["vpnserver_code"];
                connInfos.vpnProtocol = (string)oContent["protocol"];
                if (connInfos.vpnProtocol.ToLower().Equals(Constants.supportProtocols["wg-udp"].ToLower()))
                {
                    connInfos.adapterNameUsed = Utils.SelectWGAdapterName(adapterNameInUse);
                    connInfos.adapterDescription = Constants.wgWindowDespUsed;
                    connInfos.imageNameUsed = Constants.wgImageName;
                }
                else
                {
                    connInfos.adapterNameUsed = Constants.adaptOvpnName;
                    connInfos.adapterDescription = Constants.tapWindowDescription;
                    connInfos.imageNameUsed = Constants.ovpnImageName;
                }
                connInfos.hasErrorData = 0;
            }
            catch (Exception ex)
            {
                logger.Error("Getting the connection content failed: " + ex.Message);
            }
            return connInfos;
        }
    }
}
