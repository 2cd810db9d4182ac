using System.Collections.Generic;
using System.IO;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// The last failed connection, kept for the "send error" report: its keys in the INI
    /// &lt;folder&gt;/ErrorConnection (section CONNECTION) and its log in &lt;folder&gt;/ContentLogConnError.
    /// </summary>
    public class ConnectionErrorIni : IniFileBase
    {
        private const string SECTION = "CONNECTION";
        private readonly string logFilePath;

        public ConnectionErrorIni(string folder, string iniFile, string logFile, string password) : base(Path.Combine(folder, iniFile), password)
        {
            logFilePath = Path.Combine(folder, logFile);
        }

        /// <summary>
        /// Replaces the saved connection keys.
        /// </summary>
        public void UpdateConnectionInfos(Dictionary<string, string> data)
        {
            WriteAll(new Dictionary<string, Dictionary<string, string>> { [SECTION] = new Dictionary<string, string>(data) });
        }

        /// <summary>
        /// Returns the saved connection keys, or null when nothing is saved.
        /// </summary>
        public Dictionary<string, string> ReadConnectionInfos()
        {
            return ReadSection(SECTION);
        }

        public void WriteLogError(string log)
        {
            WriteText(logFilePath, log);
        }

        /// <summary>
        /// Returns the saved log, "" when there is none.
        /// </summary>
        public string ReadContentLog()
        {
            return ReadText(logFilePath);
        }

        /// <summary>
        /// Deletes both files.
        /// </summary>
        public void ClearDatasThis()
        {
            File.Delete(filePath);
            File.Delete(logFilePath);
        }
    }
}
