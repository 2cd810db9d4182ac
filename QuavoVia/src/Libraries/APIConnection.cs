/*
 * Turns server replies, given as Json.NET JObjects, into entity lists held in LogInInfor's static
 * fields, and builds ConnectionInfors for a chosen server or room. SettingsLoggedIn reads the plan
 * and dates, then calls ReloadServersData, ReloadRoomsData and ReloadRequestsData in that order.
 * UpdateDataListRooms posts to the rooms endpoint and passes the reply to ReloadRoomsData or
 * ReloadTempRoomsData. IsValidToConnect posts a connection check and reduces the reply to a
 * key_code and error_code pair, using the plan limit that SettingsLoggedIn stored. Parse errors
 * are mostly caught per field or per item, so a malformed entry is dropped or left at defaults and
 * the rest of the load goes on.
 */
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace QuavoVia.Libraries
{
    /// <summary>
    /// Only static members appear here; the room, server, region and request lists are written into
    /// LogInInfor's static fields rather than returned, so callers read the results from there
    /// after a Reload call.
    /// </summary>
    public class APIConnection : APIConnectionBase
    {
        /// <summary>
        /// Returns null when the region code is null, when no server is found, or when anything
        /// throws (after logging under 0ex227). Otherwise it returns a ConnectionInfors holding
        /// only the chosen server, with connectViaRoom left at its default. Choosing the server is
        /// left to Models.GetTheBestServerOnRegion, which gets the list, the optional protocol and
        /// one server code to skip.
        /// </summary>
        public static ConnectionInfors SettingConnInforsByRegion(List<ServerEntity> _listServers, string regionCode, string vpnProtocol = null, string exeptServerCode = null)
        {
            try
            {
                if (regionCode == null)
                    return null;
                ConnectionInfors _newServerConnInfos = new ConnectionInfors();
                ServerEntity _newServer = Models.GetTheBestServerOnRegion(regionCode, _listServers, vpnProtocol, exeptServerCode);
                if (_newServer == null)
                    return null;
                _newServerConnInfos.serverObj = _newServer;
                return _newServerConnInfos;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex227) => " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a room-based connection with no server attached. roomObj is stored as given,
        /// including null, and IsValidToConnect sends its hashString only when it is not null.
        /// </summary>
        public static ConnectionInfors SettingConnInforsByRoom(RoomEntity roomObj)
        {
            ConnectionInfors _newServerConnInfos = new ConnectionInfors();
            _newServerConnInfos.connectViaRoom = true;
            _newServerConnInfos.roomObj = roomObj;
            return _newServerConnInfos;
        }

        /// <summary>
        /// Same shape as SettingConnInforsByRegion, but it filters through
        /// Models.GetTheBestServerFromList, which also takes a region, a dynamic-IP value (-1 by
        /// default), one excluded code and a list of excluded servers. Null or empty input returns
        /// null without making that call, and any exception is logged under 0ex226 and gives null.
        /// </summary>
        public static ConnectionInfors SettingConnInforsBest(List<ServerEntity> _listServers, string _vpnProtocol = null, string _regionCode = null,int _dynamicIP = -1, string _exceptServerCode = null, List<ServerEntity> _excepListServers = null)
        {
            try
            {
                if (_listServers == null || _listServers.Count == 0)
                {
                    return null;
                }

                ServerEntity _newServer = Models.GetTheBestServerFromList(_listServers, _vpnProtocol, _regionCode,_dynamicIP, _exceptServerCode, _excepListServers);

                if (_newServer == null)
                {
                    return null;
                }

                ConnectionInfors _newServerConnInfos = new ConnectionInfors();
                _newServerConnInfos.serverObj = _newServer;
                return _newServerConnInfos;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex226) => " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds LogInInfor.tempListRooms from the listRooms array. It parses exactly like
        /// ReloadRoomsData and differs only in the list it fills, which lets UpdateDataListRooms
        /// refresh one list without touching the other.
        /// </summary>
        public static void ReloadTempRoomsData(JObject _o)
        {
            try
            {
                // The list is replaced before parsing, so a reply without listRooms leaves it
                // empty instead of keeping the old rooms.
                LogInInfor.tempListRooms = new List<RoomEntity>();
                if (_o.ContainsKey("listRooms"))
                {
                    JArray _roomsJSONArray = (JArray)_o["listRooms"];
                    for (int i = 0; i < _roomsJSONArray.Count; i++)
                    {
                        // Per-room try: an exception from any required field drops only this room
                        // and the loop goes on, with nothing logged.
                        try
                        {
                            JToken _oRoom = _roomsJSONArray[i];
                            RoomEntity _newRoom = new RoomEntity();
                            _newRoom.hashString = (string)_oRoom["hash_string"];
                            _newRoom.roomName = (string)_oRoom["room_name"];
                            // Each optional field has its own try, so a bad value leaves that
                            // field at its default and the room is kept.
                            try
                            {
                                _newRoom.roomPassword = (string)_oRoom["room_password"];
                            }
                            catch (Exception) { }
                            try
                            {
                                _newRoom.list_user_ids = (string)_oRoom["list_user_ids"];
                            }
                            catch (Exception) { }
                            try
                            {
                                if (_oRoom["request_user_ids"] != null)
                                {
                                    _newRoom.request_user_ids = (string)_oRoom["request_user_ids"];
                                }
                            }
                            catch (Exception) { }
                            try
                            {
                                if (_oRoom["approve_user_ids"] != null)
                                {
                                    _newRoom.approve_user_ids = (string)_oRoom["approve_user_ids"];
                                }
                            }
                            catch (Exception) { }
                            try
                            {
                                // The JSON key is spelled accessable and is read into accessible.
                                // The null check skips an absent key, and a value that is not
                                // numeric is swallowed by the catch.
                                if (_oRoom["accessable"] != null)
                                {
                                    _newRoom.accessible = (int)_oRoom["accessable"];
                                }
                            }
                            catch (Exception) { }
                            try
                            {
                                if (_oRoom["permit_approve"] != null)
                                {
                                    _newRoom.permitApprove = (int)_oRoom["permit_approve"];
                                }
                            }
                            catch (Exception) { }
                            // From here the int fields are required: a missing key or a
                            // non-numeric value makes the cast throw, and the per-room catch
                            // discards the room. A string field read from a missing key just
                            // becomes null.
                            _newRoom.hidden_ip_address = (int)_oRoom["hidden_ip_address"];
                            _newRoom.static_ip_address = (int)_oRoom["static_ip_address"];
                            _newRoom.managerUserEmail = (string)_oRoom["manager_user_email"];
                            _newRoom.vpnserverCode = (string)_oRoom["vpnserver_code"];
                            _newRoom.serverCode = (string)_oRoom["server_code"];
                            try
                            {
                                // These three share one try, so if one conversion throws, the
                                // fields after it in the block stay unassigned.
                                _newRoom.regionCode = (string)_oRoom["region_code"];
                                _newRoom.regionName = (string)_oRoom["region_name"];
                                _newRoom.ipAddressServer = (string)_oRoom["ip_address_server"];
                            }
                            catch (Exception) { }
                            try
                            {
                                _newRoom.vpnNetwork = (string)_oRoom["network_vpn"];
                            }
                            catch (Exception) { }
                            _newRoom.vpnProtocol = (string)_oRoom["protocol"];
                            _newRoom.isRequiredPassword = (int)_oRoom["is_required_password"];
                            _newRoom.waiting_created = (int)_oRoom["waiting_created"];
                            _newRoom.is_pending_vpn = (int)_oRoom["is_pending_vpn"];
                            _newRoom.isFavorite = (int)_oRoom["is_favorite"];
                            _newRoom.requiredApprove = (int)_oRoom["required_approve"];
                            _newRoom.created_lan_status = (int)_oRoom["created_lan_status"];
                            try
                            {
                                _newRoom.qrCodeBase64 = (string)_oRoom["image_qrcode"];
                            }
                            catch (Exception) { }

                            // Only rooms that passed every required cast reach the list, and they
                            // keep the order of the JSON array.
                            LogInInfor.tempListRooms.Add(_newRoom);
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex225) => " + ex.Message);
            }
        }

        /// <summary>
        /// Fills LogInInfor.listRooms with the same field mapping as ReloadTempRoomsData. A change
        /// to the parsing must be made in both methods to keep the two lists consistent.
        /// </summary>
        public static void ReloadRoomsData(JObject _o)
        {
            try
            {
                // The list is cleared before parsing. If the reply has no listRooms, or the cast
                // to JArray throws, the list stays empty; that cast error is logged under 0ex228.
                LogInInfor.listRooms = new List<RoomEntity>();
                if (_o.ContainsKey("listRooms"))
                {
                    JArray _roomsJSONArray = (JArray)_o["listRooms"];
                    for (int i = 0; i < _roomsJSONArray.Count; i++)
                    {
                        // A room missing any required int field, such as hidden_ip_address or
                        // created_lan_status, is skipped here with nothing logged.
                        try
                        {
                            JToken _oRoom = _roomsJSONArray[i];
                            RoomEntity _newRoom = new RoomEntity();
                            _newRoom.hashString = (string)_oRoom["hash_string"];
                            _newRoom.roomName = (string)_oRoom["room_name"];
                            try
                            {
                                _newRoom.roomPassword = (string)_oRoom["room_password"];
                            }
                            catch (Exception) { }
                            try
                            {
                                _newRoom.list_user_ids = (string)_oRoom["list_user_ids"];
                            }
                            catch (Exception) { }
                            try
                            {
                                if (_oRoom["request_user_ids"] != null)
                                {
                                    _newRoom.request_user_ids = (string)_oRoom["request_user_ids"];
                                }
                            }
                            catch (Exception) { }
                            try
                            {
                                if (_oRoom["approve_user_ids"] != null)
                                {
                                    _newRoom.approve_user_ids = (string)_oRoom["approve_user_ids"];
                                }
                            }
                            catch (Exception) { }

                            try
                            {
                                if (_oRoom["accessable"] != null)
                                {
                                    _newRoom.accessible = (int)_oRoom["accessable"];
                                }
                            }
                            catch (Exception) { }

                            try
                            {
                                if (_oRoom["permit_approve"] != null)
                                {
                                    _newRoom.permitApprove = (int)_oRoom["permit_approve"];
                                }
                            }
                            catch (Exception) { }


                            // These required fields have no try of their own, unlike the optional
                            // ones above.
                            _newRoom.hidden_ip_address = (int)_oRoom["hidden_ip_address"];
                            _newRoom.static_ip_address = (int)_oRoom["static_ip_address"];
                            _newRoom.managerUserEmail = (string)_oRoom["manager_user_email"];
                            _newRoom.vpnserverCode = (string)_oRoom["vpnserver_code"];
                            _newRoom.serverCode = (string)_oRoom["server_code"];
                            try
                            {
                                _newRoom.regionCode = (string)_oRoom["region_code"];
                                _newRoom.regionName = (string)_oRoom["region_name"];
                                _newRoom.ipAddressServer = (string)_oRoom["ip_address_server"];
                            }
                            catch (Exception) { }
                            try
                            {
                                _newRoom.vpnNetwork = (string)_oRoom["network_vpn"];
                            }
                            catch (Exception) { }
                            _newRoom.vpnProtocol = (string)_oRoom["protocol"];
                            _newRoom.isRequiredPassword = (int)_oRoom["is_required_password"];
                            _newRoom.waiting_created = (int)_oRoom["waiting_created"];
                            _newRoom.is_pending_vpn = (int)_oRoom["is_pending_vpn"];
                            _newRoom.isFavorite = (int)_oRoom["is_favorite"];
                            _newRoom.requiredApprove = (int)_oRoom["required_approve"];
                            _newRoom.created_lan_status = (int)_oRoom["created_lan_status"];
                            try
                            {
                                _newRoom.qrCodeBase64 = (string)_oRoom["image_qrcode"];
                            }
                            catch (Exception) { }

                            LogInInfor.listRooms.Add(_newRoom);
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex228) => " + ex.Message);
            }
        }

        /// <summary>
        /// Three separate try blocks rebuild the servers for direct connections, the regions and
        /// the servers offered for rooms. A failure in one block is logged and the next block still
        /// runs. The regions block must follow the first, because it groups listServersForConnect
        /// by region code.
        /// </summary>
        public static void ReloadServersData(JObject o)
        {
            try
            {
                // Server entries have no per-item try. A bad required field stops the loop and
                // jumps past the file merge, ping and sort below, leaving in the list only the
                // servers parsed up to that point.
                LogInInfor.listServersForConnect = new List<ServerEntity>();
                if (o.ContainsKey("listServersForConnect"))
                {
                    JArray _listServersJSONArray = (JArray)o["listServersForConnect"];
                    for (int i = 0; i < _listServersJSONArray.Count; i++)
                    {
                        JToken server = _listServersJSONArray[i];
                        // Entries without an ip_address_server key, or with only whitespace in it,
                        // are left out of the connect list.
                        if (server["ip_address_server"] != null)
                        {
                            string _ipAddressServer = (string)server["ip_address_server"];
                            if (_ipAddressServer.Trim() != "")
                            {
                                ServerEntity _newServer = new ServerEntity();
                                _newServer.regionCode = (string)server["region_code"];
                                _newServer.regionName = (string)server["region_name"];
                                _newServer.serverCode = (string)server["server_code"];
                                _newServer.numberLANs = (int)server["number_vpn_lans"];
                                _newServer.maxLANs = (int)server["max_num_vpn_lan"];
                                _newServer.hasValidOVPNTcp = (int)server["has_valid_ovpn_tcp"];
                                _newServer.hasValidOVPNUdp = (int)server["has_valid_ovpn_udp"];
                                _newServer.hasValidWgUdp = (int)server["has_valid_wg_udp"];
                                _newServer.speed = (string)server["speed"];
                                _newServer.ipAddressServer = (string)server["ip_address_server"];
                                _newServer.dynamicIP = (int)server["dynamic_ip"];
                                _newServer.installedVPN = (int)server["installed_vpn"];
                                if (server["link_validated"] != null)
                                {
                                    _newServer.linkValidated = (string)server["link_validated"];
                                }
                                LogInInfor.listServersForConnect.Add(_newServer);
                            }
                        }
                    }
                }

                // The server file path is the app's real path plus Constants.serverFile, opened
                // with Constants.passwordCrypto. The parsed list is merged with what that file
                // holds for the logged-in user's email, so userLogin must be set before this runs.
                ServersIni myIni = new ServersIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.serverFile, Constants.passwordCrypto);
                LogInInfor.listServersForConnect = myIni.MergeFileToListServers(LogInInfor.listServersForConnect , LogInInfor.userLogin.userEmail);

                if (LogInInfor.listServersForConnect != null && LogInInfor.listServersForConnect.Count > 0)
                {
                    List<ServerEntity> _newListServers = new List<ServerEntity>();
                    foreach (var item in LogInInfor.listServersForConnect)
                    {
                        // A server flagged isTimedout is replaced by the ServerEntity that
                        // Utils.PingTest returns for it. Other servers are kept as they are.
                        if (item.isTimedout)
                        {
                            _newListServers.Add(Utils.PingTest(item));
                        }
                        else
                        {
                            _newListServers.Add(item);
                        }
                    } 
                    // Sorted by failed connection attempts first and round-trip time second, both
                    // ascending. Example: A(0 fails, 80), B(0 fails, 30) and C(1 fail, 10) sort to
                    // B, A, C, because C's lower time cannot outweigh its extra failure.
                    LogInInfor.listServersForConnect = _newListServers.OrderBy(item => item.countFailedTryConnection).ThenBy(item => item.timeRoundTrip).ToList();
                }
                // Writes the merged list back through the same ServersIni for this user. This call
                // sits outside the if, so it also runs when the list came back empty.
                myIni.UpdateListServers(LogInInfor.listServersForConnect , LogInInfor.userLogin.userEmail);
            }
            catch(Exception eex001)
            {
                logger.Error("Error in load 001: " + eex001.Message);
            }
            try { 
                // Regions are rebuilt from scratch. Longitude, latitude, zoom level, parent code
                // and image are optional; an absent or invalid value throws inside its own try and
                // the field keeps its default.
                LogInInfor.listRegions = new List<RegionEntity>();
                if (o.ContainsKey("listRegions"))
                {
                    JArray _listRegionsJSONArray = (JArray)o["listRegions"];
                    foreach (JToken _item in _listRegionsJSONArray)
                    {
                        RegionEntity _newRegion = new RegionEntity();
                        _newRegion.regionCode = (string)_item["region_code"];
                        _newRegion.regionName = (string)_item["region_name"];
                        try
                        {
                            _newRegion.longitude = (double)(double)_item["longitude"];
                        }
                        catch (Exception) { }
                        try
                        {
                            _newRegion.latitude = (double)(double)_item["latitude"];
                        }
                        catch (Exception) { }
                        try
                        {
                            _newRegion.zoomLevel = (int)_item["zoom_level"];
                        }
                        catch (Exception) { }

                        try
                        {
                            _newRegion.parentCode = (string)_item["parent_code"];
                        }
                        catch (Exception) { }

                        try
                        {
                            _newRegion.image = (string)_item["image"];
                        }
                        catch (Exception) { }

                        // Each region gets the connect servers whose regionCode matches, ordered
                        // the same way as the full list. A region with no matching server is still
                        // added, with an empty list.
                        _newRegion.listServers = LogInInfor.listServersForConnect.FindAll(_server => _server.regionCode == _newRegion.regionCode);
                        if(_newRegion.listServers != null && _newRegion.listServers.Count > 0)
                        {
                            _newRegion.listServers = _newRegion.listServers.OrderBy(item => item.countFailedTryConnection).ThenBy(item => item.timeRoundTrip).ToList();
                        }
                        LogInInfor.listRegions.Add(_newRegion);
                    }
                }
            }
            catch (Exception eex001)
            {
                logger.Error("Error in load 002: " + eex001.Message);
            }
            try
            {
                // Room servers skip the blank-IP filter, the protocol flags, the file merge and
                // the sort used for connect servers, so they keep the JSON order.
                LogInInfor.listServersForRoom = new List<ServerEntity>();
                if (o.ContainsKey("listServersForRoom"))
                {
                    JArray _listServersJSONArray = (JArray)o["listServersForRoom"];
                    // No per-item try here: a bad entry ends the loop, and the servers already
                    // added stay in the list.
                    for (int i = 0; i < _listServersJSONArray.Count; i++)
                    {
                        JToken server = _listServersJSONArray[i];
                        ServerEntity _newServer = new ServerEntity();
                        _newServer.regionCode = (string)server["region_code"];
                        _newServer.regionName = (string)server["region_name"];
                        _newServer.serverCode = (string)server["server_code"];
                        _newServer.numberLANs = (int)server["number_vpn_lans"];
                        _newServer.maxLANs = (int)server["max_num_vpn_lan"];
                        _newServer.speed = (string)server["speed"];
                        _newServer.ipAddressServer = (string)server["ip_address_server"];
                        _newServer.dynamicIP = (int)server["dynamic_ip"];
                        _newServer.installedVPN = (int)server["installed_vpn"];
                        if (server["link_validated"] != null)
                        {
                            _newServer.linkValidated = (string)server["link_validated"];
                        }
                        LogInInfor.listServersForRoom.Add(_newServer);
                    }
                }
            }
            catch(Exception eex001)
            {
                logger.Error("Error in load 003: " + eex001.Message);
            }
        }

        /// <summary>
        /// Rebuilds LogInInfor.listRequests from listRequests. hash_string, room_name, full_name,
        /// user_email and ID may come out null, but a missing or non-numeric type drops that
        /// request. computer_name and device_name are optional.
        /// </summary>
        public static void ReloadRequestsData(JObject _o)
        {
            try
            {
                LogInInfor.listRequests = new List<RequestJoinEntity>();
                if (_o.ContainsKey("listRequests"))
                {
                    JArray _requestsJSONArray = (JArray)_o["listRequests"];
                    for (int i = 0; i < _requestsJSONArray.Count; i++)
                    {
                        try
                        {
                            JToken _oRoom = _requestsJSONArray[i];
                            RequestJoinEntity _requestJoin = new RequestJoinEntity();
                            _requestJoin.hashString = (string)_oRoom["hash_string"];
                            _requestJoin.roomName = (string)_oRoom["room_name"];
                            _requestJoin.userName = (string)_oRoom["full_name"];
                            _requestJoin.userEmail = (string)_oRoom["user_email"];
                            _requestJoin.ID = (string)_oRoom["ID"];
                            _requestJoin.type = (int)_oRoom["type"];
                            try
                            {
                                if (_oRoom["computer_name"] != null)
                                {
                                    _requestJoin.computerName = (string)_oRoom["computer_name"];
                                }
                            }
                            catch (Exception) { }
                            try
                            {
                                if (_oRoom["device_name"] != null)
                                {
                                    _requestJoin.deviceName = (string)_oRoom["device_name"];
                                }
                            }
                            catch (Exception) { }
                            LogInInfor.listRequests.Add(_requestJoin);
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex275) => " + ex.Message);
            }
        }

        /// <summary>
        /// Applies a login reply. It builds the plan, sets the plan dates and the user's creation
        /// date, then reloads servers, rooms and requests from the same object. Any exception that
        /// escapes to the outer catch ends the method with nothing logged, so every step after the
        /// failure is skipped.
        /// </summary>
        public static void SettingsLoggedIn(JObject o)
        {
            try
            {
                PlanEntity _newPlan = new PlanEntity();
                // Each plan text field defaults to an empty string when its key is absent.
                _newPlan.planCode = o.ContainsKey("planCode") ? o["planCode"].ToString() : "";
                _newPlan.planType = o.ContainsKey("planType") ? o["planType"].ToString() : "";
                _newPlan.planName = o.ContainsKey("planName") ? o["planName"].ToString() : "";

                // The default of 1 holds only when the key is absent. int.TryParse sets the out
                // value to 0 when parsing fails, so a present but non-numeric value such as "abc"
                // gives 0, not 1. The same happens for the two limits below, whose defaults are
                // already 0.
                int _limitBandwidth = 1;
                if(o.ContainsKey("ft_limit_bandwidth"))
                {
                    int.TryParse(o["ft_limit_bandwidth"].ToString(), out _limitBandwidth);
                }
                _newPlan.ft_limit_bandwidth = _limitBandwidth;

                int _privateLANs = 0;
                if (o.ContainsKey("ft_private_lan"))
                {
                    int.TryParse(o["ft_private_lan"].ToString(), out _privateLANs);
                }
                _newPlan.ft_private_lan = _privateLANs;

                int _simutaneousConn = 0;
                if (o.ContainsKey("ft_simutaneous_connections"))
                {
                    int.TryParse(o["ft_simutaneous_connections"].ToString(), out _simutaneousConn);
                }
                _newPlan.ft_simutaneous_connections = _simutaneousConn;

                // IsValidToConnect compares the online device count with
                // ft_simutaneous_connections from this plan, so the plan must be set before that
                // check runs.
                LogInInfor.planUser = _newPlan;


                // An absent key leaves the current time. A present value that DateTime.TryParse
                // rejects leaves DateTime.MinValue, because TryParse overwrites the out argument
                // when it fails. Parsing uses the current culture.
                DateTime _startDate = DateTime.Now;
                if (o.ContainsKey("planStartDate"))
                {
                    DateTime.TryParse(o["planStartDate"].ToString(), out _startDate);
                }
                LogInInfor.planStartDate = _startDate;

                DateTime _endDate = DateTime.Now;
                if (o.ContainsKey("planEndDate"))
                {
                    DateTime.TryParse(o["planEndDate"].ToString(), out _endDate);
                }
                LogInInfor.planEndDate = _endDate;


                DateTime _userCreatedAt = DateTime.Now;
                if (o.ContainsKey("user_created_at"))
                {
                    DateTime.TryParse(o["user_created_at"].ToString(), out _userCreatedAt);
                }
                // LogInInfor.userLogin must already exist; this line sets a field on it but does
                // not create it.
                LogInInfor.userLogin.userCreatedAt = _userCreatedAt;

                // Servers load first. ReloadServersData also uses userLogin.userEmail for the
                // server file, and the regions it builds depend on the connect list parsed there.
                ReloadServersData(o);

                ReloadRoomsData(o);

                ReloadRequestsData(o);


            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Returns a task completed through a TaskCompletionSource by work started on the thread
        /// pool. The result is true once the post finishes without throwing, even if the reply was
        /// empty, and false if posting or JSON parsing throws. isUpdateTemp chooses which room list
        /// is rebuilt.
        /// </summary>
        public static Task<bool> UpdateDataListRooms(bool isUpdateTemp, string hashString = null, int waitingCreated = 0)
        {
            var taskRefreshLAN = new TaskCompletionSource<bool>();
            Task.Run(async () =>
            {
                try
                {
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    int isUpdateRoom = 0;
                    // The room fields are sent only for a known room with waitingCreated equal to
                    // 3. For example, ("abc", 3) sends isUpdateRoom=1 with both values, while
                    // ("abc", 0) or (null, 3) sends isUpdateRoom=0 and omits them.
                    if (hashString != null && waitingCreated == 3)
                    {
                        isUpdateRoom = 1;
                        _data["hashString"] = hashString;
                        _data["waitingCreated"] = waitingCreated.ToString();
                    }
                    _data["isUpdateRoom"] = isUpdateRoom.ToString();

                    // Only the jsonResponseString entry of the returned dictionary is used. If it
                    // is missing or blank, both room lists stay as they were.
                    Dictionary<string, string> resultPost = await PostData(Constants.getRoomsByUserLink, _data, Constants.timeoutPostRequest);
                    if (resultPost.ContainsKey("jsonResponseString") && resultPost["jsonResponseString"].Trim() != "")
                    {
                        string jsonResponseGetRoom = resultPost["jsonResponseString"];
                        // A malformed body throws here and reaches the catch, so the task ends
                        // false. Errors inside the Reload methods are caught there and do not
                        // change the result.
                        JObject oGetRooms = JObject.Parse(jsonResponseGetRoom);

                        if(isUpdateTemp)
                        {
                            ReloadTempRoomsData(oGetRooms);
                        }
                        else
                        {
                            ReloadRoomsData(oGetRooms);
                        }
                    }
                    taskRefreshLAN.SetResult(true);
                }
                catch (Exception ex)
                {
                    Utils.lg("Error in update list rooms with: " + ex.Message);
                    taskRefreshLAN.SetResult(false);
                }
            }).ConfigureAwait(false);
            return taskRefreshLAN.Task;
        }


        /// <summary>
        /// Asks the server whether the connection may go ahead and returns a dictionary with
        /// key_code and error_code. The task gets a result on every path: an empty reply gives
        /// 0EX00x4 with 1910, and an exception gives 0EX00x4 with 1912.
        /// </summary>
        public static Task<Dictionary<string, string>> IsValidToConnect(ConnectionInfors _currentConnInfos, bool _currentStatus)
        {
            var taskCheckValidConnection = new TaskCompletionSource<Dictionary<string , string>>();
            Task.Run<Dictionary<string, string>>(async () =>
            {
                Dictionary<string, string> _result = new Dictionary<string, string>();
                // These defaults are returned unchanged when the server's codes cannot be split
                // into the expected parts.
                _result["key_code"] = "0CON00x0";
                _result["error_code"] = "000";

                try
                {
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    _data["appType"] = Constants.appType.ToUpper();
                    _data["connectionViaRoom"] = _currentConnInfos.connectViaRoom ? "1" : "0";
                    // For a room connection with no room object, connectionViaRoom is still sent
                    // as 1, but no hashString goes with it.
                    if (_currentConnInfos.connectViaRoom && _currentConnInfos.roomObj != null)
                    {
                        _data["hashString"] = _currentConnInfos.roomObj.hashString;
                    }
                    Dictionary<string, string> resultPost = await PostData(Constants.checkValidConnectionLink, _data, Constants.timeoutPostRequest);
                    if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        _result["key_code"] = "0EX00x4";
                        _result["error_code"] = "1910";
                        taskCheckValidConnection.SetResult(_result);
                        return _result;
                    }
                    string jsonResponseUpdateConn = resultPost["jsonResponseString"];
                    JObject oUpdateConn = JObject.Parse(jsonResponseUpdateConn);
                    // The error_server value is split on '.' and used only when it has exactly two
                    // parts; for example, "A.B" gives key A and error B. Any other shape returns
                    // the defaults set above. This path skips the online-device limit check.
                    if (oUpdateConn.ContainsKey("error_server"))
                    {
                        string[] _arrCodes1 = oUpdateConn["error_server"].ToString().Split(new char[] { '.' });
                        if (_arrCodes1.Length == 2)
                        {
                            _result["key_code"] = _arrCodes1[0];
                            _result["error_code"] = _arrCodes1[1];
                        }
                        taskCheckValidConnection.SetResult(_result);
                        return _result;
                    }
                    // A missing status_check falls back to the same pair as the initial defaults,
                    // and a missing online_devices counts as 0.
                    string statusCheck = oUpdateConn.ContainsKey("status_check") ? (string)oUpdateConn["status_check"] : "0CON00x0.000";
                    int onlineDevices = oUpdateConn.ContainsKey("online_devices") ? (int)oUpdateConn["online_devices"] : 0;
                    // When true, one device is taken off the server's count so the caller's own
                    // connection does not count against the limit. Example: 3 online with true
                    // gives 2.
                    if (_currentStatus)
                    {
                        onlineDevices--;
                    }
                    // Reaching the plan limit overrides whatever status the server sent. Example:
                    // 2 online after adjustment against a limit of 2 gives 2 >= 2, so the override
                    // applies; with a limit of 3 it does not. A limit of 0 makes the override
                    // apply whenever the count is 0 or more.
                    if(onlineDevices >= LogInInfor.planUser.ft_simutaneous_connections)
                    {
                        statusCheck = "0LAN00x7.1911";
                    }
                    // String.Split always returns at least one element, so key_code always comes
                    // from the first part. error_code comes from the second part only when there
                    // are exactly two parts, and is 000 otherwise. Example: "X.Y.Z" gives key X
                    // and error 000.
                    string[] _arrCodes = statusCheck.Split(new char[] { '.' });
                    if(_arrCodes.Length >= 1)
                    {
                        _result["key_code"] = _arrCodes[0];
                        if (_arrCodes.Length == 2)
                        {
                            _result["error_code"] = _arrCodes[1];
                        }
                        else
                        {
                            _result["error_code"] = "000";
                        }
                    }
                    taskCheckValidConnection.SetResult(_result);
                    return _result;
                }
                catch (Exception)
                {
                    _result["key_code"] = "0EX00x4";
                    _result["error_code"] = "1912";
                    taskCheckValidConnection.SetResult(_result);
                    return _result;
                }
            }).ConfigureAwait(false);
            return taskCheckValidConnection.Task;
        }

        /// <summary>
        /// Shared NLog logger for the static methods here that log through it; their messages go
        /// out under the name APIs-connections-utils.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("APIs-connections-utils");
    }
}
