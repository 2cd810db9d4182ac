/*
 * Polls the server's committed-room check for one room until it reports success, reports a
 * rejection, errors, or reaches the tick limit, and animates the room's progress on the main form.
 * The flow mirrors ChangeServerLanThread: one one-shot timer per room, the tick count and percent
 * kept in LogInInfor.listExecutingRooms under the room's hash, and the timer re-armed only on the
 * retry path. It differs in a slower completion animation, an 80-point progress scale, logging of
 * request failures, and leaving the recent-LAN store untouched on rejection or give-up.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NLog;
using System.Windows.Forms;
using QuavoVia.EntityModels;
using Newtonsoft.Json.Linq;

namespace QuavoVia.Libraries
{
    public class CreateLANThread
    {
        private static readonly Logger logger = LogManager.GetLogger("Thread-creating-room");

        /// <summary>
        /// Null when not armed; kept between ticks so that an interval set in the handler persists.
        /// </summary>
        private System.Timers.Timer threadCheckRoom = null;
        private RoomEntity roomObj;
        private readonly MainForm mainParent;
        private int interval = 0;

        public CreateLANThread(MainForm _mainParent, RoomEntity _roomObj, int _interval)
        {
            mainParent = _mainParent;
            roomObj = _roomObj;
            interval = _interval;
        }

        /// <summary>
        /// Because AutoReset is false, each Start gives one Elapsed call; the handler calls this
        /// again to schedule the next poll.
        /// </summary>
        public void StartThread()
        {
            if (threadCheckRoom == null)
            {
                threadCheckRoom = new System.Timers.Timer() { Interval = interval, AutoReset = false };
                threadCheckRoom.Elapsed += (sender, e) => OnTimedEventCheckForNewRoom(sender, e);
            }

            threadCheckRoom.Start();
        }

        /// <summary>
        /// Disposes the timer, so a later StartThread rebuilds it with the constructor interval.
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
        /// Declared async void for the timer event, so the outer catch is where its failures end
        /// up.
        /// </summary>
        private async void OnTimedEventCheckForNewRoom(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Without authentication or without the room's entry, the tick returns without
                // re-arming, so polling stops.
                if (Utils.UserSuccessfullyAuthenticated && LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString))
                {
                    LogInInfor.listExecutingRooms[roomObj.hashString].countLoop++;
                    int statusCheck = 0;
                    // isExitByError is 1 for a has_error reply (still retried), 2 for an empty
                    // reply or error_server, and 3 for an exception, which is also logged.
                    int isExitByError = 0;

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
                    catch (Exception ex)
                    {
                        isExitByError = 3;
                        Utils.writeLog(logger, 0, "(0ex036) => " + ex.Message);
                    }

                    if (statusCheck == 1)
                    {
                        if (LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString))
                        {
                            if (LogInInfor.listExecutingRooms[roomObj.hashString].percent < 100)
                            {
                                // Walks the bar up one point every 300 ms, so from 90 it takes 10
                                // steps and 3 seconds; it stops early if the entry disappears.
                                do
                                {
                                    LogInInfor.listExecutingRooms[roomObj.hashString].percent += 1;
                                    mainParent.boxRoomSetting.UpdateStatusByRoomObj(roomObj, false);
                                    System.Threading.Thread.Sleep(300);
                                } while (LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString) && LogInInfor.listExecutingRooms[roomObj.hashString].percent < 100);
                            }
                            LogInInfor.listExecutingRooms.Remove(roomObj.hashString);
                        }
                        // Only a successful refresh reloads the rooms and, when it exists, the
                        // tray menu.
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
                    else if (statusCheck == 2)
                    {
                        // statusCheck 2: the server rejects the room. The entry is dropped and the
                        // list is reloaded with false as LoadAllRooms' third argument, unlike the
                        // success path.
                        if (LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString))
                        {
                            LogInInfor.listExecutingRooms.Remove(roomObj.hashString);
                        }
                        bool resultRefresh = await APIConnection.UpdateDataListRooms(false).ConfigureAwait(false);
                        if (resultRefresh)
                        {
                            mainParent.LoadAllRooms(false, true, false, false);
                        }
                        StopThread();
                    }
                    else
                    {
                        // Gives up on a hard error or when countLoop reaches
                        // maxCountLoopForWaitingForDone, handled like a rejection.
                        if (isExitByError == 3 || isExitByError == 2 || LogInInfor.listExecutingRooms[roomObj.hashString].countLoop == Constants.maxCountLoopForWaitingForDone)
                        {
                            if (LogInInfor.listExecutingRooms.ContainsKey(roomObj.hashString))
                            {
                                LogInInfor.listExecutingRooms.Remove(roomObj.hashString);
                            }
                            bool resultRefresh = await APIConnection.UpdateDataListRooms(false).ConfigureAwait(false);
                            if (resultRefresh)
                            {
                                mainParent.LoadAllRooms(false, true, false, false);
                            }
                            StopThread();
                        }
                        // Retries only while no hard error occurred and ticks remain.
                        if ((isExitByError == 0 || isExitByError == 1) && LogInInfor.listExecutingRooms[roomObj.hashString].countLoop < Constants.maxCountLoopForWaitingForDone)
                        {
                            if (LogInInfor.listExecutingRooms[roomObj.hashString].countLoop <= Constants.maxCountLoopForWaiting)
                            {
                                // Progress climbs from percentAfterCreateOrChange by up to 80
                                // points. For example, with maxCountLoopForWaiting 20, tick 5 adds
                                // 5*80/20 = 20.
                                int currentPercent = Constants.percentAfterCreateOrChange + LogInInfor.listExecutingRooms[roomObj.hashString].countLoop * 80 / Constants.maxCountLoopForWaiting;
                                LogInInfor.listExecutingRooms[roomObj.hashString].percent = currentPercent;
                                mainParent.boxRoomSetting.UpdateStatusByRoomObj(roomObj, false);
                            }
                            else
                            {
                                // Beyond the waiting window the bar stays at 100 with a processing
                                // label, and the timer switches to the longer done-check interval.
                                LogInInfor.listExecutingRooms[roomObj.hashString].statusExtend = Utils.lg("room_status_processing");
                                LogInInfor.listExecutingRooms[roomObj.hashString].percent = 100;
                                mainParent.boxRoomSetting.UpdateStatusByRoomObj(roomObj, false);
                                threadCheckRoom.Interval = Constants.timeIntervalForWaitingCheckForDone;
                            }
                            StartThread();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Stops polling on any unexpected error; the room's entry is not removed here.
                StopThread();
                Utils.writeLog(logger, 0, "(0ex037) => " + ex.Message);
            }
        }
    }
}
