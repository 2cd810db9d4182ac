/*
 * Runs the main form's timer-driven background work. Polling timers (notifications, connection
 * status, ping test, update check) restart themselves in a finally block after each tick. One-shot
 * task timers (popup, firewall rule add and remove, connected and disconnected posts, the
 * post-connect check) dispose themselves and set their field to null when done. The post-connect
 * check is the central flow: it polls for a VPN IP, then either promotes the temporary connection
 * info to the one in use or tears the attempt down. Handlers run on timer threads and share state
 * through the static LogInInfor object and the form's flags, so popups and dialogs go through
 * Invoke when required. The status poller skips its work while either post flag is set.
 */
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuavoVia.Core;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using QuavoVia.UserControls;
using NetFwTypeLib;
using Timer = System.Timers.Timer;

namespace QuavoVia
{
    public partial class FrmMain : Form
    {
        //UserControls
        public PanelSettGeneral panelSettGeneral;
        /// <summary>
        /// OnTimedEventGetNotifications switches its image to the highlighted notification icon
        /// when the notification list is non-empty.
        /// </summary>
        public Label lbl_notifications;

        //Buttons
        private Button btn_change_connection;

        //boolean
        private bool isConnecting, isDisconnecting;
        /// <summary>
        /// Set while the user cancels an attempt. The post-connect check and the status poller read
        /// it to stop their normal work; the check then hands over to a cancel timer or to
        /// RestorePreviousConnection.
        /// </summary>
        private bool isCancelling;

        #region  //GUID2 - Thread process call api status connection

        /// <summary>
        /// Polling timers below are restarted from their handler's finally block. Task timers
        /// dispose themselves and set their field to null when they finish or when their handler
        /// throws.
        /// </summary>
        private Timer threadGetNotification; // get notifications from apis system
        public Timer threadGetStatusConnection; // get status connection to update the current status of the connection
        public Timer threadCancelConnection; // cancel connection to update the status of the connection in system (connected/disconnected)
        private Timer threadPingTest; // Get information response at regions
        /// <summary>
        /// Drives OnTimedEventCheckUpdatedApp, which restarts it after every tick whether or not
        /// the check succeeded.
        /// </summary>
        private Timer threadCheckUpdatedApp;
        private Timer threadPostDisConnect; // Post current connection status to system
        private Timer threadPostConnected; // Post current connection status to system
        private Timer threadAddRulesFirewall; // add rules for app to check can access internet
        private Timer threadRemoveRulesFirewall; // remove rules for app to check can access internet
        private Timer threadShowPopup; // Show popup notification

        public Timer threadCheckStatusAfterConnection; // get ip after connected success

        /// <summary>
        /// Attempt counters for the retry chains. The post handlers increment before posting and
        /// retry while the count is at most Constants.countRetryPostStatusConnection. The
        /// post-connect check compares against Constants.timesRetryGetVpnIp before incrementing.
        /// None of these handlers resets them.
        /// </summary>
        private int
            CurrentRetryPostDisConn,
            CurrentRetryPostConnected,
            CurrentRetryCheckStatusAfterConn; // Times retry to update connection status in the system

        /// <summary>
        /// CurrentResultCheckStatusAfterConn holds the post-connect check's latest IP-detection
        /// result, and a true value ends its polling. The posting flags are cleared when a post
        /// ends, and while either is true the status poller skips its body.
        /// </summary>
        private bool CurrentResultCheckStatusAfterConn,
            IsPostingDisConn,
            IsPostingConnected;

        /// <summary>
        /// Copied onto connectionInfosUsing.ipAddressVpn as the last step when the post-connect
        /// check succeeds.
        /// </summary>
        private string CurrentLocalIP;
        #endregion

        #region
        /// <summary>
        /// Any non-empty value makes the post-connect check reload the room list, even when the
        /// attempt did not go through a room.
        /// </summary>
        private string preConnectedHashString;

        #endregion

        /// <summary>
        /// Shared by all handlers through Utils.writeLog. This file uses level 0 for caught
        /// exceptions and level 1 for informational events.
        /// </summary>
        static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #region Event

        #region Event: Show popup notification

        /// <summary>
        /// One-shot popup task. The title, content and status are bound by the lambda that creates
        /// the timer, because Elapsed only supplies sender and event args. Elapsed fires off the UI
        /// thread, so ShowPopupAlert is marshalled through Invoke when required. The timer is
        /// released on success and on failure, so the next popup needs a fresh timer.
        /// </summary>
        private void OnTimedEventShowPopup(object source, System.Timers.ElapsedEventArgs e, string _title,
            string _content, int forStatus)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        ShowPopupAlert(_title, _content, forStatus, 0);
                    }));
                }
                else
                {
                    ShowPopupAlert(_title, _content, forStatus, 0);
                }

                threadShowPopup.Dispose();
                threadShowPopup = null;
            }
            catch (Exception ex)
            {
                threadShowPopup.Dispose();
                threadShowPopup = null;
                Utils.writeLog(logger, 0, "Error on show popup with: " + ex.Message);
            }
        }

        #endregion

        #region Event: Remove firewall rules

        /// <summary>
        /// Deletes the app's firewall rule by Constants.ruleFirewallName. The shared
        /// FirewallManagement instance is created here if no earlier handler built it; the add
        /// handler does the same lazy creation, so whichever runs first builds it.
        /// </summary>
        private void OnTimedEventRemoveRulesFW(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (LogInInfor.fwManager == null)
                {
                    LogInInfor.fwManager = new FirewallManagement(
                        Constants.GuidFWPolicy2,
                        Constants.GuidRWRule
                    );
                }
                // Remove firewall rules
                LogInInfor.fwManager.DeleteRuleExists(Constants.ruleFirewallName);
                threadRemoveRulesFirewall.Dispose();
                threadRemoveRulesFirewall = null;
            }
            catch (Exception ex)
            {
                threadRemoveRulesFirewall.Dispose();
                threadRemoveRulesFirewall = null;
                Utils.writeLog(logger, 0, "Error on remove rules firewall with: " + ex.Message);
            }
        }

        #endregion

        #region Event: Add rules for firewall

        /// <summary>
        /// Builds an outbound allow rule toward the server of the pending connection and passes it
        /// to CreateNewRule as a name-to-value dictionary. All values come from
        /// connectionInfosTemp, so the handler must run after that object is filled for the
        /// attempt. When it is null, the handler logs and returns.
        /// </summary>
        private void OnTimedEventAddRulesFW(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The keys are the attribute names CreateNewRule reads. Protocol, direction and
                // action values are the Windows firewall COM enums from NetFwTypeLib.
                Dictionary<string, object> ruleAttrs = new Dictionary<string, object>();
                ruleAttrs["RuleName"] = Constants.ruleFirewallName;
                ruleAttrs["RuleDescription"] = Constants.ruleFirewallDescription;

                #region ip: Lấy địa chỉ ip của VPN server để cho phép firewall nhận package

                string ip = "";
                string ipRange = "";
                // UDP is the default. Any protocol string containing "-tcp" in any case switches
                // to tcp: "ovpn-TCP" becomes tcp, while "wg-udp" stays udp.
                string protocol = "udp";

                if (LogInInfor.connectionInfosTemp == null)
                {
                    Utils.writeLog(logger, 0, "Error on add rules firewall with: Dữ liệu chưa được khởi tạo");
                    return;
                }

                if (LogInInfor.connectionInfosTemp.vpnProtocol.ToLower().Contains("-tcp"))
                {
                    protocol = "tcp";
                }

                // Room connections take the server IP and the network from roomObj. Other
                // connections take the IP from serverObj but the network from vpnServerObj, so
                // both objects must be set on that path.
                if (LogInInfor.connectionInfosTemp.connectViaRoom)
                {
                    ip = LogInInfor.connectionInfosTemp.roomObj.ipAddressServer;
                    // Lấy ip range
                    ipRange = BaseUtils.GetLocalRangeByNetworkIp(LogInInfor.connectionInfosTemp.roomObj.vpnNetwork);
                }
                else
                {
                    ip = LogInInfor.connectionInfosTemp.serverObj.ipAddressServer;
                    // Lấy ip range
                    ipRange = BaseUtils.GetLocalRangeByNetworkIp(LogInInfor.connectionInfosTemp.vpnServerObj.network_ip);
                }

                #endregion

                ruleAttrs["RemoteIpAddress"] = ip;
                // The remote address is the VPN server's IP, and the local range is whatever
                // BaseUtils derives from the VPN network address.
                ruleAttrs["LocalIpRanges"] = ipRange;
                // Protocol starts as UDP and is overwritten only when the string chosen above is
                // tcp.
                ruleAttrs["Protocol"] = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                if (protocol.ToLower() == "tcp")
                {
                    ruleAttrs["Protocol"] = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                }

                // An outbound allow rule permits traffic leaving this machine that matches the
                // addresses and protocol above.
                ruleAttrs["Direction"] = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
                ruleAttrs["Action"] = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;

                if (LogInInfor.fwManager == null)
                {
                    LogInInfor.fwManager = new FirewallManagement(Constants.GuidFWPolicy2, Constants.GuidRWRule);
                }

                LogInInfor.fwManager.CreateNewRule(ruleAttrs);
                threadAddRulesFirewall.Dispose();
                threadAddRulesFirewall = null;
            }
            catch (Exception ex)
            {
                threadAddRulesFirewall.Dispose();
                threadAddRulesFirewall = null;
                Utils.writeLog(logger, 0, "Error on add rules firewall with: " + ex.Message);
            }
        }

        #endregion

        #region Event: On check after connection has connected or error
        /// <summary>
        /// Runs one step of the post-connect check, on a timer this handler restarts until an IP is
        /// found or retries run out. If the counter starts at 0 and timesRetryGetVpnIp is 3,
        /// GetIPsWhenConnectedVPN runs at counts 0, 1, 2 and 3, and the next tick takes the final
        /// branch. A successful detection is also acted on only at the following tick. isQuickConn
        /// is bound by the lambda that created the timer.
        /// </summary>
        private void OnTimedEventCheckStatusAfterConn(
            Object source, 
            System.Timers.ElapsedEventArgs e, 
            bool isQuickConn
        )
        {
            try
            {
                #region 1. If connection was cancelled by user

                // Cancellation takes precedence: a 100 ms one-shot cancel timer takes over, and
                // this timer is released without touching the connection state.
                if (isCancelling)
                {
                    Utils.writeLog(logger, 1, "Cancelled connection by user (0CC001)");
                    isConnecting = false;
                    threadCancelConnection = new Timer
                    {
                        Interval = 100, // 100mini seconds
                        AutoReset = false
                    };
                    // The three flags are passed to OnEventProcessCancelConnection as they stand.
                    threadCancelConnection.Elapsed += (ex, ee) => OnEventProcessCancelConnection(ex, ee, true, false, true);
                    threadCancelConnection.Start();

                    threadCheckStatusAfterConnection.Dispose();
                    threadCheckStatusAfterConnection = null;

                    return;
                }

                #endregion

                #region 2. Check ip when connected

                // Each pass records the detection result and restarts the same timer. Passes are
                // therefore spaced by the timer's Interval instead of looping on this thread.
                if (
                    CurrentRetryCheckStatusAfterConn <= Constants.timesRetryGetVpnIp &&
                    CurrentResultCheckStatusAfterConn == false &&
                    isCancelling == false
                )
                {
                    CurrentResultCheckStatusAfterConn = GetIPsWhenConnectedVPN(LogInInfor.connectionInfosTemp);
                    CurrentRetryCheckStatusAfterConn++;
                    threadCheckStatusAfterConnection.Start();
                }

                #endregion

                #region 3. if end times retry but result is false [connect failed] process disconnect or stayed current connection
                else
                {
                    // Final branch, reached once detection succeeded or the counter passed
                    // timesRetryGetVpnIp. The change button stays disabled until the outcome is
                    // applied.
                    btn_change_connection.Enabled = false;

                    // The connection executable named for this attempt is deleted on both
                    // outcomes.
                    if (LogInInfor.connectionInfosTemp.exeConnFileName != null)
                    {
                        BaseUtils.DeleteFile(LogInInfor.connectionInfosTemp.exeConnFileName);
                    }

                    // Chỉ ra trạng thái connection
                    LogInInfor.connVPN.isConnected = CurrentResultCheckStatusAfterConn;

                    // Nếu vẫn false [Không lấy được Ip khi đã connection]
                    // Thực hiện ngắt connection
                    if (CurrentResultCheckStatusAfterConn == false)
                    {
                        if (isCancelling == false)
                        {
                            #region Kiểm tra nếu là chế độ kết nối nhanh thì đẩy sv vừa kết nối xuống danh sách cuối cùng
                            if (isQuickConn)
                            {
                                // Only quick connect passes the server just tried to
                                // PushBottomListServers; a manually chosen server leaves the
                                // candidate list untouched.
                                Utils.PushBottomListServers(
                                    LogInInfor.listServersForConnect,
                                    LogInInfor.connectionInfosTemp.serverObj
                                );
                            }
                            #endregion

                            LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");

                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate
                                {
                                    Utils.Popup(
                                        this,
                                        Utils.lg("msg_conn_failed"),
                                        Utils.lg(""),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error
                                    );
                                }));
                            }
                            else
                            {
                                Utils.Popup(
                                    this,
                                    Utils.lg("msg_conn_failed"),
                                    Utils.lg(""),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                );
                            }
                            // Kiểm tra kết nối có bị tắt hay không
                            bool KillConnRS = false;
                            // The process to kill is chosen by protocol: "wg-udp" in any case uses
                            // Constants.wgImageName, and every other protocol uses
                            // Constants.ovpnImageName.
                            string ImageName = Constants.ovpnImageName;
                            if (LogInInfor.connectionInfosTemp.vpnProtocol.ToLower() == "wg-udp")
                            {
                                ImageName = Constants.wgImageName;
                            }
                            KillConnRS = LogInInfor.connVPN.KillConnByIM(ImageName);

                            // Xóa card adapter nếu Window 7 hoặc Window 8
                            if (LogInInfor.osVersion != "10" && LogInInfor.connectionInfosTemp.vpnProtocol.ToLower() == "wg-udp")
                            {
                                // When osVersion is not "10" and the protocol is wg-udp, the
                                // adapter named Constants.adaptWGvpnName is removed with the
                                // tapctl executable from the app folder. The path is wrapped in
                                // quotes so that spaces in the folder survive the command line.
                                string tapctlFile = "\"" + Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                                LogInInfor.netAdapter.DeleteAdapterByTapctl(tapctlFile, Constants.adaptWGvpnName);
                            }

                            // The global connection object, the temporary info and the
                            // remember-login ini are all set to disconnected, so the status poller
                            // reads the same state.
                            LogInInfor.connVPN.isConnected = false;
                            LogInInfor.connectionInfosTemp.isConnected = false;
                            LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");

                            #region Cập nhật kết nối cuối cùng vào danh sách recent connection

                            ProcessConnectionFailed(LogInInfor.connectionInfosTemp);

                            #endregion

                            // CurrentResultCheckStatusAfterConn is false at this point, so the
                            // view shows disconnected.
                            UpdateStatusConnectionToView(CurrentResultCheckStatusAfterConn, true);
                            isConnecting = false;
                            btn_change_connection.Enabled = true;

                            // Luôn reload lại danh sách room
                            // // When having connected by quick, quick connect
                            // Room -> Update count questions & points
                            // Server -> Change order [Small to big]
                            if(
                                (
                                    LogInInfor.connectionInfosTemp.connectViaRoom &&
                                    LogInInfor.connectionInfosTemp.roomObj != null
                                ) ||
                                preConnectedHashString != ""
                            )
                            {
                                // This check reads connectionInfosTemp. The reload check shared by
                                // both outcomes below reads connectionInfosUsing instead.
                                LoadAllRooms(true, true, true, false, false);
                            }
                        }
                        else
                        {
                            // Reached when isCancelling became true during this tick. The previous
                            // connection is restored instead of showing the failure popup.
                            RestorePreviousConnection(true);
                        }
                    }

                    #region Connect sucessfully

                    else
                    {
                        // Success first clears the stored connection-error data and hides the
                        // warning, then commits the connection.
                        ConnectionErrorIni ini = new ConnectionErrorIni(
                            Utils.currentRealPath,
                            Constants.connErrorFile,
                            Constants.logConnErrorFile,
                            Constants.passwordCrypto
                        );
                        ini.ClearDatas();
                        ShowWarningConnError(false);

                        LogInInfor.connVPN.isConnected = true;
                        LogInInfor.connectionInfosTemp.isConnected = true;

                        // Promotes the temporary info to connectionInfosUsing. Every later line
                        // reads connectionInfosUsing, so this call must come first.
                        Utils.ApplyConnectionInforsTempToUse();
                        SetTextForShowIPLabel(LogInInfor.connectionInfosUsing, true);
                        // Cập nhật trạng thái kết nối cho hiển thị
                        UpdateStatusConnectionToView(CurrentResultCheckStatusAfterConn, true);
                        UpdateConnectionInforsToIni(LogInInfor.connectionInfosUsing);
                        LogInInfor.connectionInfosUsing.ipAddressVpn = CurrentLocalIP;
                    }

                    #endregion

                    // Luôn reload lại danh sách room
                    if (
                        (                        
                            LogInInfor.connectionInfosUsing.connectViaRoom &&
                            LogInInfor.connectionInfosUsing.roomObj != null
                        ) || 
                        preConnectedHashString != ""
                    )
                    {
                        LoadAllRooms(true, true, true, false, false);
                    }

                    // Both outcomes end here: the connecting flag is cleared, the button is
                    // re-enabled and the timer is released, so a new attempt has to create a new
                    // check timer.
                    isConnecting = false;
                    btn_change_connection.Enabled = true;

                    #region Dispose thead

                    threadCheckStatusAfterConnection.Dispose();
                    threadCheckStatusAfterConnection = null;

                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A throw anywhere above ends the check, and only the timer is released here.
                Utils.writeLog(logger, 0, "Error on while checking the current status connection with: " + ex.Message);
                threadCheckStatusAfterConnection.Dispose();
                threadCheckStatusAfterConnection = null;
            }
        }
        #endregion

        #region Event: Send disconnect status to apis

        /// <summary>
        /// Reports a disconnect to the API, retrying through this one-shot timer. The counter is
        /// incremented before each post: with a start of 0 and countRetryPostStatusConnection at 3,
        /// failed posts at counts 1 to 3 restart the timer, and a fourth failure stops.
        /// IsPostingDisConn is cleared on every ending path except the early return when no
        /// connection info is in use.
        /// </summary>
        private void OnTimedEventPostDisconnect(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Không có object connectionInfos
                if (LogInInfor.connectionInfosUsing == null)
                {
                    // remove from memory
                    threadPostDisConnect.Dispose();
                    threadPostDisConnect = null;
                    return;
                }

                CurrentRetryPostDisConn++;

                var r = APIConnectionBase.PostDisconnectedStatus(
                    LogInInfor.connectionInfosUsing
                    );



                if (r == false)
                {
                    if (CurrentRetryPostDisConn <= Constants.countRetryPostStatusConnection)
                    {
                        threadPostDisConnect.Start();
                    }
                    else
                    {
                        IsPostingDisConn = false;
                        // remove from memory
                        threadPostDisConnect.Dispose();
                        threadPostDisConnect = null;
                    }
                }
                else
                {
                    IsPostingDisConn = false;
                    // remove from memory
                    threadPostDisConnect.Dispose();
                    threadPostDisConnect = null;
                }
            }
            catch (Exception ex)
            {
                IsPostingDisConn = false;
                // remove from memory
                threadPostDisConnect.Dispose();
                threadPostDisConnect = null;
                Utils.writeLog(logger, 0, "Error on post status disconnection with: " + ex.Message);
                
            }
        }
        #endregion

        #region Event: Send status to apis
        /// <summary>
        /// Reports a connected state to the API with the same increment-then-compare retry as the
        /// disconnect post. On success it records the region in the recent-connections list and its
        /// ini. If connVPN reports not connected, it starts the disconnect timer instead, and this
        /// timer is neither restarted nor released on that path.
        /// </summary>
        private void OnTimedEventPostConnected(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Không có object connectionInfos
                if (LogInInfor.connectionInfosUsing == null)
                {
                    // remove from memory
                    threadPostConnected.Dispose();
                    threadPostConnected = null;
                    return;
                }

                // Nếu kết nối chỉ ra kết nối lỗi

                if (LogInInfor.connVPN.isConnected == false)
                {
                    // Hands over to the disconnect post, so threadPostDisConnect must already
                    // exist for Start to succeed.
                    threadPostDisConnect.Start();
                }
                else
                {
                    #region Kiểm tra trạng thái kết nối thì post status connection

                    CurrentRetryPostConnected++;

                    // message carries the API's error text. It is logged only when the retries end
                    // without success and the text is non-empty.
                    bool r = APIConnectionBase.PostConnectedStatus(LogInInfor.connectionInfosUsing, out string message);

                    // Thử lại 3 lần
                    if (r == false && CurrentRetryPostConnected <= Constants.countRetryPostStatusConnection)
                    {
                        threadPostConnected.Start();
                    }
                    else
                    {
                        if (r)
                        {
                            #region Update connection to list recent connection and reload it, update to ini

                            // Update on memory
                            if (LogInInfor.connectionInfosUsing.serverObj != null)
                            {
                                // An entry is recorded only when serverObj is set, stamped with
                                // the local clock to the millisecond.
                                RecentConnEntity recentItem = new RecentConnEntity()
                                {
                                    userEmail = LogInInfor.userLogin.userEmail,
                                    regionCode = LogInInfor.connectionInfosUsing.serverObj.regionCode,
                                    regionName = LogInInfor.connectionInfosUsing.serverObj.regionName,
                                    createdAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff")
                                };

                                // The list returned by UpdateNewConnectionToList replaces the
                                // in-memory list before ReloadRecentConns reads it.
                                LogInInfor.listRecentConns = Models.UpdateNewConnectionToList(
                                    recentItem,
                                    LogInInfor.listRecentConns
                                );

                                // Reload list
                                ReloadRecentConns();

                                #region Update into ini

                                if (LogInInfor.recentIni == null)
                                {
                                    LogInInfor.recentIni = new RecentConnectionsIni(
                                        Utils.currentRealPath + "\\" + Constants.recentConnectionsFile,
                                        Constants.passwordCrypto
                                    );
                                }

                                LogInInfor.recentIni.UpdateRecentConn(recentItem);

                                #endregion
                            }

                            #endregion
                        }
                        else
                        {
                            if (message != string.Empty)
                            {
                                Utils.writeLog(logger, 0, "Error on while updating the connected data with: " + message);
                            }
                        }

                        // Reached after success or after the last failed retry. Clearing the flag
                        // lets the status poller resume its checks.
                        IsPostingConnected = false;
                        // remove from memory
                        threadPostConnected.Dispose();
                        threadPostConnected = null;
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                IsPostingConnected = false;
                // remove from memory
                threadPostConnected.Dispose();
                threadPostConnected = null;
                Utils.writeLog(logger, 0, "Error on post status connected with: " + ex.Message);
            }
        }
        #endregion

        #region Event: Check updated app by version
        /// <summary>
        /// Checks for a new version only for an authenticated user with the internet reachable at
        /// Constants.addressCheckInternet. The settings label is refreshed right after
        /// CheckNewVersion. The timer restarts in finally, so a throwing check only skips one tick.
        /// </summary>
        private void OnTimedEventCheckUpdatedApp(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (Utils.UserSuccessfullyAuthenticated)
                {
                    if (BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
                    {
                        Utils.CheckNewVersion();
                        panelSettGeneral.SettingsUpdateLabel();
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error on event: check app updated with: " + ex.Message);
            }
            finally
            {
                threadCheckUpdatedApp.Start();
            }
        }
        #endregion

        #region Event: Get notifications from api
        /// <summary>
        /// Fetches notifications and highlights the notification icon when the resulting list is
        /// non-empty. Nothing here switches the icon back when the list is empty. The timer
        /// restarts in finally like the other pollers.
        /// </summary>
        private void OnTimedEventGetNotifications(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Utils.GetNotifications();
                // Nếu có thông báo mới
                if (LogInInfor.listNotifications != null && LogInInfor.listNotifications.Count > 0)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            lbl_notifications.Image = Resources.notification_y;
                        }));
                    }
                    else
                    {
                        lbl_notifications.Image = Resources.notification_y;
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error on event: get notification with: " + ex.Message);
            }
            finally
            {
                threadGetNotification.Start();
            }
        }
        #endregion

        #region Event: Get status connection
        /// <summary>
        /// Status poller. While the user is authenticated, the internet is reachable and no post is
        /// pending, it checks whether a connection believed up is still alive and reacts only to
        /// transitions. Liveness is probed only when connVPN is or was connected and no connect,
        /// disconnect or cancel is underway; otherwise the current isConnected value is kept. A
        /// change against GetPreStatusConn updates the stored pre-status, the ini flag and the
        /// labels, and can show a popup.
        /// </summary>
        public void OnTimedEventGetStatusConnection(object sender, System.Timers.ElapsedEventArgs e)
        {
           
            try
            {
                if (
                    Utils.UserSuccessfullyAuthenticated && 
                    BaseUtils.IsInternetAvailable(Constants.addressCheckInternet) &&
                    IsPostingConnected == false &&
                    IsPostingDisConn == false)
                {
                    // Trường hợp hiện tại đã connect thành công hoặc đang connect nhưng chưa có ip của vpn

                    bool currentStatusConn = LogInInfor.connVPN.isConnected;

                    #region Kiểm tra kết nối đang connect hay đã connect và các thread xử lý conn, ngắt conn

                    if (LogInInfor.connVPN != null &&
                        (LogInInfor.connVPN.isConnected ||
                        LogInInfor.connVPN.GetPreStatusConn())
                        &&
                        (isConnecting == false && isDisconnecting == false) &&
                        isCancelling == false
                        )
                    {
                        // Thực hiện kiểm tra trạng thái connect

                        string tapWindowDesp = Constants.tapWindowDescription;

                        // wg-udp connections are checked against Constants.wgWindowDespUsed and
                        // all others against Constants.tapWindowDescription. This comparison is
                        // case-sensitive, unlike the lowercased protocol checks in the
                        // post-connect handler.
                        if (LogInInfor.connectionInfosUsing.vpnProtocol != null && LogInInfor.connectionInfosUsing.vpnProtocol == "wg-udp")
                        {
                            tapWindowDesp = Constants.wgWindowDespUsed;
                        }

                        // Check exist adapter 
                        if (LogInInfor.netAdapter.CheckExistsAdapter(tapWindowDesp) == false)
                        {
                            // A missing adapter counts as down without probing for an IP.
                            currentStatusConn = false;
                        }
                        else
                        {
                            // Exist adapter
                            int iRetry = 0;
                            // Probes for the VPN IP up to timesRetryGetVpnIpForUpdate + 1 times,
                            // sleeping 500 ms before each probe on the timer thread. With a value
                            // of 4, a dead tunnel holds this tick for about 2.5 s before it
                            // reports down.
                            do
                            {
                                Thread.
                                Sleep(500); // Wait sm

                                currentStatusConn = GetIPsWhenConnectedVPN(LogInInfor.connectionInfosUsing);
                                iRetry++;
                            } while (
                            iRetry <= Constants.timesRetryGetVpnIpForUpdate &&
                            currentStatusConn == false
                          );

                            if (iRetry == Constants.timesRetryGetVpnIpForUpdate && currentStatusConn == false)
                            {
                                Utils.writeLog(logger, 1, "Not detect ip...");
                                currentStatusConn = false;
                            }
                        }
                    }
                    #endregion

                    bool isCancel = false;

                    // The probed result is stored even when it is unchanged; only the comparison
                    // below decides whether anything else reacts.
                    LogInInfor.connVPN.isConnected = currentStatusConn;

                    if (isCancel == false)
                    {
                        // Transition example: the pre-status is true, the adapter is gone and
                        // currentStatusConn is false. IS_CONNECTED is then written as 0, the view
                        // switches to disconnected and, if enabled, a popup says disconnected.
                        // Equal values do nothing more this tick.
                        if (currentStatusConn != LogInInfor.connVPN.GetPreStatusConn())
                        {
                            // Assign new status
                            LogInInfor.connVPN.SetPreStatusConn(currentStatusConn);

                            #region Kiểm tra trường hợp hasAutoDisconnected -> true . By event handler close conn

                            {
                                // The remember-login ini is created here if no earlier step built
                                // it.
                                if (LogInInfor.rememberLoginIni == null)
                                {
                                    LogInInfor.rememberLoginIni = new RememberUserIni(
                                        Utils.currentRealPath + "\\" + Constants.userRememberLoginFile,
                                        Constants.passwordCrypto
                                    );
                                }

                                int isConnected = (LogInInfor.connVPN.isConnected ? 1 : 0);
                                LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", isConnected.ToString());

                                SetTextForShowIPLabel(LogInInfor.connectionInfosUsing, true);
                                UpdateStatusConnectionToView(currentStatusConn, true);
                            }
                            #endregion

                            #region Show popup notification
                            // A popup is shown only when ShowVpnNotification is exactly 1. It goes
                            // through a 100 ms one-shot timer rather than this thread, with its
                            // texts resolved now through Utils.lg.
                            if(LogInInfor.userSetting != null && LogInInfor.userSetting.ShowVpnNotification == 1)
                            {                                
                                string status = 
                                    currentStatusConn ? 
                                    Utils.lg("status_connection_connected") :
                                    Utils.lg("status_connection_disconnected")
                                ;

                                string titleAlert = Utils.lg("pop_title_conn_vpn");

                                threadShowPopup = new Timer
                                {
                                    Interval = 100, // 100mini seconds
                                    AutoReset = false
                                };
                                // Title and content are captured when the timer is created. The
                                // final 1 is passed as forStatus.
                                threadShowPopup.Elapsed += (thisSender, thisEvent)
                                    => OnTimedEventShowPopup(
                                        thisSender,
                                        thisEvent,
                                        titleAlert,
                                        Utils.lg("pop_content_conn_vpn") + ": " + status + "!",
                                        1
                                    );
                                threadShowPopup.Start();
                            }
                            #endregion // End process: Show popup alert
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error on event: get status-connection with: " + ex.Message);
            }
            finally
            {
                // Restarting in finally keeps polling going after a skipped or failed tick.
                threadGetStatusConnection.Start();
            }
        }
        #endregion

        #region Event: Ping test
        /// <summary>
        /// Refreshes round-trip times for the connect list and saves the list to the servers ini
        /// under the user's email, so userLogin must be set once the user is authenticated. The
        /// timer restarts in finally like the other pollers.
        /// </summary>
        private void OnTimedEventPingTest(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (
                    Utils.UserSuccessfullyAuthenticated && BaseUtils.IsInternetAvailable(Constants.addressCheckInternet)
                )
                {
                    // The returned list replaces LogInInfor.listServersForConnect, which the
                    // post-connect check also reorders in quick-connect mode.
                    LogInInfor.listServersForConnect = Utils.UpdateTimeRoundTripOnListServersByRegion(
                        LogInInfor.listServersForConnect
                    );

                    if (LogInInfor.serverIni == null)
                    {
                        LogInInfor.serverIni = new ServersIni(
                            Utils.currentRealPath + "\\" + Constants.serverFile,
                            Constants.passwordCrypto
                        );
                    }

                    LogInInfor.serverIni.UpdateContentIni(
                        LogInInfor.listServersForConnect,
                        LogInInfor.userLogin.userEmail
                    );
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error on event: ping test with: " + ex.Message);
            }
            finally
            {
                threadPingTest.Start();
            }
        }
        #endregion

        #endregion


    }

}
