using System.Collections.Generic;
using System.Linq;
using QuavoVia.EntityModels;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// Recently connected regions, one section "&lt;regionCode&gt;_&lt;userEmail&gt;" per region and
    /// user with the keys USER_EMAIL, REGION_CODE, REGION_NAME, IMAGE_BASE64 and CREATED_AT.
    /// </summary>
    public class RecentConnectionsIni : IniFileBase
    {
        public RecentConnectionsIni(string filePath, string password) : base(filePath, password)
        {
        }

        /// <summary>
        /// Records (or refreshes) the connection to a region.
        /// </summary>
        public void UpdateRecentConn(RecentConnEntity recentConn)
        {
            Change(sections => sections[recentConn.regionCode + "_" + recentConn.userEmail] = new Dictionary<string, string>
            {
                ["USER_EMAIL"] = recentConn.userEmail,
                ["REGION_CODE"] = recentConn.regionCode,
                ["REGION_NAME"] = recentConn.regionName,
                ["IMAGE_BASE64"] = recentConn.imageBase64,
                ["CREATED_AT"] = recentConn.createdAt
            });
        }

        /// <summary>
        /// Returns the user's recent regions, newest first (as Models.UpdateNewConnectionToList
        /// keeps them). When a list of regions is given, regions missing from it are left out and
        /// the region names and images are taken from it.
        /// </summary>
        public List<RecentConnEntity> LoadListRecentConnectionsByEmail(string userEmail, List<RegionEntity> listRegions)
        {
            List<RecentConnEntity> result = new List<RecentConnEntity>();
            IEnumerable<Dictionary<string, string>> recents = ReadAll().Values
                .Where(item => item.ContainsKey("USER_EMAIL") && item["USER_EMAIL"] == userEmail && item.ContainsKey("REGION_CODE"))
                .OrderByDescending(item => item.ContainsKey("CREATED_AT") ? item["CREATED_AT"] : string.Empty);
            foreach (Dictionary<string, string> recent in recents)
            {
                RegionEntity region = Models.GetRegionByCode(recent["REGION_CODE"], listRegions);
                if (listRegions != null && region == null)
                {
                    continue;
                }
                RecentConnEntity recentConn = new RecentConnEntity();
                recentConn.userEmail = userEmail;
                recentConn.regionCode = recent["REGION_CODE"];
                recentConn.regionName = region != null ? region.regionName : (recent.ContainsKey("REGION_NAME") ? recent["REGION_NAME"] : null);
                recentConn.imageBase64 = region != null ? region.image : (recent.ContainsKey("IMAGE_BASE64") ? recent["IMAGE_BASE64"] : null);
                recentConn.createdAt = recent.ContainsKey("CREATED_AT") ? recent["CREATED_AT"] : null;
                result.Add(recentConn);
            }
            return result;
        }
    }
}
