using System.Collections.Generic;
using QuavoVia.EntityModels;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// The network adapters disabled by the app, in section ADAPTERS as ID=Name lines.
    /// </summary>
    public class AdaptersDetectedIni : IniFileBase
    {
        private const string SECTION = "ADAPTERS";

        public AdaptersDetectedIni(string filePath, string password) : base(filePath, password)
        {
        }

        /// <summary>
        /// Replaces the saved list.
        /// </summary>
        public void UpdateListAdapters(List<AdapterEntity> listAdapters)
        {
            Dictionary<string, string> adapters = new Dictionary<string, string>();
            foreach (AdapterEntity adapter in listAdapters)
            {
                adapters[adapter.ID] = adapter.Name;
            }
            WriteAll(new Dictionary<string, Dictionary<string, string>> { [SECTION] = adapters });
        }

        /// <summary>
        /// Returns the saved list (empty when there is none).
        /// </summary>
        public List<AdapterEntity> ReadAllListAdapters()
        {
            List<AdapterEntity> result = new List<AdapterEntity>();
            Dictionary<string, string> adapters = ReadSection(SECTION) ?? new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> item in adapters)
            {
                AdapterEntity adapter = new AdapterEntity();
                adapter.ID = item.Key;
                adapter.Name = item.Value;
                result.Add(adapter);
            }
            return result;
        }
    }
}
