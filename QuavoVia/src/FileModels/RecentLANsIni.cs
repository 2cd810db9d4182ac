using System.Collections.Generic;
using System.Linq;
using QuavoVia.EntityModels;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// Recently connected LANs, one section "&lt;hashString&gt;_&lt;userEmail&gt;" per LAN and user
    /// with the keys USER_EMAIL, HASH_STRING, ROOM_NAME and TIME.
    /// </summary>
    public class RecentLANsIni : IniFileBase
    {
        public RecentLANsIni(string filePath, string password) : base(filePath, password)
        {
        }

        /// <summary>
        /// Records (or refreshes the time of) a connected LAN.
        /// </summary>
        public void UpdateRecentLAN(string userEmail, string time, string hashString, string roomName)
        {
            Change(sections => sections[hashString + "_" + userEmail] = new Dictionary<string, string>
            {
                ["USER_EMAIL"] = userEmail,
                ["HASH_STRING"] = hashString,
                ["ROOM_NAME"] = roomName,
                ["TIME"] = time
            });
        }

        public void RemoveRecentLAN(string userEmail, string hashString)
        {
            Change(sections => sections.Remove(hashString + "_" + userEmail));
        }

        /// <summary>
        /// Returns the rooms of listRooms recorded for the user, oldest first (the newest is last,
        /// as Models.AddNewRecentLANsToList keeps it). Recorded LANs no longer in listRooms are
        /// left out.
        /// </summary>
        public List<RoomEntity> LoadListRecentLANsByEmail(string userEmail, List<RoomEntity> listRooms)
        {
            List<RoomEntity> result = new List<RoomEntity>();
            IEnumerable<Dictionary<string, string>> recents = ReadAll().Values
                .Where(item => item.ContainsKey("USER_EMAIL") && item["USER_EMAIL"] == userEmail && item.ContainsKey("HASH_STRING"))
                .OrderBy(item => item.ContainsKey("TIME") ? item["TIME"] : string.Empty);
            foreach (Dictionary<string, string> recent in recents)
            {
                RoomEntity room = Models.GetRoomByHashString(recent["HASH_STRING"], listRooms);
                if (room != null)
                {
                    result.Add(room);
                }
            }
            return result;
        }
    }
}
