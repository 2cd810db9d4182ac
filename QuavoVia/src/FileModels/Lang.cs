using System.Collections.Generic;
using System.IO;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// The texts of one language, read from &lt;langsFolder&gt;&lt;code in lower case&gt;.txt: UTF-8,
    /// one "key=value" per line (split at the first '='; lines without '=' are skipped).
    /// </summary>
    public class Lang
    {
        private readonly string langsFolder;

        /// <summary>
        /// Key to translated text; empty until a language file is loaded.
        /// </summary>
        public Dictionary<string, string> text = new Dictionary<string, string>();

        public Lang(string langsFolder)
        {
            this.langsFolder = langsFolder;
        }

        /// <summary>
        /// Replaces the texts with those of the language; a missing file leaves them empty.
        /// </summary>
        public void LoadContentLang(string langCode)
        {
            Dictionary<string, string> loaded = new Dictionary<string, string>();
            string file = langsFolder + langCode.ToLower() + ".txt";
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int pos = line.IndexOf('=');
                    if (pos > 0)
                    {
                        loaded[line.Substring(0, pos)] = line.Substring(pos + 1);
                    }
                }
            }
            text = loaded;
        }
    }
}
