using System.Collections.Generic;
using System.IO;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// The files shared with the updater: the INI &lt;folder&gt;/UpdateVersions (PROCESSES and
    /// NEWVERSIONINFORS) and the release notes in &lt;folder&gt;/ContentUpdateApp.
    /// </summary>
    public class UpdateVersionIni : IniFileBase
    {
        private readonly string contentFilePath;

        public UpdateVersionIni(string folder, string iniFile, string contentFile, string password) : base(Path.Combine(folder, iniFile), password)
        {
            contentFilePath = Path.Combine(folder, contentFile);
        }

        /// <summary>
        /// Saves the new-version data for the updater. Keys are upper-cased; process_quavovia_id
        /// and image_used go to PROCESSES, the others to NEWVERSIONINFORS (e.g. lang_code becomes
        /// NEWVERSIONINFORS/LANG_CODE).
        /// </summary>
        public void UpdateNewVersion(Dictionary<string, string> data)
        {
            Change(sections =>
            {
                foreach (KeyValuePair<string, string> item in data)
                {
                    string section = (item.Key == "process_quavovia_id" || item.Key == "image_used") ? "PROCESSES" : "NEWVERSIONINFORS";
                    if (!sections.ContainsKey(section))
                    {
                        sections[section] = new Dictionary<string, string>();
                    }
                    sections[section][item.Key.ToUpper()] = item.Value;
                }
            });
        }

        /// <summary>
        /// Writes the release notes of the new version.
        /// </summary>
        public void UpdateContentVersion(string content)
        {
            WriteText(contentFilePath, content);
        }
    }
}
