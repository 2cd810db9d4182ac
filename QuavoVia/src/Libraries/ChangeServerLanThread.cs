/*
 * Polls the server's committed-room check for one room until it reports success, reports a
 * rejection, fails, or runs out of ticks, and shows the progress on the room's status box.
 * StartThread arms a one-shot timer. Each tick posts the room's hash, classifies the reply, and
 * then either re-arms the same timer or ends with StopThread. The tick count and percent live in
 * the shared LogInInfor.listExecutingRooms entry keyed by roomObj.hashString, so removing that
 * entry anywhere ends polling at the next tick. Every final outcome refreshes the room list from
 * the server and reloads the main form's rooms.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using QuavoVia.EntityModels;
using NLog;
using Newtonsoft.Json.Linq;
using System.IO;
using QuavoVia.FileModels;

namespace QuavoVia.Libraries
{
    public class ChangeServerLanThread
    {
        private static readonly Logger logger = LogManager.GetLogger("Thread-creating-room");

        /// <summary>
        /// One-shot timer (AutoReset false), null when not armed. It is kept between ticks, so an
        /// Interval set in the handler carries over to later restarts.
        /// </summary>
        private System.Timers.Timer threadCheckRoom = null;
        private RoomEntity roomObj;
        private readonly MainForm mainParent;
        /// <summary>
        /// Initial delay in milliseconds, used only when StartThread creates a fresh timer.
        /// </summary>
        private int interval = 0;

        public ChangeServerLanThread(MainForm _mainParent, RoomEntity _roomObj, int _interval)
        {
            mainParent = _mainParent;
            roomObj = _roomObj;
            interval = _interval;
        }

        /// <summary>
        /// Creates the timer on first use or after StopThread, then starts it. Because AutoReset is
        /// false, each Start yields one Elapsed call, so the handler calls this again to schedule
        /// the next poll.
        /// </summary>
        public void StartThread()
        {
            if (threadCheckRoom == null)
            {
                threadCheckRoom = new System.Timers.Timer() { Interval = interval, AutoReset = false };
                threadCheckRoom.Elapsed += (sender, e) => OnTimedEventCheckForChangeServerRoom(sender, e);
            }

            threadCheckRoom.Start();
        }

        /// <summary>
        /// Disposes and forgets the timer, so a later StartThread builds a new one with the
        /// constructor interval rather than the longer interval set in the handler.
        /// </summary>
        private void StopThread()
        {
            if (threadCheckRoom != null)
            {
                threadCheckRoom.Dispose();
                threadCheckRoom = null;
            }
        }

        /// <summary>
        /// Declared async void so the timer event can call it, which makes the outer catch the only
        /// place its exceptions are handled; that catch stops polling and logs.
        /// </summary>
        private async void OnTimedEventCheckForChangeServerRoom(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // If the user is no longer authenticated or the room's entry is gone, the tick
                // does nothing and does not re-arm the timer, which ends polling.
                if (Utils.UserSuccessfullyAuthenticated && LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString))
                {
                    // Counts ticks; this counter drives both the progress percentage and the
                    // give-up limit below.
                    LogInInfor.listExecutingRooms[roomObj.hashString].countLoop++;
                    // isExitByError is 0 for no error, 1 when the server reply has has_error
                    // (still retried), 2 for an empty reply or error_server in the JSON, and 3 for
                    // an exception while posting or parsing. statusCheck stays 0 unless the JSON
                    // carries one; 1 and 2 are the final answers handled below.
                    int isExitByError = 0;
                    int statusCheck = 0;

                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    _data["hashString"] = roomObj.hashString;
                    try
                    {
                        Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.checkCommittedRoomLink, _data, Constants.timeoutPostRequest);

                        if (resultPost.ContainsKey("has_error"))
                        {
                            isExitByError = 1;
                        }
                        else
                        {
                            if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                            {
                                isExitByError = 2;
                            }
                            else
                            {
                                string jsonResponseRoom = resultPost["jsonResponseString"];
                                JObject oRoom = JObject.Parse(jsonResponseRoom);
                                if ((oRoom).ContainsKey("error_server"))
                                {
                                    isExitByError = 2;
                                }
                                else statusCheck = (oRoom).ContainsKey("statusCheck") ? (int)oRoom["statusCheck"] : 0;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        isExitByError = 3;
                    }

                    // statusCheck 1: the server reports the room as committed.
                    if (statusCheck == 1)
                    {
                        if (LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString))
                        {
                            if (LogInInfor.listExecutingRooms[roomObj.hashString].percent < 100)
                            {
                                // Animates the bar up to 100 one point per 100 ms on the timer's
                                // thread; from 95 that is 5 steps and 500 ms. The key is rechecked
                                // on each pass, so the loop ends if the entry is removed
                                // meanwhile.
                                do
                                {
                                    LogInInfor.listExecutingRooms[roomObj.hashString].percent += 1;
                                    mainParent.boxRoomSetting.UpdateStatusByRoomObj(roomObj, false);
                                    System.Threading.Thread.Sleep(100);
                                } while (LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString) && LogInInfor.listExecutingRooms[roomObj.hashString].percent < 100);
                            }
                            LogInInfor.listExecutingRooms.Remove(roomObj.hashString);
                        }
                        // The room list is reloaded from the server, and only if that succeeds do
                        // the main form and the tray menu redraw from it.
                        bool resultRefresh = await APIConnection.UpdateDataListRooms(false).ConfigureAwait(false);
                        if (resultRefresh)
                        {
                            mainParent.LoadAllRooms(false, true, true, false);
                            if (mainParent.frmTrayMenu != null)
                            {
                                mainParent.frmTrayMenu.ReloadDatas(2);
                            }
                        }
                        StopThread();
                    }
                    else
                    {
                        // statusCheck 2: the server answers negatively. Besides dropping the
                        // executing entry, the room is removed from the recent-LAN file and from
                        // the in-memory list, so it no longer shows as recent.
                        if (statusCheck == 2)
                        {
                            if (LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString))
                            {
                                LogInInfor.listExecutingRooms.Remove(roomObj.hashString);
                            }

                            // The recent-LAN file sits in the application folder and is opened
                            // with the shared crypto password each time it is used.
                            RecentLANsIni _recentLANIni = new RecentLANsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.recentLANsFile, Constants.passwordCrypto);
                            _recentLANIni.RemoveRecentLAN(LogInInfor.userLogin.userEmail, roomObj.hashString);
                            LogInInfor.listRecentLANs = Models.RemoveRecentLANsFromList(roomObj.hashString, LogInInfor.listRecentLANs);

                            bool resultRefresh = await APIConnection.UpdateDataListRooms(false).ConfigureAwait(false);
                            if (resultRefresh)
                            {
                                mainParent.LoadAllRooms(false, true, true, false);
                            }
                            StopThread();
                        }
                        else
                        {
                            // Give-up path: a hard error (2 or 3), or the tick count reaching
                            // maxCountLoopForWaitingForDone, clears the room like a rejection, but
                            // the refresh passes the room's hash and 3 to UpdateDataListRooms.
                            if (isExitByError == 3 || isExitByError == 2 || LogInInfor.listExecutingRooms[roomObj.hashString].countLoop == Constants.maxCountLoopForWaitingForDone)
                            {
                                if (LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString))
                                {
                                    LogInInfor.listExecutingRooms.Remove(roomObj.hashString);
                                }

                                RecentLANsIni _recentLANIni = new RecentLANsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.recentLANsFile, Constants.passwordCrypto);
                                _recentLANIni.RemoveRecentLAN(LogInInfor.userLogin.userEmail, roomObj.hashString);
                                LogInInfor.listRecentLANs = Models.RemoveRecentLANsFromList(roomObj.hashString, LogInInfor.listRecentLANs);

                                bool resultRefresh = await APIConnection.UpdateDataListRooms(false, roomObj.hashString,3).ConfigureAwait(false);
                                if (resultRefresh)
                                {
                                    mainParent.LoadAllRooms(false, true, true, false);
                                }
                                StopThread();
                            }
                            // Retry path: there is no reply yet, or only a has_error reply, and
                            // ticks remain.
                            if ((isExitByError == 0 || isExitByError == 1) && LogInInfor.listExecutingRooms[roomObj.hashString].countLoop < Constants.maxCountLoopForWaitingForDone)
                            {
                                if (LogInInfor.listExecutingRooms[roomObj.hashString].countLoop <= Constants.maxCountLoopForWaiting)
                                {
                                    // Progress rises linearly from percentAfterCreateOrChange by
                                    // up to 90 points over maxCountLoopForWaiting ticks, and
                                    // multiplying before dividing keeps integer precision. For
                                    // example, with maxCountLoopForWaiting 30, tick 7 adds 7*90/30
                                    // = 21 points.
                                    int currentPercent = Constants.percentAfterCreateOrChange + LogInInfor.listExecutingRooms[roomObj.hashString].countLoop * 90 / Constants.maxCountLoopForWaiting;
                                    LogInInfor.listExecutingRooms[roomObj.hashString].percent = currentPercent;
                                    mainParent.boxRoomSetting.UpdateStatusByRoomObj(roomObj, false);
                                }
                                else
                                {
                                    // Past the waiting window the bar is held at 100 with a
                                    // processing label, and the existing timer switches to
                                    // timeIntervalForWaitingCheckForDone for the remaining polls.
                                    LogInInfor.listExecutingRooms[roomObj.hashString].statusExtend = Utils.lg("room_status_processing");
                                    LogInInfor.listExecutingRooms[roomObj.hashString].percent = 100;
                                    mainParent.boxRoomSetting.UpdateStatusByRoomObj(roomObj, false);
                                    threadCheckRoom.Interval = Constants.timeIntervalForWaitingCheckForDone;
                                }
                                // Re-arms the existing timer; nothing else schedules the next
                                // poll.
                                StartThread();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any unexpected failure ends polling for this room; the executing entry is not
                // removed here.
                StopThread();
                Utils.writeLog(logger, 0, "(0ex035) => " + ex.Message);
            }
        }
    }
}
