using System.Collections.Generic;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;

namespace QuavoVia.Libraries
{
    /// <summary>
    /// Per-user measurements of the VPN servers, one section "&lt;serverCode&gt;_&lt;userEmail&gt;" with
    /// the keys ipAddressServer, countFailedTryConnection, timeRoundTrip, displayTimeRoundTrip
    /// and isTimedout. In namespace Libraries because some callers import only Libraries.
    /// </summary>
    public class ServersIni : IniFileBase
    {
        public ServersIni(string filePath, string password) : base(filePath, password)
        {
        }

        /// <summary>
        /// Copies the saved values onto the servers of the list. A server with no saved section
        /// is marked timed out, so that the caller pings it.
        /// </summary>
        public List<ServerEntity> MergeFileToListServers(List<ServerEntity> listServers, string userEmail)
        {
            Dictionary<string, Dictionary<string, string>> sections = ReadAll();
            foreach (ServerEntity server in listServers)
            {
                string section = server.serverCode + "_" + userEmail;
                if (!sections.ContainsKey(section))
                {
                    server.isTimedout = true;
                    continue;
                }
                Dictionary<string, string> saved = sections[section];
                if (saved.ContainsKey("ipAddressServer") && saved["ipAddressServer"] != string.Empty)
                {
                    server.ipAddressServer = saved["ipAddressServer"];
                }
                int countFailed;
                if (saved.ContainsKey("countFailedTryConnection") && int.TryParse(saved["countFailedTryConnection"], out countFailed))
                {
                    server.countFailedTryConnection = countFailed;
                }
                long timeRoundTrip;
                if (saved.ContainsKey("timeRoundTrip") && long.TryParse(saved["timeRoundTrip"], out timeRoundTrip))
                {
                    server.timeRoundTrip = timeRoundTrip;
                }
                if (saved.ContainsKey("displayTimeRoundTrip"))
                {
                    server.displayTimeRoundTrip = saved["displayTimeRoundTrip"];
                }
                server.isTimedout = !saved.ContainsKey("isTimedout") || saved["isTimedout"] == "1";
            }
            return listServers;
        }

        /// <summary>
        /// Saves the values of every server of the list for the user.
        /// </summary>
        public void UpdateListServers(List<ServerEntity> listServers, string userEmail)
        {
            Change(sections =>
            {
                foreach (ServerEntity server in listServers)
                {
                    sections[server.serverCode + "_" + userEmail] = new Dictionary<string, string>
                    {
                        ["ipAddressServer"] = server.ipAddressServer,
                        ["countFailedTryConnection"] = server.countFailedTryConnection.ToString(),
                        ["timeRoundTrip"] = server.timeRoundTrip.ToString(),
                        ["displayTimeRoundTrip"] = server.displayTimeRoundTrip,
                        ["isTimedout"] = server.isTimedout ? "1" : "0"
                    };
                }
            });
        }
    }
}
