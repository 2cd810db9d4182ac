// Stand-in for SelreVia.exe, the QuavoVia updater (another program, not in this repo): reads the UpdateVersions file the client wrote, logs what it would update to SelreVia.log in its folder, and exits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SelreVia.StandIn
{
    internal static class Program
    {
        private static int Main()
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The file is encrypted the client's way, so the client's own reader (QuavoVia.exe next to this) reads it.
            Assembly client = Assembly.LoadFrom(Path.Combine(dir, "QuavoVia.exe"));
            string password = (string)client.GetType("QuavoVia.Constants").GetField("passwordCrypto").GetValue(null);
            Type ini = client.GetType("QuavoVia.FileModels.IniFileBase");
            object file = Activator.CreateInstance(ini, Path.Combine(dir, "UpdateVersions"), password);
            var sections = (Dictionary<string, Dictionary<string, string>>)ini.GetMethod("ReadAll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(file, null);
            IEnumerable<string> lines = sections.SelectMany(s => s.Value.Select(k => s.Key + "/" + k.Key + "=" + k.Value));
            File.AppendAllLines(Path.Combine(dir, "SelreVia.log"), new[] { DateTime.Now.ToString("s") + " would update:" }.Concat(lines));
            return sections.ContainsKey("NEWVERSIONINFORS") ? 0 : 1;
        }
    }
}
