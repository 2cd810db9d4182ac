/*
 * A small borderless popup opened from the tray icon, which lists up to three joined LAN rooms and
 * three recent regions and lets the user connect, disconnect, open the main window or start the
 * exit prompt. Every action reads or drives the connection state held by the owning MainForm
 * through boxConnection, and lists are read from the static LogInInfor collections. ReloadDatas
 * refreshes the rows and the connect button from that state, and each row click goes through
 * ProcessClickedRoom or ProcessClickedVisisted. A background poll started on hide, deactivate,
 * leave or mouse-leave closes the menu when a mouse button is pressed outside its bounds, and the
 * activate, enter, mouse-enter and show events signal the shared AutoResetEvent to stop that poll.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using System.Threading.Tasks;
using System.Threading;

namespace QuavoVia.Popups
{
    public partial class TrayMenu : Form
    {
        private static readonly Logger logger = LogManager.GetLogger("TRAY-MENU");
        /// <summary>
        /// Owning main window. Nearly every method here dereferences it, so it must be non-null
        /// from the constructor on.
        /// </summary>
        readonly MainForm mainForm = null;
        /// <summary>
        /// Screen point passed in by the caller; TrayMenu_Load uses it as the anchor for the menu's
        /// bottom-right corner.
        /// </summary>
        readonly int showPositionX = 0;
        readonly int showPositionY = 0;

        /// <summary>
        /// Shared stop signal for the outside-click polling task: Set ends the wait, Reset arms it
        /// again before a new poll starts.
        /// </summary>
        readonly AutoResetEvent autoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// Order matters: the controls must exist before LoadLangText writes their text, and
        /// mainForm must be assigned before it, because LoadLangText reads the connection state
        /// through it.
        /// </summary>
        public TrayMenu(MainForm _frmMain, int X, int Y)
        {
            InitializeComponent();

            mainForm = _frmMain;
            LoadLangText();

            showPositionX = X;
            showPositionY = Y;

            // Rows start hidden; they only appear once ReloadRooms or ReloadVisisted fills them.
            InitializeDatas();
        }

        /// <summary>
        /// Hides all six list rows so an empty menu shows only the headings and buttons; any
        /// exception is logged rather than thrown.
        /// </summary>
        public void InitializeDatas()
        {
            try
            {
                itemLAN_1.Visible = false;
                itemLAN_2.Visible = false;
                itemLAN_3.Visible = false;

                itemRegion_2.Visible = false;
                itemRegion_3.Visible = false;
                itemRegion_1.Visible = false;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex224) => " + ex.Message);
            }
        }

        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    if (_visible)
                        Show();
                    else
                        DialogResult = DialogResult.Cancel;
                }));
            }
            else
            {
                // The menu is shown with ShowDialog: a dialog result ends it (under Mono, Hide() leaves the main window disabled).
                if (_visible)
                    Show();
                else
                    DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// _type 1 refreshes the connect button, the room rows and the region rows; 2 refreshes
        /// rooms only; 3 refreshes recent regions only; any other value does nothing.
        /// </summary>
        public void ReloadDatas(int _type)
        {
            if (_type == 1)
                SettingBtnButton();

            if (_type == 1 || _type == 2)
                ReloadRooms();

            if (_type == 1 || _type == 3)
                ReloadVisisted();
        }

        /// <summary>
        /// Fills the three LAN rows from LogInInfor.listRooms. Exceptions, such as a null room
        /// object while connected via a room, are logged and leave the rows as far as they were
        /// set.
        /// </summary>
        public void ReloadRooms()
        {
            try
            {
                // Returning early here leaves the rows exactly as they were, so an emptied list
                // does not hide rows shown by an earlier reload.
                if (LogInInfor.listRooms == null || LogInInfor.listRooms.Count == 0)
                {
                    Utils.writeLog(logger, 1, "No data rooms for tray ...");
                    return;
                }

                int index = 0;
                List<RoomEntity> lstRoom = new List<RoomEntity>();

                // Keeps the first three rooms, in list order, that pass the filter below. For
                // example, with five rooms where only the second fails, the rows show the first,
                // third and fourth.
                foreach (RoomEntity room in LogInInfor.listRooms)
                {
                    if (index >= 3)
                        break;

                    // Only rooms that are neither waiting to be created nor pending VPN, and whose
                    // LAN status is 1, are listed.
                    if (room.waiting_created == 0 && room.is_pending_vpn == 0 && room.created_lan_status == 1)
                    {
                        lstRoom.Add(room);
                        index++;
                    }
                } 

                if (lstRoom != null)
                {
                    // lstRoom holds at most three entries, so the default branch handles exactly
                    // three.
                    switch (lstRoom.Count)
                    {
                        case 0:
                            itemLAN_1.Visible = false;
                            itemLAN_2.Visible = false;
                            itemLAN_3.Visible = false;
                            break;
                        case 1:
                            itemLAN_2.Visible = false;
                            itemLAN_3.Visible = false;

                            itemLAN_1.Visible = true;
                            RoomEntity roomEntity = lstRoom[0];

                            itemLAN_1.MyImage = Resources.logo_list_lan;
                            itemLAN_1.MyConnectedImage = Resources.logo_list_lan_connected;
                            itemLAN_1.MyText = roomEntity.roomName;
                            itemLAN_1.MyCode = roomEntity.hashString;
                            // A row is marked connected only when there is a live connection, it
                            // was made through a room, and that room's hashString equals this
                            // row's code.
                            itemLAN_1.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == roomEntity.hashString;

                            break;
                        case 2:
                            {
                                itemLAN_1.Visible = true;
                                itemLAN_2.Visible = true;
                                itemLAN_3.Visible = false;

                                RoomEntity roomEntity1 = lstRoom[0];
                                RoomEntity roomEntity2 = lstRoom[1];

                                itemLAN_1.MyImage = Resources.logo_list_lan;
                                itemLAN_1.MyConnectedImage = Resources.logo_list_lan_connected;
                                itemLAN_1.MyText = roomEntity1.roomName;
                                itemLAN_1.MyCode = roomEntity1.hashString;

                                itemLAN_2.MyImage = Resources.logo_list_lan;
                                itemLAN_2.MyConnectedImage = Resources.logo_list_lan_connected;
                                itemLAN_2.MyText = roomEntity2.roomName;
                                itemLAN_2.MyCode = roomEntity2.hashString;

                                itemLAN_1.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == roomEntity1.hashString;
                                itemLAN_2.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == roomEntity2.hashString;

                                break;
                            }
                        default:
                            {
                                itemLAN_1.Visible = true;
                                itemLAN_2.Visible = true;
                                itemLAN_3.Visible = true;

                                RoomEntity roomEntity1 = lstRoom[0];
                                RoomEntity roomEntity2 = lstRoom[1];
                                RoomEntity roomEntity3 = lstRoom[2];

                                itemLAN_1.MyImage = Resources.logo_list_lan;
                                itemLAN_1.MyConnectedImage = Resources.logo_list_lan_connected;
                                itemLAN_1.MyText = roomEntity1.roomName;
                                itemLAN_1.MyCode = roomEntity1.hashString;

                                itemLAN_2.MyImage = Resources.logo_list_lan;
                                itemLAN_2.MyConnectedImage = Resources.logo_list_lan_connected;
                                itemLAN_2.MyText = roomEntity2.roomName;
                                itemLAN_2.MyCode = roomEntity2.hashString;

                                itemLAN_3.MyImage = Resources.logo_list_lan;
                                itemLAN_3.MyConnectedImage = Resources.logo_list_lan_connected;
                                itemLAN_3.MyText = roomEntity3.roomName;
                                itemLAN_3.MyCode = roomEntity3.hashString;

                                itemLAN_1.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == roomEntity1.hashString;
                                itemLAN_2.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == roomEntity2.hashString;
                                itemLAN_3.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == roomEntity3.hashString;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex052) => " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the three region rows from LogInInfor.listRecentConns, taking the first entries in
        /// list order with no filtering; exceptions are logged.
        /// </summary>
        public void ReloadVisisted()
        {
            try
            {
                // As with rooms, an empty or null list returns without touching the rows, so
                // earlier contents stay visible.
                if (LogInInfor.listRecentConns == null || LogInInfor.listRecentConns.Count == 0)
                {
                    Utils.writeLog(logger, 1, "No data recents for tray ...");
                    return;
                }

                switch (LogInInfor.listRecentConns.Count)
                {
                    case 0:
                        itemRegion_2.Visible = false;
                        itemRegion_3.Visible = false;
                        itemRegion_1.Visible = false;
                        break;
                    case 1:
                    {
                        itemRegion_2.Visible = false;
                        itemRegion_3.Visible = false;
                        itemRegion_1.Visible = true;

                        RecentConnEntity recentConnEntity1 = LogInInfor.listRecentConns[0];

                        // Each row shows the same decoded base64 image for both the normal and the
                        // connected state, decoded once per property.
                        itemRegion_1.MyImage = Utils.CreateImageFromBase64(recentConnEntity1.imageBase64);
                        itemRegion_1.MyConnectedImage = Utils.CreateImageFromBase64(recentConnEntity1.imageBase64);

                        itemRegion_1.MyText = recentConnEntity1.regionName;
                        itemRegion_1.MyCode = recentConnEntity1.regionCode;
                        // A region row counts as connected only for a live connection that was not
                        // made through a room and whose server's regionCode equals the row's code.
                        itemRegion_1.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode == recentConnEntity1.regionCode;
                        break;
                    }
                    case 2:
                        {
                            itemRegion_1.Visible = true;
                            itemRegion_2.Visible = true;
                            itemRegion_3.Visible = false;

                            RecentConnEntity recentConnEntity1 = LogInInfor.listRecentConns[0];
                            RecentConnEntity recentConnEntity2 = LogInInfor.listRecentConns[1];

                            itemRegion_1.MyImage = Utils.CreateImageFromBase64(recentConnEntity1.imageBase64);
                            itemRegion_1.MyConnectedImage = Utils.CreateImageFromBase64(recentConnEntity1.imageBase64);
                            itemRegion_1.MyText = recentConnEntity1.regionName;
                            itemRegion_1.MyCode = recentConnEntity1.regionCode;

                            itemRegion_1.MyImage = Utils.CreateImageFromBase64(recentConnEntity1.imageBase64);
                            itemRegion_1.MyConnectedImage = Utils.CreateImageFromBase64(recentConnEntity1.imageBase64);

                            itemRegion_2.MyText = recentConnEntity2.regionName;
                            itemRegion_2.MyCode = recentConnEntity2.regionCode;

                            itemRegion_2.MyImage = Utils.CreateImageFromBase64(recentConnEntity2.imageBase64);
                            itemRegion_2.MyConnectedImage = Utils.CreateImageFromBase64(recentConnEntity2.imageBase64);

                            itemRegion_1.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode == recentConnEntity1.regionCode;
                            itemRegion_2.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode == recentConnEntity2.regionCode;

                            break;
                        }
                    // Reached for three or more recent connections; entries past the third are not
                    // shown.
                    default:
                        {
                            itemRegion_1.Visible = true;
                            itemRegion_2.Visible = true;
                            itemRegion_3.Visible = true;

                            RecentConnEntity recentConnEntity1 = LogInInfor.listRecentConns[0];
                            RecentConnEntity recentConnEntity2 = LogInInfor.listRecentConns[1];
                            RecentConnEntity recentConnEntity3 = LogInInfor.listRecentConns[2];

                            itemRegion_1.MyImage = Utils.CreateImageFromBase64(recentConnEntity1.imageBase64);
                            itemRegion_1.MyConnectedImage = Utils.CreateImageFromBase64(recentConnEntity1.imageBase64);
                            itemRegion_1.MyText = recentConnEntity1.regionName;
                            itemRegion_1.MyCode = recentConnEntity1.regionCode;

                            itemRegion_2.MyImage = Utils.CreateImageFromBase64(recentConnEntity2.imageBase64);
                            itemRegion_2.MyConnectedImage = Utils.CreateImageFromBase64(recentConnEntity2.imageBase64);
                            itemRegion_2.MyText = recentConnEntity2.regionName;
                            itemRegion_2.MyCode = recentConnEntity2.regionCode;

                            itemRegion_3.MyImage = Utils.CreateImageFromBase64(recentConnEntity3.imageBase64);
                            itemRegion_3.MyConnectedImage = Utils.CreateImageFromBase64(recentConnEntity3.imageBase64);
                            itemRegion_3.MyText = recentConnEntity3.regionName;
                            itemRegion_3.MyCode = recentConnEntity3.regionCode;


                            itemRegion_1.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode == recentConnEntity1.regionCode;
                            itemRegion_2.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode == recentConnEntity2.regionCode;
                            itemRegion_3.IsConnected = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode == recentConnEntity3.regionCode;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex054) => " + ex.Message);
            }
        }

        /// <summary>
        /// Enables the connect button only while a connection is up, since its click handler can
        /// only disconnect; when idle it is greyed out and labelled as not connected.
        /// </summary>
        void SettingBtnButton()
        {
            if (!mainForm.boxConnection.connectionInfosUsing.isConnected)
            {
                btn_connect.Enabled = false;
                btn_connect.BackColor = Color.Gray;
                btn_connect.Text = Utils.lg("lbl_status_connn_not_connect");
            }
            else
            {
                btn_connect.Enabled = true;
                // Same blue as the designer's initial BackColor, restoring the look after a grey
                // state.
                btn_connect.BackColor = Color.FromArgb(37, 153, 201);
                btn_connect.Text = Utils.lg("status_connection_connected");
            }
        }

        #region SETTINGS -------------------------------------------------------
        /// <summary>
        /// Close followed by Dispose ends the form for good; after this the instance must not be
        /// shown again.
        /// </summary>
        public void DestroyTray()
        {
            Close();
            Dispose();
        }


        /// <summary>
        /// Restores the main window first, then ends the menu, so closing from the keyboard or an
        /// action leaves the user in the main window.
        /// </summary>
        public void CloseTray()
        {
            ShowMain();
            ShowHide(false);
        }

        /// <summary>
        /// Sets the localized headings and the connect button text only; the button's enabled state
        /// and colour are set separately by SettingBtnButton.
        /// </summary>
        public void LoadLangText()
        {
            SetLblText(lbl_title_recent, Utils.lg("tray_menu_grv_connected_region_title"));
            SetLblText(lbl_recent_lan, Utils.lg("tray_menu_grv_joined_room_title"));

            if (!mainForm.boxConnection.connectionInfosUsing.isConnected)
                btn_connect.Text = Utils.lg("lbl_status_connn_not_connect");
            else
                btn_connect.Text = Utils.lg("status_connection_connected");
        }

        /// <summary>
        /// When called off the UI thread, the assignment is marshalled through this form, which
        /// owns the label's thread.
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    _lbl.Text = _text;
                }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Showing the menu stops any running outside-click poll; hiding it starts a new one.
        /// </summary>
        private void TrayMenu_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
                autoResetEvent.Set();
            else
                StartWaitingForClickFromOutside();
        }

        /// <summary>
        /// Kept above other windows so it stays visible over the taskbar area it was opened from.
        /// </summary>
        private void TrayMenu_Load(object sender, EventArgs e)
        {
            TopMost = true;
            // Places the bottom-right corner one pixel up and left of the anchor. For example,
            // with the designer size 200 by 285 and an anchor of (1920, 1040), the menu is placed
            // at (1719, 754).
            SetDesktopLocation(showPositionX - this.Width - 1, showPositionY - this.Height - 1);
        }

        /// <summary>
        /// Escape closes the menu and also brings the main window back, unlike the close label.
        /// </summary>
        private void TrayMenu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                CloseTray();
        }

        /// <summary>
        /// Only ends the menu; the main window is left in whatever state it had.
        /// </summary>
        private void lbl_close_Click(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        /// <summary>
        /// Acts only while connected: the menu closes before the disconnect starts, so it does not
        /// show stale state during it.
        /// </summary>
        private void btn_connect_Click(object sender, EventArgs e)
        {
            if (mainForm.boxConnection.connectionInfosUsing.isConnected)
            {
                CloseTray();

                Utils.writeLog(logger, 1, "dis-555555");

                mainForm.boxConnection.ProcessDisconnect(true);
            }
        }

        /// <summary>
        /// Brings up the main window, reloading data first when the app started minimized, then
        /// closes the menu; on an exception the error is logged and the menu stays open.
        /// </summary>
        private void btn_open_Click(object sender, EventArgs e)
        {
            try
            {
                if (!mainForm.Visible)
                {
                    mainForm.Show();
                }

                // A minimized window is activated and returned to normal through the main form's
                // own helper.
                if (mainForm.WindowState == FormWindowState.Minimized)
                {
                    mainForm.Activate();
                    mainForm.SettingInNormalWindow();
                }

                // After a minimized start the rooms may not be loaded yet, so they are fetched
                // here and the whole tray is refreshed.
                if (LogInInfor.minimizedWhenStart)
                {
                    mainForm.LoadAllRooms(false, true, true, false);
                    ReloadDatas(1);
                }


                CloseTray();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex055) => " + ex.Message);
            }
        }

        /// <summary>
        /// Does not exit directly: it hides the menu, restores the main window and opens its exit
        /// confirmation popup there.
        /// </summary>
        private void pic_exit_Click(object sender, EventArgs e)
        {
            ShowHide(false);
            mainForm.Show();
            mainForm.WindowState = FormWindowState.Normal;
            mainForm.Activate();
            mainForm.boxConfirmExit.ShowPopup();
        }

        #endregion

        #region Functions

        /// <summary>
        /// Each call launches a new polling task that checks roughly every millisecond whether the
        /// stop signal was set or a mouse button went down outside the menu.
        /// </summary>
        private void StartWaitingForClickFromOutside()
        {
            autoResetEvent.Reset();
            // A plain SynchronizationContext runs Send callbacks directly on the calling thread,
            // so CLickFromOutside runs on the pool thread and relies on ShowHide to marshal to the
            // UI.
            var ctx = new SynchronizationContext();
            Task.Run(() =>
            {
                while (true)
                {
                    // WaitOne with a 1 ms timeout both paces the loop and ends it as soon as the
                    // event is set.
                    if (autoResetEvent.WaitOne(1))
                        return;

                    // Equality means only the left button alone or the right button alone counts;
                    // both held together do not.
                    var leftPress = MouseButtons == MouseButtons.Left;
                    var rightPress = MouseButtons == MouseButtons.Right;
                    // A press inside the menu's screen bounds is ignored, so clicks on its own
                    // controls do not close it.
                    if ((leftPress || rightPress) && !Bounds.Contains(Cursor.Position.X, Cursor.Position.Y))
                    {
                        ctx.Send(CLickFromOutside, null);
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// Runs from the polling task; ShowHide handles the move to the UI thread.
        /// </summary>
        void CLickFromOutside(object state)
        {
            ShowHide(false);
        }

        /// <summary>
        /// Losing activation, focus or the mouse starts the outside-click poll; gaining any of them
        /// stops it.
        /// </summary>
        private void TrayMenu_Deactivate(object sender, EventArgs e)
        {
            StartWaitingForClickFromOutside();
        }

        private void TrayMenu_Activated(object sender, EventArgs e)
        {
            autoResetEvent.Set();
        }

        private void TrayMenu_Enter(object sender, EventArgs e)
        {
            autoResetEvent.Set();
        }

        private void TrayMenu_Leave(object sender, EventArgs e)
        {
            StartWaitingForClickFromOutside();
        }

        private void TrayMenu_MouseEnter(object sender, EventArgs e)
        {
            autoResetEvent.Set();
        }

        private void TrayMenu_MouseLeave(object sender, EventArgs e)
        {
            StartWaitingForClickFromOutside();
        }

        /// <summary>
        /// Checks the main form's InvokeRequired but marshals through this form, which runs on the
        /// same UI thread.
        /// </summary>
        private void ShowMain()
        {
            if (mainForm.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    mainForm.Show();
                    mainForm.WindowState = FormWindowState.Normal;
                    mainForm.Activate();
                }));
            }
            else
            {
                mainForm.Show();
                mainForm.WindowState = FormWindowState.Normal;
                mainForm.Activate();
            }
        }

        /// <summary>
        /// Handles a click on a LAN row: busy states show a popup, a click on the room already
        /// connected disconnects it, and any other known room is connected; on an exception the
        /// menu is closed again.
        /// </summary>
        private void ProcessClickedRoom(string _clickedHashString)
        {
            try
            {
                // The menu is closed and the dashboard shown before any checks, so every popup
                // below appears over the main window.
                CloseTray();

                mainForm.GotoDashboardConnections();

                // IsPrevent is checked before IsConnecting; each shows a notice and stops without
                // changing the connection.
                if (mainForm.boxConnection.IsPrevent)
                {
                    mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                    return;
                }

                if (mainForm.boxConnection.IsConnecting)
                {
                    mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("pop_title_conn_vpn"), Utils.lg("msg_alert_processing"), 1, "");
                    return;
                }

                // Clicking the room that is already connected acts as a toggle and disconnects it.
                if (mainForm.boxConnection.connectionInfosUsing.isConnected & mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.roomObj.hashString.Equals(_clickedHashString))
                {
                    // By De Morgan this equals statusReconnecting || statusRestoring ||
                    // statusResuming || statusReturning. For example, with all four false the flag
                    // becomes false; with only statusResuming true it becomes true.
                    LogInInfor.requiredConnectionByUser = !(!LogInInfor.statusReconnecting && !LogInInfor.statusRestoring && !LogInInfor.statusResuming) || LogInInfor.statusReturning;
                    mainForm.boxConnection.ProcessDisconnect(true);
                }
                else
                {
                    // The code is looked up again in the current room list; if the room is gone,
                    // nothing further happens.
                    RoomEntity roomObj = Models.GetRoomByHashString(_clickedHashString, LogInInfor.listRooms);

                    if (roomObj != null)
                    {
                        ConnectionInfors connectionInfors = APIConnection.SettingConnInforsByRoom(roomObj);

                        LogInInfor.requiredConnectionByUser = !(!LogInInfor.statusReconnecting && !LogInInfor.statusRestoring && !LogInInfor.statusResuming) || LogInInfor.statusReturning;
                        mainForm.boxConnection.EstablishNewConnection(connectionInfors);
                    }
                }
            }
            catch (Exception)
            {
                CloseTray();
            }
        }

        /// <summary>
        /// Handles a click on a region row: the map moves to the region and a new connection to it
        /// is set up; there is no disconnect toggle here. On an exception the menu is closed again.
        /// </summary>
        private void ProcessClickedVisisted(string _clickedRegionCode)
        {
            try
            {
                if (mainForm.InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        mainForm.Show();
                        mainForm.WindowState = FormWindowState.Normal;
                        mainForm.Activate();
                    }));
                }
                else
                {
                    mainForm.Show();
                    mainForm.WindowState = FormWindowState.Normal;
                    mainForm.Activate();
                }

                // CloseTray restores the main window as well, then the dashboard is shown before
                // any popup.
                CloseTray();
                mainForm.GotoDashboardConnections();

                if (mainForm.boxConnection.IsConnecting)
                {
                    mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("pop_title_conn_vpn"), Utils.lg("msg_alert_processing"), 1, "");
                    return;
                }

                // A region code with no map marker ends the click silently.
                MarkerEntity markerEntity = MapUtils.GetMarkerByRegionCode(_clickedRegionCode);

                if (markerEntity != null)
                {
                    // The map is moved before the busy checks, so the region is shown even when no
                    // connection starts.
                    mainForm.boxRightDashboard.MoveToMarkerEntity(markerEntity);

                    if (mainForm.boxConnection.IsPrevent)
                    {
                        mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                        return;
                    }

                    if (mainForm.boxConnection.IsConnecting)
                    {
                        mainForm.boxConnection.IsRequiredAnother = true;
                    }

                    // When already connected by region, the current server's code is passed on;
                    // otherwise it stays null.
                    string serverCode = null;
                    if (mainForm.boxConnection.connectionInfosUsing.isConnected)
                        if (!mainForm.boxConnection.connectionInfosUsing.connectViaRoom)
                            serverCode = mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode;

                    ConnectionInfors connectionInfors = APIConnection.SettingConnInforsByRegion(LogInInfor.listServersForConnect, markerEntity.regionEntity.regionCode, LogInInfor.userSetting.VpnProtocol, serverCode);

                    // A null result means no connection settings could be built for the region; a
                    // popup naming the region is shown and nothing connects.
                    if (connectionInfors == null)
                    {
                        mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg(""), markerEntity.regionEntity.regionName, 1, Utils.lg(""));
                        return;
                    }
                    else
                    {
                        // Forced to a region connection using the user's chosen protocol, whatever
                        // the builder returned.
                        connectionInfors.connectViaRoom = false;
                        connectionInfors.vpnProtocol = LogInInfor.userSetting.VpnProtocol;

                        LogInInfor.requiredConnectionByUser = !(!LogInInfor.statusReconnecting && !LogInInfor.statusRestoring && !LogInInfor.statusResuming) || LogInInfor.statusReturning;
                        mainForm.boxConnection.EstablishNewConnection(connectionInfors);
                    }
                }
            }
            catch (Exception)
            {
                CloseTray();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Each row handler passes the code stored on its own row, a room hashString for LAN rows
        /// and a regionCode for region rows.
        /// </summary>
        private void itemLAN_1__ClickMeEvent(object sender, EventArgs e)
        {
            ProcessClickedRoom(itemLAN_1.MyCode);
        }

        private void itemLAN_2__ClickMeEvent(object sender, EventArgs e)
        {
            ProcessClickedRoom(itemLAN_2.MyCode);
        }

        private void itemLAN_3__ClickMeEvent(object sender, EventArgs e)
        {
            ProcessClickedRoom(itemLAN_3.MyCode);
        }

        private void itemRegion_1__ClickMeEvent(object sender, EventArgs e)
        {
            ProcessClickedVisisted(itemRegion_1.MyCode);
        }

        private void itemRegion_2__ClickMeEvent(object sender, EventArgs e)
        {
            ProcessClickedVisisted(itemRegion_2.MyCode);
        }

        private void itemRegion_3__ClickMeEvent(object sender, EventArgs e)
        {
            ProcessClickedVisisted(itemRegion_3.MyCode);
        }

        #endregion
    }
}
