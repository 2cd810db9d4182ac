/*
 * Runs the timer-driven background checks of a signed-in session and switches the form between its
 * before-login, login, two-factor and dashboard views. The status-user handler posts the user's
 * and the current connection's details to the server, then acts on the returned codes: it forces a
 * logout, disconnects with a localized message, applies a room rename, or reloads server, region
 * and recent-connection data. The room-list handler rebuilds LogInInfor.listRooms from the server,
 * the complete-data handler retries the dashboard data load once the internet returns, and the
 * logout handler ends the VPN connection and releases session state. Shared state lives in the
 * static LogInInfor and in the form flags isConnecting, isDisconnecting, isCancelling,
 * IsPostingConnected and IsPostingDisConn. The handlers run on timer threads, so UI work is passed
 * to the form's thread with Invoke where InvokeRequired is true.
 */
using System.Data;
using System;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using QuavoVia.Properties;
using Newtonsoft.Json.Linq;
using QuavoVia.UserControls;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Newtonsoft.Json;
using NLog;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms;
using System.Windows;
using GMap.NET;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using QuavoVia.EntityModels;
using System.Net.Http;
using Tulpep.NotificationWindow;
using Point = System.Drawing.Point;
using MessageBox = System.Windows.MessageBox;
using System.Drawing.Drawing2D;
using Newtonsoft.Json.Converters;
using System.Security.Policy;
using GMap.NET.WindowsForms.ToolTips;
using QuavoVia.Core;
using System.Timers;
using System.Threading;
using TabControl = System.Windows.Controls.TabControl;
using System.Runtime;

namespace QuavoVia
{
    public partial class FrmMain : Form
    {
        //-------------start for event by timer------------
        // a thread for refresh status user
        private void OnTimedEventCheckStatusUser(Object sender, ElapsedEventArgs e)
        {
            // Every exit from this handler, including early returns and exceptions, reaches the
            // finally block, which starts threadRefreshStatusUser again to schedule the next
            // status check.
            try
            {
                // With no authenticated user nothing is checked, and the timer is started so
                // polling continues until a login succeeds.
                if (!Utils.UserSuccessfullyAuthenticated)
                {
                    threadRefreshStatusUser.Start();
                    return;
                }
                //check internet connection
                if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet)) //internet is not connected
                {
                    // The internet probe is repeated once after waiting
                    // Constants.timeForWaitingCheckAgainInternet, so a single failed probe does
                    // not tear down the VPN connection.
                    System.Threading.Thread.Sleep(Constants.timeForWaitingCheckAgainInternet);
                    if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet)) //internet is not connected
                    {
                        // isInterruptInternet records the outage; a later check that finds the
                        // internet back reads it to restore the previous session.
                        LogInInfor.isInterruptInternet = true;
                        if(LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected)
                        {
                            // A live VPN connection is disconnected while the internet stays
                            // unreachable after the second probe.
                            ProcessDisconnect(false, true, false, false); //disconnect current connection
                        }
                        threadRefreshStatusUser.Start();
                        return;
                    }
                }
                // The flag is cleared before ProcessConnPreviousSession(true) runs, so the
                // previous session is restored once per outage rather than on every later tick.
                if (LogInInfor.isInterruptInternet)
                {
                    LogInInfor.isInterruptInternet = false;
                    ProcessConnPreviousSession(true);
                }

                // The whole server check is skipped while a connect or disconnect post is in
                // flight, so the reported state never comes from a half-finished change.
                if (!IsPostingDisConn && !IsPostingConnected)
                {
                    //current connection is interrupt (purpose: to check current connection interupt)
                    if (LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected && !isConnecting && !isDisconnecting && !isCancelling)
                    {
                        // The worker process ID comes from the PROCESSCONN section of the
                        // remember-login INI; a missing, empty or non-numeric value leaves procID
                        // at 0, which skips the process test and falls through to the adapter
                        // test.
                        int procID = 0;
                        string procCmdIDValue = LogInInfor.rememberLoginIni.GetIniByKey("PROCESSCONN", "PROCESS_ID");
                        if (procCmdIDValue != null && procCmdIDValue != "" && procCmdIDValue != string.Empty)
                        {
                            int.TryParse(procCmdIDValue, out procID);
                        }
                        // A stored ID whose process no longer exists means the OpenVPN or
                        // WireGuard worker has ended; the connection is marked disconnected and
                        // EstablishNewConnection starts a new one.
                        if (procID > 0 && !LogInInfor.connVPN.CheckExistsProcessById(procID))
                        {
                            //disconnected by the OpenVpn or WireGuard working process
                            LogInInfor.connectionInfosUsing.isConnected = false;
                            // The temp connection info is updated from connectionInfosUsing after
                            // isConnected is set false, before the reconnect is requested.
                            Utils.ApplyConnectionInforsToTemp();

                            //connenect again
                            EstablishNewConnection(false, true);
                        }
                        else
                        {
                            //check exists adapter
                            string desp = Constants.tapWindowDescription;
                            // The adapter description searched for depends on the protocol: the
                            // TAP description by default, the WireGuard description when
                            // vpnProtocol is exactly "wg-udp".
                            if (LogInInfor.connectionInfosUsing.vpnProtocol != null && LogInInfor.connectionInfosUsing.vpnProtocol == "wg-udp")
                            {
                                desp = Constants.wgWindowDespUsed;
                            }
                            bool isExistAdapTap = LogInInfor.netAdapter.CheckExistsAdapter(desp);
                            // The worker process is alive or unknown but the adapter is gone, so
                            // the connection is treated as removed by hand and disconnected.
                            if (!isExistAdapTap)
                            {
                                //disconnected manual
                                ProcessDisconnect(false, true, false, true);
                            }
                        }
                    }

                    //start to check status user with the server
                    //build room info
                    RoomEntity roomObj = new RoomEntity();

                    //declare entity to post data
                    TempEntity temp = new TempEntity
                    {
                        userEmail = LogInInfor.userLogin.userEmail
                    };
                    // isCheckRoom and isOnline stay 0 unless a live connection exists and no
                    // connect, disconnect or cancel is running.
                    temp.isCheckRoom = 0;

                    // Both are set only for room connections; roomNameReload is spliced into the
                    // disconnect messages below, so for a plain server connection those messages
                    // carry an empty name.
                    bool isRequiredReLoadDetailRoom = false;
                    string roomNameReload = string.Empty;

                    temp.isOnline = 0;
                    temp.macAddressDevice = LogInInfor.macAddressDevice;
                    temp.userPassword = LogInInfor.userLogin.userPassoword;
                    temp.appType = Constants.appType.ToUpper();
                    // The same idle-connection test as above, so isOnline is always 1 inside this
                    // branch.
                    if (LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected && !isConnecting && !isDisconnecting && !isCancelling)
                    {
                        //connection via Normal
                        temp.isOnline = LogInInfor.connVPN.isConnected ? 1 : 0;
                        temp.clientId = LogInInfor.connectionInfosUsing.clientId;
                        // Room data is sent only when the connection was made through a room and
                        // has a clientId.
                        if (LogInInfor.connectionInfosUsing.connectViaRoom && LogInInfor.connectionInfosUsing.roomObj != null && LogInInfor.connectionInfosUsing.clientId != null)
                        {
                            //connection via Room
                            roomObj = Models.GetRoomByHashString(LogInInfor.connectionInfosUsing.roomObj.hashString, LogInInfor.listRooms);
                            // The password comes from the room found by hash in
                            // LogInInfor.listRooms, not from connectionInfosUsing.roomObj; when
                            // that room is not found or needs no password, flag 0 and an empty
                            // password are sent.
                            if (roomObj != null && roomObj.isRequiredPassword == 1)
                            {
                                temp.isRequiredPassword = roomObj.isRequiredPassword;
                                temp.roomPassword = roomObj.roomPassword;
                            }
                            else
                            {
                                temp.isRequiredPassword = 0;
                                temp.roomPassword = "";
                            }
                            isRequiredReLoadDetailRoom = true;
                            temp.isCheckRoom = 1;
                            // The hash sent here is compared later with the current room's hash to
                            // decide whether a rename applies to the live connection.
                            temp.hashString = LogInInfor.connectionInfosUsing.roomObj.hashString;
                            temp.roomName = LogInInfor.connectionInfosUsing.roomObj.roomName;
                            roomNameReload = LogInInfor.connectionInfosUsing.roomObj.roomName;
                        }
                    }


                    // PostData returns a dictionary: an "error_content" key marks a failed request
                    // and "jsonResponseString" holds the body; a failure, a missing body or an
                    // "error_server" key each end this check and start the timer.
                    Dictionary<string, string> dataPost = APIConnectionBase.PostData(null, null, temp, null, Constants.checkStatusUserLink, false, "");
                    if (dataPost.ContainsKey("error_content"))
                    {
                        threadRefreshStatusUser.Start();
                        return;
                    }

                    if (!dataPost.ContainsKey("jsonResponseString"))
                    {
                        threadRefreshStatusUser.Start();
                        return;
                    }

                    string jsonRes = dataPost["jsonResponseString"];
                    // JObject.Parse throws on a body that is not valid JSON; the catch logs it and
                    // finally starts the timer again.
                    JObject json = JObject.Parse(jsonRes);
                    if (json.ContainsKey("error_server"))
                    {
                        threadRefreshStatusUser.Start();
                        return;
                    }

                    // status_user codes 1 to 5 select a forced-logout reason: plan changed,
                    // account deleted, account locked, plan expired, password changed; 0, a
                    // missing key or any other value means no logout. For example, 3 picks the
                    // locked message, shows it and logs the user out.
                    int isRequiredLogout = json.ContainsKey("status_user") ? (int)json["status_user"] : 0;
                    string msgRequiredLogout = string.Empty;
                    if (isRequiredLogout == 1)
                    {
                        msgRequiredLogout = Utils.lg("msg_required_logout_by_change_plan");
                    }
                    else if (isRequiredLogout == 2)
                    {
                        msgRequiredLogout = Utils.lg("msg_required_logout_by_deleted");
                    }
                    else if (isRequiredLogout == 3)
                    {
                        msgRequiredLogout = Utils.lg("msg_required_logout_by_locked");
                    }
                    else if (isRequiredLogout == 4)
                    {
                        msgRequiredLogout = Utils.lg("msg_required_logout_by_expired_plan");
                    }
                    else if (isRequiredLogout == 5)
                    {
                        msgRequiredLogout = Utils.lg("msg_required_logout_by_changed_password");
                    }

                    if (msgRequiredLogout != string.Empty)
                    {
                        // Invoke runs the popup on the UI thread and returns only after the popup
                        // call has finished, so LoggedOut runs after the message has been handled.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                Utils.Popup(this, msgRequiredLogout, Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }));
                        }
                        else
                        {
                            Utils.Popup(this, msgRequiredLogout, Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // After a forced logout the disconnect and rename checks are skipped, but
                        // the reload-data check below still runs on the same response.
                        LoggedOut();
                    }
                    else
                    {
                        // required_disconnect selects a message: 1 room deleted, 8 room left, 2
                        // device removed, 3 server changed, 5 manager not valid, 6 server
                        // disconnected or withdrawn, 7 device moved, 9 chosen server closed. Any
                        // other value leaves the message empty, and no disconnect happens.
                        int isRequiredDisconnect = json.ContainsKey("required_disconnect") ? (int)json["required_disconnect"] : 0;
                        string msgRequiredDisconnect = string.Empty;
                        if (isRequiredDisconnect == 1)
                        {
                            string subMsg1 = Utils.lg("msg_required_disconn_by_delete_room1");
                            string msgAppend = Utils.lg("msg_required_disconn_append");
                            // For a room named "Team", code 1 gives "Team " + subMsg1 + "."
                            // followed by a new line and the common appended text.
                            msgRequiredDisconnect = roomNameReload + " " + subMsg1 + "." + "\n" + msgAppend;
                        }
                        else if (isRequiredDisconnect == 8)
                        {
                            //left room
                            string subMsg1 = Utils.lg("msg_required_disconn_by_leave_room1");
                            string msgAppend = Utils.lg("msg_required_disconn_append");
                            // Code 8 puts the room name in parentheses after the text, for example
                            // subMsg1 + " (Team) ." and the appended line.
                            msgRequiredDisconnect = subMsg1 + " (" + roomNameReload + ") ." + "\n" + msgAppend;
                        }
                        else if (isRequiredDisconnect == 2)
                        {
                            //disconnect by session of themeself
                            string subMsg1 = Utils.lg("msg_required_device_removed_by");
                            string msgAppend = Utils.lg("msg_required_disconn_append");
                            // Code 2 wraps the room name in angle brackets, for example subMsg1 +
                            // " <Team>.".
                            msgRequiredDisconnect = subMsg1 + " <" + roomNameReload + ">." + "\n" + msgAppend;
                        }
                        else if (isRequiredDisconnect == 3) //changeserver
                        {
                            string subMsg1 = Utils.lg("msg_required_disconn_by_changeserver_room1");
                            string msgAppend = Utils.lg("msg_required_disconn_append");
                            // Code 3 uses the same layout as code 1, room name first.
                            msgRequiredDisconnect = roomNameReload + " " + subMsg1 + ".\n" + msgAppend;
                        }
                        else if (isRequiredDisconnect == 5)
                        {
                            //disconnect reload room because manager not valid in the room
                            string subMsg1 = Utils.lg("msg_manager_notvalid") + " (" + LogInInfor.connectionInfosUsing.roomObj.roomName + ")";
                            string msgAppend = Utils.lg("msg_required_disconn_append");
                            // Code 5 reads the room name from connectionInfosUsing.roomObj
                            // directly instead of roomNameReload.
                            msgRequiredDisconnect = subMsg1 + ".\n" + msgAppend;
                        }
                        else if (isRequiredDisconnect == 6)
                        {
                            //disconnected by the VPN Server disconnected or withdrawal
                            msgRequiredDisconnect = Utils.lg("msg_required_disconn_by_other");
                        }
                        else if (isRequiredDisconnect == 7)
                        {
                            //disconnect by moved this device to other room
                            msgRequiredDisconnect = Utils.lg("msg_required_device_removed_by") + ": " + roomNameReload;
                        }
                        else if (isRequiredDisconnect == 9)
                        {
                            //disconnect by select new server which have offline closed.
                            var msgServerClosed = Utils.lg("msg_required_disconn_vpn_server_invalid");
                            string msgAppend = Utils.lg("msg_required_disconn_append");
                            // Code 9 carries no room name, only the closed-server text and the
                            // appended line.
                            msgRequiredDisconnect = msgServerClosed + ".\n" + msgAppend;
                        }

                        // A disconnect message is acted on only while a connection is live and
                        // idle; otherwise control passes to the rename check.
                        if (LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected && !isConnecting && !isDisconnecting && !isCancelling && msgRequiredDisconnect != string.Empty)
                        {
                            // requireRemoveClient is reset on every forced disconnect and set to 1
                            // only for code 7, the device-moved case, before ProcessDisconnect
                            // runs.
                            LogInInfor.connectionInfosUsing.requireRemoveClient = 0;
                            if (isRequiredDisconnect == 7)
                            {
                                LogInInfor.connectionInfosUsing.requireRemoveClient = 1;
                            }
                            //disconnect
                            ProcessDisconnect(false, true, false, true);

                            //reload list rooms
                            if (isRequiredReLoadDetailRoom)
                            {
                                // For room connections the room data is fetched from the server
                                // and the dashboard, list and detail views are reloaded before the
                                // popup, and the devices panel is refreshed when it exists.
                                LoadAllRooms(true, true, true, true);
                                if (panelDevicesOnRoom != null)
                                {
                                    panelDevicesOnRoom.RefreshListDevices();
                                }
                            }                            

                            // As with the logout popup, the message is shown on the UI thread
                            // through Invoke when called from the timer thread.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    Utils.Popup(this, msgRequiredDisconnect, Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }));
                            }
                            else
                            {
                                Utils.Popup(this, msgRequiredDisconnect, Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            // changed_name 1 reports a room rename; new_name falls back to the
                            // current room's name when the key is absent.
                            int isRequiredChangeName = json.ContainsKey("changed_name") ? (int)json["changed_name"] : 0;
                            if (isRequiredChangeName == 1)
                            {
                                //display alert message change name
                                string newName = json.ContainsKey("new_name") ? (string)json["new_name"] : LogInInfor.connectionInfosUsing.roomObj.roomName;
                                // The live connection's room name is updated only when that
                                // connection was made through the room whose hash was sent in this
                                // request.
                                if (
                                    LogInInfor.connVPN.isConnected && 
                                    LogInInfor.connectionInfosUsing.connectViaRoom && 
                                    LogInInfor.connectionInfosUsing.roomObj != null &&
                                    LogInInfor.connectionInfosUsing.roomObj.hashString == temp.hashString
                                    )
                                {
                                    LogInInfor.connectionInfosUsing.roomObj.roomName = newName;
                                    ChangeLangStatusConn();
                                }

                                //reload list of rooms
                                LoadAllRooms(false, true, true, true);

                                //check view and change name
                                panelDetailRoom.ChangedRoomName(roomObj.hashString, newName);
                                // Each room panel receives the hash and new name so it can update
                                // a view that shows that room.
                                panelJoinRoom.ChangedRoomName(roomObj.hashString, newName);
                                panelDevicesOnRoom.ChangedRoomName(roomObj.hashString, newName);
                            }
                        }
                        // The form is enabled again after any disconnect or rename handling in
                        // this branch.
                        this.Enabled = true;
                    }

                    //required reload data
                    int isRequiredReloadData = json.ContainsKey("required_reload_data") ? (int)json["required_reload_data"] : 0;
                    // required_reload_data 1 reloads server data from this same response, then the
                    // recent connections for the user's email resolved against
                    // LogInInfor.listRegions, then the region, recent-connection and own-server
                    // views in that order.
                    if (isRequiredReloadData == 1)
                    {
                        //reload server data
                        APIConnection.ReloadServersData(json);

                        //create new content
                        if (LogInInfor.recentIni == null)
                        {
                            // The recent-connections INI is opened lazily from the application
                            // path and is reused by later reloads.
                            LogInInfor.recentIni = new RecentConnectionsIni(Utils.currentRealPath + "\\" + Constants.recentConnectionsFile, Constants.passwordCrypto);
                        }
                        LogInInfor.listRecentConns = LogInInfor.recentIni.LoadAllContentByEmail(LogInInfor.userLogin.userEmail, LogInInfor.listRegions);

                        //reload regions
                        ReloadRegions();

                        //reload recent connections
                        ReloadRecentConns();

                        //reload my server
                        ReloadMyServers();
                    }
                }
            }
            catch (Exception e2)
            {
                // Errors are only logged; the finally block still schedules the next check.
                Utils.writeLog(logger, 0, "Error on event: check status user with: " + e2.Message);
            }
            finally
            {
                // Placed in finally so the status check keeps running after an exception as well
                // as after normal completion.
                threadRefreshStatusUser.Start();
            }
        }

        // a thread for refresh list of rooms
        private void OnTimedEventRefreshListRoom(Object sender, ElapsedEventArgs e)
        {
            // Every exit passes through finally, which starts threadRefreshListRoom again.
            try
            {
                // Without an authenticated user or internet access the refresh is skipped for this
                // tick.
                if (!Utils.UserSuccessfullyAuthenticated)
                {
                    return;
                }
                //check internet connection
                if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet)) //internet is not connected
                {
                    return;
                }

                // While any room operation is executing, the refresh is skipped so
                // LogInInfor.listRooms is not replaced during that operation.
                if (LogInInfor.listExecutingRooms != null && LogInInfor.listExecutingRooms.Count > 0)
                {
                    return;
                }

                //declare entity to post data
                TempEntity temp = new TempEntity
                {
                    userEmail = LogInInfor.userLogin.userEmail
                };

                // Only the user's email is sent; a failed request, a missing body or an
                // "error_server" key end this tick without touching the room list.
                Dictionary<string, string> dataPost = APIConnectionBase.PostData(null, null, temp, null, Constants.checkRefreshListRoomsLink, true, "");
                if (dataPost.ContainsKey("error_content"))
                {
                    return;
                }

                if (!dataPost.ContainsKey("jsonResponseString"))
                {
                    return;
                }

                string jsonRes = dataPost["jsonResponseString"];
                JObject json = JObject.Parse(jsonRes);
                if (json.ContainsKey("error_server"))
                {
                    return;
                }
                // Checked again after the request because a room operation may have started while
                // the request was in flight.
                if(LogInInfor.listExecutingRooms != null && LogInInfor.listExecutingRooms.Count > 0) {
                    return;
                }
                if (json.ContainsKey("listRooms"))
                {
                    // The list is replaced as a whole; if any field conversion below throws,
                    // listRooms is left as this empty list and the error is logged.
                    LogInInfor.listRooms = new List<RoomEntity>();
                    JArray jsonRes2 = (JArray)json["listRooms"];
                    // Each JSON room maps to a RoomEntity; the int fields need numeric values in
                    // the response, while the string fields accept null.
                    var roomListFromApi = jsonRes2
                    .Select(p => new RoomEntity
                    {
                        hashString = (string)p["hash_string"],
                        roomName = (string)p["room_name"],
                        roomPassword = (string)p["room_password"],
                        list_user_ids = (string)p["list_user_ids"],
                        hidden_ip_address = (int)p["hidden_ip_address"],
                        static_ip_address = (int)p["static_ip_address"],
                        managerUserEmail = (string)p["manager_user_email"],
                        vpnserverCode = (string)p["vpnserver_code"],
                        serverCode = (string)p["server_code"],
                        regionCode = (string)p["region_code"],
                        regionName = (string)p["region_name"],
                        ipAddressServer = (string)p["ip_address_server"],
                        vpnNetwork = (string)p["network_vpn"],
                        vpnProtocol = (string)p["protocol"],
                        isRequiredPassword = (int)p["is_required_password"],
                        waiting_created = (int)p["waiting_created"],
                        is_pending_vpn = (int)p["is_pending_vpn"],
                        created_lan_status = (int)p["created_lan_status"]
                    }).ToList<RoomEntity>();

                    LogInInfor.listRooms = roomListFromApi;
                    // Reloads the room list and dashboard views from the new list without another
                    // server fetch and without touching the detail view.
                    LoadAllRooms(false, true, true, false);
                }
            }
            catch (Exception e3)
            {
                Utils.writeLog(logger, 0, "Error on event: refresh list of rooms with: " + e3.Message);
            }
            finally
            {
                threadRefreshListRoom.Start();
            }
        }

        // complete load datas
        private void OnTimedEventCompleteLoggedinDatas(Object sender, ElapsedEventArgs e)
        {
            // This one-shot timer is created by SettingsDashBoard when the first data load fails
            // while the internet is down.
            try
            {
                // Returning here without starting the timer ends the retries, since nothing is
                // left to complete.
                if (!Utils.UserSuccessfullyAuthenticated)
                {
                    return;
                }
                if (LogInInfor.isLoadDatasSuccess)
                {
                    return;
                }
                // When the internet is back the status text is updated, the dashboard panels
                // shown, the data load completed and the timer released; otherwise the timer is
                // started for another wait.
                if (BaseUtils.IsInternetAvailable(Constants.addressCheckInternet)) //internet is connected again
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            // The status text is set on the UI thread through Invoke when this
                            // runs on the timer thread.
                            SettingStatusLabelConn(Utils.lg("note_confirm_return_internet_content"), "note_confirm_return_internet_content", 1);
                        }));
                    }
                    else
                    {
                        SettingStatusLabelConn(Utils.lg("note_confirm_return_internet_content"), "note_confirm_return_internet_content", 1);
                    }
                    // The panel Hide and Show calls below are marshalled to the UI thread when
                    // needed.
                    MethodInvoker showDashboardPanels = () =>
                    {
                        panelLeftSett.Hide();
                        panelSettGeneral.Hide();
                        ShowLblBack(false);
                        pn_left_dashboard.Show();
                        pn_body_board.Show();
                    };
                    if (this.InvokeRequired)
                    {
                        this.Invoke(showDashboardPanels);
                    }
                    else
                    {
                        showDashboardPanels();
                    }

                    // CompleteLoggedinDatas runs on the timer thread after the panels are shown.
                    CompleteLoggedinDatas();
                    // Stopped and disposed so this timer never fires again; SettingsDashBoard
                    // creates a new one if a later load fails.
                    threadCompleteLoggedinDatas.Stop();
                    threadCompleteLoggedinDatas.Dispose();
                }
                else
                {
                    threadCompleteLoggedinDatas.Start();
                }
            }
            catch (Exception e3)
            {
                // On an exception the timer is not started again, so retrying stops after logging.
                Utils.writeLog(logger, 0, "Error on event: complete loggedin-data with: " + e3.Message);
            }
        }

        private void OnTimedEventLogout(object sender, ElapsedEventArgs e)
        {
            // Ends the VPN connection, clears views and session state, and closes the application
            // when a close was requested.
            try
            {
                // The VPN process is ended only when a connection object exists, the internet is
                // reachable, and a connection is live, being set up or being posted.
                if(LogInInfor.connVPN != null && BaseUtils.IsInternetAvailable(Constants.addressCheckInternet) && (LogInInfor.connVPN.isConnected || isConnecting || IsPostingConnected || IsPostingDisConn))
                {
                    bool isKilledProcess = false;
                    // The process image name follows the protocol: the OpenVPN image by default,
                    // the WireGuard image for "wg-udp".
                    string imageName = Constants.ovpnImageName;
                    if (LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                    {
                        imageName = Constants.wgImageName;
                    }
                    isKilledProcess = LogInInfor.connVPN.KillConnByIM(imageName);

                    //remove all session exists adapter
                    if (LogInInfor.osVersion != "10" && LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                    {
                        // On an OS version other than "10", a WireGuard adapter is deleted through
                        // the tapctl executable, whose path is quoted so a path with spaces stays
                        // one argument.
                        string tapCtlCommand = "\"" + Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                        LogInInfor.netAdapter.DeleteAdapterByTapctl(tapCtlCommand, Constants.adaptWGvpnName);
                    }

                    // Both connection flags are cleared and IS_CONNECTED is stored as "0" in the
                    // remember-login INI, opened lazily if needed.
                    LogInInfor.connVPN.isConnected = false;
                    LogInInfor.connectionInfosUsing.isConnected = false;
                    if (LogInInfor.rememberLoginIni == null)
                    {
                        LogInInfor.rememberLoginIni = new RememberUserIni(Utils.currentRealPath + "\\" + Constants.userRememberLoginFile, Constants.passwordCrypto);
                    }
                    LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");

                    ProcessAfterKillCurrConn(false, true, true, true);
                }

                //clear view
                panelDetailRoom.ClearData();
                // The room detail and settings menu views are reset before the timers are
                // released.
                panelLeftSett.ResetMenuLeft();

                //release timers
                ReleaseTimers();

                //check sessions adapter
                int internetKill = LogInInfor.userSetting != null ? LogInInfor.userSetting.InternetKill : 0;
                // With the internet-kill setting on and statusAdapters true, all adapters are
                // disabled and statusAdapters is set false.
                if (internetKill == 1 && LogInInfor.statusAdapters)
                {
                    LogInInfor.netAdapter.DisableAllAdapters();
                    LogInInfor.statusAdapters = false;
                    internetKill = LogInInfor.userSetting != null ? LogInInfor.userSetting.InternetKill : 0;
                }

                //release session
                Utils.ReleaseConnectionInfors();
                Utils.ReleaseConnectionInforsTemp();
                Utils.ReleaseExecutingRooms();

                //create new befor login
                LogInInfor.connVPN = new ConnectionVPN();

                //reset action logout
                SetIsProcessingLogout(false);

                //check close app
                if (GetIsClosedApp())
                {
                    // A close requested during logout is carried out only after this cleanup.
                    CloseApp();
                }
            }
            catch (Exception e3)
            {
                // Errors during logout are logged and the handler returns without further steps.
                Utils.writeLog(logger, 0, "Error on processing to logou with: " + e3.Message);
            }
        }
        //-------------end for event by timer--------------


        //-------------start for process on right box -------------
        //load before-login after required update
        public async void SettingsBeforeLogin()
        {
            // async void: exceptions thrown after the await are still caught here, but no caller
            // can await this method.
            try
            {
                Utils.writeLog(logger, 1, "Loading before-login form!");
                // The mode is set before panels change; every dashboard and settings panel is
                // hidden so only the before-login and left login panels remain.
                SetMode("Before-Login");
                logger.Info("Load before-login");
                pn_left_dashboard.Hide();
                pn_body_board.Hide();
                panelSettGeneral.Hide();
                panelLeftSett.Hide();
                ShowNotifyTray(false);

                ShowLblBack(false);
                ShowLblNotification(false);
                ShowLblMinimize(false);
                ShowLblMaximize(false);
                ShowLblSetting(false);
                pnLogin2FA.Hide();
                pnLogin.Hide();
                pnBeforeLogin.Show();
                pnBeforeLogin.LoadComponents();
                pnLeftLogin.Show();

                // statusAdapters is cleared before TaskKillInternet is awaited.
                LogInInfor.statusAdapters = false;

                // ConfigureAwait(false) lets the rest of the method resume on a thread-pool
                // thread; only logging follows on success.
                await pnBeforeLogin.TaskKillInternet().ConfigureAwait(false);

                Utils.writeLog(logger, 1, "Done!");
            }
            catch (Exception e)
            {
                Utils.writeLog(logger, 0, "Error while loading before-login with: " + e.Message);
                // The code suffix in the status text tells which view failed to load.
                SettingStatusLabelConn(Utils.lg("error_loading_data") + "(0xID002)", "error_loading_data", 2);
            }
        }

        //load login-form
        public void SettingsLogin(bool _isRequiredShowForm) //_isRequiredShowForm: required show login-form when load app
        {
            try
            {
                Utils.writeLog(logger, 1, "Loading the login form");
                ShowLblWaring(false);
                // The new-version check runs first so the warning label reflects
                // LogInInfor.hasNewVersion.
                Utils.CheckNewVersion();
                ShowLblWaring(LogInInfor.hasNewVersion);

                //check display default login-form
                Utils.writeLog(logger, 1, "Check remember and auto login!");
                if (LogInInfor.rememberLoginIni == null)
                {
                    // The remember-login INI is opened lazily and shared with the status check and
                    // logout handler.
                    LogInInfor.rememberLoginIni = new RememberUserIni(Utils.currentRealPath + "\\" + Constants.userRememberLoginFile, Constants.passwordCrypto);
                }
                LogInInfor.userRememberLogin = LogInInfor.rememberLoginIni.LoadRememberObj();
                // A missing saved login is replaced by a default object, which leads to the form
                // being shown.
                if (LogInInfor.userRememberLogin == null)
                {
                    LogInInfor.userRememberLogin = new UserRememberLogin();
                }

                // Auto login needs all four: rememberMe 1, the caller not forcing the form,
                // AutoLogin 1 and no required update; for example, passing _isRequiredShowForm
                // true always shows the form.
                if (LogInInfor.userRememberLogin.rememberMe == 1 && !_isRequiredShowForm && LogInInfor.userSetting.AutoLogin == 1 && !LogInInfor.isRequiredUpdateVersion) //remember login and auto login
                {
                    //login auto
                    pnLogin.LoginProcessAuto();
                }
                else
                {
                    SetMode("Login");
                    //used for login via login-form            
                    pn_left_dashboard.Hide();
                    pn_body_board.Hide();
                    panelSettGeneral.Hide();
                    panelLeftSett.Hide();
                    ShowNotifyTray(false);

                    pnLogin.Show();
                    pnLogin.LoadComponents();
                    pnLeftLogin.Show();
                    // The window is returned to its normal state and the maximize icon reset
                    // before the title-bar labels are hidden.
                    lbl_maximized.Image = Resources.square_w;
                    this.WindowState = FormWindowState.Normal;
                    ShowLblBack(false);
                    ShowLblNotification(false);
                    ShowLblMinimize(false);
                    ShowLblMaximize(false);
                    ShowLblSetting(false);
                    ShowWarningConnError(false);

                    pnLogin2FA.Hide();
                    pnBeforeLogin.Hide();
                    Utils.writeLog(logger, 1, "Done!");
                }

            }
            catch (Exception e)
            {
                Utils.writeLog(logger, 0, "Error while loading login-form with: " + e.Message);
                SettingStatusLabelConn(Utils.lg("error_loading_data") + "(0xID003)", "error_loading_data", 2);
            }
        }

        //load login 2 factor auth form
        public void SettlingsLogin2FA()
        {
            try
            {
                // Mirrors SettingsLogin: the mode is set, the other views hidden, and the
                // two-factor panel loaded before it is shown.
                SetMode("Login2FA");
                Utils.writeLog(logger, 1, "Loading login2fa-form!");
                pnLogin.Hide();
                pn_left_dashboard.Hide();
                pn_body_board.Hide();
                panelSettGeneral.Hide();
                panelLeftSett.Hide();
                ShowNotifyTray(false);

                pnLogin2FA.LoadComponents();
                pnLogin2FA.Show();
                pnLeftLogin.Show();
                ShowLblBack(false);
                ShowLblNotification(false);
                ShowLblMinimize(false);
                ShowLblMaximize(false);
                ShowLblSetting(false);
                ShowWarningConnError(false);

                pnLogin.Hide();
                pnBeforeLogin.Hide();
                Utils.writeLog(logger, 1, "Done!");
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while loading login2fa-form with: " + ex.Message);
                SettingStatusLabelConn(Utils.lg("error_loading_data") + "(0xID004)", "error_loading_data", 2);
            }
        }

        // setting for the dashboards
        public async void SettingsDashBoard()
        {
            try
            {                
                SetMode("DashBoard");
                Utils.writeLog(logger, 1, "Loading dashboard!");
                pnLogin.Hide();
                pnLogin2FA.Hide();
                pnLeftLogin.Hide();
                pnBeforeLogin.Hide();
                ShowLblWaring(false);
                ShowWarningConnError(false);
                // A stored connection-error file turns on the connection-error warning on the
                // dashboard.
                ConnectionErrorIni _connErrorIni = new ConnectionErrorIni(Utils.currentRealPath, Constants.connErrorFile, Constants.logConnErrorFile, Constants.passwordCrypto);
                if (_connErrorIni.CheckExists())
                {
                    ShowWarningConnError(true);
                }
                pn_left_dashboard.Show();
                pn_body_board.Show();
                txb_show_ip.Text = string.Empty;
                SettingBtnConnect(Utils.lg("status_connection_connect"), true);
                SettingStatusLabelConn(Utils.lg("loading_data"), "loading_data", 0);
                txb_search_location.Text = Utils.lg("p_holder_search");
                txb_search_location.Focus();
                ShowLblBack(false);
                ShowLblSetting(true);
                ShowLblMaximize(true);
                ShowLblMinimize(true);
                ShowLblNotification(true);
                // The form stays disabled while data loads and is enabled again after loading or
                // in the catch block.
                this.Enabled = false;
                Utils.GetNotifications();

                //load components for datagridview
                LoadDataGridViewComponents();

                //get data from server
                Utils.writeLog(logger, 1, "Load datas from server");
                // The result is stored in LogInInfor.isLoadDatasSuccess, which the complete-data
                // timer checks before retrying.
                LogInInfor.isLoadDatasSuccess = GetDataAfterLoggedIn();
                Utils.writeLog(logger, 1, "Done!");
                //panel general settings
                panelSettGeneral.SettingsUpdateLabel();

                if (!LogInInfor.isLoadDatasSuccess)
                {
                    // A failed load with the internet down schedules a retry through a one-shot
                    // timer that starts itself again until the internet returns.
                    if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet)) //internet is not connected
                    {
                        string textStatus = Utils.lg("msg_alert_loading_data_again");
                        SettingStatusLabelConn(textStatus, "msg_alert_loading_data_again", 1);

                        // AutoReset false makes the timer fire once per Start;
                        // OnTimedEventCompleteLoggedinDatas starts it again while waiting.
                        threadCompleteLoggedinDatas = new System.Timers.Timer(Constants.timeIntervalForCompleteData) { AutoReset = false };
                        threadCompleteLoggedinDatas.Elapsed += new ElapsedEventHandler(OnTimedEventCompleteLoggedinDatas);
                        threadCompleteLoggedinDatas.Start();
                    }
                }

                //instantiate recentIni
                if (LogInInfor.recentIni == null)
                {
                    LogInInfor.recentIni = new RecentConnectionsIni(Utils.currentRealPath + "\\" + Constants.recentConnectionsFile, Constants.passwordCrypto);
                }
                // Recent connections for this email are resolved against LogInInfor.listRegions.
                LogInInfor.listRecentConns = LogInInfor.recentIni.LoadAllContentByEmail(LogInInfor.userLogin.userEmail, LogInInfor.listRegions);

                //initialize UserControls
                InitializingPanels();

                //check load datas from server to process
                if (LogInInfor.isLoadDatasSuccess && !LogInInfor.isCompleteLoadingDatas)
                {
                    LogInInfor.isCompleteLoadingDatas = true;
                    LoadingDataInitDashboard(false);
                }

                //label and button for connect
                if (!LogInInfor.connVPN.isConnected)
                {
                    // Without a live connection the connection status is shown as disconnected.
                    this.UpdateStatusConnectionToView(false, false);
                }

                //start timer
                StartAllTimers();

                //create thread to process show popup logged in
                threadShowPopup = new System.Timers.Timer()
                {
                    Interval = 100,
                    AutoReset = false
                };
                // The popup text, including the user's email, is built when the timer fires.
                threadShowPopup.Elapsed += (sender, e) => OnTimedEventShowPopup(sender, e, Utils.lg("pop_title_loggedin"), Utils.lg("pop_conent_loggedin") + " " + LogInInfor.userLogin.userEmail + " " + Utils.lg("pop_conent_loggedin_1"), 0);
                threadShowPopup.Start();

                Utils.writeLog(logger, 1, "Done!");
                this.Enabled = true;
                //hide or show app
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.LaunchMinimized == 1) //minimized app when run
                {
                    this.Hide();
                }
                else
                {
                    this.Show();
                }
                ShowNotifyTray(true);

                // The previous-session and connect-on-launch steps run only when data loaded
                // successfully.
                if (LogInInfor.isLoadDatasSuccess)
                {
                    //process connection previous session
                    ProcessConnPreviousSession(false);

                    //check for start connection on launch
                    ProcessConnectionOnLaunch();

                    //check internet status
                    var internetKill = LogInInfor.userSetting != null ? LogInInfor.userSetting.InternetKill : 0;
                    // The internet-kill state is lifted only while no connection is live or being
                    // set up or torn down.
                    if (internetKill == 1 && LogInInfor.statusAdapters && LogInInfor.connVPN != null && !LogInInfor.connVPN.isConnected && !isConnecting && !isDisconnecting)
                    {
                        LogInInfor.statusAdapters = false; //turn on internet
                        await pnBeforeLogin.TaskKillInternet().ConfigureAwait(false);
                    }
                }

                Utils.writeLog(logger, 1, "Done!");
            }
            catch (Exception e2)
            {
                Utils.writeLog(logger, 0, "Error while loading dashboard with: " + e2.Message);
                // On failure the error is logged, a coded status is shown and the form is enabled
                // so it is not left disabled.
                SettingStatusLabelConn(Utils.lg("error_loading_data") + "(0xID005)", "error_loading_data", 2);
                this.Enabled = true;
            }
        }


        //-------------end for process on right box -------------

        // function to load list of rooms
        public void LoadAllRooms(bool isReloadDetail, bool isReloadList, bool isReloadDashboard, bool isRequirdRefreshData, bool isCheckInvoke = false)
        {
            // When requested, room data is refreshed from the server first so the views below show
            // the new data.
            if (isRequirdRefreshData)
            {
                APIConnection.UpdateDataListRooms(null, 0);
            }

            //load datas for the dashboard
            if (isReloadDashboard)
            {
                // Invoke is used only when isCheckInvoke is true and the caller is off the UI
                // thread; otherwise the reload runs on the calling thread.
                if (this.InvokeRequired & isCheckInvoke)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ReloadDataRoomsOnDashboard();
                    }));
                }
                else
                {
                    ReloadDataRoomsOnDashboard();
                }
            }

            //reload infors for the detail-room
            if (isReloadDetail)
            {
                // The detail view is always updated on the calling thread, whatever isCheckInvoke
                // is.
                panelDetailRoom.SettingStatusConn();
            }

            //reload all rooms for the list
            if (isReloadList)
            {
                // Follows the same Invoke rule as the dashboard reload.
                if (this.InvokeRequired & isCheckInvoke)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        panelListRoom.ReloadListRoom();
                    }));
                }
                else
                {
                    panelListRoom.ReloadListRoom();
                }
            }
        }
    }
}
