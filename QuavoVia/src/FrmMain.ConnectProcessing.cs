/*
 * Runs the main form's VPN connect and disconnect work and handles its tray icon and window
 * dragging. TaskConnectToVPN runs on a pool thread in fixed stages: it checks whether an update is
 * required, checks validity with retries, fetches the connection content, drops any live
 * connection, starts the new client process, then hands firewall rules, status polling and server
 * posting to one-shot timers. It checks the shared isCancelling flag between stages. The
 * isConnecting, isDisconnecting and preConnectedHashString fields, logConnection and the static
 * LogInInfor state are shared across these methods. Failed attempts are recorded by
 * ProcessConnectionFailed and may be rolled back by RestorePreviousConnection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using QuavoVia.Controls;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using QuavoVia.Popups;
using NLog;
using Timer = System.Timers.Timer;

namespace QuavoVia
{
    public partial class FrmMain : Form
    {
        #region CONNECT

        /// <summary>
        /// Returns a task that only finishes when the background work calls SetResult. The result
        /// is true on every path, including errors and cancellation, so callers can await
        /// completion but cannot learn the outcome from the value. When isCheckInvoke is false, UI
        /// updates run directly on the pool thread instead of being marshalled with Invoke.
        /// </summary>
        private Task<bool> TaskConnectToVPN(bool isQuickConn, bool isCheckInvoke)
        {
            // The completion source lets the method return at once while every exit path inside
            // the Task.Run body completes it.
            TaskCompletionSource<bool> taskConnectToVPN = new TaskCompletionSource<bool>();
            Task.Run(async () =>
            {
                try
                {
                    // Assigning here resets the trace for each attempt. Later steps append
                    // ";"-separated entries, and ProcessConnectionFailed writes the whole string
                    // to the error log.
                    logConnection = "Bắt đầu kết nối VPN";

                    // Set cờ init kết nối
                    SetIsConnectingValue(true);
                    
                    // 1. Kiểm tra kết nối có hợp lệ
                    // 2. Thực hiện kết nối

                    string titleStatus = Utils.lg("lbl_status_conn_prepare");

                    // Phải dùng Invoke, thay đổi hiển thị từ thread bên ngoài
                    if (this.InvokeRequired & isCheckInvoke)
                    {
                        // The non-short-circuit & evaluates both flags, but the branch needs both
                        // to be true. In every other case the else branch touches the controls on
                        // the current thread.
                        this.Invoke((MethodInvoker)(() =>
                        {
                            SettingStatusLabelConn(titleStatus, "lbl_status_conn_prepare");
                            btn_change_connection.Text = Utils.lg("status_connection_cancel");
                        }));
                    }
                    else
                    {
                        SettingStatusLabelConn(titleStatus, "lbl_status_conn_prepare");
                        btn_change_connection.Text = Utils.lg("status_connection_cancel");
                    }


                    // ======================= Bắt đầu kết nối =========================
                    // Khởi tạo
                    if (LogInInfor.rememberLoginIni == null)
                    {
                        // Created lazily because the PROCESSCONN section is written through it
                        // after the client process starts.
                        LogInInfor.rememberLoginIni = new RememberUserIni(Utils.currentRealPath + "\\" + Constants.userRememberLoginFile, Constants.passwordCrypto);
                    }

                    logConnection += ";Kiểm tra yêu cầu cập nhật phiên bản app";
                    // A required update stops the attempt before any network or adapter work is
                    // done.
                    if (LogInInfor.isRequiredUpdateVersion)
                    {
                        logConnection += ";Có yêu cầu cập nhật. Dừng khởi tạo kết nối!";
                        string _contentAlert = Utils.lg("alert_required_update_1") + " ";
                        if (LogInInfor.RequiredVersion != null)
                            _contentAlert += LogInInfor.RequiredVersion + " ";
                        _contentAlert += Utils.lg("alert_required_update_2") + "!";

                        // The popup is shown from a one-shot timer 100 ms later on a timer thread,
                        // so this task completes without waiting for the user to close it.
                        threadShowPopup = new Timer()
                        {
                            Interval = 100,
                            AutoReset = false
                        };
                        threadShowPopup.Elapsed += (sender, e) => OnTimedEventShowPopup(sender, e, "Required update", _contentAlert, 2);
                        threadShowPopup.Start();


                        // Đóng kết nối
                        isConnecting = false;
                        // The view is refreshed with the current connection state, so any earlier
                        // live connection is still shown as connected.
                        UpdateStatusConnectionToView(LogInInfor.connVPN.isConnected, isCheckInvoke);
                        taskConnectToVPN.SetResult(true);
                        return;
                    }

                    logConnection += ";Kiểm tra kết nối hợp lệ";

                    // Seeded with the value that lets the flow continue, then overwritten by the
                    // first API call.
                    string resultCheckConn = "0cn000";
                    int countRetryCheck = 0;
                    // The loop repeats only while the API returns "0cn002" and the count is at
                    // most 5. Trace: six straight "0cn002" answers give counts 1 to 6, and the
                    // loop exits at 6 with that code still set.
                    do
                    {
                        // Cursor.Current is set on the calling thread on each pass.
                        Cursor.Current = Cursors.WaitCursor;

                        countRetryCheck++;
                        resultCheckConn = APIConnection.IsValidToConnect();

                    } while (countRetryCheck <= 5 && resultCheckConn == "0cn002");

                    // Any code other than the two handled ones is shown to the user as the popup
                    // text itself.
                    if (resultCheckConn != "0cn000" && resultCheckConn != "0cn002")
                    {
                        logConnection += ";Kết nối không hợp lệ (0cn000). Dừng kết nối!";
                        // Phải dùng Invoke, thay đổi hiển thị từ thread bên ngoài
                        string errorContent = resultCheckConn;
                        // Copied into a local so the Invoke lambda captures a fixed string.
                        if (this.InvokeRequired & isCheckInvoke)
                        {
                            this.Invoke((MethodInvoker)(() =>
                            {
                                Utils.Popup(this, errorContent, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }));
                        }
                        else
                        {
                            Utils.Popup(this, errorContent, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }

                        // Đóng kết nối
                        isConnecting = false;
                        UpdateStatusConnectionToView(LogInInfor.connVPN.isConnected, isCheckInvoke);
                        taskConnectToVPN.SetResult(true);
                        return;
                    }
                    // Không thể kết nối vì lỗi server và sau 5 lần retry
                    else if (resultCheckConn == "0cn002" && countRetryCheck >= 5)
                    {
                        // This branch is reached only after the retry loop gives up. Since the
                        // loop exits on "0cn002" only at count 6, the count check always holds
                        // here.
                        logConnection += ";Không thể kết nối API (0cn002). Dừng kết nối!";
                        // Phải dùng Invoke, thay đổi hiển thị từ thread bên ngoài
                        if (this.InvokeRequired & isCheckInvoke)
                        {
                            this.Invoke((MethodInvoker)(() =>
                            {
                                Utils.Popup(this, Utils.lg("msg_server_busy"), Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }));
                        }
                        else
                        {
                            Utils.Popup(this, Utils.lg("msg_server_busy"), Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }

                        // Đóng kết nối
                        isConnecting = false;
                        UpdateStatusConnectionToView(LogInInfor.connVPN.isConnected, isCheckInvoke);
                        taskConnectToVPN.SetResult(true);
                        return;
                    }
                    else
                    {
                        // Enable tất cả adapter nguồn
                        if (!LogInInfor.statusAdapters)
                        {
                            // statusAdapters records that the adapters were enabled, so they are
                            // enabled at most once until something resets the flag.
                            LogInInfor.netAdapter.EnableAllAdapters();
                            LogInInfor.statusAdapters = true;
                        }

                        // Delete tất cả các luật đang có
                        threadRemoveRulesFirewall = new Timer(100) { AutoReset = false };
                        // Old firewall rules are cleared asynchronously 100 ms later, and this
                        // flow does not wait for that.
                        threadRemoveRulesFirewall.Elapsed += OnTimedEventRemoveRulesFW;
                        threadRemoveRulesFirewall.Start();

                        // A cancel check sits between each long stage. The 0CC002 to 0CC005 codes
                        // in the log identify the stage, and the later stages pass more flags to
                        // OnEventProcessCancelConnection.
                        if (isCancelling)
                        {
                            Utils.writeLog(logger, 1, "Cancelled connection by user (0CC002)");
                            isConnecting = false;

                            threadCancelConnection = new Timer() { Interval = 100, AutoReset = false };
                            threadCancelConnection.Elapsed += (sender, e) => OnEventProcessCancelConnection(sender, e, true);
                            threadCancelConnection.Start();

                            taskConnectToVPN.SetResult(true);
                            return;
                        }


                        // Lấy theo VPN-SERVER-CODE
                        string currentVpnServerCode = string.Empty;

                        // In room mode the code comes from roomObj, otherwise from vpnServerObj. A
                        // missing object yields an empty code, which is still sent to the API.
                        if (LogInInfor.connectionInfosTemp.connectViaRoom)
                            currentVpnServerCode = LogInInfor.connectionInfosTemp.roomObj != null ? LogInInfor.connectionInfosTemp.roomObj.vpnserverCode : string.Empty;
                        else
                            currentVpnServerCode = LogInInfor.connectionInfosTemp.vpnServerObj != null ? LogInInfor.connectionInfosTemp.vpnServerObj.vpnserverCode : string.Empty;

                        logConnection += ";Lấy thông tin kết nối theo vpnserver_code (" + currentVpnServerCode + ")";

                        // Only a true result lets the flow go on toward CreateConnection, which
                        // reads connectionInfosTemp.contentOvpn.
                        bool isGetContent = APIConnectionBase.GetContentOvpnByVpnCode(currentVpnServerCode);
                        // Unlike the earlier validity failures, this stage also records the
                        // attempt through ProcessConnectionFailed.
                        if (!isGetContent)
                        {
                            logConnection += ";Không có dữ liệu kết nối (0d001). Dừng kết nối";
                            // Phải dùng Invoke, thay đổi hiển thị từ thread bên ngoài
                            string errorContent = Utils.lg("msg_has_no_data") + "(0d001)";
                            if (this.InvokeRequired & isCheckInvoke)
                            {
                                this.Invoke((MethodInvoker)(() =>
                                {
                                    Utils.Popup(this, errorContent, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }));
                            }
                            else
                            {
                                Utils.Popup(this, errorContent, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }

                            // Đóng kết nối
                            isConnecting = false;

                            // Set cờ thất bại
                            ProcessConnectionFailed(LogInInfor.connectionInfosTemp);

                            UpdateStatusConnectionToView(LogInInfor.connVPN.isConnected, isCheckInvoke);
                            taskConnectToVPN.SetResult(true);
                            return;
                        }

                        // Second cancel point, reached after the content request returns.
                        if (isCancelling)
                        {
                            Utils.writeLog(logger, 1, "Cancelled connection by user (0CC003)");
                            isConnecting = false;

                            threadCancelConnection = new Timer() { Interval = 100, AutoReset = false };
                            threadCancelConnection.Elapsed += (sender, e) => OnEventProcessCancelConnection(sender, e, true);
                            threadCancelConnection.Start();

                            taskConnectToVPN.SetResult(true);
                            return;
                        }

                        // Nếu trước đó đang connected thì cần disconnect để chuyển sang khởi tạo kết nối mới
                        if (LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected && LogInInfor.connectionInfosUsing != null &&
                            LogInInfor.connectionInfosUsing.isConnected)
                        {
                            // A new connection is only started after the live one is torn down,
                            // and only when both connVPN and connectionInfosUsing report
                            // connected.
                            logConnection += ";Hủy kết nối trước đó!";

                            // Nếu kết nối thử lần cuối là dạng room thì phải lấy hash str để cập nhật store room đang sử dụng đúng
                            if (LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.connectViaRoom &&
                                LogInInfor.connectionInfosUsing.roomObj != null)
                            {
                                // The hash is saved before the teardown so that LoadAllRooms below
                                // can mark the right room.
                                preConnectedHashString = LogInInfor.connectionInfosUsing.roomObj.hashString;
                            }

                            // Phải dùng Invoke, thay đổi hiển thị từ thread bên ngoài
                            Utils.writeLog(logger, 1, "Disconnect the previous connection ...");
                            if (this.InvokeRequired & isCheckInvoke)
                            {
                                this.Invoke((MethodInvoker)(() =>
                                {
                                    SettingStatusLabelConn(Utils.lg("lbl_status_conn_dis_pre_conn"), "lbl_status_conn_dis_pre_conn");
                                }));
                            }
                            else
                            {
                                SettingStatusLabelConn(Utils.lg("lbl_status_conn_dis_pre_conn"), "lbl_status_conn_dis_pre_conn");
                            }

                            // Tiến hành huỷ kết nối (không save vùng sử dụng)
                            bool isKilled = false;
                            // The process image to kill depends on the protocol: "wg-udp"
                            // (case-insensitive) selects the WireGuard image, and anything else
                            // selects the OpenVPN one.
                            string adapterName = Constants.ovpnImageName;
                            if (LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                            {
                                adapterName = Constants.wgImageName;
                            }
                            isKilled = LogInInfor.connVPN.KillConnByIM(adapterName);
                            // A short pause gives the killed process time to exit before the
                            // adapter is touched.
                            await Task.Delay(100).ConfigureAwait(false);

                            // Nếu là wireguard, không phải win10 tiến hành kiểm tra xóa adapter
                            if (LogInInfor.osVersion != "10" && LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                            {
                                string exeFullPathFileName = "\"" + Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                                isKilled = LogInInfor.netAdapter.DeleteAdapterByTapctl(exeFullPathFileName, Constants.adaptWGvpnName);
                            }

                            // The flag is cleared whatever the kill result, so later code treats
                            // the old tunnel as gone.
                            LogInInfor.connVPN.isConnected = false;

                            // The real IP is only shown again when the adapters were enabled and
                            // the kill or adapter deletion reported success.
                            if (LogInInfor.statusAdapters && isKilled) // Hiện thị lại IP gốc
                            {
                                if (this.InvokeRequired & isCheckInvoke)
                                {
                                    this.Invoke((MethodInvoker)(() =>
                                    {
                                        ShowRealIP(true);
                                    }));
                                }
                                else
                                {
                                    ShowRealIP(true);
                                }
                            }

                            // Nếu có dữ liệu phòng và store Ids
                            if ((LogInInfor.connectionInfosUsing.connectViaRoom &&
                                 LogInInfor.connectionInfosUsing.roomObj != null) ||
                                preConnectedHashString != "")
                            {
                                // Rooms are reloaded when the old connection used a room or a hash
                                // was saved earlier, so the room list reflects the dropped
                                // connection.
                                LoadAllRooms(true, true, true);
                            }
                        }

                        // Third cancel point. It passes an extra flag because a previous
                        // connection may have been torn down by now.
                        await Task.Delay(100).ConfigureAwait(false);
                        if (isCancelling)
                        {
                            Utils.writeLog(logger, 1, "Cancelled connection by user (0CC004)");
                            isConnecting = false;

                            threadCancelConnection = new Timer() { Interval = 100, AutoReset = false };
                            threadCancelConnection.Elapsed += (sender, e) => OnEventProcessCancelConnection(sender, e, true, true);
                            threadCancelConnection.Start();

                            taskConnectToVPN.SetResult(true);
                            return;
                        }


                        // ======================= Bắt đầu tạo kết nối vpn =========================
                        // Tiến hành tạo kết nối mới
                        LogInInfor.connectionInfosTemp.userEmail = LogInInfor.userLogin.userEmail;
                        // The user email and device MAC are stamped onto the pending connection
                        // data before it is used to create the connection and before any failure
                        // report.
                        LogInInfor.connectionInfosTemp.macDevice = LogInInfor.userLogin.macAddressDevice;

                        logConnection += ";Khởi tạo kết nối mới!";
                        // OpenVPN is the default: OpenVPN file names and forWhich 0. Only "wg-udp"
                        // switches to a "<adapter>.conf" file, the WireGuard executable and
                        // forWhich 1.
                        string clientFileName = Constants.clientOvpnFileName;
                        string exeFileName = Constants.ovpnExeFileName;
                        int forWhich = 0;
                        if (LogInInfor.connectionInfosTemp.vpnProtocol.ToLower() == "wg-udp")
                        {
                            clientFileName = Constants.adaptWGvpnName + ".conf";
                            exeFileName = Constants.wgExeFileName;
                            forWhich = 1;
                        }

                        // Returns the id of the started client process, and a value of 0 or less
                        // means creation failed.
                        int _processConnId = LogInInfor.connVPN.CreateConnection(clientFileName, LogInInfor.connectionInfosTemp.contentOvpn, exeFileName, forWhich);

                        // Khởi tạo lỗi -> bỏ xem như chưa kết nối
                        if (_processConnId <= 0)
                        {
                            // Failure path: release on the server, record the failure, show the
                            // disconnected view, kill any partly started process, wait, tell the
                            // user, then try to bring back the previous connection.
                            logConnection += ";Khởi tạo lỗi. Dừng kết nối";

                            // Post việc đóng kết nối lên Server
                            APIConnectionBase.PostReleaseClient(LogInInfor.connectionInfosTemp);

                            // Set cờ thất bại
                            ProcessConnectionFailed(LogInInfor.connectionInfosTemp);

                            // Hiển thị màn hình thất bại init kết nối
                            UpdateStatusConnectionToView(false, false);

                            // Ngắt kết nối để hiện thị được IP gốc và chờ đóng tiến trình hoàn toàn
                            string adapterName = Constants.ovpnImageName;
                            // The image name is chosen from the new attempt's protocol here, not
                            // from the previous connection's.
                            if (LogInInfor.connectionInfosTemp.vpnProtocol.ToLower() == "wg-udp")
                            {
                                adapterName = Constants.wgImageName;
                            }
                            LogInInfor.connVPN.KillConnByIM(adapterName);
                            // The 2 s wait lets the process close fully so the real IP can be
                            // shown again.
                            await Task.Delay(2000).ConfigureAwait(false);

                            // Phải dùng Invoke, thay đổi hiển thị từ thread bên ngoài
                            string errorContent = Utils.lg("msg_conn_failed");
                            if (this.InvokeRequired & isCheckInvoke)
                            {
                                this.Invoke((MethodInvoker)(() =>
                                {
                                    Utils.Popup(this, errorContent, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }));
                            }
                            else
                            {
                                Utils.Popup(this, errorContent, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }

                            // isConnecting is cleared before RestorePreviousConnection, which
                            // starts its own connection attempt.
                            isConnecting = false;

                            // Nếu trước đó có kết nối với dữ liệu thì restore lại trạng thái cũ
                            RestorePreviousConnection(isCheckInvoke);

                            // The task completes only after the restore has been triggered.
                            taskConnectToVPN.SetResult(true);
                            return;
                        }

                        // Last cancel point. The process already exists here, and the extra flag
                        // passed to the cancel handler reflects that.
                        if (isCancelling)
                        {
                            Utils.writeLog(logger, 1, "Cancelled connection by user (0CC005)");
                            isConnecting = false;

                            threadCancelConnection = new Timer() { Interval = 100, AutoReset = false };
                            // The handler's third flag is set only at this stage.
                            threadCancelConnection.Elapsed += (sender, e) => OnEventProcessCancelConnection(sender, e, true, false, true);
                            threadCancelConnection.Start();

                            taskConnectToVPN.SetResult(true);
                            return;
                        }

                        // The process id and a connected marker are stored in the PROCESSCONN
                        // section. DisConnectToVPN resets IS_CONNECTED to "0" when asked to delete
                        // connection info.
                        LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "PROCESS_ID", _processConnId.ToString());
                        LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "1");


                        // Phải dùng Invoke, thay đổi hiển thị từ thread bên ngoài
                        if (this.InvokeRequired & isCheckInvoke)
                        {
                            // The label shows room or server text built by GetInforsConnection
                            // from connectionInfosTemp.
                            this.Invoke((MethodInvoker)(() =>
                            {
                                SettingStatusLabelConn(GetInforsConnection());
                            }));
                        }
                        else
                        {
                            SettingStatusLabelConn(GetInforsConnection());
                        }

                        // FIREWALL
                        // 2.1. Tiến hành init rule on firewall
                        
                        threadAddRulesFirewall = new Timer(100) { AutoReset = false };
                        // Firewall rules for the new tunnel are added 100 ms later on a timer
                        // thread, independently of the timers below.
                        threadAddRulesFirewall.Elapsed += OnTimedEventAddRulesFW;
                        threadAddRulesFirewall.Start();

                        // Thread/Task check IP change và hiển thị lên FrmMain
                        CurrentRetryCheckStatusAfterConn = 0;
                        // The retry counter and result flag are reset before the status timer
                        // starts, so each attempt polls from zero.
                        CurrentResultCheckStatusAfterConn = false;
                        // The status check first fires after 500 ms and receives isQuickConn
                        // through the lambda.
                        threadCheckStatusAfterConnection = new Timer() { Interval = 500, AutoReset = false };
                        threadCheckStatusAfterConnection.Elapsed += (sender, e) => OnTimedEventCheckStatusAfterConn(sender, e, isQuickConn);
                        threadCheckStatusAfterConnection.Start();


                        // Để nếu thất bại bỏ qua, vẫn đảm bảo việc kết nối thành công
                        CurrentRetryPostConnected = 0;
                        // IsPostingConnected is raised and the retry counter reset before the post
                        // timer, which waits timeIntervalForWaitingPostStatusConn, is started.
                        IsPostingConnected = true;
                        threadPostConnected = new Timer(Constants.timeIntervalForWaitingPostStatusConn) { AutoReset = false };
                        threadPostConnected.Elapsed += OnTimedEventPostConnected;
                        threadPostConnected.Start();

                        // Reaching this line means the connection was started. The actual outcome
                        // is reported later by the timers, not by this task.
                        await Task.Delay(100).ConfigureAwait(false);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the stages above lands here. The server is told to release
                    // the pending connection and that the current one is disconnected.
                    logConnection += ";Ngoại lệ xảy ra. Dừng kết nối: " + ex.Message;
                    // Cần phải Post đóng kết nối phòng vì community + syscode, nếu trường hợp đóng ko hoàn toàn trước đó #highavailable
                    APIConnectionBase.PostReleaseClient(LogInInfor.connectionInfosTemp);
                    // This posts connectionInfosUsing, the previous connection, whereas the line
                    // above posts the pending connectionInfosTemp.
                    APIConnectionBase.PostDisconnectedStatus(LogInInfor.connectionInfosUsing);

                    // Level 0 is used for errors in this code, and level 1 for informational
                    // entries.
                    Utils.writeLog(logger, 0, "Error on while connecting with: " + ex.Message);
                    // Phải dùng Invoke, thay đổi hiển thị từ thread bên ngoài
                    string errorContent = Utils.lg("error_loading_init_conn") + " (0EC001)";
                    // 0EC001 marks an exception during connection setup.
                    if (this.InvokeRequired & isCheckInvoke)
                    {
                        this.Invoke((MethodInvoker)(() =>
                        {
                            Utils.Popup(this, errorContent, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }));
                    }
                    else
                    {
                        Utils.Popup(this, errorContent, Utils.lg(""), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }

                    // Set cờ thất bại
                    ProcessConnectionFailed(LogInInfor.connectionInfosTemp);
                    // Unlike the failure path after CreateConnection, this path does not attempt
                    // RestorePreviousConnection.
                    isConnecting = false;

                    // The view is forced to the disconnected state rather than reading connVPN.
                    UpdateStatusConnectionToView(false, isCheckInvoke);
                }
                
                // Reached after the try body runs to its end or after the catch; every early
                // return has already completed the task itself.
                taskConnectToVPN.SetResult(true);

            }).ConfigureAwait(false);

            // The caller gets the task while the work is still running.
            return taskConnectToVPN.Task;
        }


        /// <summary>
        /// Xử lý thất bại khi init một kết nối với tham số dữ liệu truyền vào
        /// </summary>
        /// <param name="_connInfors"></param>
        private void ProcessConnectionFailed(ConnectionInfors _connInfors)
        {
            // Failures are never thrown back to the caller. Any exception is logged and swallowed,
            // so a failed report cannot break the connect flow that called this method.
            try
            {
                // A null argument skips both the warning display and the report.
                if (_connInfors == null)
                {
                    return;
                }

                // Hiển thị cảnh báo ở controlInfors và hiển thị lại connection vpn cũ đang sử dụng
                if (this.InvokeRequired)
                {
                    // Unlike the connect flow, this checks InvokeRequired alone, so the warning is
                    // always shown on the UI thread.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        ShowWarningConnError(true);
                    }));
                }
                else
                {
                    ShowWarningConnError(true);
                }

                // Chuẩn hóa các thông tin để ghi xuống log
                Dictionary<string, string> errorData = Utils.ConvertConnectionInforsToDictionary(_connInfors);
                // Fields from the connection data are extended with device and user details.
                // Assigning by indexer overwrites any key of the same name returned by the
                // conversion.
                errorData["MAC_ADDRESS"] = LogInInfor.userLogin.macAddressDevice;
                // Local time is stored in sortable form, for example 2024-01-02 15:04:05.
                errorData["TIME"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                errorData["PUBLIC_REAL_IP"] = LogInInfor.userLogin.ipAddress;
                errorData["LIST_APPS"] = Utils.GetListInstalledApps();
                errorData["LIST_ADAPTERS"] = LogInInfor.netAdapter.GetListAdapers();
                // Platform, version string and service pack are joined with ";".
                errorData["DEVICE_OS"] = Environment.OSVersion.Platform + ";" + Environment.OSVersion.VersionString + ";" + Environment.OSVersion.ServicePack;
                // The firewall state and whether the app's named rule exists are captured as bool
                // text.
                errorData["FIREWALL_STATUS"] = LogInInfor.fwManager.CheckStatusFirewall().ToString();
                errorData["IS_EXIST_RULE"] = LogInInfor.fwManager.CheckRuleExists(Constants.ruleFirewallName).ToString();

                // Ghi dữ liệu và nội dung log xuống file
                ConnectionErrorIni errorFile = new ConnectionErrorIni(Utils.currentRealPath, Constants.connErrorFile, Constants.logConnErrorFile, Constants.passwordCrypto);
                // The structured data is written first, then the step trace collected in
                // logConnection is appended as the error log.
                errorFile.UpdateData(errorData);
                errorFile.WriteLogError(logConnection);
            }
            catch (Exception ex)
            {
                // Logged at level 0 and otherwise ignored.
                Utils.writeLog(logger, 0, "Exception <ProcessConnectionFailed>: " + ex.Message);
            }
        }
        
        #endregion CONNECT
        
        #region DISCONNECT

        /// <summary>
        /// An async void wrapper for callers that cannot await. DisConnectToVPN catches its own
        /// errors, so nothing escapes through this method.
        /// </summary>
        public async void ProcessDisconnect(bool forCancel, bool isUpdateStatus, bool isPostByThread, bool isDeleteConnInfos)
        {
            await DisConnectToVPN(forCancel, isUpdateStatus, isPostByThread, isDeleteConnInfos).ConfigureAwait(false);
        }

        /// <summary>
        /// Like the connect task, this completes with true on every path. The actual teardown only
        /// runs when connVPN reports connected or forCancel is set.
        /// </summary>
        private Task<bool> DisConnectToVPN(bool forCancel, bool isUpdateStatus, bool isPostByThread, bool isDeleteConnInfos)
        {
            // Completed once at the end of the Task.Run body, after the try or the catch.
            TaskCompletionSource<bool> taskDisconnect = new TaskCompletionSource<bool>();
            // The work runs on a pool thread, and the status label calls below are made from that
            // thread without Invoke.
            Task.Run(async () =>
            {
                try
                {
                    // Cờ đang ngắt kết nối
                    isDisconnecting = true;
                    
                    // The label differs between an ordinary disconnect and cancelling an attempt
                    // in progress.
                    if (!forCancel)
                        SettingStatusLabelConn(Utils.lg("status_connection_disconnecting"));
                    else
                        SettingStatusLabelConn(Utils.lg("status_connection_cancelling"));

                    // Khởi tạo
                    if (LogInInfor.rememberLoginIni == null)
                    {
                        // Created lazily for the IS_CONNECTED update further down.
                        LogInInfor.rememberLoginIni = new RememberUserIni(Utils.currentRealPath + "\\" + Constants.userRememberLoginFile, Constants.passwordCrypto);
                    }

                    // Delete tất cả các luật đang có
                    threadRemoveRulesFirewall = new Timer(100) { AutoReset = false };
                    // Firewall rules are removed on a 100 ms one-shot timer whether or not a
                    // tunnel is up.
                    threadRemoveRulesFirewall.Elapsed += OnTimedEventRemoveRulesFW;
                    threadRemoveRulesFirewall.Start();

                    // Tiến hành ngắt kết nối ovpn vpn
                    if (LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected || forCancel)
                    {
                        // Since && binds before ||, forCancel alone enters this block even when
                        // connVPN is null.
                        Utils.writeLog(logger, 1, "Xử lý ngắt kết nối");

                        // Nếu kết nối thử lần cuối là dạng room thì phải lấy hash str để cập nhật store room đang sử dụng đúng
                        if (LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.connectViaRoom &&
                            LogInInfor.connectionInfosUsing.roomObj != null)
                        {
                            // The room hash is stored for ProcessAfterKillCurrConn and cleared
                            // after it has run.
                            preConnectedHashString = LogInInfor.connectionInfosUsing.roomObj.hashString;
                        }

                        bool isKilled = false;
                        // The default is the opposite of the connect path: WireGuard unless the
                        // protocol contains "ovpn-". For example, "ovpn-udp" selects the OpenVPN
                        // image, and any other value kills the WireGuard image.
                        string imageName = Constants.wgImageName;
                        if (LogInInfor.connectionInfosUsing.vpnProtocol.ToLower().Contains("ovpn-"))
                        {
                            imageName = Constants.ovpnImageName;
                        }
                        // isKilled receives the kill result, but unlike the connect path it is not
                        // used afterwards.
                        isKilled = LogInInfor.connVPN.KillConnByIM(imageName);
                        
                        // Nếu là wireguard không phải win10 thì tiến hành kiểm tra xóa adapter
                        if (LogInInfor.osVersion != "10" && LogInInfor.connectionInfosUsing.vpnProtocol.ToLower() == "wg-udp")
                        {
                            // Outside Windows 10 the WireGuard adapter is also deleted with the
                            // tap control tool, given by its quoted path.
                            string exeFullPathFileName = "\"" + Utils.currentRealPath + "\\" + Constants.tapCtlExeFile + "\"";
                            LogInInfor.netAdapter.DeleteAdapterByTapctl(exeFullPathFileName, Constants.adaptWGvpnName);
                        }

                        // Nếu là đóng chủ động thoát chương trình thì cần đủ 1,5s để xác nhận tiến trình đã thoát
                        await Task.Delay(500).ConfigureAwait(false);
                        // A cancel waits 500 + 1500 = 2000 ms in total, while an ordinary
                        // disconnect waits only 500 ms.
                        if (forCancel)
                        {
                            await Task.Delay(1500).ConfigureAwait(false);
                        }

                        // Both flags are cleared after the wait, so status checks still see a
                        // connection until the process has had time to exit.
                        LogInInfor.connVPN.isConnected = false;
                        LogInInfor.connectionInfosUsing.isConnected = false;

                        // IS_CONNECTED is reset only on request, undoing the "1" written when a
                        // connection is created.
                        if (isDeleteConnInfos)
                        {
                            // The stored process id is left as it was; only the connected marker
                            // changes.
                            LogInInfor.rememberLoginIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                        }

                        // Xử lý các nghiệp vụ sau khi huỷ kết nối
                        ProcessAfterKillCurrConn(true, false, isUpdateStatus, isPostByThread);
                        // Cleared after ProcessAfterKillCurrConn, so that call still sees the hash
                        // saved above.
                        preConnectedHashString = "";
                    }
                    // The short delay runs on both the teardown and the skip paths before the
                    // disconnecting flag is dropped.
                    await Task.Delay(100).ConfigureAwait(false);
                    // isDisconnecting is cleared on both the success and exception paths, so it
                    // cannot stay set.
                    isDisconnecting = false;
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and reported on the label with style 2 instead of
                    // being rethrown.
                    Utils.writeLog(logger, 0, "Error on while disconnecting with: " + ex.Message);
                    SettingStatusLabelConn(Utils.lg("error_loading_dis_conn"), "error_loading_dis_conn", 2);
                    isDisconnecting = false;
                }
                // The task is always completed here, after the try or the catch.
                taskDisconnect.SetResult(true);

            }).ConfigureAwait(false);

            // The returned task completes when the background teardown finishes.
            return taskDisconnect.Task;
        }

        /// <summary>
        /// Dùng trong trường hợp có dữ liệu kết nối đang sử dụng thì phục hồi lại khi kết nối lỗi
        /// </summary>
        /// <param name="isCheckInvoke"></param>
        private void RestorePreviousConnection(bool isCheckInvoke)
        {
            // Nếu trước đó có dữ liệu thì quay lại dữ liệu vpn cũ
            if (LogInInfor.connectionInfosUsing.isConnected)
            {
                // Phải dùng Invoke, thay đổi hiển thị từ thread bên ngoài
                if (this.InvokeRequired & isCheckInvoke)
                {
                    // Runs only when the previous connection is still marked connected. Called
                    // from the connect failure path after CreateConnection returned an invalid id.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        SettingStatusLabelConn(Utils.lg("lbl_status_conn_restoring_previous"), "lbl_status_conn_restoring_previous");
                    }));
                }
                else
                {
                    SettingStatusLabelConn(Utils.lg("lbl_status_conn_restoring_previous"), "lbl_status_conn_restoring_previous");
                }

                // Cleared before reconnecting, so the restore is not treated as a live connection
                // to tear down first.
                LogInInfor.connectionInfosUsing.isConnected = false;

                // This is called before EstablishNewConnection, which then runs on whatever this
                // call places in connectionInfosTemp.
                Utils.ApplyConnectionInforsToTemp();
                // false is passed as the first argument to EstablishNewConnection.
                EstablishNewConnection(false, isCheckInvoke);
            }
        }

        #endregion DISCONNECT
        
        /// <summary>
        /// Builds the connecting-status text from connectionInfosTemp. It returns an empty string
        /// when the relevant room or server object is null.
        /// </summary>
        private string GetInforsConnection()
        {
            string inforConn = string.Empty;

            // Room mode shows only the localized label, with no room details.
            if (LogInInfor.connectionInfosTemp.connectViaRoom)
            {
                if (LogInInfor.connectionInfosTemp.roomObj != null)
                {
                    string lblConnectingRoom = Utils.lg("lbl_status_conn_connecting_rooms");
                    inforConn = lblConnectingRoom;
                }
            }
            else
            {
                // Server mode reads serverObj, not the vpnServerObj used to pick the server code
                // in TaskConnectToVPN.
                if (LogInInfor.connectionInfosTemp.serverObj != null)
                {
                    string lblConnectingVpn = Utils.lg("lbl_status_conn_connecting_vpn");
                    // For example, regionCode "SG" and serverCode "03" give "<label> SG#03".
                    inforConn += lblConnectingVpn + " " + LogInInfor.connectionInfosTemp.serverObj.regionCode + "#" + LogInInfor.connectionInfosTemp.serverObj.serverCode;
                }
            }

            return inforConn;
        }


        #region HANDLE FORM

        /// <summary>
        /// A double-click on the tray icon restores the window only when it is minimized, and
        /// nothing happens in any other state.
        /// </summary>
        private void Notify_tray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
                // Activate brings the restored window to the front and gives it focus.
                Activate();
            }
        }

        /// <summary>
        /// Refreshes the tray menu's status, recent connections and room list. trayMenu must
        /// already exist when this is called.
        /// </summary>
        private void ViewDataOnTray()
        {
            trayMenu.ViewStatusConnection();
            trayMenu.LoadRecentConnections();
            trayMenu.LoadListRoom();
        }

        /// <summary>
        /// The tray menu is built at the cursor position and then reused while it is still alive.
        /// </summary>
        private void Notify_tray_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // The menu is rebuilt after it has been disposed, because a disposed form cannot
                // be shown again.
                if (trayMenu == null || (trayMenu != null && trayMenu.IsDisposed))
                {
                    trayMenu = new FrmTrayMenu(this, mapControl, Cursor.Position.X, Cursor.Position.Y);
                }

                // The data is refreshed every time, even when the menu is reused, so it never
                // shows stale entries.
                ViewDataOnTray();
                // ShowDialog is modal, so this handler blocks until the menu closes.
                trayMenu.ShowDialog();
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown from the event handler.
                Utils.writeLog(logger, 0, "Error on click tray-icon with: " + ex.Message);
            }



        }

        /// <summary>
        /// Handles the case where the window was hidden, not just minimized: it is shown, restored
        /// and focused.
        /// </summary>
        private void Notify_tray_DoubleClick(object sender, EventArgs e)
        {
            if (this.Visible == false)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                Activate();
            }
        }

        /// <summary>
        /// Để kéo thanh header move form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pn_top_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging is disabled while maximized. The press position within the panel is stored
            // as the grab offset.
            if (this.WindowState != FormWindowState.Maximized)
            {
                dragging = true;  // Enable dragging
                startPoint = new Point(e.X, e.Y);
            }
        }

        private void Pn_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.WindowState != FormWindowState.Maximized)
            {
                // The form only moves while the button is held after a press on the panel.
                if (dragging)
                {
                    Point p = PointToScreen(e.Location);
                    // The form is moved so that the grab offset stays under the pointer. For
                    // example, a press at (40,10) and a pointer at screen (540,310) place the form
                    // at (500,300).
                    this.Location = new Point(p.X - this.startPoint.X, p.Y - this.startPoint.Y);
                }
            }
        }

        private void Pn_top_MouseUp(object sender, MouseEventArgs e)
        {
            // The flag is only cleared when not maximized, matching the press handler.
            if (this.WindowState != FormWindowState.Maximized)
            {
                dragging = false;
            }
        }

        /**********************Common event************/
        private void Pn_raise_icons_MouseDown(object sender, MouseEventArgs e)
        {
            // Shares the dragging and startPoint fields with the top-panel handlers, so a drag can
            // also begin on this panel.
            if (this.WindowState != FormWindowState.Maximized)
            {
                dragging = true;  // Enable dragging
                startPoint = new Point(e.X, e.Y);
            }
        }

        private void Pn_raise_icons_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends a drag started on this panel by clearing the shared flag.
            if (this.WindowState != FormWindowState.Maximized)
            {
                dragging = false;
            }
        }


        #endregion HANDLE FORM
    }
}
