using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// An INI file ([section] and key=value lines) stored encrypted with AES. The key is derived
    /// from the password with PBKDF2; the file holds salt (16 bytes), IV (16 bytes), then the
    /// cipher text. A missing or unreadable file reads as empty. Every call reads the file again.
    /// </summary>
    public class IniFileBase
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("IniFileBase");
        // One lock for all files: writers on background threads do read-modify-write.
        private static readonly object fileLock = new object();

        protected readonly string filePath;
        private readonly string password;

        public IniFileBase(string filePath, string password)
        {
            this.filePath = filePath;
            this.password = password;
        }

        /// <summary>
        /// Returns the value, or null when the section or key is absent.
        /// </summary>
        public string GetIniByKey(string section, string key)
        {
            Dictionary<string, string> keys = ReadSection(section);
            return keys != null && keys.ContainsKey(key) ? keys[key] : null;
        }

        /// <summary>
        /// Writes one key, keeping the rest of the file.
        /// </summary>
        public void UpdateIniBySectionKey(string section, string key, string value)
        {
            Change(data =>
            {
                if (!data.ContainsKey(section))
                {
                    data[section] = new Dictionary<string, string>();
                }
                data[section][key] = value;
            });
        }

        /// <summary>
        /// Returns the keys of one section, or null when the section is absent.
        /// </summary>
        protected Dictionary<string, string> ReadSection(string section)
        {
            Dictionary<string, Dictionary<string, string>> data = ReadAll();
            return data.ContainsKey(section) ? data[section] : null;
        }

        protected Dictionary<string, Dictionary<string, string>> ReadAll()
        {
            lock (fileLock)
            {
                return Parse(ReadText(filePath));
            }
        }

        /// <summary>
        /// Reads the file, lets the caller edit the sections and writes the result back. Returns
        /// false (and logs) when the file cannot be written.
        /// </summary>
        protected bool Change(Action<Dictionary<string, Dictionary<string, string>>> edit)
        {
            lock (fileLock)
            {
                Dictionary<string, Dictionary<string, string>> data = Parse(ReadText(filePath));
                edit(data);
                return WriteText(filePath, Format(data));
            }
        }

        /// <summary>
        /// Replaces the whole file with the given sections.
        /// </summary>
        protected bool WriteAll(Dictionary<string, Dictionary<string, string>> data)
        {
            lock (fileLock)
            {
                return WriteText(filePath, Format(data));
            }
        }

        /// <summary>
        /// Decrypts a file written by WriteText; "" when it is missing or cannot be decrypted.
        /// </summary>
        protected string ReadText(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return string.Empty;
                }
                byte[] content = File.ReadAllBytes(path);
                byte[] salt = new byte[16];
                byte[] iv = new byte[16];
                Array.Copy(content, 0, salt, 0, 16);
                Array.Copy(content, 16, iv, 0, 16);
                using (Aes aes = Aes.Create())
                using (ICryptoTransform decryptor = aes.CreateDecryptor(DeriveKey(salt), iv))
                {
                    byte[] plain = decryptor.TransformFinalBlock(content, 32, content.Length - 32);
                    return Encoding.UTF8.GetString(plain);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Cannot read " + path + ": " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Encrypts the text with a new random salt and IV and writes it to the file. Returns false
        /// (and logs) on failure: most writers run on background threads.
        /// </summary>
        protected bool WriteText(string path, string text)
        {
            try
            {
                byte[] salt = new byte[16];
                byte[] iv = new byte[16];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(salt);
                    rng.GetBytes(iv);
                }
                using (Aes aes = Aes.Create())
                using (ICryptoTransform encryptor = aes.CreateEncryptor(DeriveKey(salt), iv))
                using (MemoryStream output = new MemoryStream())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    output.Write(salt, 0, salt.Length);
                    output.Write(iv, 0, iv.Length);
                    output.Write(cipher, 0, cipher.Length);
                    File.WriteAllBytes(path, output.ToArray());
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error("Cannot write " + path + ": " + ex.Message);
                return false;
            }
        }

        private byte[] DeriveKey(byte[] salt)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                return pbkdf2.GetBytes(32);
            }
        }

        /// <summary>
        /// Values are written with \, CR and LF escaped, so one value always stays on one line.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> Parse(string text)
        {
            Dictionary<string, Dictionary<string, string>> data = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> current = null;
            foreach (string line in text.Split('\n'))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = new Dictionary<string, string>();
                    data[line.Substring(1, line.Length - 2)] = current;
                }
                else if (current != null && line.Contains("="))
                {
                    int pos = line.IndexOf('=');
                    current[line.Substring(0, pos)] = Regex.Unescape(line.Substring(pos + 1));
                }
            }
            return data;
        }

        private static string Format(Dictionary<string, Dictionary<string, string>> data)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in data)
            {
                text.Append("[" + section.Key + "]\n");
                foreach (KeyValuePair<string, string> item in section.Value)
                {
                    string value = (item.Value ?? string.Empty).Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
                    text.Append(item.Key + "=" + value + "\n");
                }
            }
            return text.ToString();
        }
    }
}
