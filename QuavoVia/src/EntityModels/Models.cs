using System;
using System.Collections.Generic;

namespace QuavoVia.EntityModels
{
    /// <summary>
    /// Helpers over the entity lists of LogInInfor. Lookups return null when the list is null or
    /// has no match. Helpers that change a list return it, and callers assign the result back.
    /// </summary>
    public static class Models
    {
        /// <summary>
        /// The first server of the region that passes the filters of GetTheBestServerFromList.
        /// </summary>
        public static ServerEntity GetTheBestServerOnRegion(string regionCode, List<ServerEntity> listServers, string vpnProtocol = null, string exceptServerCode = null)
        {
            return GetTheBestServerFromList(listServers, vpnProtocol, regionCode, -1, exceptServerCode, null);
        }

        /// <summary>
        /// The list is already sorted best first (failed tries, then round trip), so this returns
        /// the first server that passes every filter, or null. A null or empty regionCode and a
        /// dynamicIP below 0 match any server; exceptListServers is matched by serverCode.
        /// </summary>
        public static ServerEntity GetTheBestServerFromList(List<ServerEntity> listServers, string vpnProtocol = null, string regionCode = null, int dynamicIP = -1, string exceptServerCode = null, List<ServerEntity> exceptListServers = null)
        {
            if (listServers == null)
            {
                return null;
            }
            foreach (ServerEntity item in listServers)
            {
                if (item == null)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(regionCode) && regionCode != item.regionCode)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(exceptServerCode) && item.serverCode == exceptServerCode)
                {
                    continue;
                }
                if (exceptListServers != null && exceptListServers.Exists(a => a != null && a.serverCode == item.serverCode))
                {
                    continue;
                }
                if (dynamicIP >= 0 && item.dynamicIP != dynamicIP)
                {
                    continue;
                }
                if (!SupportsProtocol(item, vpnProtocol))
                {
                    continue;
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// The protocol rule of Utils.ValidFilterSever with the VPN check on: wg-udp needs
        /// installedVPN 1 or 3, ovpn-udp and ovpn-tcp need 1 or 2, and the matching hasValid flag
        /// must not be 0. No protocol ("", "none" or null) matches any server.
        /// </summary>
        private static bool SupportsProtocol(ServerEntity server, string vpnProtocol)
        {
            if (string.IsNullOrEmpty(vpnProtocol) || vpnProtocol == "none")
            {
                return true;
            }
            string protocol = vpnProtocol.ToLower();
            if (protocol.Equals(Constants.supportProtocols["wg-udp"].ToLower()))
            {
                return (server.installedVPN == 1 || server.installedVPN == 3) && server.hasValidWgUdp != 0;
            }
            if (protocol.Equals(Constants.supportProtocols["ovpn-udp"].ToLower()))
            {
                return (server.installedVPN == 1 || server.installedVPN == 2) && server.hasValidOVPNUdp != 0;
            }
            if (protocol.Equals(Constants.supportProtocols["ovpn-tcp"].ToLower()))
            {
                return (server.installedVPN == 1 || server.installedVPN == 2) && server.hasValidOVPNTcp != 0;
            }
            return true;
        }

        public static ServerEntity GetServerByCode(string serverCode, List<ServerEntity> list)
        {
            return list?.Find(a => a != null && a.serverCode == serverCode);
        }

        public static bool CheckExistsServerByCode(List<ServerEntity> list, string serverCode)
        {
            return GetServerByCode(serverCode, list) != null;
        }

        public static RoomEntity GetRoomByHashString(string hashString, List<RoomEntity> list)
        {
            return list?.Find(a => a != null && a.hashString == hashString);
        }

        public static RegionEntity GetRegionByCode(string regionCode, List<RegionEntity> list)
        {
            return list?.Find(a => a != null && a.regionCode == regionCode);
        }

        public static DeviceEntity GetDeviceByID(string deviceRoomId, List<DeviceEntity> list)
        {
            return list?.Find(a => a != null && a.deviceRoomId == deviceRoomId);
        }

        public static RequestJoinEntity GetRequestByID(string id, List<RequestJoinEntity> list)
        {
            return list?.Find(a => a != null && a.ID == id);
        }

        public static RecentConnEntity GetRecentByRegionCode(string regionCode, List<RecentConnEntity> list)
        {
            return list?.Find(a => a != null && a.regionCode == regionCode);
        }

        /// <summary>
        /// A new list without the rooms of that hash (null stays null).
        /// </summary>
        public static List<RoomEntity> RemoveByHashString(List<RoomEntity> list, string hashString)
        {
            return list?.FindAll(a => a == null || a.hashString != hashString);
        }

        public static List<RoomEntity> RemoveRecentLANsFromList(string hashString, List<RoomEntity> list)
        {
            return RemoveByHashString(list, hashString);
        }

        public static List<RequestJoinEntity> RemoveRequestByID(List<RequestJoinEntity> list, string id)
        {
            return list?.FindAll(a => a == null || a.ID != id);
        }

        /// <summary>
        /// The recent LANs are read from the end, so the room goes last, after removing any older
        /// entry with the same hash.
        /// </summary>
        public static List<RoomEntity> AddNewRecentLANsToList(RoomEntity room, List<RoomEntity> list)
        {
            List<RoomEntity> result = RemoveByHashString(list, room.hashString) ?? new List<RoomEntity>();
            result.Add(room);
            return result;
        }

        /// <summary>
        /// The recent regions are shown from the start, so the new one goes first and replaces any
        /// entry with the same region code.
        /// </summary>
        public static List<RecentConnEntity> UpdateNewConnectionToList(RecentConnEntity conn, List<RecentConnEntity> list)
        {
            List<RecentConnEntity> result = new List<RecentConnEntity> { conn };
            if (list != null)
            {
                result.AddRange(list.FindAll(a => a != null && a.regionCode != conn.regionCode));
            }
            return result;
        }

        /// <summary>
        /// A new list with the connected room first. found is that room, or stays as it was when
        /// the hash is not in the list.
        /// </summary>
        public static List<RoomEntity> SortRoomsTopConnected(string hashString, List<RoomEntity> list, ref RoomEntity found)
        {
            RoomEntity room = GetRoomByHashString(hashString, list);
            if (room == null)
            {
                return list;
            }
            found = room;
            List<RoomEntity> result = new List<RoomEntity> { room };
            result.AddRange(list.FindAll(a => a != room));
            return result;
        }

        /// <summary>
        /// Applies the keys waitingCreated, percenComplete, isFavorite and vpnserverCode to the
        /// room of that hash, in place.
        /// </summary>
        public static List<RoomEntity> UpdateRoomByHashString(string hashString, List<RoomEntity> list, Dictionary<string, object> data)
        {
            RoomEntity room = GetRoomByHashString(hashString, list);
            if (room == null || data == null)
            {
                return list;
            }
            if (data.ContainsKey("waitingCreated"))
            {
                room.waiting_created = Convert.ToInt32(data["waitingCreated"]);
            }
            if (data.ContainsKey("percenComplete"))
            {
                room.percentComplete = Convert.ToInt32(data["percenComplete"]);
            }
            if (data.ContainsKey("isFavorite"))
            {
                room.isFavorite = Convert.ToInt32(data["isFavorite"]);
            }
            if (data.ContainsKey("vpnserverCode"))
            {
                room.vpnserverCode = (string)data["vpnserverCode"];
            }
            return list;
        }

        /// <summary>
        /// Sets isApprovePermission ("0"/"1") on the user with that email, in place.
        /// </summary>
        public static List<UserShortEntity> UpdateUserInLANByEmail(List<UserShortEntity> list, string userEmail, Dictionary<string, string> data)
        {
            UserShortEntity user = list?.Find(a => a != null && a.userEmail == userEmail);
            if (user != null && data != null && data.ContainsKey("isApprovePermission"))
            {
                int.TryParse(data["isApprovePermission"], out user.isApprovePermission);
            }
            return list;
        }

        public static List<NotificationEntity> UpdateStatusIsReadNotification(List<NotificationEntity> list, string code, bool isRead, out NotificationEntity found)
        {
            found = list?.Find(a => a != null && a.code == code);
            if (found != null)
            {
                found.isRead = isRead;
            }
            return list;
        }

        /// <summary>
        /// Copies numberLANs and maxLANs from fresh onto the servers of current with the same code.
        /// </summary>
        public static List<ServerEntity> UpdateNumberVPNsOnListServers(List<ServerEntity> current, List<ServerEntity> fresh)
        {
            if (current == null || fresh == null)
            {
                return current;
            }
            foreach (ServerEntity item in fresh)
            {
                ServerEntity server = GetServerByCode(item.serverCode, current);
                if (server != null)
                {
                    server.numberLANs = item.numberLANs;
                    server.maxLANs = item.maxLANs;
                }
            }
            return current;
        }

        /// <summary>
        /// A new list: the servers of a, then those of b whose code is not there yet. Null lists
        /// count as empty.
        /// </summary>
        public static List<ServerEntity> MergerTwoListOfServers(List<ServerEntity> a, List<ServerEntity> b)
        {
            List<ServerEntity> result = new List<ServerEntity>();
            if (a != null)
            {
                result.AddRange(a);
            }
            if (b != null)
            {
                foreach (ServerEntity item in b)
                {
                    if (item != null && !CheckExistsServerByCode(result, item.serverCode))
                    {
                        result.Add(item);
                    }
                }
            }
            return result;
        }
    }
}
