/*
 * Static helpers for the VPN client's session, server list, LAN room and UI code, working mostly
 * on the shared LogInInfor session state and the Constants settings. GetAllParameters fetches
 * server-side settings and passes them to ApplyParams, which rewrites the endpoint links,
 * intervals and file names that later requests read. The ping helpers fill round-trip fields on
 * ServerEntity objects and use 11010 as a timed-out value, so sorting by failure count and round
 * trip pushes unreachable servers down. Connection details convert to and from a string
 * dictionary, and notifications and requests are refreshed on pool threads that report back
 * through tasks. The room, device and favourite helpers filter or patch lists in place, and lg()
 * with LoadLangConstants supplies translated labels to the UI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tulpep.NotificationWindow;
using System.Windows.Forms;
using System.Reflection;
using System.Net.Http.Headers;
using System.Linq;
using QuavoVia.Core;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using System.Management;
using Microsoft.Win32;
using NLog;
using System.ComponentModel;
using QuavoVia.Popups;
using QuavoVia.Extended;
using QuavoVia.Properties;

namespace QuavoVia.Libraries
{
    /// <summary>
    /// Every member is static, so any state it touches (LogInInfor, Constants) is shared by the
    /// whole process and every thread. Nothing here locks that state, so the pool-thread refreshes
    /// and UI-thread readers work on the same objects.
    /// </summary>
    public class Utils : BaseUtils
    {
        public static bool UserSuccessfullyAuthenticated = false;
        public static bool User2FACodeAuthenticated = false;
        /// <summary>
        /// This is computed once, when the class is first used: the folder holding the running
        /// assembly. The VC runtime source paths and the servers ini path are built from it, so
        /// those files are looked up next to the executable and not in the working directory.
        /// </summary>
        public static string currentRealPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Every writeLog call in this class passes this logger, but writeLog only forwards to it
        /// in debug mode. The direct logger.Error calls in GetAllParameters bypass that gate.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("UTILS");

        /// <summary>
        /// The language code is kept across logout so the UI language stays the same.
        /// </summary>
        public static void ReleaseLogInInfors()
        {
            // The language code is read before userLogin is replaced, because the new UserEntity
            // would otherwise start without it and the UI would fall back to another language
            // after logout.
            string savedLangCode = LogInInfor.userLogin.langCode;
            LogInInfor.userLogin = new UserEntity();
            LogInInfor.userLogin.langCode = savedLangCode;
            // The fresh entity carries no client version, so the running product version is
            // stamped back in for any request sent after logout.
            LogInInfor.userLogin.version_client = Application.ProductVersion;
            // Plan data and every cached list are set to null, not emptied, so code that runs
            // after logout sees null. The executing-rooms dictionary is not touched here;
            // ReleaseExecutingRooms clears it separately.
            LogInInfor.planEndDate = null;
            LogInInfor.planStartDate = null;
            LogInInfor.planUser = null;
            LogInInfor.listRooms = null;
            LogInInfor.listRegions = null;
            LogInInfor.listMarkers = null;
            LogInInfor.listRecentConns = null;
            LogInInfor.listServersForRoom = null;
            LogInInfor.listServersForConnect = null;
        }

        /// <summary>
        /// Missing keys leave the fields null, except the region image, which defaults to empty.
        /// The room is resolved only for room connections and the server only for direct ones, so
        /// listRooms and listServersForConnect must already be loaded.
        /// </summary>
        public static ConnectionInfors ConvertDictionaryToConnectionInfors(Dictionary<string, string> _connDic)
        {
            // The object is created before the null check, so a null dictionary still returns a
            // usable ConnectionInfors with default fields (connectViaRoom false, no room, no
            // server) instead of null.
            ConnectionInfors connObj = new ConnectionInfors();
            if (_connDic != null)
            {
                // Only the exact text "1" counts as true. "0", "true", "TRUE" or a missing key all
                // give false, which matches the "1"/"0" that ConvertConnectionInforsToDictionary
                // writes.
                connObj.connectViaRoom = _connDic.ContainsKey("VIA_ROOM") && _connDic["VIA_ROOM"] == "1"? true : false;
                connObj.ipGateway = _connDic.ContainsKey("IP_GATEWAY") ? _connDic["IP_GATEWAY"] : null;
                connObj.clientId = _connDic.ContainsKey("CLIENT_ID") ? _connDic["CLIENT_ID"] : null;
                connObj.userEmail = _connDic.ContainsKey("USER_EMAIL") ? _connDic["USER_EMAIL"] : null;
                connObj.clientCode = _connDic.ContainsKey("CLIENT_CODE") ? _connDic["CLIENT_CODE"] : null;
                connObj.vpnProtocol = _connDic.ContainsKey("VPN_PROTOCOL") ? _connDic["VPN_PROTOCOL"] : null;
                connObj.imageNameUsed = _connDic.ContainsKey("IMAGE_NAME_USED") ? _connDic["IMAGE_NAME_USED"] : null;
                connObj.adapterNameUsed = _connDic.ContainsKey("ADAPTER_NAME_USED") ? _connDic["ADAPTER_NAME_USED"] : null;
                connObj.adapterDescription = _connDic.ContainsKey("ADAPTER_DESCRIPTION") ? _connDic["ADAPTER_DESCRIPTION"] : null;
                connObj.imageBase64Region = _connDic.ContainsKey("IMAGEBASE64_REGION") ? _connDic["IMAGEBASE64_REGION"] : string.Empty;
                // The room is looked up by HASH_STRING in LogInInfor.listRooms as it stands at
                // call time, so a dictionary saved earlier resolves against whatever rooms are
                // loaded now. The other room fields stored by the reverse conversion
                // (IP_ADDRESS_SERVER, ROOM_PASSWORD and so on) are not read back here.
                if (connObj.connectViaRoom && _connDic.ContainsKey("HASH_STRING"))
                {
                    connObj.roomObj = Models.GetRoomByHashString(_connDic["HASH_STRING"], LogInInfor.listRooms);
                }
                // For a direct connection, SERVER_CODE is matched against listServersForConnect.
                // REGION_NAME, REGION_CODE and DYNAMIC_IP from the dictionary are not used; the
                // server object found carries its own values.
                if (!connObj.connectViaRoom && _connDic.ContainsKey("SERVER_CODE"))
                {
                    ServerEntity serverObj = Models.GetServerByCode(_connDic["SERVER_CODE"], LogInInfor.listServersForConnect);
                    connObj.serverObj = serverObj;
                }
            }
            return connObj;
        }

        /// <summary>
        /// Empty strings are omitted. If vpnServerCode is set, it overwrites the VPNSERVER_CODE
        /// taken from the room.
        /// </summary>
        public static Dictionary<string, string> ConvertConnectionInforsToDictionary(ConnectionInfors _connInfors)
        {
            // A null input returns this empty dictionary, not null, so callers can always index or
            // count the result.
            Dictionary<string, string> _connDic = new Dictionary<string, string>();
            if (_connInfors != null)
            {
                // VIA_ROOM is the one key written every time, as "1" or "0", so
                // ConvertDictionaryToConnectionInfors can always tell the connection type.
                _connDic["VIA_ROOM"] = _connInfors.connectViaRoom ? "1" : "0";
                // Null and empty values are both skipped, so after a round trip an empty field
                // comes back as null, because the reverse conversion gives null for a missing key.
                if(_connInfors.ipGateway != null && _connInfors.ipGateway != string.Empty)
                {
                    _connDic["IP_GATEWAY"] = _connInfors.ipGateway;
                }
                if (_connInfors.clientId != null && _connInfors.clientId != string.Empty)
                {
                    _connDic["CLIENT_ID"] = _connInfors.clientId;
                }
                if (_connInfors.userEmail != null && _connInfors.userEmail != string.Empty)
                {
                    _connDic["USER_EMAIL"] = _connInfors.userEmail;
                }
                if (_connInfors.clientCode != null && _connInfors.clientCode != string.Empty)
                {
                    _connDic["CLIENT_CODE"] = _connInfors.clientCode;
                }
                if (_connInfors.vpnProtocol != null && _connInfors.vpnProtocol != string.Empty)
                {
                    _connDic["VPN_PROTOCOL"] = _connInfors.vpnProtocol;
                }
                // When a room is attached, its identity, server address and flags are written as
                // strings. HASH_STRING is the only one of these that
                // ConvertDictionaryToConnectionInfors reads back to find the room again.
                if(_connInfors.roomObj != null)
                {
                    _connDic["HASH_STRING"] = _connInfors.roomObj.hashString;
                    _connDic["IP_ADDRESS_SERVER"] = _connInfors.roomObj.ipAddressServer;
                    // Numeric room fields become their decimal text, for example a
                    // static_ip_address of 1 becomes "1" and an isRequiredPassword of 0 becomes
                    // "0".
                    _connDic["STATIC_IP_ADDRESS"] = _connInfors.roomObj.static_ip_address.ToString();
                    _connDic["IS_REQUIRED_PASSWORD"] = _connInfors.roomObj.isRequiredPassword.ToString();
                    if (_connInfors.roomObj.isRequiredPassword == 1)
                    {
                        // The password is stored only for rooms that require one.
                        _connDic["ROOM_PASSWORD"] = _connInfors.roomObj.roomPassword;
                    }
                    _connDic["VPNSERVER_CODE"] = _connInfors.roomObj.vpnserverCode;
                }
                // The room and server blocks are independent, so an object with both filled writes
                // both sets of keys into the same dictionary.
                if(_connInfors.serverObj != null)
                {
                    _connDic["REGION_NAME"] = _connInfors.serverObj.regionName;
                    _connDic["SERVER_CODE"] = _connInfors.serverObj.serverCode;
                    _connDic["REGION_CODE"] = _connInfors.serverObj.regionCode;
                    _connDic["DYNAMIC_IP"] = _connInfors.serverObj.dynamicIP.ToString();

                }
                // Only null is skipped here, unlike the string checks above, so an empty
                // vpnServerCode still overwrites the room's VPNSERVER_CODE with "".
                if(_connInfors.vpnServerCode != null)
                {
                    _connDic["VPNSERVER_CODE"] = _connInfors.vpnServerCode;
                }
                // NETWORK_VPN is written only when set. ConvertDictionaryToConnectionInfors does
                // not read it back.
                if(_connInfors.networkVPN != null)
                {
                    _connDic["NETWORK_VPN"] = _connInfors.networkVPN;
                }
            }
            return _connDic;
        }

        public static void ReleaseExecutingRooms()
        {
            // A new dictionary is assigned instead of clearing the old one, so code still holding
            // a reference to the previous dictionary keeps its entries while everything that reads
            // LogInInfor.listExecutingRooms afterwards sees an empty one.
            LogInInfor.listExecutingRooms = new Dictionary<string, ProcessInforsEntity>();
        }

        /// <summary>
        /// Returns the same instance with its ping fields filled in. A null input returns null.
        /// </summary>
        public static ServerEntity PingTest(ServerEntity serverObj)
        {
            try
            {
                if (serverObj == null)
                {
                    return null;
                }

                // PingTestToIPAddress returns a populated result on every path, so the three
                // fields are always copied, whether the server answered or timed out.
                ResultPingEntity result = PingTestToIPAddress(serverObj);
                if (result != null)
                {
                    // The numeric time feeds the sorting in sortServersOnAllRegions and
                    // UpdateInfosByServerCode, and displayTimeRoundTrip is the text shown to the
                    // user, for example 42 and "42 ms".
                    serverObj.timeRoundTrip = result.roundTripTime;
                    serverObj.isTimedout = result.isTimedout;
                    serverObj.displayTimeRoundTrip = result.displayRoundTripTime;
                }
            }
            catch (Exception Ex)
            {
                // 11010 is the round-trip value used throughout as the timed-out sentinel. It
                // keeps failed servers after real results when sorting by timeRoundTrip.
                serverObj.timeRoundTrip = 11010;
                serverObj.isTimedout = true;
                serverObj.displayTimeRoundTrip = Constants.strTimeoutPingResultDefault;
            }
            // The same object that was passed in is returned after being changed in place, so any
            // list holding it already sees the new ping values.
            return serverObj;
        }

        public static LocationDetails GetLocationByIpAddress(string ipAddress)
        {
            LocationDetails locationObj = null;
            try
            {
                // The address is appended directly to the base from LOCATION_BY_IP_URL with no
                // encoding or separator, so that base must end exactly where the address belongs.
                string serviceUrl = Constants.locationByIpLink + ipAddress;

                // A new HttpClient is created and disposed on every call, so no connection or
                // header state carries over between lookups.
                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // GetAsync below gets the same absolute URL, and an absolute request URI takes
                    // precedence over BaseAddress, so the request goes to serviceUrl either way.
                    client.BaseAddress = new Uri(serviceUrl);
                    // GetAwaiter().GetResult() blocks the calling thread until the response
                    // arrives, so calling this from the UI thread freezes the window for the
                    // length of the request.
                    HttpResponseMessage response = client.GetAsync(serviceUrl).GetAwaiter().GetResult();
                    if (response.IsSuccessStatusCode)
                    {
                        // ReadAsAsync deserializes the body into LocationDetails using the
                        // response content type. This also blocks until it finishes.
                        LocationDetails json = response.Content.ReadAsAsync<LocationDetails>().GetAwaiter().GetResult();
                        if (json != null)
                        {
                            locationObj = json;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A non-success status is not logged; only exceptions reach this line, and only in
                // debug mode. Both cases return null, so callers must null-check.
                writeLog(logger, 0, "(0ex038) => " + ex.Message);

            }
            return locationObj;
        }

        /// <summary>
        /// Every failure path (no address, no reply, failed URL check, exception) sets the same
        /// timeout triple: 11010, the default timeout text and isTimedout.
        /// </summary>
        public static ResultPingEntity PingTestToIPAddress(ServerEntity _serverEntity)
        {
            // The result object is created before anything can fail, so every path, including the
            // catch, returns a non-null entity.
            ResultPingEntity result = new ResultPingEntity();
            try
            {
                // With no address there is nothing to ping, so the timeout values are returned at
                // once without creating a Ping.
                if(_serverEntity.ipAddressServer == null || _serverEntity.ipAddressServer == "")
                {
                    result.status = IPStatus.TimedOut;
                    result.roundTripTime = 11010;
                    result.isTimedout = true;
                    result.displayRoundTripTime = Constants.strTimeoutPingResultDefault;
                    return result;
                }
                Ping pingSender = new Ping();
                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                // The timeout is passed straight to Ping.Send, which takes milliseconds, so the
                // TIMEOUT_PINGTEST_SERVER setting that ApplyParams stores without conversion is
                // read as milliseconds.
                int timeout = Constants.timeoutPingTestServer;
                // TTL 64 with DontFragment set. The 32-byte ASCII payload is sent unfragmented.
                PingOptions options = new PingOptions(64, true);
                // Send is synchronous, so this blocks for up to the timeout per server. Errors
                // such as an unresolvable host name throw and are caught below as a timeout.
                PingReply reply = pingSender.Send(_serverEntity.ipAddressServer, timeout, buffer, options);
                if (reply.Status == IPStatus.Success)
                {
                    bool _validServer = true;
                    // For dynamic-IP servers a successful ping is not enough; the validation URL
                    // must also answer, otherwise the server counts as timed out.
                    if(_serverEntity.dynamicIP == 1 && _serverEntity.linkValidated != null)
                    {
                        // The URL check runs only after a successful ping and adds its own wait. A
                        // dynamic-IP server with no linkValidated is judged on the ping alone.
                        _validServer = HTTPUtils.CheckExistUrl(_serverEntity.linkValidated);
                    }
                    if (_validServer)
                    {
                        // The measured time is kept for sorting and also formatted for display,
                        // for example a RoundtripTime of 37 gives 37 and "37 ms".
                        result.roundTripTime = reply.RoundtripTime;
                        result.displayRoundTripTime = reply.RoundtripTime.ToString() + " ms";
                        result.isTimedout = false;
                    }
                    else
                    {
                        result.roundTripTime = 11010;
                        result.displayRoundTripTime = Constants.strTimeoutPingResultDefault;
                        result.isTimedout = true;
                    }
                }
                else
                {
                    result.roundTripTime = 11010;
                    result.displayRoundTripTime = Constants.strTimeoutPingResultDefault;
                    result.isTimedout = true;
                }
                // status is set only after a reply. The empty-address and exception paths set
                // TimedOut themselves.
                result.status = reply.Status;
            }
            catch (Exception Ex)
            {
                result.status = IPStatus.TimedOut;
                result.roundTripTime = 11010;
                result.displayRoundTripTime = Constants.strTimeoutPingResultDefault;
                result.isTimedout = true;
            }
            return result;
        }

        public static async Task<string> GetPublicIpViaCI4()
        {
            try
            {
                // The request body is a flat string map that APIConnectionBase.PostData sends to
                // the server.
                Dictionary<string, string> _data = new Dictionary<string, string>();
                // This uses the application token (Constants.appTokens), not the logged-in token
                // that the notification and request refreshes send.
                _data["app_token"] = Constants.appTokens;
                // Connect to server and send data..
                Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.getCurrentPublicIPLink, _data, Constants.timeoutPostRequest);
                // A has_error key is how PostData reports a failed request. Like every other
                // failure in this method, it returns "", so callers test for an empty string
                // instead of catching.
                if (resultPost.ContainsKey("has_error"))
                {
                    return "";
                }
                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    return "";
                }
                string jsonResponseVerifyLogin = resultPost["jsonResponseString"];
                // Malformed JSON throws here and is turned into "" by the catch.
                JObject oCheckIP = JObject.Parse(jsonResponseVerifyLogin);
                if (oCheckIP.ContainsKey("error_server"))
                {
                    return "";
                }
                else if (oCheckIP.ContainsKey("public_ip_addr"))
                {
                    // For a JSON string value, ToString returns the bare text without quotes. A
                    // number or object value would be returned as its JSON text.
                    return oCheckIP["public_ip_addr"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                return "";
            }
        }

        public static void SetStartup()
        {
            try
            {
                // check if user want to launch upon windows startup
                if(LogInInfor.userSetting.LaunchStartup == 1)
                {
                    // The entry is checked first so that the startup setting is only changed when
                    // it differs from what the user chose.
                    if(!StartupLaunch.CheckExistsOnStartup())
                    {
                        StartupLaunch.EnableStartup();
                    }
                }
                else
                {
                    if (StartupLaunch.CheckExistsOnStartup())
                    {
                        StartupLaunch.DisableStartup();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the startup helpers are logged in debug mode only, and the method
                // returns normally, so callers cannot tell that the setting was not applied.
                writeLog(logger, 0, "(0ex040) => " + ex.Message);
            }
        }

        /// <summary>
        /// The stream is closed after decoding. The returned bitmap is a copy, so it does not
        /// depend on the stream.
        /// </summary>
        public static Bitmap Base64StringToBitmap(string base64String)
        {
            try
            {
                Bitmap bmpReturn = null;
                // A null or malformed string throws here and ends in the catch, which returns
                // null, so callers must null-check.
                byte[] byteBuffer = Convert.FromBase64String(base64String);
                MemoryStream memoryStream = new MemoryStream(byteBuffer);
                memoryStream.Position = 0;
                using (Image decodedImage = Image.FromStream(memoryStream))
                {
                    // The copy is made while decodedImage and its stream are still open, which is
                    // why it happens inside the using block.
                    bmpReturn = new Bitmap(decodedImage);
                }
                memoryStream.Close();
                memoryStream = null;
                byteBuffer = null;
                return bmpReturn;
            }
            catch(Exception ex)
            {
                writeLog(logger, 0, "(0ex041) => " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The runtime is copied into the 32-bit system folder (SysWOW64 on 64-bit Windows) and, on
        /// 64-bit systems, also into System32. Existing files are never overwritten, and copying
        /// needs admin rights.
        /// </summary>
        public static bool CopyVCRuntimeIfNotExists()
        {
            try
            {
                // The 32-bit source path is always built, because the SystemX86 destination below
                // needs the 32-bit DLL on both 32-bit and 64-bit Windows.
                string sourcePath32 = currentRealPath + Path.DirectorySeparatorChar
                    + Constants.relativeVCRuntimeFile32Bit + Path.DirectorySeparatorChar + Constants.vcRuntimeFile;
                string sourcePath = "";
                // On a 32-bit OS both source paths are the same file; on a 64-bit OS the 64-bit
                // copy is used only for the System folder.
                if(!Environment.Is64BitOperatingSystem)
                {
                    sourcePath = sourcePath32;
                }
                else
                {
                    sourcePath = currentRealPath + Path.DirectorySeparatorChar
                    + Constants.relativeVCRuntimeFile64Bit + Path.DirectorySeparatorChar + Constants.vcRuntimeFile;
                }

                // Path.Combine with a single element returns it unchanged, so this is just the
                // SystemX86 folder path. On 32-bit Windows that folder is System32 itself.
                string systemX86Folder = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.SystemX86) });
                // A host with no Windows system folder (Mono on Linux) has no VC runtime to install.
                if (systemX86Folder == string.Empty) return true;
                string destination_runtimePath = systemX86Folder + "\\" + Constants.vcRuntimeFile;
                // An existing DLL is left in place, so a different version already installed is
                // never replaced.
                if (!File.Exists(destination_runtimePath))
                {
                    // If this first copy fails, false is returned before the 64-bit copy is tried,
                    // so a partial install can only mean the 32-bit file is present.
                    bool flag = CopyFileLocal(sourcePath32, destination_runtimePath);
                    if (!flag)
                    {
                        return false;
                    }
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    // If this process runs as 32-bit on 64-bit Windows, file system redirection
                    // sends writes meant for System32 into SysWOW64.
                    string systemFolder = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.System) });
                    string destination64_runtimePath = systemFolder + "\\" + Constants.vcRuntimeFile;
                    if (!File.Exists(destination64_runtimePath))
                    {
                        bool flag = CopyFileLocal(sourcePath, destination64_runtimePath);
                        if (!flag)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (UnauthorizedAccessException uaEx)
            {
                // File.Copy failures never reach these handlers, because CopyFileLocal catches
                // them and returns false. These catch only errors thrown elsewhere in the method.
                writeLog(logger, 0, "(0ex042) => " + uaEx.Message);
                return false;
            }
            catch (Exception Ex)
            {
                writeLog(logger, 0, "(0ex043) => " + Ex.Message);
                return false;
            }
        }

        public static bool CopyFileLocal(string sourceFile, string destinationFile)
        {
            try
            {
                // Overwrite is enabled, but CopyVCRuntimeIfNotExists only calls this for missing
                // files. Any error, such as missing rights or a missing source, returns false with
                // nothing logged.
                File.Copy(sourceFile, destinationFile, true);
                return true;
            }
            catch(Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// This moves the selected server to the end in place. If it was absent, it is appended
        /// anyway, which grows the list.
        /// </summary>
        public static List<ServerEntity> PushBottomListServers(List<ServerEntity> _listServers, ServerEntity _selectedServer)
        {
            // A null or empty list is returned unchanged and the selected server is not added to
            // it.
            if (_listServers != null && _listServers.Count > 0)
            {
                // Remove takes out only the first entry equal to the selected server, and Add puts
                // it last. For example, [A, B, C] with B becomes [A, C, B].
                _listServers.Remove(_selectedServer);
                _listServers.Add(_selectedServer);
            }
            return _listServers;
        }

        /// <summary>
        /// This sorts ascending by timeRoundTrip in place, so timed-out servers (11010) sink to the
        /// bottom. The sort is not stable: equal times may swap order.
        /// </summary>
        private static List<ServerEntity> SelectionSortListServers(List<ServerEntity> _listServers)
        {
            try
            {
                if(_listServers != null && _listServers.Count > 0)
                {
                    // This is an O(n²) selection sort. For round trips [300, 11010, 20], pass 0
                    // swaps 20 to the front giving [20, 11010, 300], and pass 1 swaps 300 forward
                    // giving [20, 300, 11010].
                    for(int i=0; i < _listServers.Count; i++)
                    {
                        int indexMin = i;
                        for (int j = i + 1; j < _listServers.Count; j++)
                        {
                            // serverMin is re-read on each inner step because indexMin can move.
                            // The comparison is strictly greater, so the earliest of equal
                            // minimums is kept for that pass.
                            ServerEntity serverMin = _listServers[indexMin];
                            ServerEntity serverCompare = _listServers[j];
                            if(serverMin.timeRoundTrip > serverCompare.timeRoundTrip)
                            {
                                indexMin = j;
                            }
                        }
                        // A swap happens only when a smaller element was found later in the list.
                        // Swapping can still move equal elements past each other, which is why the
                        // order of ties is not kept.
                        if(!(indexMin == i))
                        {
                            // Swap upcompare to min
                            ServerEntity serverSwap = _listServers[indexMin];
                            _listServers[indexMin] = _listServers[i];
                            _listServers[i] = serverSwap;
                        }
                    }
                }
                return _listServers;
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex229) => " + ex.Message);
                // On error the list is returned as far as it was sorted, since the swaps were
                // already made in place.
                return _listServers;
            }
        }

        /// <summary>
        /// A missing translation returns the key itself. A null/empty key or unloaded language
        /// returns the literal "No Key".
        /// </summary>
        public static string lg(string _key)
        {
            // All three conditions must hold before the dictionary is consulted. If no language
            // has been loaded yet, every label in the UI reads "No Key".
            if(_key != null && _key != "" && LogInInfor.langObj != null)
            {
                // The lookup is exact and case-sensitive on the key. For example, an untranslated
                // "server_all" is shown on screen as "server_all".
                return LogInInfor.langObj.text.ContainsKey(_key) ? LogInInfor.langObj.text[_key] : _key;
            }
            return "No Key";
        }

        public static List<RoomEntity> deleteFromListRooms(List<RoomEntity> _listRooms, RoomEntity _roomObj)
        {
            try
            {
                // A null room returns the list untouched, even if that list is null or empty.
                if(_roomObj != null)
                {
                    // With a real room but a null or empty list, null is returned rather than an
                    // empty list, so callers must handle null.
                    if (_listRooms != null && _listRooms.Count > 0)
                    {
                        // Remove uses RoomEntity equality and takes out only the first match. The
                        // same list instance is changed and returned.
                        _listRooms.Remove(_roomObj);
                        return _listRooms;
                    }
                    return null;
                }
                else
                {
                    return _listRooms;
                }
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex045) => " + ex.Message);
                return _listRooms;
            }
        }

        #region for writing log error into file

        /// <summary>
        /// Nothing is logged unless debugMode is on. Mode 0 logs an error, 1 info and 2 a warning;
        /// other modes are dropped.
        /// </summary>
        public static void writeLog(Logger _logger, int _mode = 1, string _message = "")
        {
            // A null logger makes this a no-op, so callers can pass an unset logger without a
            // check.
            if (_logger == null) return;
            // Check debug mode will be write log
            if (LogInInfor.debugMode)
            {
                // The mode values are fixed: 0 gives Error, 1 gives Info (the default) and 2 gives
                // Warn.
                if (_mode == 0)
                {
                    _logger.Error(_message);
                }else if(_mode == 1)
                {
                    _logger.Info(_message);
                }else if(_mode == 2)
                {
                    _logger.Warn(_message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Each setting is optional. A missing key keeps the current Constants value, except the
        /// URL block, which is always rebuilt. Any exception stops at that point and leaves the
        /// later settings unapplied.
        /// </summary>
        public static void ApplyParams(List<ParamEntity> _listParam)
        {
            try
            {
                // Each setting is found with a linear Find that compares names with case-sensitive
                // Equals, so "base_url" does not match. With duplicate names the first one wins.
                // An entry whose name is null throws in any lookup that reaches it, which ends
                // ApplyParams at that point.
                ParamEntity paramRootUrl = _listParam.Find(item => item.name.Equals("BASE_URL"));
                // If BASE_URL is absent, every endpoint below is built from this fallback base.
                string BASE_EXTERNAL_URL = "https://frontend-vpn.example";
                // A BASE_URL entry with a null value is concatenated as empty text, so each link
                // below becomes a bare path such as "/apiclients/verify-login-pass".
                if(paramRootUrl != null)
                {
                    BASE_EXTERNAL_URL = paramRootUrl.value;
                }
                // Each link is the base plus a fixed path, so the base must not end with "/". A
                // base ending in "/" produces "//apiclients/...". getParamsLink is not rebuilt
                // here, so GetAllParameters keeps using its existing link.
                Constants.verifyLoginByPassLink = BASE_EXTERNAL_URL + "/apiclients/verify-login-pass";
                Constants.getLoginInforsLink = BASE_EXTERNAL_URL + "/apiclients/infors-login";
                Constants.verifyLoginBy2FALink = BASE_EXTERNAL_URL + "/apiclients/verify-login-2fa";
                Constants.getResend2FALink = BASE_EXTERNAL_URL + "/apiclients/resend-2fa";
                Constants.createRoomLink = BASE_EXTERNAL_URL + "/apiclients/create-room";
                Constants.deleteRoomByHashLink = BASE_EXTERNAL_URL + "/apiclients/delete-room";
                Constants.updateRequestByIDLink = BASE_EXTERNAL_URL + "/apiclients/update-request";
                Constants.changeApproveLANForUserLink = BASE_EXTERNAL_URL + "/apiclients/change-approve-lan";
                Constants.leaveRoomByHashLink = BASE_EXTERNAL_URL + "/apiclients/leave-room";
                Constants.getAllDevicesByRoomLink = BASE_EXTERNAL_URL + "/apiclients/get-devices-room";
                Constants.getAllUsersByRoomLink = BASE_EXTERNAL_URL + "/apiclients/get-users-room";
                Constants.getRoomByHashLink = BASE_EXTERNAL_URL + "/apiclients/infors-room-by-hash";
                Constants.joinRoomByHashLink = BASE_EXTERNAL_URL + "/apiclients/join-room";
                Constants.changePasswordRoomLink = BASE_EXTERNAL_URL + "/apiclients/pass-room";
                Constants.clearPasswordRoomLink = BASE_EXTERNAL_URL + "/apiclients/clear-pass-room";
                Constants.updateRoomByHashLink = BASE_EXTERNAL_URL + "/apiclients/update-room-by";
                Constants.checkCommittedRoomLink = BASE_EXTERNAL_URL + "/apiclients/committed-room";
                Constants.checkStatusRoomLink = BASE_EXTERNAL_URL + "/apiclients/status-room-by-hash";
                Constants.removeDeviceFromRoomLink = BASE_EXTERNAL_URL + "/apiclients/remove-device-room";
                Constants.getRoomsByUserLink = BASE_EXTERNAL_URL + "/apiclients/infors-room-by-user";
                Constants.changeNameRoomLink = BASE_EXTERNAL_URL + "/apiclients/name-room";
                Constants.changeFavoriteRoomLink = BASE_EXTERNAL_URL + "/apiclients/favorite-room";
                Constants.changeApproveRoomLink = BASE_EXTERNAL_URL + "/apiclients/approve-room";
                Constants.checkRefreshListRoomsLink = BASE_EXTERNAL_URL + "/apiclients/refresh-rooms";
                Constants.updateConnectedLink = BASE_EXTERNAL_URL + "/apiclients/update-connected";
                Constants.updateDisconnectedLink = BASE_EXTERNAL_URL + "/apiclients/update-disconnected";
                Constants.updateReleaseClientLink = BASE_EXTERNAL_URL + "/apiclients/release-client";
                Constants.checkValidConnectionLink = BASE_EXTERNAL_URL + "/apiclients/valid-connection";
                Constants.getCurrentPublicIPLink = BASE_EXTERNAL_URL + "/apiclients/public-ip";
                Constants.getContentOvpnByVpnCodeLink = BASE_EXTERNAL_URL + "/apiclients/ovpn-by-vpn";
                Constants.getContentOvpnByServerLink = BASE_EXTERNAL_URL + "/apiclients/ovpn-by-server";
                Constants.checkStatusUserLink = BASE_EXTERNAL_URL + "/apiclients/status-user";
                Constants.getNotificationsLink = BASE_EXTERNAL_URL + "/apiclients/get-notifications";
                Constants.getRequestsLink = BASE_EXTERNAL_URL + "/apiclients/get-requests";
                Constants.checkNewVersionLink = BASE_EXTERNAL_URL + "/apiclients/new-version";
                Constants.getServersForLANLink = BASE_EXTERNAL_URL + "/apiclients/lan-servers";
                Constants.sendConnectionErrorLink = BASE_EXTERNAL_URL + "/apiclients/send-report";
                Constants.getPlanNameByLangCodeLink = BASE_EXTERNAL_URL + "/apiclients/get-plan-infos";
                Constants.getServerDatasByUser = BASE_EXTERNAL_URL + "/apiclients/get-servers";
                Constants.getIsChangedIp = BASE_EXTERNAL_URL + "/apiclients/get-is-changed-ip";
                Constants.checkPostConnection = BASE_EXTERNAL_URL + "/apiclients/check-post-request";
                Constants.requestAccessLAN = BASE_EXTERNAL_URL + "/apiclients/device-access-room";
                Constants.changeNameDeviceRoom = BASE_EXTERNAL_URL + "/apiclients/change-name-device";

                // Firewall identifiers and rule texts are only stored here. Each keeps its
                // previous value when its key is missing.
                ParamEntity paramGuidFWPolicy2 = _listParam.Find(item => item.name.Equals("GUID_FW_POLICY2"));
                if (paramGuidFWPolicy2 != null)
                {
                    Constants.GuidFWPolicy2 = paramGuidFWPolicy2.value;
                }

                ParamEntity paramGuidFWRule = _listParam.Find(item => item.name.Equals("GUID_FW_RULE"));
                if (paramGuidFWRule != null)
                {
                    Constants.GuidRWRule = paramGuidFWRule.value;
                }

                ParamEntity paramRuleFWName = _listParam.Find(item => item.name.Equals("RULE_FW_NAME"));
                if (paramRuleFWName != null)
                {
                    Constants.ruleFirewallName = paramRuleFWName.value;
                }

                ParamEntity paramRuleFWPing = _listParam.Find(item => item.name.Equals("RULE_FW_ALLOW_PING"));
                if (paramRuleFWPing != null)
                {
                    Constants.ruleFirewallAllowPing = paramRuleFWPing.value;
                }

                ParamEntity paramRuleFWDescription = _listParam.Find(item => item.name.Equals("RULE_FW_DESCRIPTION"));
                if (paramRuleFWDescription != null)
                {
                    Constants.ruleFirewallDescription = paramRuleFWDescription.value;
                }

                ParamEntity paramRuleFWApp = _listParam.Find(item => item.name.Equals("RULE_FW_ALLOW_APP_WG"));
                if (paramRuleFWApp != null)
                {
                    Constants.ruleFirewallAllowAppWg = paramRuleFWApp.value;
                }

                // ColorTranslator.FromHtml accepts forms such as "#RRGGBB" or a known color name.
                // Any other text throws, which skips every setting after this one.
                ParamEntity paramHoverLabelColor = _listParam.Find(item => item.name.Equals("HOVER_LABEL_COLOR"));
                if (paramHoverLabelColor != null)
                {
                    Constants.enterControlForceColorLabel = ColorTranslator.FromHtml(paramHoverLabelColor.value);
                }

                ParamEntity paramHoverLinkColor = _listParam.Find(item => item.name.Equals("HOVER_LINK_COLOR"));
                if (paramHoverLinkColor != null)
                {
                    Constants.enterControlForceColorLabel = ColorTranslator.FromHtml(paramHoverLinkColor.value);
                }

                // VCRUNTIME_DLL renames the file that CopyVCRuntimeIfNotExists copies from the
                // bundled folders and checks for in the system folders.
                ParamEntity paramVCRuntimeFile = _listParam.Find(item => item.name.Equals("VCRUNTIME_DLL"));
                if (paramVCRuntimeFile != null)
                {
                    Constants.vcRuntimeFile = paramVCRuntimeFile.value;
                }

                ParamEntity paramTimeoutPingTestServer = _listParam.Find(item => item.name.Equals("TIMEOUT_PINGTEST_SERVER"));
                if (paramTimeoutPingTestServer != null)
                {
                    // TryParse writes 0 into the constant when the text is not a number, so a bad
                    // value resets it rather than keeping the old one. The same holds for the
                    // other direct TryParse targets.
                    int.TryParse(paramTimeoutPingTestServer.value, out Constants.timeoutPingTestServer);
                }

                ParamEntity paramDurationShowNoti = _listParam.Find(item => item.name.Equals("DURATION_SHOW_NOTIFICATION"));
                if (paramDurationShowNoti != null)
                {
                    int _convertSeconds;
                    int.TryParse(paramDurationShowNoti.value, out _convertSeconds);
                    // Seconds from the server become milliseconds here. For example, "5" gives
                    // 5000. An unparsable value gives 0.
                    Constants.durationShowNotification = _convertSeconds * 1000;
                }

                // Same seconds-to-milliseconds conversion in int, for example 30 gives 30000. A
                // non-numeric value gives 0.
                ParamEntity paramCompleteLoginIV = _listParam.Find(item => item.name.Equals("INTERVAL_COMPLETE_DATA_LOGIN"));
                if (paramCompleteLoginIV != null)
                {
                    int _convertSeconds;
                    int.TryParse(paramCompleteLoginIV.value, out _convertSeconds);
                    Constants.timeIntervalForCompleteData = _convertSeconds * 1000;
                }

                // A retry count, so it is stored as parsed without unit conversion.
                ParamEntity paramTimesRetryGetVpnIp = _listParam.Find(item => item.name.Equals("TIMES_RETRY_GET_VPN_IP"));
                if (paramTimesRetryGetVpnIp != null)
                {
                    int.TryParse(paramTimesRetryGetVpnIp.value, out Constants.timesRetryGetVpnIp);
                }

                ParamEntity paramUpdateAppIv = _listParam.Find(item => item.name.Equals("INTERVAL_CHECK_UPDATED_APP"));
                if (paramUpdateAppIv != null)
                {
                    long _convertSeconds;
                    long.TryParse(paramUpdateAppIv.value, out _convertSeconds);
                    // The long keeps large second counts from overflowing after multiplying by
                    // 1000. For example, 3000000 seconds gives 3000000000 ms.
                    Constants.timeIntervalForCheckUpdatedApp = _convertSeconds * 1000;
                }

                // The refresh, status, ping, connection-status, notification, request and service
                // intervals below all follow the long seconds-to-milliseconds pattern, for example
                // 60 gives 60000.
                ParamEntity paramGetListRoomsIv = _listParam.Find(item => item.name.Equals("INTERVAL_REFRESH_LIST_ROOM"));
                if (paramGetListRoomsIv != null)
                {
                    long _convertSeconds;
                    long.TryParse(paramGetListRoomsIv.value, out _convertSeconds);
                    Constants.timeIntervalForRefreshListRoomsNoCreating = _convertSeconds * 1000;
                }

                ParamEntity paramCheckStatusUserIv = _listParam.Find(item => item.name.Equals("INTERVAL_CHECK_STATUS_USER"));
                if (paramCheckStatusUserIv != null)
                {
                    long _convertSeconds;
                    long.TryParse(paramCheckStatusUserIv.value, out _convertSeconds);
                    Constants.timeIntervalForCheckStatusUser = _convertSeconds * 1000;
                }

                // This interval controls how often the server pings are repeated, which refreshes
                // the values that the sorts and the ping helpers above work with.
                ParamEntity paramReloadPingIv = _listParam.Find(item => item.name.Equals("INTERVAL_PING_TEST_SERVERS"));
                if (paramReloadPingIv != null)
                {
                    long _convertSeconds;
                    long.TryParse(paramReloadPingIv.value, out _convertSeconds);
                    Constants.timeIntervalForPingTest = _convertSeconds * 1000;
                }

                ParamEntity paramCheckConnectionStatIv = _listParam.Find(item => item.name.Equals("INTERVAL_GET_STATUS_CONNECTION"));
                if (paramCheckConnectionStatIv != null)
                {
                    long _convertSeconds;
                    long.TryParse(paramCheckConnectionStatIv.value, out _convertSeconds);
                    Constants.timeIntervalForGetStatus = _convertSeconds * 1000;
                }

                ParamEntity paramGetNotificationsIv = _listParam.Find(item => item.name.Equals("INTERVAL_GET_NOTIFICATIONS"));
                if (paramGetNotificationsIv != null)
                {
                    long _convertSeconds;
                    long.TryParse(paramGetNotificationsIv.value, out _convertSeconds);
                    Constants.timeIntervalForGetNotifications = _convertSeconds * 1000;
                }

                ParamEntity paramGetRequestsIv = _listParam.Find(item => item.name.Equals("INTERVAL_GET_REQUESTS"));
                if (paramGetRequestsIv != null)
                {
                    long _convertSeconds;
                    long.TryParse(paramGetRequestsIv.value, out _convertSeconds);
                    Constants.timeIntervalForGetRequests = _convertSeconds * 1000;
                }

                ParamEntity paramIvServices = _listParam.Find(item => item.name.Equals("INTERVAL_SERVICES"));
                if (paramIvServices != null)
                {
                    long _convertSeconds;
                    long.TryParse(paramIvServices.value, out _convertSeconds);
                    Constants.timeIntervalServices = _convertSeconds * 1000;
                }

                // These limits and loop counts are plain numbers with no unit conversion, and an
                // unparsable value sets them to 0.
                ParamEntity paramMaxRoomSameTime = _listParam.Find(item => item.name.Equals("MAX_CREATE_ROOM_SAME_TIME"));
                if(paramMaxRoomSameTime != null)
                {
                    int.TryParse(paramMaxRoomSameTime.value, out Constants.maxCountCreatingRoom);
                }

                ParamEntity paramMaxLoopWaitingCreateRoom = _listParam.Find(item => item.name.Equals("COUNT_LOOP_WAITING_CREATE_ROOM"));
                if (paramMaxLoopWaitingCreateRoom != null)
                {
                    int.TryParse(paramMaxLoopWaitingCreateRoom.value, out Constants.maxCountLoopForWaiting);
                }

                ParamEntity paramMaxLoopWaitingCheckDone = _listParam.Find(item => item.name.Equals("COUNT_LOOP_WAITING_CREATE_ROOM_DONE"));
                if (paramMaxLoopWaitingCheckDone != null)
                {
                    int.TryParse(paramMaxLoopWaitingCheckDone.value, out Constants.maxCountLoopForWaitingForDone);
                }

                // The two waiting-check intervals for room creation use int seconds converted to
                // milliseconds, for example 3 gives 3000.
                ParamEntity paramTimeIntervalWaitingCheck = _listParam.Find(item => item.name.Equals("INTERVAL_WAITING_CHECK_CREATE_ROOM"));
                if (paramTimeIntervalWaitingCheck != null)
                {
                    int _convertSeconds;
                    int.TryParse(paramTimeIntervalWaitingCheck.value, out _convertSeconds);
                    // This int multiply overflows for values above 2147483 seconds.
                    Constants.timeIntervalForWaitingCheck = _convertSeconds * 1000;
                }

                ParamEntity paramTimeIntervalWaitingCheckForDone = _listParam.Find(item => item.name.Equals("INTERVAL_WAITING_CHECK_CREATE_ROOM_DONE"));
                if (paramTimeIntervalWaitingCheckForDone != null)
                {
                    int _convertSeconds;
                    int.TryParse(paramTimeIntervalWaitingCheckForDone.value, out _convertSeconds);
                    Constants.timeIntervalForWaitingCheckForDone = _convertSeconds * 1000;
                }

                // A plain percentage, stored as parsed, for example "40" gives 40.
                ParamEntity paramPercent = _listParam.Find(item => item.name.Equals("PERCENT_TO_START_CREATE_ROOM"));
                if (paramPercent != null)
                {
                    int.TryParse(paramPercent.value, out Constants.percentAfterCreateOrChange);
                }

                // GetLocationByIpAddress appends the address to this value, so changing it changes
                // every lookup made after this call.
                ParamEntity paramLocationByIp = _listParam.Find(item => item.name.Equals("LOCATION_BY_IP_URL"));
                if (paramLocationByIp != null)
                {
                    Constants.locationByIpLink = paramLocationByIp.value;
                }

                ParamEntity paramHostTestInternet = _listParam.Find(item => item.name.Equals("HOST_CHECK_INTERNET"));
                if (paramHostTestInternet != null)
                {
                    Constants.hostTestInternet = paramHostTestInternet.value;
                }

                ParamEntity paramTapWindowDesp = _listParam.Find(item => item.name.Equals("TAP_DESCRIPTION"));
                if (paramTapWindowDesp != null)
                {
                    Constants.tapWindowDescription = paramTapWindowDesp.value;
                }

                ParamEntity paramWgWindowDesp = _listParam.Find(item => item.name.Equals("WG_DESCRIPTION"));
                if (paramWgWindowDesp != null)
                {
                    Constants.wgWindowDescription = paramWgWindowDesp.value;
                }

                // The executable names are stored as given, with no ".exe" added, unlike the
                // service names further below.
                ParamEntity paramTapWindowExeFile = _listParam.Find(item => item.name.Equals("TAP_EXE_FILE"));
                if (paramTapWindowExeFile != null)
                {
                    Constants.tapWindowExeFile = paramTapWindowExeFile.value;
                }

                ParamEntity paramTapCtlExeFile = _listParam.Find(item => item.name.Equals("TAPCTL_EXE_FILE"));
                if (paramTapCtlExeFile != null)
                {
                    Constants.tapCtlExeFile = paramTapCtlExeFile.value;
                }

                ParamEntity paramLogFileName = _listParam.Find(item => item.name.Equals("LOG_FILE_NAME"));
                if (paramLogFileName != null)
                {
                    Constants.logFileName = paramLogFileName.value;
                }

                ParamEntity paramFreePlanType = _listParam.Find(item => item.name.Equals("FREE_PLAN_TYPE"));
                if (paramFreePlanType != null)
                {
                    Constants.plan_type_free = paramFreePlanType.value;
                }

                ParamEntity paramPersonalPlanType = _listParam.Find(item => item.name.Equals("PERSONAL_PLAN_TYPE"));
                if (paramPersonalPlanType != null)
                {
                    Constants.plan_type_personal = paramPersonalPlanType.value;
                }

                ParamEntity paramEnterPlanType = _listParam.Find(item => item.name.Equals("ENTERPRISE_PLAN_TYPE"));
                if (paramEnterPlanType != null)
                {
                    Constants.plan_type_enterprise = paramEnterPlanType.value;
                }

                ParamEntity paramUpdateFile = _listParam.Find(item => item.name.Equals("UPDATE_VERSION_FILE"));
                if (paramUpdateFile != null)
                {
                    Constants.updateVersionFile = paramUpdateFile.value;
                }

                ParamEntity paramContentFile = _listParam.Find(item => item.name.Equals("CONTENT_NEW_VERSION_FILE"));
                if (paramContentFile != null)
                {
                    Constants.newVersionContentFileName = paramContentFile.value;
                }

                ParamEntity paramAdaptFile = _listParam.Find(item => item.name.Equals("ADAPTER_DETECT_FILE"));
                if (paramAdaptFile != null)
                {
                    Constants.adaptersDetectedFile = paramAdaptFile.value;
                }

                ParamEntity paramUserLoginFile = _listParam.Find(item => item.name.Equals("USER_LOGIN_FILE"));
                if (paramUserLoginFile != null)
                {
                    Constants.userRememberLoginFile = paramUserLoginFile.value;
                }

                ParamEntity paramSettingFile = _listParam.Find(item => item.name.Equals("USER_SETTING_FILE"));
                if (paramSettingFile != null)
                {
                    Constants.userSettingsFile = paramSettingFile.value;
                }

                ParamEntity paramRecentConnectionsFile = _listParam.Find(item => item.name.Equals("RECENT_CONNECTIONS_FILE"));
                if (paramRecentConnectionsFile != null)
                {
                    Constants.recentConnectionsFile = paramRecentConnectionsFile.value;
                }

                // ServersIni opens this name relative to currentRealPath in
                // UpdateInfosByServerCode, so SERVERS_FILE must be a path relative to the
                // application folder.
                ParamEntity paramServersFile = _listParam.Find(item => item.name.Equals("SERVERS_FILE"));
                if (paramServersFile != null)
                {
                    Constants.serverFile = paramServersFile.value;
                }

                ParamEntity paramUpdateAppFile = _listParam.Find(item => item.name.Equals("UPDATE_EXE_FILE"));
                if (paramUpdateAppFile != null)
                {
                    Constants.updateAppFileName = paramUpdateAppFile.value;
                }

                // Both derived names are rebuilt together, so the image name and the executable
                // path can never point at different services.
                ParamEntity paramExeOvpnName = _listParam.Find(item => item.name.Equals("OVPN_SERVICE_NAME"));
                if (paramExeOvpnName != null)
                {
                    // One service name drives both the image name used to find the process and the
                    // relative executable path. For example, "svc" gives "svc.exe" and
                    // "Executable\svc.exe".
                    Constants.ovpnImageName = paramExeOvpnName.value + ".exe";
                    Constants.ovpnExeFileName = "Executable\\" + paramExeOvpnName.value + ".exe";
                }

                ParamEntity paramExeWgName = _listParam.Find(item => item.name.Equals("WGVPN_SERVICE_NAME"));
                if (paramExeWgName != null)
                {
                    // Same pattern as the OpenVPN service, but the executable sits under the Wg
                    // folder.
                    Constants.wgImageName = paramExeWgName.value + ".exe";
                    Constants.wgExeFileName = "Wg\\" + paramExeWgName.value + ".exe";
                }

                ParamEntity paramExeOvpnAdapterName = _listParam.Find(item => item.name.Equals("OVPN_ADAPTER_NAME"));
                if (paramExeOvpnAdapterName != null)
                {
                    Constants.adaptOvpnName = paramExeOvpnAdapterName.value;
                }

                // These two names are the pair that SelectWGAdapterName alternates between. If
                // only one is sent, the other keeps its previous value.
                ParamEntity paramExeWgAdapterName = _listParam.Find(item => item.name.Equals("WGVPN_ADAPTER_NAME"));
                if (paramExeWgAdapterName != null)
                {
                    Constants.adaptWGvpnNamePrimary = paramExeWgAdapterName.value;
                }

                ParamEntity paramExeWgSecAdapterName = _listParam.Find(item => item.name.Equals("WGVPN_ADAPTER_NAME_SECOND"));
                if (paramExeWgSecAdapterName != null)
                {
                    Constants.adaptWGvpnNameSecondary = paramExeWgSecAdapterName.value;
                }

                ParamEntity paramUXSettingsFile = _listParam.Find(item => item.name.Equals("UX_SETTING_FILE"));
                if (paramUXSettingsFile != null)
                {
                    Constants.UXSettingsFile = paramUXSettingsFile.value;
                }

                // The three zoom levels are stored as parsed ints, and a bad value sets that level
                // to 0.
                ParamEntity paramMinZoomMap = _listParam.Find(item => item.name.Equals("CURRENT_ZOOM_MAP"));
                if (paramMinZoomMap != null)
                {
                    int.TryParse(paramMinZoomMap.value, out Constants.currentZoomMap);
                }

                ParamEntity paramZoomMinMap = _listParam.Find(item => item.name.Equals("MIN_ZOOM_MAP"));
                if (paramZoomMinMap != null)
                {
                    int.TryParse(paramZoomMinMap.value, out Constants.minZoomMap);
                }

                ParamEntity paramZoomMaxMap = _listParam.Find(item => item.name.Equals("MAX_ZOOM_MAP"));
                if (paramZoomMaxMap != null)
                {
                    int.TryParse(paramZoomMaxMap.value, out Constants.maxZoomMap);
                }

                ParamEntity paramDefaultLangCode = _listParam.Find(item => item.name.Equals("DEFAULT_LANG_CODE"));
                if (paramDefaultLangCode != null)
                {
                    Constants.defaultLangCode = paramDefaultLangCode.value;
                }

                // Unlike its neighbours, this setting is written into LogInInfor, not Constants.
                ParamEntity paramTurnRefreshRooms = _listParam.Find(item => item.name.Equals("TURN_ON_THREAD_CHECK_UPDATED_APP"));
                if (paramTurnRefreshRooms != null)
                {
                    int.TryParse(paramTurnRefreshRooms.value, out LogInInfor.turnThreadCheckAppUpdated);
                }

                ParamEntity paramRandomChars = _listParam.Find(item => item.name.Equals("RANDOM_CHARS"));
                if (paramRandomChars != null)
                {
                    Constants.charsForRandom = paramRandomChars.value;
                }

                ParamEntity hostLinkCheckInternet = _listParam.Find(item => item.name.Equals("ADDRESS_CHECK_INTERNET"));
                if (hostLinkCheckInternet != null)
                {
                    Constants.addressCheckInternet = hostLinkCheckInternet.value;
                }

                ParamEntity protocolDefaultUsed = _listParam.Find(item => item.name.Equals("PROTOCOL_DEFAULT_USED"));
                if (protocolDefaultUsed != null)
                {
                    Constants.protoDefaultUsed = protocolDefaultUsed.value;
                }

                // Seconds become milliseconds, for example 10 gives 10000.
                ParamEntity timeForWaitingCheckAgainInternet = _listParam.Find(item => item.name.Equals("TIME_WAITING_CHECK_AGAIN_INTERNET"));
                if (timeForWaitingCheckAgainInternet != null)
                {
                    int _convertSeconds;
                    int.TryParse(timeForWaitingCheckAgainInternet.value, out _convertSeconds);
                    Constants.timeForWaitingCheckAgainInternet = _convertSeconds * 1000;
                }

                ParamEntity paramTimeoutConnecting = _listParam.Find(item => item.name.Equals("TIMEOUT_CONNECTING"));
                if (paramTimeoutConnecting != null)
                {
                    int _convertSeconds;
                    int.TryParse(paramTimeoutConnecting.value, out _convertSeconds);
                    // Unlike its neighbours, this one is stored in seconds and not converted.
                    Constants.TimeoutConnecting = _convertSeconds;
                }

                // Every PostData call in this class passes this value as its timeout, so it takes
                // effect on the next request after this runs. For example, 15 gives 15000.
                ParamEntity paramTimeoutPostRequest = _listParam.Find(item => item.name.Equals("TIMEOUT_POST_REQUEST_CMD"));
                if (paramTimeoutPostRequest != null)
                {
                    int _convertSeconds;
                    int.TryParse(paramTimeoutPostRequest.value, out _convertSeconds);
                    Constants.timeoutPostRequest = _convertSeconds * 1000;
                }

                // The ping helpers read this text when a server times out. Servers pinged before
                // this runs keep the old text in displayTimeRoundTrip until they are pinged again.
                ParamEntity paramStrTimeoutPingResultDefault = _listParam.Find(item => item.name.Equals("PING_RESULT_TIMEOUT_DEFAULT"));
                if (paramStrTimeoutPingResultDefault != null)
                {
                    Constants.strTimeoutPingResultDefault = paramStrTimeoutPingResultDefault.value;
                }

                ParamEntity paramTimeRetryReconnect = _listParam.Find(item => item.name.Equals("TIME_RETRY_RECONNECT_VPN"));
                if (paramTimeRetryReconnect != null)
                {
                    int _convertMinute;
                    int.TryParse(paramTimeRetryReconnect.value, out _convertMinute);
                    // Minutes become milliseconds. For example, 2 gives 120000.
                    Constants.maxTimeRetryReconnect = _convertMinute * 60 * 1000;
                }

                // The retry count and the 2FA resend countdown are stored as parsed, with no
                // conversion.
                ParamEntity paramCountRetryPostStatusConnection = _listParam.Find(item => item.name.Equals("COUNT_RETRY_POST_STATUS_CONNECTION"));
                if (paramCountRetryPostStatusConnection != null)
                {
                    int _convertCount;
                    int.TryParse(paramCountRetryPostStatusConnection.value, out _convertCount);
                    Constants.countRetryPostStatusConnection = _convertCount;
                }

                ParamEntity paramCountDownResend2FaCode = _listParam.Find(item => item.name.Equals("COUNT_DOWN_RESEND_2FACODE"));
                if (paramCountDownResend2FaCode != null)
                {
                    int _convertCount;
                    int.TryParse(paramCountDownResend2FaCode.value, out _convertCount);
                    Constants.countDownResend2FaCode = _convertCount;
                }

                // Seconds become milliseconds, for example 5 gives 5000.
                ParamEntity paramTimeWaitingReadyExe = _listParam.Find(item => item.name.Equals("TIME_WAITING_EXE_READY"));
                if (paramTimeWaitingReadyExe != null)
                {
                    int _convertSeconds;
                    int.TryParse(paramTimeWaitingReadyExe.value, out _convertSeconds);
                    Constants.timeWaitingReadyExe = _convertSeconds * 1000;
                }

                // These two texts are stored exactly as received, with no trimming or case change.
                ParamEntity paramWordInitSuccess = _listParam.Find(item => item.name.Equals("STATE_CHECK_SUCCESS_CONNECTIONVPN"));
                if (paramWordInitSuccess != null)
                {
                    Constants.msgCheckInitConnectionSuccess = paramWordInitSuccess.value;
                }

                ParamEntity paramWordInitFailed = _listParam.Find(item => item.name.Equals("STATE_CHECK_FAILED_CONNECTIONVPN"));
                if (paramWordInitFailed != null)
                {
                    Constants.msgCheckInitConnectionFailed = paramWordInitFailed.value;
                }

                // A plain item count for the dashboard, stored as parsed.
                ParamEntity paramMaxCountItemsInDashboard = _listParam.Find(item => item.name.Equals("MAX_COUNT_ITEM_LANS_DASHBOARD"));
                if (paramMaxCountItemsInDashboard != null)
                {
                    int _convertCount;
                    int.TryParse(paramMaxCountItemsInDashboard.value, out _convertCount);
                    Constants.maxCountItemsInDashboard = _convertCount;
                }

                ParamEntity paramIntervalReloadRequiredDatas = _listParam.Find(item => item.name.Equals("INTERVAL_RELOAD_DATAS_REQUIRED"));
                if (paramIntervalReloadRequiredDatas != null)
                {
                    long _convertInterval;
                    long.TryParse(paramIntervalReloadRequiredDatas.value, out _convertInterval);
                    // Stored as received, with no unit conversion.
                    Constants.intervalReloadRequiredDatas = _convertInterval;
                }

                ParamEntity paramAccount= _listParam.Find(item => item.name.Equals("DEFAULT_FREE_ACCOUNT"));
                if (paramAccount != null)
                {
                    Constants.accountDefault = paramAccount.value;
                }

                ParamEntity paramPassword= _listParam.Find(item => item.name.Equals("DEFAULT_FREE_PASSWORD"));
                if (paramPassword != null)
                {
                    Constants.passworDefault = paramPassword.value;
                }

                ParamEntity paramIntervalCheckConnection = _listParam.Find(item => item.name.Equals("INTERVAL_CHECK_CONNECTION_RECONNECT"));
                if (paramIntervalCheckConnection != null)
                {
                    int _convertInterval;
                    int.TryParse(paramIntervalCheckConnection.value, out _convertInterval);
                    // Stored as received, with no unit conversion.
                    Constants.IntervalCheckConnection = _convertInterval;
                }

            }
            catch (Exception ex)
            {
                // Settings applied before the failure stay applied, and the message is recorded
                // only in debug mode. GetAllParameters still returns true after this.
                writeLog(logger, 0, "Error while apply params, with: " + ex.Message);
            }
        }

        /// <summary>
        /// Hidden forms show nothing and return None. Calls from other threads are marshalled onto
        /// the UI thread.
        /// </summary>
        public static DialogResult Popup(MainForm _frmMain, string _content, string _title, MessageBoxButtons _buttons, MessageBoxIcon _icon)
        {
            // A hidden form shows no dialog, and DialogResult.None matches no button, so a caller
            // waiting for OK or Yes treats this as not confirmed.
            if (!_frmMain.Visible)
            {
                return DialogResult.None;
            }
            if (_frmMain.InvokeRequired)
            {
                // Invoke blocks the calling worker thread until the user closes the dialog on the
                // UI thread, then hands back the chosen button.
                return (DialogResult)_frmMain.Invoke(new Func<DialogResult>(() => MessageBox.Show(_frmMain, _content, _title, _buttons, _icon)));
            }
            return MessageBox.Show(_frmMain, _content, _title, _buttons, _icon);
        }

        /// <summary>
        /// When the form is hidden or maximized, the standard MessageBox is used; otherwise the
        /// custom MyMessageBox is used.
        /// </summary>
        public static DialogResult Popup(MainForm _frmMain, string _content, string _title, MessageBoxButtons _buttons)
        {
            // This overload has no InvokeRequired check, so it must be called on the UI thread.
            // The standard box is used when the form is maximized or hidden.
            if (!_frmMain.Visible || _frmMain.WindowState == FormWindowState.Maximized)
            {
                return MessageBox.Show(_frmMain, _content, _title, _buttons);
            }
            return MyMessageBox.Show(_frmMain, _content, _title, _buttons);
        }

        public static bool CheckExistsRoomOnCreating(Dictionary<string, ProcessInforsEntity> _listExecutingRooms, string _hashString)
        {
            // The count check uses the passed dictionary but the key lookup uses
            // LogInInfor.listExecutingRooms, so both must refer to the same populated dictionary
            // for this to return true.
            if (_listExecutingRooms != null && _listExecutingRooms.Count > 0 && LogInInfor.listExecutingRooms.ContainsKey(_hashString))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// async void: callers cannot await this or see its errors, and every exception is
        /// swallowed.
        /// </summary>
        public static async void UpdateServerForCreateLAN()
        {
            try
            {
                Dictionary<string, string> _data = new Dictionary<string, string>();
                // The logged-in token and the user's email are sent, so this only makes sense
                // after login has filled LogInInfor.userLogin and tokenLoggedIn.
                _data["app_token"] = Constants.tokenLoggedIn;
                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                // Connect to server and send data..
                Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.getServersForLANLink, _data, Constants.timeoutPostRequest);
                if (resultPost.ContainsKey("has_error"))
                {
                    return;
                }
                // Unlike the other responses in this class, this check does not trim, so a
                // whitespace-only body goes on to JObject.Parse, throws, and is swallowed.
                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"] == "")
                {
                    return;
                }
                string jsonResponse = resultPost["jsonResponseString"];
                JObject oGet = JObject.Parse(jsonResponse);
                if (oGet.ContainsKey("error_server"))
                {
                    return;
                }
                else if (oGet.ContainsKey("listServersForRoom"))
                {
                    // Parse just to get num
                    JArray aListServers = (JArray)oGet["listServersForRoom"];
                    // Only the code and LAN counts are read; the counts are merged into the
                    // existing listServersForRoom entries.
                    List<ServerEntity> _listServersForRoomTmp = aListServers.Select(p => new ServerEntity
                    {
                        serverCode = (string)p["server_code"],
                        numberLANs = (int)p["number_vpn_lans"],
                        maxLANs = (int)p["max_num_vpn_lan"]
                    }).ToList();
                    // Update to current list
                    LogInInfor.listServersForRoom = Models.UpdateNumberVPNsOnListServers(LogInInfor.listServersForRoom, _listServersForRoomTmp);
                }

                // Runs on every path that is not an early return, including when the response had
                // no listServersForRoom.
                LogInInfor.listServersCreateLAN = Models.MergerTwoListOfServers(LogInInfor.listMyServers, LogInInfor.listServersForRoom);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The work runs on a pool thread. The returned task completes with true only when a
        /// notification list was parsed and merged; every failure path sets false so callers never
        /// hang.
        /// </summary>
        public static Task<bool> GetNotifications()
        {
            // The TaskCompletionSource is what callers await. It is completed by hand on every
            // path of the worker below, so the returned task ends even though the Task.Run itself
            // is never awaited.
            var taskRefreshNotifications = new TaskCompletionSource<bool>();
#pragma warning disable CS4014
            // The request and parsing run on a pool thread, so LogInInfor.listNotifications and
            // hasNewNotifications are written off the UI thread.
            Task.Run(async () =>
            {
                try
                {
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    // The language defaults to EN unless the user has a non-empty language code.
                    _data["langCode"] = "EN";
                    // LimitNotifications is sent as text and caps how many notifications the
                    // server is asked for.
                    _data["limit"] = Constants.LimitNotifications.ToString();
                    if(LogInInfor.userLogin.langCode != null && LogInInfor.userLogin.langCode != "")
                    {
                        _data["langCode"] = LogInInfor.userLogin.langCode;
                    }
                    // Connect to server and send data..
                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.getNotificationsLink, _data, Constants.timeoutPostRequest);
                    if (resultPost.ContainsKey("has_error"))
                    {
                        taskRefreshNotifications.SetResult(false);
                        return;
                    }
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        taskRefreshNotifications.SetResult(false);
                        return;
                    }
                    string jsonResponseGetNotifications = resultPost["jsonResponseString"];
                    // Malformed JSON throws here and completes the task with false through the
                    // catch.
                    JObject oGetNotifications = JObject.Parse(jsonResponseGetNotifications);
                    if (oGetNotifications.ContainsKey("error_server"))
                    {
                        taskRefreshNotifications.SetResult(false);
                        return;
                    }
                    else if (!oGetNotifications.ContainsKey("listNotifications"))
                    {
                        taskRefreshNotifications.SetResult(false);
                        return;
                    }

                    // The cast throws if listNotifications is not a JSON array, and that ends in
                    // the catch with false.
                    JArray alistNotifications = (JArray)oGetNotifications["listNotifications"];
                    // Each entry starts as unread. MergeTwoListNotifications then copies the read
                    // flag from an old entry with the same code.
                    List<NotificationEntity> _listNotifications = alistNotifications.Select(p => new NotificationEntity
                    {
                        code = (string)p["notification_code"],
                        title = (string)p["notification_title"],
                        content = (string)p["notification_content"],
                        pushedTime = (string)p["updated_at"],
                        isRead = false
                    }).ToList();

                    // Set isread and isnew
                    LogInInfor.listNotifications = MergeTwoListNotifications(LogInInfor.listNotifications, _listNotifications, out bool isNew);
                    // This flag is overwritten on every successful refresh, so a true from an
                    // earlier call becomes false once a refresh brings no unseen codes.
                    LogInInfor.hasNewNotifications = isNew;
                    // The result is set only after the shared list and flag are written, so code
                    // awaiting this task sees the new notifications.
                    taskRefreshNotifications.SetResult(true);
                }catch(Exception ex)
                {
                    writeLog(logger, 0, "(0ex046) => " + ex.Message);
                    taskRefreshNotifications.SetResult(false);
                }
            }).ConfigureAwait(false);
            return taskRefreshNotifications.Task;
        }

        /// <summary>
        /// Unlike GetNotifications, a reply without listNotifications still succeeds once request
        /// data is reloaded.
        /// </summary>
        public static Task<bool> GetRequests()
        {
            var taskRefreshRequests = new TaskCompletionSource<bool>();
#pragma warning disable CS4014
            Task.Run(async () =>
            {
                try
                {
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    // The language code is sent as it is, with no "EN" default as in
                    // GetNotifications, so a null code goes to PostData as null.
                    _data["langCode"] = LogInInfor.userLogin.langCode;
                    // Connect to server and send data..
                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.getRequestsLink, _data, Constants.timeoutPostRequest);
                    if (resultPost.ContainsKey("has_error"))
                    {
                        taskRefreshRequests.SetResult(false);
                        return;
                    }
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        taskRefreshRequests.SetResult(false);
                        return;
                    }
                    string jsonResponseGetNotifications = resultPost["jsonResponseString"];
                    JObject oGetNotifications = JObject.Parse(jsonResponseGetNotifications);
                    if (oGetNotifications.ContainsKey("error_server"))
                    {
                        taskRefreshRequests.SetResult(false);
                        return;
                    }
                    // Request data is reloaded from every response that has no error_server,
                    // before any notification handling, so a later failure in the notification
                    // block still leaves the requests updated.
                    APIConnection.ReloadRequestsData(oGetNotifications);
                    if (oGetNotifications.ContainsKey("listNotifications"))
                    {
                        JArray alistNotifications = (JArray)oGetNotifications["listNotifications"];
                        List<NotificationEntity> _listNotifications = alistNotifications.Select(p => new NotificationEntity
                        {
                            code = (string)p["notification_code"],
                            title = (string)p["notification_title"],
                            content = (string)p["notification_content"],
                            pushedTime = (string)p["updated_at"],
                            isRead = false
                        }).ToList();

                        LogInInfor.listNotifications = MergeTwoListNotifications(LogInInfor.listNotifications, _listNotifications, out bool isNew);
                        LogInInfor.hasNewNotifications = isNew;
                    }
                    // True is reported whether or not notifications were included in the response.
                    taskRefreshRequests.SetResult(true);
                }
                catch (Exception ex)
                {
                    writeLog(logger, 0, "(0ex046) => " + ex.Message);
                    taskRefreshRequests.SetResult(false);
                }
            }).ConfigureAwait(false);
            return taskRefreshRequests.Task;
        }

        /// <summary>
        /// Read flags are kept for codes seen before. isNew is true when any incoming code is
        /// unseen, or when there was no old list. The result keeps only the new list's items, so
        /// notifications absent from the new list are dropped.
        /// </summary>
        public static List<NotificationEntity> MergeTwoListNotifications(List<NotificationEntity> _oldList, List<NotificationEntity> _newList, out bool isNew)
        {
            List<NotificationEntity> _mergedList = new List<NotificationEntity>();
            try
            {
                // isNew must be assigned on every path, since it is an out parameter. The catch
                // sets it again for that reason.
                isNew = false;
                if(_oldList == null || _oldList.Count == 0)
                {
                    isNew = true;
                    // The new list itself is returned, not a copy, so it may be null. With both
                    // lists null the result is null and isNew is true.
                    return _newList;
                }
                // An empty response keeps the old list instead of clearing it.
                if(_newList == null || _newList.Count == 0)
                {
                    isNew = false;
                    return _oldList;
                }

                // For example, old [A read, B] and new [A, C] give [A read, C unread] with isNew
                // true, and B is dropped.
                for(int i=0; i < _newList.Count; i++)
                {
                    NotificationEntity _NewEntity = _newList[i];
                    _NewEntity.isRead = false;
                    bool existsThisInOldLists = false;
                    // The inner loop does not stop at the first match, so if the old list holds a
                    // code twice, the last copy's read flag wins.
                    for (int j=0; j < _oldList.Count; j++)
                    {
                        NotificationEntity _OldEntity = _oldList[j];
                        if(_NewEntity.code == _OldEntity.code)
                        {
                            existsThisInOldLists = true;
                            _NewEntity.isRead = _OldEntity.isRead;
                        }
                    }
                    if (!existsThisInOldLists)
                    {
                        isNew = true;
                    }
                    // The new entities themselves are changed and added, so the caller's new list
                    // ends up with the merged read flags too.
                    _mergedList.Add(_NewEntity);
                }
                return _mergedList;
            }
            catch(Exception ex)
            {
                writeLog(logger, 0, "(0ex230) => " + ex.Message);
                isNew = false;
                // The list merged so far is returned with isNew false, so a failure part way
                // through can shorten the visible list.
                return _mergedList;
            }
        }

        /// <summary>
        /// Only machine-wide entries with a DisplayName are listed, joined by ";". An unreadable
        /// key returns an empty string.
        /// </summary>
        public static string GetListInstalledApps()
        {
            try
            {
                string installedApps = string.Empty;
                // Only the machine-wide uninstall key is read. In a 32-bit process on 64-bit
                // Windows, registry redirection shows the 32-bit (WOW6432Node) view of this key
                // instead.
                string registry_key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                using (Microsoft.Win32.RegistryKey key = Registry.LocalMachine.OpenSubKey(registry_key))
                {
                    foreach (String keyName in key.GetSubKeyNames())
                    {
                        using (RegistryKey subkey = key.OpenSubKey(keyName))
                        {
                            // Subkeys without a DisplayName are skipped. A DisplayName stored as a
                            // non-string type makes the cast below throw, and the whole result
                            // becomes empty.
                            if (subkey.GetValue("DisplayName") != null)
                            {
                                string appName = (string)subkey.GetValue("DisplayName");
                                // Names are joined in subkey order, for example "A" then "A;B",
                                // with no trailing separator.
                                if (installedApps == string.Empty)
                                    installedApps = appName;
                                else
                                    installedApps = installedApps + ";" + appName;
                            }
                        }
                    }
                }
                return installedApps;
            }catch(Exception ex)
            {
                writeLog(logger, 0, "Exception in <GetListInstalledApps>: " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// This must run after the language is loaded, since every label comes from lg(). A single
        /// excluded protocol (compared case-insensitively) is left out of both combo lists.
        /// </summary>
        public static void LoadLangConstants()
        {
            try
            {
                // New list objects replace the old ones, so calling this again after a language
                // change rebuilds every label. Code still holding an old list keeps the old texts.
                Constants.vpnProtocols = new List<ComboBoxItem>();
                // supportProtocols must contain "wg-udp", "ovpn-udp" and "ovpn-tcp", and
                // exceptProtos must not be null. Otherwise this throws, is logged, and every
                // collection after the failing line keeps its old value.
                if (!Constants.exceptProtos.ToLower().Equals(Constants.supportProtocols["wg-udp"].ToLower()))
                {
                    Constants.vpnProtocols.Add(new ComboBoxItem(Constants.supportProtocols["wg-udp"], Utils.lg("search_proto_wg"), Resources.logo_protocol));
                }
                if (!Constants.exceptProtos.ToLower().Equals(Constants.supportProtocols["ovpn-udp"].ToLower()))
                {
                    Constants.vpnProtocols.Add(new ComboBoxItem(Constants.supportProtocols["ovpn-udp"], Utils.lg("search_proto_oudp"), Resources.logo_protocol));
                }
                if (!Constants.exceptProtos.ToLower().Equals(Constants.supportProtocols["ovpn-tcp"].ToLower()))
                {
                    Constants.vpnProtocols.Add(new ComboBoxItem(Constants.supportProtocols["ovpn-tcp"], Utils.lg("search_proto_otcp"), Resources.logo_protocol));
                }

                Constants.vpnProtocolSearch = new List<ComboBoxItem>();
                // The search list always starts with the "all" entry, which the protocol picker
                // for connecting does not have.
                Constants.vpnProtocolSearch.Add(new ComboBoxItem("all", Utils.lg("search_proto_all"), Resources.logo_protocol));
                if (!Constants.exceptProtos.ToLower().Equals(Constants.supportProtocols["wg-udp"].ToLower()))
                {
                    Constants.vpnProtocolSearch.Add(new ComboBoxItem(Constants.supportProtocols["wg-udp"], Utils.lg("search_proto_wg"), Resources.logo_protocol));
                }
                if (!Constants.exceptProtos.ToLower().Equals(Constants.supportProtocols["ovpn-udp"].ToLower()))
                {
                    Constants.vpnProtocolSearch.Add(new ComboBoxItem(Constants.supportProtocols["ovpn-udp"], Utils.lg("search_proto_oudp"), Resources.logo_protocol));
                }
                if (!Constants.exceptProtos.ToLower().Equals(Constants.supportProtocols["ovpn-tcp"].ToLower()))
                {
                    Constants.vpnProtocolSearch.Add(new ComboBoxItem(Constants.supportProtocols["ovpn-tcp"], Utils.lg("search_proto_otcp"), Resources.logo_protocol));
                }

                Constants.TypesOfServer = new List<ComboBoxItem>() {
                    new ComboBoxItem("all", Utils.lg("server_all"), Resources.menu_region),
                    new ComboBoxItem("mine", Utils.lg("server_mine"), Resources.menu_region),
                    new ComboBoxItem("normal", Utils.lg("server_normal"), Resources.menu_region)
                };

                // The item values are fixed strings "0", "1", "2", "3" and "5", and must match
                // what the room filter code compares against.
                Constants.StatusesOfRoom = new List<ComboBoxItem>() {
                    new ComboBoxItem("0", Utils.lg("room_status_all"), Resources.logo_status_lan),
                    new ComboBoxItem("1", Utils.lg("room_status_ready"), Resources.logo_status_lan),
                    new ComboBoxItem("2", Utils.lg("room_status_processing"), Resources.logo_status_lan),
                    new ComboBoxItem("3", Utils.lg("room_status_failed"), Resources.logo_status_lan),
                    new ComboBoxItem("5", Utils.lg("room_status_initializing"), Resources.logo_status_lan)
                };

                Constants.TypesRequest = new List<ComboBoxItem>() {
                    new ComboBoxItem("0", Utils.lg("type_request_all"), Resources.permissions),
                    new ComboBoxItem("1", Utils.lg("type_request_join"), Resources.permissions),
                    new ComboBoxItem("2", Utils.lg("type_request_connect"), Resources.permissions)
                };

                // The four keys pair a type label with a description for the hidden and not-hidden
                // choices, all translated through lg(), so they need the language loaded.
                Constants.featureHiddenRooms = new Dictionary<string, string>
                {
                    { "HIDDEN_IP_TYPE", lg("create_lan_hidden_on_type") },
                    { "HIDDEN_IP_DESP", lg("create_lan_hidden_on_descp") },
                    { "NOT_HIDDEN_IP_TYPE", lg("create_lan_hidden_off_type") },
                    { "NOT_HIDDEN_IP_DESP", lg("create_lan_hidden_off_descp") }
                };

                Constants.featureStaticIpRooms = new Dictionary<string, string>
                {
                    { "STATIC_IP_TYPE", lg("create_lan_static_on_type") },
                    { "STATIC_IP_DESP", lg("create_lan_static_on_descp") },
                    { "NOT_STATIC_IP_TYPE", lg("create_lan_static_off_type") },
                    { "NOT_STATIC_IP_DESP", lg("create_lan_static_off_descp") }
                };

                // The "all" entry reuses the room_status_all label.
                Constants.StatusesOfConnection = new List<ComboBoxItem>() {
                    new ComboBoxItem("0", Utils.lg("room_status_all"), Resources.logo_status_lan),
                    new ComboBoxItem("1", Utils.lg("lbl_status_conn_connected"), Resources.logo_status_lan),
                    new ComboBoxItem("2", Utils.lg("status_connection_disconnected"), Resources.logo_status_lan)
                };
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex048) => " + ex.Message);
            }
        }

        /// <summary>
        /// Any non-empty response counts as reachable. The JSON is parsed only so that malformed
        /// text throws and returns false.
        /// </summary>
        public static bool CheckPostConnect()
        {
            try
            {
                Dictionary<string, string> _data = new Dictionary<string, string>();
                // This request uses PostDataNormal, which takes no timeout argument here, and it
                // checks error_content, whereas the PostData calls in this class check has_error.
                _data["myClient"] = "___app___";
                _data["app_token"] = Constants.appTokens;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;

                // Connect to server and send data..
                Dictionary<string, string> resultPost = APIConnectionBase.PostDataNormal(Constants.checkPostConnection, _data);
                if (resultPost.ContainsKey("error_content"))
                {
                    return false;
                }

                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    return false;
                }

                string jsonResponse = resultPost["jsonResponseString"];
                // The parsed object is not inspected, so any valid JSON body, even one with
                // error_server, counts as reachable.
                JObject oGetParams = JObject.Parse(jsonResponse);
                return true;
            }
            catch(Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false when the server reports an error or sends no listSettings. Then
        /// ApplyParams is not called, and the endpoint links keep their prior values.
        /// </summary>
        public static bool GetAllParameters()
        {
            try
            {
                Dictionary<string, string> _data = new Dictionary<string, string>();
                _data["myClient"] = "___app___";
                _data["app_token"] = Constants.appTokens;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;

                // Connect to server and send data..
                Dictionary<string, string> resultPost = APIConnectionBase.PostDataNormal(Constants.getParamsLink, _data);
                if (resultPost.ContainsKey("error_content"))
                {
                    // These errors go straight to the logger and are recorded even when debugMode
                    // is off, unlike writeLog.
                    logger.Error("Error while get params from server (0pr001)");
                    return false;
                }
                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    logger.Error("Error while get params from server (0pr002)");
                    return false;
                }
                string jsonResponse = resultPost["jsonResponseString"];
                JObject oGetParams = JObject.Parse(jsonResponse);
                if (oGetParams.ContainsKey("error_server") || !oGetParams.ContainsKey("listSettings"))
                {
                    logger.Error("Error while get params from server (0pr004)");
                    return false;
                }
                JArray aListParam = (JArray)oGetParams["listSettings"];
                // A missing key_name or key_value gives null. A null name later throws inside
                // ApplyParams lookups that reach it.
                List<ParamEntity> _listParams = aListParam.Select(p => new ParamEntity
                {
                    name = (string)p["key_name"],
                    value = (string)p["key_value"],
                    typeData = (string)p["type_data"]
                }).ToList();
                // ApplyParams catches its own exceptions, so true is returned even if only part of
                // the settings were applied.
                ApplyParams(_listParams);
                return true;
            }
            catch(Exception e)
            {
                logger.Error("Error while loading parameters with: " + e.Message);
                return false;
            }
        }

        public static Image CreateImageFromBase64(string _base64Content)
        {
            try
            {
                // Null, empty and whitespace-only input return null before decoding.
                if (_base64Content == null || _base64Content.Trim() == "")
                    return null;
                // Invalid base64 or image data returns null, not an exception.
                byte[] ByteImage = Convert.FromBase64String(_base64Content);
                Image imageResult;
                //read image from memory stream
                using (MemoryStream imageBytes = new MemoryStream(ByteImage))
                {
                    //set image
                    using (Image decodedImage = Image.FromStream(imageBytes))
                    {
                        imageResult = new Bitmap(decodedImage);
                    }
                }
                return imageResult;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// This alternates between the two adapter names, so a reconnect uses the one not currently
        /// in use. An unknown or null name starts with the primary.
        /// </summary>
        public static string SelectWGAdapterName(string _currentUsedAdapterName)
        {
            // For example, if the primary name is in use the secondary is returned, and vice
            // versa. If both constants hold the same text, the secondary is always returned.
            if (_currentUsedAdapterName == null)
            {
                return Constants.adaptWGvpnNamePrimary;
            }
            else if (_currentUsedAdapterName == Constants.adaptWGvpnNamePrimary)
            {
                return Constants.adaptWGvpnNameSecondary;
            }
            else if (_currentUsedAdapterName == Constants.adaptWGvpnNameSecondary)
            {
                return Constants.adaptWGvpnNamePrimary;
            }
            return Constants.adaptWGvpnNamePrimary;
        }

        /// <summary>
        /// Returns true when the server passes every filter. A dynamicIP below 0 disables that
        /// filter. The protocol filter maps installedVPN values: 1 allows any protocol, 3 allows
        /// only WireGuard, and 2 allows only OpenVPN.
        /// </summary>
        public static bool ValidFilterSever(ServerEntity _eachServerObj, string txtSearch, string protocolCode, string connectedServerCode, int dynamicIP, bool isRequiredCheckVPN, string regionCode = null)
        {
            try
            {
                // The server currently connected is left out of the results. An empty
                // connectedServerCode turns this check off.
                if (connectedServerCode != string.Empty && _eachServerObj.serverCode == connectedServerCode)
                {
                    return false;
                }
                // A null or empty regionCode matches every region.
                if (regionCode != null && regionCode != "" && regionCode != _eachServerObj.regionCode)
                {
                    return false;
                }
                // "" and "none" skip protocol filtering. A code that is none of the three
                // supported protocols, such as "all" from the search list, passes all three checks
                // below. A null protocolCode throws on ToLower and the server is filtered out.
                if (protocolCode != "" && protocolCode != "none")
                {
                    if (protocolCode.ToLower().Equals(Constants.supportProtocols["wg-udp"].ToLower()) && _eachServerObj.installedVPN != 1
                    && _eachServerObj.installedVPN != 3)
                    {
                        return false;
                    }
                    if (protocolCode.ToLower().Equals(Constants.supportProtocols["ovpn-udp"].ToLower()) && _eachServerObj.installedVPN != 1
                    && _eachServerObj.installedVPN != 2)
                    {
                        return false;
                    }

                    if (protocolCode.ToLower().Equals(Constants.supportProtocols["ovpn-tcp"].ToLower()) && _eachServerObj.installedVPN != 1
                    && _eachServerObj.installedVPN != 2)
                    {
                        return false;
                    }

                    // With isRequiredCheckVPN set, the server must also report that protocol as
                    // valid; a flag of 0 excludes it even if the protocol is installed.
                    if (isRequiredCheckVPN)
                    {
                        if (protocolCode.ToLower().Equals(Constants.supportProtocols["wg-udp"].ToLower()) && _eachServerObj.hasValidWgUdp == 0)
                        {
                            return false;
                        }
                        if (protocolCode.ToLower().Equals(Constants.supportProtocols["ovpn-udp"].ToLower()) && _eachServerObj.hasValidOVPNUdp == 0)
                        {
                            return false;
                        }
                        if (protocolCode.ToLower().Equals(Constants.supportProtocols["ovpn-tcp"].ToLower()) && _eachServerObj.hasValidOVPNTcp == 0)
                        {
                            return false;
                        }
                    }
                }
                // For example, -1 shows every server, 0 shows only servers whose dynamicIP is 0,
                // and 1 only those whose dynamicIP is 1.
                if (dynamicIP >= 0 && _eachServerObj.dynamicIP != dynamicIP)
                {
                    return false;
                }
                // txtSearch is compared against lower-cased fields, so the caller must pass it
                // already lower-cased. A null regionName, serverCode or address throws and filters
                // the server out.
                if (txtSearch != string.Empty &&
                    !_eachServerObj.regionName.ToLower().Contains(txtSearch) &&
                    !_eachServerObj.serverCode.ToLower().Contains(txtSearch) &&
                    !_eachServerObj.ipAddressServer.ToLower().Contains(txtSearch) &&
                    (dynamicIP == -1 || _eachServerObj.dynamicIP == dynamicIP))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception counts as not matching, so a malformed server is hidden instead of
                // breaking the list.
                writeLog(logger, 0, "(0ex231) => " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Precedence matters: a live connection wins over everything, then the server-side
        /// INITIALIZING flag, then a local in-progress creation, then the server creation states.
        /// Reordering these checks changes which label a room shows when several flags are set at
        /// once.
        /// </summary>
        public static string GetStatusLAN(Dictionary<string, ProcessInforsEntity> _listExecutingRooms, RoomEntity _roomObj, bool _isConnected, out int status)
        {
            try
            {
                if (_isConnected)
                {
                    // Every path assigns the status out parameter, the catch included, so callers
                    // can always use it together with the returned label.
                    status = LanStatus.ONLINE;
                    return lg("status_device_online");
                }
                if(_roomObj.waiting_created == (int)CreateStatus.INITIALIZING)
                {
                    status = LanStatus.INITIALIZING;
                    return lg("room_status_initializing");
                }
                if (CheckExistsRoomOnCreating(_listExecutingRooms, _roomObj.hashString))
                {
                    status = LanStatus.PROCESSING;
                    // An empty statusExtend means the creation is still counting progress, so the
                    // percent is shown (for example "40%"). Any other value falls back to the
                    // generic processing label.
                    if (LogInInfor.listExecutingRooms[_roomObj.hashString].statusExtend == "")
                    {
                        return LogInInfor.listExecutingRooms[_roomObj.hashString].percent.ToString() + "%";
                    }
                    return Utils.lg("room_status_processing");
                }
                else if (_roomObj.waiting_created == (int)CreateStatus.CREATING || _roomObj.waiting_created == (int)CreateStatus.WAITING)
                {
                    status = LanStatus.PROCESSING;
                    return Utils.lg("room_status_processing");
                }
                else if (_roomObj.waiting_created == (int)CreateStatus.FAILED || _roomObj.created_lan_status == 2)
                {
                    status = LanStatus.FAILED;
                    // Has error from server
                    return Utils.lg("room_status_failed");
                }
                else if (_roomObj.is_pending_vpn == 1 || _roomObj.created_lan_status == 0)
                {
                    status = LanStatus.PROCESSING;
                    return Utils.lg("room_status_processing");
                }
                else
                {
                    status = LanStatus.READY;
                    return Utils.lg("room_status_ready");
                }
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex232) => " + ex.Message);
                // On any exception the room is reported as ready, so a malformed room object never
                // blocks the list from rendering.
                status = LanStatus.READY;
                return Utils.lg("room_status_ready");
            }
        }

        /// <summary>
        /// The text is cut at maxLength characters, then a space and the suffix are added. For
        /// example, "abcdef" with 3 gives "abc ...".
        /// </summary>
        public static string GetShortContent(string _content, int maxLength, string _prefix = "...")
        {
            // Null gives an empty string. A negative maxLength makes Substring throw, and this
            // method does not catch it.
            if (_content == null) return "";
            StringBuilder newContent = new StringBuilder();
            // Text exactly maxLength long is returned unchanged with no suffix.
            if (_content.Length > maxLength)
            {
                newContent.Append(_content.Substring(0, maxLength));
                newContent.Append(" " + _prefix);
            }
            else
            {
                newContent.Append(_content);
            }
            return newContent.ToString();
        }

        public static string Get3BlocksNetworkIP(string networkIP)
        {
            if (networkIP == null || networkIP.Trim() == "")
            {
                return null;
            }
            string[] splits = networkIP.Split('.');
            if (splits.Length != 4)
            {
                return networkIP;
            }
            return splits[0] + "." + splits[1] + "." + splits[2];
        }

        /// <summary>
        /// The room is replaced in place by hashString match. An empty list returns null, not the
        /// empty list.
        /// </summary>
        public static List<RoomEntity> updateListRooms(List<RoomEntity> _listRooms, RoomEntity _roomObj)
        {
            try
            {
                // A null room returns the list unchanged, even when that list is null.
                if(_roomObj == null)
                {
                    return _listRooms;
                }
                if (_listRooms == null || !(_listRooms.Count > 0))
                {
                    return null;
                }
                // Rooms are matched by hashString. If none matches, IndexOf gives -1 and nothing
                // changes; the room is not appended.
                RoomEntity oldName = _listRooms.Find(item => item.hashString == _roomObj.hashString);
                int index = _listRooms.IndexOf(oldName);
                if (index >= 0)
                {
                    _listRooms[index] = _roomObj;
                }
                return _listRooms;
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex051) => " + ex.Message);
                return _listRooms;
            }
        }

        /// <summary>
        /// This rebuilds LogInInfor.listRooms from _newList as a side effect, even when nothing
        /// changed. The returned list holds only rooms that are new or whose displayed fields
        /// differ, so the caller redraws just those rows.
        /// </summary>
        public static List<RoomEntity> filterChangedDataRooms(List<RoomEntity> _currentList, List<RoomEntity> _newList)
        {
            try
            {
                // store all new rooms into the logged-in list
                LogInInfor.listRooms = new List<RoomEntity>();
                // An empty or null new list leaves LogInInfor.listRooms empty and returns no
                // changes.
                if(_newList == null || !(_newList.Count > 0))
                {
                    return new List<RoomEntity>();
                }
                List<RoomEntity> listRoomsFiltered = new List<RoomEntity>();
                for(int i=0; i < _newList.Count; i++)
                {
                    RoomEntity _newEntity = _newList[i];
                    LogInInfor.listRooms.Add(_newEntity);
                    // For checking between current and new
                    RoomEntity _filterEntity = _currentList.Find(a => a.hashString.Equals(_newEntity.hashString));
                    if(_filterEntity != null)
                    {
                        _newEntity.isAddedNew = false;
                        // Only these seven fields count as a change. A room that differs in any
                        // other field is left out of the result, though it is still stored in
                        // LogInInfor.listRooms.
                        if (_filterEntity.created_lan_status != _newEntity.created_lan_status
                        || !_filterEntity.roomName.Equals(_newEntity.roomName)
                        || !_filterEntity.percentComplete.Equals(_newEntity.percentComplete)
                        || _filterEntity.isRequiredPassword != _newEntity.isRequiredPassword
                        || _filterEntity.waiting_created != _newEntity.waiting_created
                        || !_filterEntity.vpnserverCode.Equals(_newEntity.vpnserverCode)
                        || _filterEntity.is_pending_vpn != _newEntity.is_pending_vpn)
                        {
                            listRoomsFiltered.Add(_newEntity);
                        }
                    }
                    else
                    {
                        // A room with no hashString match in the current list is flagged as new
                        // and always reported. Rooms that disappeared from the server do not
                        // appear in the result.
                        _newEntity.isAddedNew = true;
                        // Add all to display new row
                        listRoomsFiltered.Add(_newEntity);
                    }
                }
                return listRoomsFiltered;
            }
            catch(Exception Ex)
            {
                writeLog(logger, 1, "Error while filtering changed data: " + Ex.Message);
                // On failure the caller gets the current list back, while LogInInfor.listRooms may
                // already be partly rebuilt.
                return _currentList;
            }
        }

        /// <summary>
        /// This fills up to _maxShow slots in three passes. First come ready favourites in list
        /// order, then recent LANs newest first (the list is walked from the end), then any other
        /// ready LAN. Duplicates are skipped by hashString.
        /// </summary>
        public static List<RoomEntity> CreateFavoritesLANs(List<RoomEntity> _listValidLANs, List<RoomEntity> _listRecentsLANs, int _maxShow)
        {
            try
            {
                List<RoomEntity> _listFavoritesLANs = new List<RoomEntity>();
                if (_listValidLANs != null && _listValidLANs.Count > 0)
                {
                    // For example, with _maxShow 3, valid [F ready favourite, X ready] and recents
                    // [R1, R2], pass one gives [F] and pass two, walking recents backwards, gives
                    // [F, R2, R1], so X never gets a slot.
                    for (int i=0; i < _listValidLANs.Count; i++)
                    {
                        // Ready means not pending, created_lan_status 1 and waiting_created 0. The
                        // same test is used in the third pass.
                        if (_listFavoritesLANs.Count < _maxShow && _listValidLANs[i].isFavorite == 1
                            && _listValidLANs[i].is_pending_vpn == 0
                            && _listValidLANs[i].created_lan_status == 1
                            && _listValidLANs[i].waiting_created == 0
                        )
                        {
                            _listFavoritesLANs.Add(_listValidLANs[i]);
                        }
                    }
                }
                // A _maxShow of 0 or less returns here, after the first loop, with an empty list.
                if(_listFavoritesLANs.Count >= _maxShow)
                {
                    return _listFavoritesLANs;
                }
                if(_listRecentsLANs != null && _listRecentsLANs.Count > 0)
                {
                    // Recent entries are not checked for readiness, only for duplicates.
                    for(int _j= _listRecentsLANs.Count - 1; _j >= 0; _j--)
                    {
                        if(_listFavoritesLANs.Count < _maxShow)
                        {
                            // Only hashString is compared, so a recent entry that is a different
                            // object for the same room is still treated as a duplicate and
                            // skipped.
                            int indexInFavoriteList = _listFavoritesLANs.FindIndex(a => a.hashString.Equals(_listRecentsLANs[_j].hashString));
                            if (indexInFavoriteList < 0)
                            {
                                _listFavoritesLANs.Add(_listRecentsLANs[_j]);
                            }
                        }
                    }
                }
                if (_listFavoritesLANs.Count >= _maxShow)
                {
                    return _listFavoritesLANs;
                }
                // The third pass uses the same ready test as the first but ignores isFavorite,
                // filling the remaining slots in list order.
                if (_listValidLANs != null && _listValidLANs.Count > 0)
                {
                    for (int _k=0; _k < _listValidLANs.Count; _k++)
                    {
                        if (_listFavoritesLANs.Count < _maxShow
                            && _listValidLANs[_k].is_pending_vpn == 0
                            && _listValidLANs[_k].created_lan_status == 1
                            && _listValidLANs[_k].waiting_created == 0
                        )
                        {
                            int indexInFavoriteList = _listFavoritesLANs.FindIndex(a => a.hashString.Equals(_listValidLANs[_k].hashString));
                            if (indexInFavoriteList < 0)
                            {
                                _listFavoritesLANs.Add(_listValidLANs[_k]);
                            }
                        }
                    }
                }

                return _listFavoritesLANs;
            }
            catch (Exception Ex)
            {
                // On any error the full valid list is returned, which may hold more than _maxShow
                // entries.
                return _listValidLANs;
            }
        }

        public static string getDeviceId()
        {
            try
            {
                // The device id is always String.Empty, so any caller gets an empty id.
                return String.Empty;
            }
            catch (Exception ex)
            {
                writeLog(logger, 1, "Error while get ID: " + ex.Message);
                return String.Empty;
            }
        }

        /// <summary>
        /// Each region's servers are ordered by failed-try count first, then by round trip. A
        /// failed server with 20 ms therefore ranks below a clean one with 300 ms.
        /// </summary>
        public static void sortServersOnAllRegions()
        {
            try
            {
                if(LogInInfor.listRegions == null || !(LogInInfor.listRegions.Count > 0))
                {
                    return;
                }
                for(int i=0; i < LogInInfor.listRegions.Count; i++)
                {
                    RegionEntity _eachRegion = LogInInfor.listRegions[i];
                    // This throws if a region's listServers is null, and that ends the loop for
                    // the remaining regions.
                    _eachRegion.listServers = _eachRegion.listServers.OrderBy(item => item.countFailedTryConnection).ThenBy(item => item.timeRoundTrip).ToList();
                    LogInInfor.listRegions[i] = _eachRegion;
                }
            }
            catch(Exception Ex)
            {
                writeLog(logger, 0, "(0ex250) => " + Ex.Message);
            }
        }

        /// <summary>
        /// This updates the cached server and persists each changed field to the servers ini, under
        /// the section "&lt;serverCode&gt;_&lt;userEmail&gt;".
        /// </summary>
        public static void UpdateInfosByServerCode(string _serverCode, Dictionary<string, object> _newInfos, bool _requiredIncreaseCountFailed)
        {
            try
            {
                // With no servers loaded nothing is changed and nothing is written to the ini.
                if(LogInInfor.listServersForConnect == null || !(LogInInfor.listServersForConnect.Count > 0))
                    return;
                // FindLast is used, so if a code is duplicated, only the last match is updated.
                ServerEntity _searchServer = LogInInfor.listServersForConnect.FindLast(item => item.serverCode.Equals(_serverCode));
                if (_searchServer == null)
                    return;
                // The index is taken before any re-sort, because the write-back below needs the
                // entry's position in the list as it is now.
                int _indexServerCache = LogInInfor.listServersForConnect.IndexOf(_searchServer);

                // The servers ini is opened from the application folder using
                // Constants.passwordCrypto. Each update below is written as soon as its field
                // changes, so a later failure leaves the earlier fields already saved.
                ServersIni _serverIni = new ServersIni(currentRealPath + Path.DirectorySeparatorChar + Constants.serverFile, Constants.passwordCrypto);
                bool stateChanged = false;
                if (_newInfos.ContainsKey("ipAddressServer"))
                {
                    // The value is turned into text with ToString, so any object type is accepted
                    // here, unlike the int cast for timeRoundTrip.
                    _searchServer.ipAddressServer = _newInfos["ipAddressServer"].ToString();
                    _serverIni.UpdateIniBySectionKey(_serverCode + "_" + LogInInfor.userLogin.userEmail, "ipAddressServer", _searchServer.ipAddressServer);
                }
                // The failure counter is the primary sort key, so each failed try pushes this
                // server below every server with fewer failures, whatever its ping.
                if (_requiredIncreaseCountFailed)
                {
                    stateChanged = true;
                    _searchServer.countFailedTryConnection += 1;
                    _serverIni.UpdateIniBySectionKey(_serverCode + "_" + LogInInfor.userLogin.userEmail, "countFailedTryConnection", _searchServer.countFailedTryConnection.ToString());
                }
                if (_newInfos.ContainsKey("timeRoundTrip"))
                {
                    stateChanged = true;
                    // The unboxing cast needs the dictionary value to be a boxed int. A long or
                    // string throws, and the empty catch swallows it.
                    _searchServer.timeRoundTrip = (int)_newInfos["timeRoundTrip"];
                    _serverIni.UpdateIniBySectionKey(_serverCode + "_" + LogInInfor.userLogin.userEmail, "timeRoundTrip", _searchServer.timeRoundTrip.ToString());
                }
                if (_newInfos.ContainsKey("displayTimeRoundTrip"))
                {
                    _searchServer.displayTimeRoundTrip = _newInfos["displayTimeRoundTrip"].ToString();
                    _serverIni.UpdateIniBySectionKey(_serverCode + "_" + LogInInfor.userLogin.userEmail, "displayTimeRoundTrip", _searchServer.displayTimeRoundTrip);
                }
                // The same object is stored back at its old index before the list is re-sorted.
                LogInInfor.listServersForConnect[_indexServerCache] = _searchServer;
                // The list is re-sorted only when a sort key (failure count or round trip)
                // changed. Updating the IP or display text alone keeps the order.
                if (stateChanged)
                {
                    // The sort builds a new list and assigns it to
                    // LogInInfor.listServersForConnect, so references to the old list keep the old
                    // order.
                    LogInInfor.listServersForConnect = LogInInfor.listServersForConnect.OrderBy(item => item.countFailedTryConnection)
                        .ThenBy(item => item.timeRoundTrip).ToList();
                }
                // This assumes the server's region is present in listRegions. If it is not,
                // FindIndex returns -1, the indexer throws, and the empty catch hides it.
                int indexOnAllSevers = LogInInfor.listRegions.FindIndex(item => item.regionCode.Equals(_searchServer.regionCode));
                LogInInfor.listRegions[indexOnAllSevers].listServers = LogInInfor.listRegions[indexOnAllSevers].listServers.OrderBy(item => item.countFailedTryConnection)
                    .ThenBy(item => item.timeRoundTrip).ToList();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The device is replaced in place by deviceRoomId. An empty list returns null.
        /// </summary>
        public static List<DeviceEntity> updateListDevices(List<DeviceEntity> _listDevices, DeviceEntity _deviceObj)
        {
            try
            {
                // A null device returns the list unchanged, even when that list is null.
                if (_deviceObj == null)
                {
                    return _listDevices;
                }
                if (_listDevices == null || !(_listDevices.Count > 0))
                {
                    return null;
                }
                // Devices are matched by deviceRoomId. If none matches, the list is returned as
                // is, without adding the device.
                DeviceEntity searchInLState = _listDevices.Find(item => item.deviceRoomId == _deviceObj.deviceRoomId);
                int index = _listDevices.IndexOf(searchInLState);
                if (index >= 0)
                {
                    _listDevices[index] = _deviceObj;
                }
                return _listDevices;
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex297) => " + ex.Message);
                return _listDevices;
            }
        }
    }
}
