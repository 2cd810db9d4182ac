/*
 * Starts an external VPN client executable from the application folder for one connection, after
 * writing the connection's config text to a file, and records the outcome of that start for
 * callers to poll. Settings must run before start: it sets the executable, the connection type and
 * the config data, and for the openvpn type it turns on output redirection. start writes the
 * config, builds the command line and calls RunCommand, which launches the process and, for
 * openvpn, feeds its output lines to the two handlers. Results land in StateInitConnectionVPN and
 * CheckingConnectionId, with -1 meaning the start failed. The other methods look up or kill
 * processes by id or by image name.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using QuavoVia.Core;
using NLog;

namespace QuavoVia.Libraries
{
    public class ConnectionVPN
    {
        private static readonly Logger logger = LogManager.GetLogger("Connections");

        public int StateInitConnectionVPN { get => stateInitConnectionVPN; set => stateInitConnectionVPN = value; }
        public string MyExeFileName { get => myExeFileName; set => myExeFileName = value; }
        public EntityModels.ConnectionInfors MyConnectionInfos { get => myConnctionInfos; set => myConnctionInfos = value; }
        public bool PreStatusConnection { get => preStatusConnection; set => preStatusConnection = value; }
        public int CheckingConnectionId { get => checkingConnectionId; set => checkingConnectionId = value; }
        public int MyConnectionId { get => myConnectionId; set => myConnectionId = value; }
        public int MyConnectionType { get => myConnectionType; set => myConnectionType = value; }

        private bool preStatusConnection = false;
        /// <summary>
        /// Defaults to the wireguard type until Settings assigns one.
        /// </summary>
        public int myConnectionType = Constants.connectionTypes["wireguard"];
        private int myConnectionId = 0;
        /// <summary>
        /// Copied from MyConnectionId once the start outcome is known: immediately for wireguard,
        /// and on the first matching output line for openvpn. It is -1 when starting failed.
        /// </summary>
        private int checkingConnectionId = 0;
        public Thread myThread = null;
        /// <summary>
        /// 0 while waiting, 1 when openvpn output shows success, 2 on a failure message or any
        /// stderr line.
        /// </summary>
        private int stateInitConnectionVPN = 0;
        private string myExeFileName = string.Empty;
        private EntityModels.ConnectionInfors myConnctionInfos = null;
        /// <summary>
        /// Shared by every launch on this instance; Settings and start change it in place, so the
        /// latest values win.
        /// </summary>
        private ProcessStartInfo startInfo;
        /// <summary>
        /// Every launch is hidden, and UseShellExecute false is required for the stream redirection
        /// that Settings may turn on.
        /// </summary>
        public ConnectionVPN()
        {
            startInfo = new ProcessStartInfo();

            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
        }

        public void Settings(EntityModels.ConnectionInfors _connInfors, string _exeFileName, int _connectionType)
        {
            MyExeFileName = _exeFileName;
            MyConnectionType = _connectionType;
            MyConnectionInfos = _connInfors;

            // Only openvpn output is read to detect the init result; other types are judged only
            // by whether the process is still running.
            if (MyConnectionType == Constants.connectionTypes["openvpn"])
            {
                startInfo.RedirectStandardError = true;
                startInfo.RedirectStandardOutput = true;
            }
            else
            {
                startInfo.RedirectStandardError = false;
                startInfo.RedirectStandardOutput = false;
            }
        }

        /// <summary>
        /// Does not look at e.Data: any stderr event counts as a failed start.
        /// </summary>
        void cmd_Error(object sender, DataReceivedEventArgs e)
        {
            StateInitConnectionVPN = 2;
            CheckingConnectionId = MyConnectionId;
        }

        /// <summary>
        /// A null Data marks the end of the stream and changes nothing. Success and failure are
        /// recognised by substrings from Constants; lines matching neither leave the state at 0.
        /// </summary>
        void cmd_DataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }
            else if (e.Data.Contains(Constants.msgCheckInitConnectionSuccess))
            {
                StateInitConnectionVPN = 1;
                CheckingConnectionId = MyConnectionId;
            }
            else if (e.Data.Contains(Constants.msgCheckInitConnectionFailed) || e.Data.Contains("Unknown error"))
            {
                StateInitConnectionVPN = 2;
                CheckingConnectionId = MyConnectionId;
            }
        }

        private void RunCommand()
        {
            try
            {
                Process cmd = new Process();
                cmd.StartInfo = startInfo;
                if (MyConnectionType == Constants.connectionTypes["openvpn"])
                {
                    // Handlers are attached before Start so no early line is missed; the
                    // asynchronous reads can only begin after Start.
                    cmd.ErrorDataReceived += new DataReceivedEventHandler(cmd_Error);
                    cmd.OutputDataReceived += new DataReceivedEventHandler(cmd_DataReceived);
                    cmd.EnableRaisingEvents = true;
                }
                cmd.Start();

                if (MyConnectionType == Constants.connectionTypes["openvpn"])
                {
                    cmd.BeginOutputReadLine();
                    cmd.BeginErrorReadLine();
                }

                // A process that has already exited right after starting is reported as -1.
                // Otherwise its id is kept, and for wireguard that alone counts as the outcome.
                if (!cmd.HasExited)
                {
                    MyConnectionId = cmd.Id;
                    if (MyConnectionType == Constants.connectionTypes["wireguard"])
                    {
                        CheckingConnectionId = MyConnectionId;
                    }
                }
                else
                {
                    CheckingConnectionId = -1;
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Process.Start throws Win32Exception when the file cannot be run; it is logged
                // under its own code but gives the same -1 outcome.
                logger.Error("Exception with 0CNN0x003: " + ex.Message);
                CheckingConnectionId = -1;
            }
            catch (Exception ex)
            {
                logger.Error("Exception with 0CNN0x002: " + ex.Message);
                CheckingConnectionId = -1;
            }
        }

        public void start()
        {
            try
            {
                // Unquoted: Process.Start quotes the file name itself, and Mono can't start a quoted one.
                startInfo.FileName = Utils.currentRealPath + System.IO.Path.DirectorySeparatorChar + MyExeFileName;
                startInfo.WorkingDirectory = Utils.currentRealPath + System.IO.Path.DirectorySeparatorChar;

                // An empty config aborts before anything is written or launched.
                if (MyConnectionInfos.contentOvpn == null || MyConnectionInfos.contentOvpn == "")
                {
                    CheckingConnectionId = -1;
                    return;
                }

                // The config is written first because the arguments built below point the client
                // at that file.
                bool isWriteSuccess = Core.BaseUtils.WriteStringIntoFile(MyConnectionInfos.contentOvpn, MyConnectionInfos.configFileNameFullPath);

                if (!isWriteSuccess)
                {
                    CheckingConnectionId = -1;
                    return;
                }

                // Each type gets arguments naming the written config.
                if (MyConnectionType == Constants.connectionTypes["wireguard"])
                {
                    // For example, config C:\app\a.conf, adapter wg0 and description Tun give -f
                    // "C:\app\a.conf" -d wg0 -e Tun.
                    startInfo.Arguments = "-f \"" + MyConnectionInfos.configFileNameFullPath +
                        "\" -d " + MyConnectionInfos.adapterNameUsed +
                        " -e " + MyConnectionInfos.adapterDescription;
                }
                else if (MyConnectionType == Constants.connectionTypes["openvpn"])
                {
                    startInfo.Arguments = "--config \"" + MyConnectionInfos.configFileNameFullPath + "\"";
                }

                // Reset before launch so that the handlers' result for this launch is what callers
                // see.
                StateInitConnectionVPN = 0;

                RunCommand();
            }
            catch (Exception ex)
            {
                logger.Error("Exception with 0CNN0x001: " + ex.Message);
                CheckingConnectionId = -1;
            }
        }

        /// <summary>
        /// Negative ids, such as the -1 failure marker, return false without a lookup.
        /// GetProcessById throws for an id with no running process, and the catch turns that into
        /// false.
        /// </summary>
        public bool CheckExistsProcessById(int processId)
        {
            try
            {
                if (processId >= 0)
                {
                    Process runProcess = Process.GetProcessById(processId);
                    if (runProcess != null)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// GetProcessesByName takes a name without its extension, so client.exe is searched as
        /// client; any match counts.
        /// </summary>
        public bool CheckExistProcessByIM(string imageName)
        {
            try
            {
                string procName = System.IO.Path.GetFileNameWithoutExtension(imageName);

                Process[] runProcess = Process.GetProcessesByName(procName);
                if (runProcess != null && runProcess.Length > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns 0 after a kill, 2 for a negative id, and 1 when the lookup or kill throws, for
        /// example when the process has already ended.
        /// </summary>
        public int KillConnectionByProcessId(int _processId)
        {
            try
            {
                int isSuccess = 2;
                if (_processId >= 0)
                {
                    Process runProcess = Process.GetProcessById(_processId);
                    if (runProcess != null)
                    {
                        isSuccess = 0;
                        runProcess.Kill();
                        runProcess.Dispose();
                    }
                }
                return isSuccess;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Force-kills every process with this image name through taskkill and waits for it to
        /// finish. Double quotes are stripped so the name stays one quoted argument. True only
        /// means taskkill ran, not that anything was killed.
        /// </summary>
        public bool KillConnByIM(string _imageName)
        {
            try
            {
                string safeImageName = (_imageName ?? string.Empty).Replace("\"", string.Empty);
                ProcessStartInfo myCommand = new ProcessStartInfo("taskkill", " /F /IM \"" + safeImageName + "\"");
                myCommand.CreateNoWindow = true;
                myCommand.UseShellExecute = false;
                myCommand.WindowStyle = ProcessWindowStyle.Hidden;

                Process cmd = new Process();
                cmd.StartInfo = myCommand;
                cmd.Start();
                cmd.WaitForExit();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
