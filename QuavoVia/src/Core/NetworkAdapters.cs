using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using NLog;

namespace QuavoVia.Core
{
    /// <summary>
    /// Network adapter helpers; Libraries.NetAdaptersUtils derives from this class.
    /// </summary>
    public class NetworkAdapters
    {
        private static readonly Logger logger = LogManager.GetLogger("Net-Adapters");

        /// <summary>
        /// MAC of the first adapter that is up, not loopback and has one, as "AA:BB:CC:DD:EE:FF";
        /// null when there is none.
        /// </summary>
        public string GetMacAddress()
        {
            try
            {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.OperationalStatus != OperationalStatus.Up || adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {
                        continue;
                    }
                    byte[] mac = adapter.GetPhysicalAddress().GetAddressBytes();
                    if (mac.Length > 0)
                    {
                        return string.Join(":", mac.Select(b => b.ToString("X2")));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Can not read the MAC address: " + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Finds the adapter with this description and an IPv4 address starting with
        /// threeBlocks + "." (e.g. "10.8.3"). The adapter need not report itself as up: virtual
        /// adapters on Linux show an unknown state.
        /// </summary>
        public bool GetVPNIPLocalByDescription(string description, string threeBlocks, out string localIP)
        {
            localIP = null;
            try
            {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.Description != description)
                    {
                        continue;
                    }
                    foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                    {
                        string ip = address.Address.ToString();
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork && ip.StartsWith(threeBlocks + "."))
                        {
                            localIP = ip;
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Can not read the adapters: " + ex.Message);
            }
            return false;
        }

        public bool CheckExistsAdapter(string description)
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces().Any(adapter => adapter.Description == description);
            }
            catch (Exception ex)
            {
                logger.Error("Can not read the adapters: " + ex.Message);
                return false;
            }
        }

        public void Enable(string name)
        {
            RunCommand("netsh", "interface set interface name=\"" + name + "\" admin=enable");
        }

        public void Disable(string name)
        {
            RunCommand("netsh", "interface set interface name=\"" + name + "\" admin=disable");
        }

        /// <summary>
        /// tapctlExe may come already quoted.
        /// </summary>
        public void CreateAdapterByTapctl(string tapctlExe, string adapterName)
        {
            RunCommand(tapctlExe, "create --name \"" + adapterName + "\"");
        }

        public void DeleteAdapterByTapctl(string tapctlExe, string adapterName)
        {
            RunCommand(tapctlExe, "delete \"" + adapterName + "\"");
        }

        /// <summary>
        /// Runs the command hidden and waits for it; a failure is only logged.
        /// </summary>
        private void RunCommand(string exe, string arguments)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(exe, arguments);
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                using (Process process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                logger.Error("Can not run " + exe + " " + arguments + ": " + ex.Message);
            }
        }
    }
}
