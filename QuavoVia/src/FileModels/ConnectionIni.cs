using System.Collections.Generic;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// The current VPN connection, kept in section PROCESSCONN (IS_CONNECTED, PROCESS_ID and the
    /// connection keys), so that a later session can resume or clean it up.
    /// </summary>
    public class ConnectionIni : IniFileBase
    {
        private const string SECTION = "PROCESSCONN";

        public ConnectionIni(string filePath, string password) : base(filePath, password)
        {
        }

        /// <summary>
        /// Replaces the saved connection with the given keys.
        /// </summary>
        public void UpdateConnectionInfors(Dictionary<string, string> data)
        {
            Change(sections => sections[SECTION] = new Dictionary<string, string>(data));
        }

        /// <summary>
        /// Returns the saved connection keys, or null when nothing is saved.
        /// </summary>
        public Dictionary<string, string> GetLastConnectionsPreviousSession()
        {
            return ReadSection(SECTION);
        }
    }
}
