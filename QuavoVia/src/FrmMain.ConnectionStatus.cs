/*
 * Handles the main form's side of a VPN connection's lifecycle: tearing down or restoring a
 * connection when a cancel timer fires, saving the connection details to the remember-login ini
 * file, refreshing the status label, connect button and real-IP display, posting the disconnected
 * status, and starting a new connection after pre-checks. All of it shares the static LogInInfor
 * state, mainly connectionInfosUsing, connectionInfosTemp, connVPN and statusAdapters, plus the
 * form's isCancelling flag. Before any reconnect, the cancel handler clears
 * connectionInfosUsing.isConnected, calls Utils.ApplyConnectionInforsToTemp, and only then calls
 * EstablishNewConnection.
 */
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using QuavoVia.Modules;
using QuavoVia.Modules.Profile;
using QuavoVia.Modules.Room;
using QuavoVia.Modules.Server;
using QuavoVia.Modules.Setting;
using QuavoVia.Modules.Status;
using QuavoVia.Core;
using NLog;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tulpep.NotificationWindow;

namespace QuavoVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Runs one of three paths chosen by the flags: restore, kill and reconnect, or status
        /// update only. Every path, including the catch block, resets isCancelling before leaving.
        /// </summary>
        private void OnEventProcessCancelConnection(Object source, System.Timers.ElapsedEventArgs e, bool isShowStatus, bool isRestore, bool isDisNewConn = false)
        {
            try
            {
                if (isShowStatus)
                {
                    UpdateStatusConnectionToView(LogInInfor.connectionInfosUsing.isConnected, true);
                }

                // The restore path kills no process. It reconnects only when the in-use info is
                // marked connected. For example, with isRestore true, isDisNewConn false and
                // Using.isConnected true, the flag is cleared and EstablishNewConnection(false,
                // true) runs.
                if ((isRestore == true) && (isDisNewConn == false))
                {
                    if (LogInInfor.connectionInfosUsing.isConnected == true)
                    {
                        LogInInfor.connectionInfosUsing.isConnected = false;
                        Utils.ApplyConnectionInforsToTemp();
                        EstablishNewConnection(false, true);
                    }
                    isCancelling = false;
                    return;
                }

                if ((isDisNewConn == true))
                {
                    // Picks the process image to kill from the temp protocol. Only "wg-udp",
                    // matched case-insensitively, selects the WireGuard image; any other protocol
                    // falls back to the OpenVPN image.
                    String imageName = Constants.ovpnImageName;
                    if (LogInInfor.connectionInfosTemp.vpnProtocol.ToLower() == "wg-udp")
                    {
                        imageName = Constants.wgImageName;
                    }
                    LogInInfor.connVPN.KillConnByIM(imageName);

                    // 非win10系统下删除WireGuard适配器
                    if(LogInInfor.osVersion != "10" && LogInInfor.connectionInfosTemp.vpnProtocol.ToLower() == "wg-udp")
                    {
                        // The executable path is wrapped in double quotes so that a directory
                        // containing spaces stays a single path.
                        var tapCtlExeFullPath = "\""+Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                        LogInInfor.netAdapter.DeleteAdapterByTapctl(tapCtlExeFullPath, Constants.adaptWGvpnName);

                    }

                    // Both the VPN object's flag and the temp info's flag are cleared after the
                    // kill. This means the process-exists check in EstablishNewConnection sees
                    // connVPN as not connected.
                    LogInInfor.connVPN.isConnected = false;
                    LogInInfor.connectionInfosTemp.isConnected = false;
                    if (LogInInfor.connectionInfosUsing.isConnected == true)
                    {
                        LogInInfor.connectionInfosUsing.isConnected = false;
                        Utils.ApplyConnectionInforsToTemp();
                        EstablishNewConnection(false, true);
                    }
                    isCancelling = false;
                    return;
                }
                // When neither restore nor disconnect is requested, the handler only updates the
                // status (if asked) and clears isCancelling.
                isCancelling = false;
            }
            catch (Exception ex)
            {
                isCancelling = false;
                Utils.writeLog(logger, LogLevel.Error, "Error on while cancelling connection with: " + ex.Message);
                // System.Timers.Timer callbacks normally run on a thread-pool thread, so the label
                // update is marshalled to the UI thread when needed.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate ()
                    {
                        SettingStatusLabelConn(Utils.lg("error_loading_cancel_conn"), "error_loading_cancel_conn", 2);
                    }));
                }
                else
                {
                    SettingStatusLabelConn(Utils.lg("error_loading_cancel_conn"), "error_loading_cancel_conn", 2);
                }
            
            }
        }

        /// <summary>
        /// Maps the connection info to ini keys and passes the map to
        /// RememberUserIni.UpdateConnectionInfors. Failures are logged and not rethrown.
        /// </summary>
        private void UpdateConnectionInforsToIni(ConnectionInfors _connInfos)
        {
            try
            {
                // Null string fields become empty strings. Without a room object, every room key
                // is empty except IS_REQUIRED_PASSWORD, which is written as "0". VIA_ROOM is
                // written as "1" or "0".
                Dictionary<String, String> iniDatas = new Dictionary<string, string>
                {
                    { "USER_EMAIL", _connInfos.userEmail?? string.Empty },
                    { "MAC_DEVICE", _connInfos.macDevice?? string.Empty },
                    { "CLIENT_ID", _connInfos.clientId?? string.Empty },
                    { "IP_GATEWAY", _connInfos.ipGateway?? string.Empty },
                    { "VIA_ROOM", _connInfos.connectViaRoom? "1" : "0" },
                    { "ROOM_NAME",  _connInfos.roomObj != null ? _connInfos.roomObj.roomName: string.Empty},
                    { "STATIC_IP_ADDRESS",  _connInfos.roomObj != null ? _connInfos.roomObj.static_ip_address.ToString(): string.Empty},
                    { "HASH_STRING",  _connInfos.roomObj != null ? _connInfos.roomObj.hashString: string.Empty},
                    { "IS_REQUIRED_PASSWORD",  _connInfos.roomObj != null ? _connInfos.roomObj.isRequiredPassword.ToString(): "0"},
                    { "ROOM_PASSWORD",  _connInfos.roomObj != null ? _connInfos.roomObj.roomPassword: string.Empty},

                };
                // A server object takes precedence for IP_ADDRESS_SERVER. SERVER_CODE and
                // REGION_CODE are added only when it exists. With neither a server nor a room
                // object, IP_ADDRESS_SERVER is left out of the map.
                if (_connInfos.serverObj != null)
                {
                    iniDatas["SERVER_CODE"] = _connInfos.serverObj.serverCode;
                    iniDatas["REGION_CODE"] = _connInfos.serverObj.regionCode;
                    iniDatas["IP_ADDRESS_SERVER"] = _connInfos.serverObj.ipAddressServer;
                }
                else if (_connInfos.roomObj != null)
                {
                    iniDatas["IP_ADDRESS_SERVER"] = _connInfos.roomObj.ipAddressServer;
                }
                // The VPNSERVER_CODE source depends on connectViaRoom. For example, connectViaRoom
                // true with a null roomObj writes an empty string, even if vpnServerObj is set.
                String vpnServerCode = string.Empty;
                if (_connInfos.connectViaRoom)
                {
                    vpnServerCode = _connInfos.roomObj != null ? _connInfos.roomObj.vpnserverCode : string.Empty;
                }
                else
                {
                    vpnServerCode = _connInfos.vpnServerObj != null ? _connInfos.vpnServerObj.vpnserverCode : string.Empty;
                }
                iniDatas["VPNSERVER_CODE"] = vpnServerCode;
                iniDatas["VPN_PROTOCOL"] = _connInfos.vpnProtocol;
                iniDatas["CLIENT_CODE"] = _connInfos.clientCode;
                // The ini wrapper is created on first use from the application folder and
                // Constants.passwordCrypto, then kept in LogInInfor for later calls.
                if (LogInInfor.rememberLoginIni == null)
                    LogInInfor.rememberLoginIni = new RememberUserIni(Utils.currentRealPath + "\\" + Constants.userRememberLoginFile,
                        Constants.passwordCrypto);
                LogInInfor.rememberLoginIni.UpdateConnectionInfors(iniDatas);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "Error on while writing connection's infors to ini with: " + ex.Message);
            }
        }

        /// <summary>
        /// With isCheckInvoke false, the controls are updated directly, even when InvokeRequired is
        /// true.
        /// </summary>
        private void UpdateStatusConnectionToView(bool currentStatus, bool isCheckInvoke)
        {
            try
            {
                if (currentStatus == false)
                {
                    String titleStatus = Utils.lg("lbl_status_connn_not_connect");
                    if ((this.InvokeRequired) & isCheckInvoke)
                    {
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            SettingStatusLabelConn(titleStatus, "lbl_status_connn_not_connect", 0);
                            SettingBtnConnect(Utils.lg("status_connection_connect"), true);
                        }));
                    }
                    else
                    {
                        SettingStatusLabelConn(titleStatus, "lbl_status_connn_not_connect", 0);
                        SettingBtnConnect(Utils.lg("status_connection_connect"), true);
                    }

                    // Kill switch: with InternetKill set to 1 and adapters still enabled, all
                    // adapters are disabled, statusAdapters is set to false and the IP box is
                    // hidden.
                    if (LogInInfor.userSetting != null && LogInInfor.userSetting.InternetKill == 1)
                    {
                        if (LogInInfor.statusAdapters == true)
                        {
                            LogInInfor.netAdapter.DisableAllAdapters();
                            LogInInfor.statusAdapters = false;
                            if ((this.InvokeRequired) & isCheckInvoke)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    txb_show_ip.Visible = false;
                                }));
                            }
                            else
                            {
                                txb_show_ip.Visible = false;
                            }
                        }
                    }
                    // Because the kill switch sets statusAdapters to false, the real IP is shown
                    // only when adapters were left enabled.
                    if (LogInInfor.statusAdapters == true)
                    {
                        if ((this.InvokeRequired) & isCheckInvoke)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                ShowRealIP(true);
                            }));
                        }
                        else
                        {
                            ShowRealIP(true);
                        }
                    }
                }
                else if (currentStatus == true)
                {
                    // Builds the connected message: for a room, the label plus the room name;
                    // otherwise, the label plus regionCode#serverCode (region "US" and server "01"
                    // give "... US#01"). If the matching object is null, msgText stays empty.
                    String regionString = "";
                    String msgText = "";
                    if (LogInInfor.connectionInfosUsing.connectViaRoom)
                    {
                        if (LogInInfor.connectionInfosUsing.roomObj != null)
                        {
                            regionString = Utils.lg("lbl_status_conn_connected_room");
                            msgText = regionString + " " + LogInInfor.connectionInfosUsing.roomObj.roomName;
                        }
                        
                    }
                    else
                    {
                        if (LogInInfor.connectionInfosUsing.serverObj != null)
                        {
                            regionString = Utils.lg("lbl_status_conn_connected_vpn");
                            msgText = regionString + " " + LogInInfor.connectionInfosUsing.serverObj.regionCode + '#' + LogInInfor.connectionInfosUsing.serverObj.serverCode;
                        }
                    }
                    
                    if ((this.InvokeRequired) & isCheckInvoke)
                    {
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            SettingStatusLabelConn(msgText, "lbl_status_conn_connected_room", 0);
                            btn_change_connection.Text = Utils.lg("status_connection_disconnect");
                        }));
                    }
                    else
                    {
                        SettingStatusLabelConn(msgText, "lbl_status_conn_connected_room", 0);
                        btn_change_connection.Text = Utils.lg("status_connection_disconnect");
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "Error on while updating status connection on view with: " + ex.Message);
            }
        }

        /// <summary>
        /// Follow-up work once the current connection has been killed. Controls are touched
        /// directly, with no Invoke, so callers need to be on the UI thread.
        /// </summary>
        public void ProcessAfterKillCurrConn(bool is_update_room, bool isLogout, bool isUpdateStatus = true, bool isPostByThread = true)
        {
            try
            {
                // Applies the same kill-switch step as UpdateStatusConnectionToView: disables
                // adapters and hides the IP box when InternetKill is 1.
                if(LogInInfor.userSetting != null && LogInInfor.userSetting.InternetKill == 1)
                {
                    if (LogInInfor.statusAdapters == true)
                    {
                        LogInInfor.netAdapter.DisableAllAdapters();
                        LogInInfor.statusAdapters = false;
                        txb_show_ip.Visible = false;
                    }
                }
                // On logout, or when isPostByThread is false, the disconnected status is posted
                // synchronously. Otherwise the retry counter is reset, IsPostingDisConn is set,
                // and a one-shot timer (AutoReset false) calls OnTimedEventPostDisconnect after
                // Constants.timeIntervalForWaitingPostStatusConn milliseconds.
                if (isLogout || !isPostByThread)
                {
                    APIConnectionBase.PostDisconnectedStatus(LogInInfor.connectionInfosUsing);
                }
                else
                {
                    CurrentRetryPostDisConn = 0;
                    IsPostingDisConn = true;

                    threadPostDisConnect = new System.Timers.Timer(Constants.timeIntervalForWaitingPostStatusConn) { AutoReset = false };
                    threadPostDisConnect.Elapsed += OnTimedEventPostDisconnect;
                    threadPostDisConnect.Start();
                }
                // && binds tighter than ||, so rooms reload either when is_update_room is set and
                // the in-use connection is via a non-null room, or whenever preConnectedHashString
                // is non-empty, whatever the other flags are.
                if (is_update_room && LogInInfor.connectionInfosUsing.connectViaRoom && (LogInInfor.connectionInfosUsing.roomObj != null) || preConnectedHashString != "")
                {
                    LoadAllRooms(true, true, true, false, false);
                }
                // The not-connected label and Connect button text are restored only when this is
                // not a logout and isUpdateStatus is true.
                if (!isLogout & isUpdateStatus)
                {
                    string titleStatus = Utils.lg("lbl_status_connn_not_connect");
                    SettingStatusLabelConn(titleStatus, "lbl_status_connn_not_connect", 0);
                    btn_change_connection.Text = Utils.lg("status_connection_connect");
                    if (LogInInfor.statusAdapters == true)
                    {
                        ShowRealIP(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "Error on while kill the current connection with: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs two pre-checks before connecting, each ending in a warning popup and an early
        /// return: the internet check must pass, and no OpenVPN or WireGuard process may be running
        /// while connVPN is not marked connected.
        /// </summary>
        public async void EstablishNewConnection(bool isQuicConn, bool isCheckInvoke)
        {
            if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
            {
                Utils.Popup(this, Utils.lg("msg_not_internet_content"), Utils.lg("quick_conn_title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if ((LogInInfor.connVPN.CheckExistProcessByIM(Constants.ovpnImageName) || LogInInfor.connVPN.CheckExistProcessByIM(Constants.wgImageName)) && LogInInfor.connVPN.isConnected == false)
            {
                Utils.Popup(this, Utils.lg("msg_connected_exists_other"), Utils.lg("quick_conn_title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // ConfigureAwait(false) lets the continuation run off the UI context. Nothing follows
            // the await in this method.
            await TaskConnectToVPN(isQuicConn, isCheckInvoke).ConfigureAwait(false);
        }
    }
}
