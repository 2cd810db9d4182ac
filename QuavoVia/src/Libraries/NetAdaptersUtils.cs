/*
 * Disables and re-enables the machine's network adapters through the base NetworkAdapters class,
 * and records the adapters it turned off in an encrypted file in the application folder.
 * EnableAllAdapters restores only the adapters that DisableAllAdapters recorded, so the two are
 * meant to run in that order. The class also enables or creates an adapter found by its WMI
 * description, runs an installer, and lists adapter descriptions. Every method swallows errors and
 * returns quietly or with an empty value.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using QuavoVia.Core;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;

namespace QuavoVia.Libraries
{
    public class NetAdaptersUtils : NetworkAdapters
    {
        private static readonly Logger logger = LogManager.GetLogger("Net-Utils");

        /// <summary>
        /// Skips loopback and disables every other interface; the collected names and ids are
        /// handed to UpdateListAdapters after the loop.
        /// </summary>
        public void DisableAllAdapters()
        {
            try
            {
                NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                List<AdapterEntity> adaptersEntity = new List<AdapterEntity>();
                foreach (NetworkInterface adapter in allNetworkInterfaces)
                {
                    if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    {
                        AdapterEntity adapterEntity = new AdapterEntity();
                        adapterEntity.Name = adapter.Name;
                        adapterEntity.ID = adapter.Id;
                        adaptersEntity.Add(adapterEntity);
                        base.Disable(adapter.Name);
                    }
                }
                AdaptersDetectedIni _adapterDetectedIni = new AdaptersDetectedIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.adaptersDetectedFile, Constants.passwordCrypto);
                _adapterDetectedIni.UpdateListAdapters(adaptersEntity);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enables each adapter by its recorded name; an empty or missing record does nothing.
        /// </summary>
        public void EnableAllAdapters()
        {
            try
            {
                AdaptersDetectedIni _adapterDetectedIni = new AdaptersDetectedIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.adaptersDetectedFile, Constants.passwordCrypto);
                List<AdapterEntity> adaptersEntity = _adapterDetectedIni.ReadAllListAdapters();
                if (adaptersEntity != null && adaptersEntity.Count > 0)
                {
                    foreach (AdapterEntity adapter in adaptersEntity)
                    {
                        base.Enable(adapter.Name);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void EnableAdaptersByDescription(string _description, string _adapterName)
        {
            try
            {
                // Escapes backslashes and double quotes so the description stays inside the WQL
                // string literal; for example, a"b becomes a\"b.
                string safeDescription = (_description ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
                string adapterQuery = @"SELECT * FROM Win32_NetworkAdapter WHERE Description = " + "\"" + safeDescription + "\"";
                SelectQuery selectQuery = new SelectQuery(adapterQuery);
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(selectQuery))
                {
                    // With no matching adapter, tapctl creates one named _adapterName, and its
                    // path is quoted because the folder may contain spaces. Otherwise each match
                    // is enabled by its NetConnectionId.
                    if (searcher.Get().Count == 0)
                    {
                        string tapCtlExe = "\"" + Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                        base.CreateAdapterByTapctl(tapCtlExe, _adapterName);
                    }
                    else
                    {
                        foreach (var result in searcher.Get())
                        {
                            base.Enable(result["NetConnectionId"].ToString());
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void InstallTapV9()
        {
            try
            {
                Process exeFile = new Process();
                exeFile.StartInfo.FileName = Utils.currentRealPath + System.IO.Path.DirectorySeparatorChar + Constants.tapWindowExeFile;
                // The runas verb asks Windows for elevation, and the call blocks until the
                // installer exits.
                exeFile.StartInfo.Verb = "runas";
                exeFile.Start();
                exeFile.WaitForExit();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Joins every interface description, loopback included, with semicolons, as in A;B;C;
        /// returns an empty string when there are none or on error.
        /// </summary>
        public string GetListAdapers()
        {
            try
            {
                string adaptersName = string.Empty;
                NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface adapter in allNetworkInterfaces)
                {
                    if (adaptersName == string.Empty)
                    {
                        adaptersName = adapter.Description;
                    }
                    else
                    {
                        adaptersName += ";" + adapter.Description;
                    }
                }
                return adaptersName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
