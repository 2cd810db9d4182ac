/*
 * Implements a borderless, always-on-top tray popup that shows the VPN connection status, up to
 * three rooms and up to three recent regions, and lets the user connect, disconnect, open the main
 * window or exit, all by calling back into the owning FrmMain and reading the shared LogInInfor
 * state. The owner builds it with a screen point and then calls ViewStatusConnection,
 * LoadRecentConnections and LoadListRoom to fill it; those methods read LogInInfor but do not keep
 * it in sync afterwards. Hiding on an outside click is handled by a background polling task that
 * an AutoResetEvent stops again. Activate, enter, mouse-enter and becoming visible signal that
 * event, while deactivate, leave, mouse-leave and becoming hidden start a new poll. A one-second
 * WinForms timer blinks the status panel while a connection is shown.
 */
using GMap.NET.WindowsForms;
using QuavoVia.EntityModels;
using NLog;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using QuavoVia.Libraries;
using QuavoVia.Core;
using QuavoVia.PacketHandle;
using System.Collections.Concurrent;
using QuavoVia.Properties;
using static QuavoVia.Constants;

namespace QuavoVia.Popups
{
    public partial class FrmTrayMenu : Form
    {
        #region Global Variables
        /// <summary>
        /// Owner window; every connect, disconnect, show and exit action is delegated to it.
        /// </summary>
        private readonly FrmMain mainParent = null;
        /// <summary>
        /// Screen X (and Y below) that the menu's bottom-right corner is placed against when it
        /// loads.
        /// </summary>
        private readonly int showPositionX = 0;
        private readonly int showPositionY = 0;
        /// <summary>
        /// Map on the main window that a recent-region click recentres and zooms.
        /// </summary>
        private readonly GMapControl mapControl = null;
        /// <summary>
        /// Shared between the UI handlers and the polling task. Set stops a running poll and Reset
        /// clears a leftover signal before a new one starts. An AutoResetEvent clears itself after
        /// one successful wait, so each Set releases only one polling loop.
        /// </summary>
        private readonly AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set by ViewStatusConnection; the status label click only disconnects while this is true.
        /// </summary>
        private bool isConnected = false;
        /// <summary>
        /// Blink phase: true means the next tick paints the panel DeepSkyBlue, false means Gray.
        /// </summary>
        private bool toggleLight = false;
        private static readonly Logger logger = LogManager.GetLogger("TRAY-MENU");
        /// <summary>
        /// WinForms timer, so Tick runs on the UI thread and may touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        #endregion Global Variables

        #region Constructor
        /// <summary>
        /// Stores the owner, map and anchor point and prepares the grids; the grids stay empty
        /// until the owner calls the load methods.
        /// </summary>
        public FrmTrayMenu(FrmMain _frmMain, GMapControl _mapControl, int X, int Y)
        {
            InitializeComponent();
            // One tick per second, so a full blue/gray blink cycle takes two seconds.
            this._timer.Interval = 1000;
            this._timer.Tick += _timer_Tick;
            // Runs before the window handle exists, so InvokeRequired is false and the texts are
            // set directly.
            LoadLangText();            
            mainParent = _frmMain;
            mapControl = _mapControl;
            showPositionX = X;
            showPositionY = Y;            
            // Must run after InitializeComponent, because it configures the designer-created
            // grids.
            LoadDataGridViewComponents();
        }
        #endregion Constructor

        #region Events
        /// <summary>
        /// Alternates the status panel colour on each tick; it runs only while ViewStatusConnection
        /// has the timer started.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            if (toggleLight)
            {
                pn_status_connection.BackColor = Color.DeepSkyBlue;
                toggleLight = false;
            }
            else
            {
                pn_status_connection.BackColor = Color.Gray;
                toggleLight = true;
            }
        }

        /// <summary>
        /// Stops and disposes the blink timer; Lbl_status_conn_tray_Click and Lbl_open_app_Click
        /// call it.
        /// </summary>
        public void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
        }

        /// <summary>
        /// Close followed by Dispose ends this instance, so the owner must create a new menu to
        /// show it again.
        /// </summary>
        public void CloseTray()
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Fills the localised titles and sets the status text from LogInInfor.connVPN: a null
        /// connection counts as disconnected.
        /// </summary>
        private void ProcessLoadLangText()
        {
            lbl_title_recents.Text = Utils.lg("tray_menu_grv_connected_region_title");
            lbl_title_joined_rooms.Text = Utils.lg("tray_menu_grv_joined_room_title");
            if (LogInInfor.connVPN == null || !LogInInfor.connVPN.isConnected)
            {
                lbl_status_conn_tray.Text = Utils.lg("status_connection_disconnected").ToUpper();
            }
            else
            {
                lbl_status_conn_tray.Text = Utils.lg("status_connection_connected").ToUpper();
            }            
        }

        /// <summary>
        /// Marshals to the UI thread when called from elsewhere, so other threads may call it once
        /// the handle exists.
        /// </summary>
        public void LoadLangText()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    ProcessLoadLangText();
                });
            }
            else
            {
                ProcessLoadLangText();
            }
        }

        /// <summary>
        /// Polls about once per millisecond on a thread-pool thread until a Set arrives or a left
        /// or right button is down with the cursor outside Bounds. In the second case it hides the
        /// form synchronously through ctx and the loop ends.
        /// </summary>
        private void StartWaitingForClickFromOutside()
        {            
            // Clears a Set left over from an earlier enter or activate, so the new poll does not
            // stop at once.
            autoResetEvent.Reset(); // start waiting

            // Captured on the calling thread, because SynchronizationContext.Current would differ
            // inside Task.Run.
            var ctx = SynchronizationContext.Current; // the UI thread's, so the form is hidden there
            // run waiting task
            Task.Run(() =>
            {
                while (true)
                {
                    // exit if the main task is resumed
                    if (autoResetEvent.WaitOne(1)) break;

                    // check the click outside the window
                    if ((MouseButtons == MouseButtons.Left || MouseButtons == MouseButtons.Right) &&
                        !Bounds.Contains(Cursor.Position.X, Cursor.Position.Y))
                    {
                        // hides the form
                        ctx.Send(CLickFromOutside, null);
                        // One outside click ends this poll; the hide raises VisibleChanged, which
                        // starts a new poll.
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// SendOrPostCallback target for ctx.Send; it runs on the captured context and only hides
        /// the form.
        /// </summary>
        private void CLickFromOutside(object state)
        {
            this.Hide();
        }

        /// <summary>
        /// This handler and the Leave and Deactivate handlers below each start a poll, so losing
        /// focus and losing the pointer can run separate polling tasks.
        /// </summary>
        private void FrmTrayMenu_MouseLeave(object sender, EventArgs e)
        {
            StartWaitingForClickFromOutside();
        }

        private void FrmTrayMenu_Leave(object sender, EventArgs e)
        {
            StartWaitingForClickFromOutside();
        }

        private void FrmTrayMenu_Deactivate(object sender, EventArgs e)
        {
            StartWaitingForClickFromOutside();
        }

        /// <summary>
        /// This handler and the Activated and Enter handlers below each release one running poll.
        /// </summary>
        private void FrmTrayMenu_MouseEnter(object sender, EventArgs e)
        {
            autoResetEvent.Set(); // stop waiting
        }

        private void FrmTrayMenu_Activated(object sender, EventArgs e)
        {
            autoResetEvent.Set(); // stop waiting
        }

        private void FrmTrayMenu_Enter(object sender, EventArgs e)
        {
            autoResetEvent.Set(); // stop waiting
        }

        /// <summary>
        /// Showing releases a poll; hiding starts one, which also happens after CLickFromOutside
        /// hides the form.
        /// </summary>
        private void FrmTrayMenu_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                autoResetEvent.Set(); // no waiting
            }
            else
            {
                StartWaitingForClickFromOutside();
            }
        }

        /// <summary>
        /// TopMost keeps the popup above other windows, including the main one.
        /// </summary>
        private void FrmTrayMenu_Load(object sender, EventArgs e)
        {
            this.TopMost = true;
            // Places the form up-left of the anchor with a one-pixel gap. At the designed 235×370
            // size and an anchor of (1920, 1040), the top-left corner becomes (1684, 669).
            this.SetDesktopLocation(showPositionX - (this.Width + 1), showPositionY - (this.Height + 1));
        }
        #endregion Events

        #region Load Components
        /// <summary>
        /// Both grids use two columns: a hidden key column 0 (region code or room hash) and a
        /// visible name column 1 that the click handlers read.
        /// </summary>
        private void LoadDataGridViewComponents()
        {
            grv_recent_regions.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            grv_recent_regions.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grv_recent_regions.RowHeadersVisible = false;
            grv_recent_regions.ColumnHeadersVisible = false;

            grv_recent_rooms_joined.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            grv_recent_rooms_joined.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grv_recent_rooms_joined.RowHeadersVisible = false;
            grv_recent_rooms_joined.ColumnHeadersVisible = false;

            grv_recent_regions.ColumnCount = 2;
            grv_recent_regions.Columns[0].Name = "Code";
            grv_recent_regions.Columns[0].Visible = false;

            grv_recent_regions.Columns[1].Name = "Name";            
            // Five pixels less than the grid width keeps the single visible column inside the
            // grid. At the designed width of 207, the column is 202 wide.
            grv_recent_regions.Columns[1].Width = grv_recent_regions.Width - 5;

            grv_recent_rooms_joined.ColumnCount = 2;
            grv_recent_rooms_joined.Columns[0].Name = "Has";
            grv_recent_rooms_joined.Columns[0].Visible = false;

            grv_recent_rooms_joined.Columns[1].Name = "Name";
            grv_recent_rooms_joined.Columns[1].Width = grv_recent_rooms_joined.Width - 5;
            // Selection colours match the background, so a clicked row shows no highlight.
            grv_recent_rooms_joined.RowsDefaultCellStyle.SelectionBackColor = Color.AliceBlue;
            grv_recent_rooms_joined.RowsDefaultCellStyle.SelectionForeColor = SystemColors.ControlText;


            grv_recent_regions.RowsDefaultCellStyle.SelectionBackColor = Color.AliceBlue;
            grv_recent_regions.RowsDefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Updates the status label, info line, panel state and blink timer from LogInInfor. With
        /// no connVPN object it returns and leaves the controls unchanged, and any exception is
        /// ignored.
        /// </summary>
        public void ViewStatusConnection()
        {
            try
            {
                if (LogInInfor.connVPN == null) return;
                if (LogInInfor.connVPN.isConnected == false)
                {
                    lbl_status_conn_tray.Text = Utils.lg("status_connection_disconnected").ToUpper();
                    lbl_connection_infors.Text = String.Empty;
                    pn_status_connection.Enabled = false;
                    lbl_status_conn_tray.Enabled = false;
                    _timer.Stop();
                    isConnected = false;
                    // Set after the timer stops, so the panel stays gray rather than freezing on
                    // the last blink colour.
                    pn_status_connection.BackColor = Color.Gray;
                }
                else
                {
                    lbl_status_conn_tray.Text = Utils.lg("status_connection_connected").ToUpper();
                    if (LogInInfor.connectionInfosUsing.connectViaRoom)
                    {
                        // A room connection shows the room name, or an empty string when no room
                        // object exists.
                        lbl_connection_infors.Text = LogInInfor.connectionInfosUsing.roomObj != null ? LogInInfor.connectionInfosUsing.roomObj.roomName : String.Empty;
                    }
                    else
                    {
                        // A server connection shows region code and server code joined by '#'. For
                        // example, region "SG" with server "12" gives "SG#12".
                        lbl_connection_infors.Text = LogInInfor.connectionInfosUsing.serverObj != null ? LogInInfor.connectionInfosUsing.serverObj.regionCode + "#" + LogInInfor.connectionInfosUsing.serverObj.serverCode : String.Empty;
                    }
                    isConnected = true;

                    lbl_status_conn_tray.Enabled = true;
                    pn_status_connection.Enabled = true;
                    _timer.Start();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Rebuilds the recent-regions grid from LogInInfor.listRecentConns with at most three
        /// rows. A null or empty list leaves the grid empty.
        /// </summary>
        public void LoadRecentConnections()
        {
            grv_recent_regions.Rows.Clear();
            if (LogInInfor.listRecentConns != null && LogInInfor.listRecentConns.Count > 0)
            {
                int count = 1;
                foreach (RecentConnEntity request in LogInInfor.listRecentConns)
                {
                    // count starts at 1 and grows only for added rows, so the break fires after
                    // the third added row.
                    if (count > 3) break;
                    string regionCode = request.regionCode != null ? request.regionCode.Trim() : "";
                    string regionName = request.regionName != null ? request.regionName.Trim() : "";
                    // Blank codes or names are skipped without using a slot. For example, if the
                    // second of five entries has no name, the rows come from entries 1, 3 and 4.
                    if (regionCode == "" || regionName == "") continue;
                    grv_recent_regions.Rows.Add(new[] { regionCode, regionName});
                    count++;
                }
                grv_recent_regions.ClearSelection();
            }
        }

        /// <summary>
        /// Rebuilds the rooms grid with at most three rows: the connected room first, shown in
        /// blue, then eligible rooms from LogInInfor.listRooms. When listRooms is null or empty the
        /// grid stays empty, even if a room is connected.
        /// </summary>
        private void ReloadRooms()
        {
            grv_recent_rooms_joined.Rows.Clear();
            if (LogInInfor.listRooms != null && LogInInfor.listRooms.Count > 0)
            {
                string roomHasConnected = string.Empty;
                int count = 0;
                // The connected room is shown only when connVPN is connected and
                // connectionInfosUsing is a room connection with a room object.
                if (LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected && LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.connectViaRoom && LogInInfor.connectionInfosUsing.roomObj != null)
                {
                    // Remembered so the loop below does not list the connected room twice.
                    roomHasConnected = LogInInfor.connectionInfosUsing.roomObj.hashString;
                    grv_recent_rooms_joined.Rows.Add(new[] { LogInInfor.connectionInfosUsing.roomObj.hashString, LogInInfor.connectionInfosUsing.roomObj.roomName });
                    grv_recent_rooms_joined.Rows[0].Cells[1].Style.ForeColor = Color.Blue;
                    count++;
                }
                foreach (RoomEntity room in LogInInfor.listRooms)
                {
                    if (count >= 3)
                    {
                        break;
                    }
                    // Lists a room only if waiting_created is 0, is_pending_vpn is 0,
                    // created_lan_status is 1, and it is not the connected room.
                    if (room.waiting_created == 0 && room.is_pending_vpn == 0 && room.created_lan_status == 1 && room.hashString != roomHasConnected)
                    {
                        grv_recent_rooms_joined.Rows.Add(new[] { room.hashString, room.roomName });
                        count++;
                    }
                }
                grv_recent_rooms_joined.ClearSelection();
            }
        }

        public void LoadListRoom()
        {
            ReloadRooms();
        }
        #endregion Load Components

        #region UI Actions
        /// <summary>
        /// Always brings the main window up first, then starts a room connection through
        /// connectionInfosTemp. It does nothing more when the owner is already connecting or the
        /// hash matches no room in LogInInfor.listRooms.
        /// </summary>
        private void ConnectToLAN(string _hashString)
        {
            RoomEntity room = Models.GetRoomByHashString(_hashString, LogInInfor.listRooms);            
            mainParent.Show();
            mainParent.WindowState = FormWindowState.Normal;
            mainParent.ShowMainScreens();
            if (mainParent.GetIsConnectingValue() || room == null)
            {
                return;
            }
            if (LogInInfor.connectionInfosTemp == null)
            {
                LogInInfor.connectionInfosTemp = new ConnectionInfors();
            }            
            LogInInfor.connectionInfosTemp.connectViaRoom = true;
            // The gateway IP is derived from the room's vpnNetwork and stored with the room before
            // the connection is started.
            LogInInfor.connectionInfosTemp.ipGateway = BaseUtils.GetGetwayIpByNetworkIP(room.vpnNetwork);
            LogInInfor.connectionInfosTemp.roomObj = room;
            mainParent.EstablishNewConnection(false, false);
        }

        /// <summary>
        /// Shows the main window and asks it to disconnect, using the same arguments as the status
        /// label click.
        /// </summary>
        private void DisconnectToLAN()
        {
            mainParent.Show();
            mainParent.WindowState = FormWindowState.Normal;
            mainParent.ShowMainScreens();
            mainParent.ProcessDisconnect(false, true, true, true);
        }

        /// <summary>
        /// A click on the name column toggles that room: it disconnects if the row is the connected
        /// room, and connects otherwise. Other cells and header clicks only clear the selection.
        /// </summary>
        private void Grv_recent_rooms_joined_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (grv_recent_rooms_joined == null) return;
            if (e.RowIndex < 0 || e.ColumnIndex != 1)
            {
                grv_recent_rooms_joined.ClearSelection();
            }
            else
            {
                try
                {                    
                    // The room hash is read from hidden column 0 of the clicked row.
                    string hash = grv_recent_rooms_joined.Rows[e.RowIndex].Cells[0].Value.ToString();
                    grv_recent_rooms_joined.ClearSelection();
                    string roomHasConnected = "";
                    if (LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected && LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.connectViaRoom && LogInInfor.connectionInfosUsing.roomObj != null)
                    {
                        roomHasConnected = LogInInfor.connectionInfosUsing.roomObj.hashString;
                    }
                    if (hash == roomHasConnected)
                    {
                        DisconnectToLAN();
                    }
                    else
                    {
                        ConnectToLAN(hash);
                    }
                    // The tray is closed after the action, and also when any step throws.
                    CloseTray();
                }
                catch (Exception)
                {
                    CloseTray();
                }
            }
        }

        /// <summary>
        /// A click on a region name shows the main window, hides this menu and recentres the map on
        /// the region's marker. It then configures and starts a server connection unless one is in
        /// progress. An unknown region code does nothing beyond hiding, and any exception is
        /// ignored.
        /// </summary>
        private void Grv_recent_regions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (grv_recent_regions == null) return;
            if (e.RowIndex < 0 || e.ColumnIndex != 1)
            {
                grv_recent_regions.ClearSelection();
            }
            else
            {
                try
                {
                    mainParent.Show();
                    mainParent.WindowState = FormWindowState.Normal;

                    string regionCode = grv_recent_regions.Rows[e.RowIndex].Cells[0].Value.ToString();

                    grv_recent_rooms_joined.ClearSelection();
                    // Hidden rather than closed, unlike the room click, so this instance stays
                    // usable.
                    this.Hide();

                    MarkerEntity marker = MapUtils.GetMarkerByRegionCode(regionCode);
                    if(marker != null)
                    {
                        mapControl.Position = new GMap.NET.PointLatLng(marker.regionEntity.latitude, marker.regionEntity.longitude);
                        mapControl.Zoom = marker.regionEntity.zoomLevel;

                        // The map has already moved at this point; only the new connection is
                        // skipped while the owner is connecting.
                        if (mainParent.GetIsConnectingValue())
                        {
                            return;
                        }
                        if (LogInInfor.connectionInfosTemp == null)
                        {
                            LogInInfor.connectionInfosTemp = new ConnectionInfors();
                        }
                        LogInInfor.connectionInfosTemp.connectViaRoom = false;
                        // Connection details for the region are filled in from the region, the
                        // excluded protocols and the user's protocol setting; false means nothing
                        // could be set.
                        bool countGetServer = APIConnection.SettingConnInforsByRegion(marker.regionEntity, Constants.exceptProtos, LogInInfor.userSetting.VpnProtocol);
                        if (!countGetServer)
                        {
                            string msg = Utils.lg("msg_has_no_data");
                            string titleMsg = Utils.lg("");
                            // The error text is the region name followed by the localised no-data
                            // message.
                            string mg = $"{marker.regionEntity.regionName} {msg}";
                            if (this.InvokeRequired)
                            {
                                this.Invoke((MethodInvoker)delegate ()
                                {
                                    Utils.Popup(mainParent, mg, titleMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                });
                            }
                            else
                            {
                                Utils.Popup(mainParent, mg, titleMsg, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            mainParent.EstablishNewConnection(false, false);
                        }
                    }                    
                }
                catch (Exception){}
            }
        }

        /// <summary>
        /// The close button ends this instance the same way Escape does.
        /// </summary>
        private void Lbl_close_Click(object sender, EventArgs e)
        {
            CloseTray();
        }

        /// <summary>
        /// Only acts while isConnected is true. It turns the controls to the disconnected look
        /// immediately and then asks the owner to disconnect.
        /// </summary>
        private void Lbl_status_conn_tray_Click(object sender, EventArgs e)
        {
            if (isConnected)
            {               
                StopTimer();
                pn_status_connection.BackColor = Color.Gray;
                lbl_status_conn_tray.Text = Utils.lg("status_connection_disconnected").ToUpper();
                lbl_connection_infors.Text = String.Empty;
                lbl_status_conn_tray.Enabled = false;
                pn_status_connection.Enabled = false;
                mainParent.ProcessDisconnect(false, true, true, true);
            }
        }

        /// <summary>
        /// Shows and activates the main window only if it is hidden, then stops the timer and
        /// closes the tray. Errors are written to the TRAY-MENU log.
        /// </summary>
        private void Lbl_open_app_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.mainParent.Visible)
                {
                    this.mainParent.Show();
                    this.mainParent.SettingInNormalWindow();
                    this.mainParent.Activate();
                }
                StopTimer();
                CloseTray();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "Error while open app from Tray, with: " + ex.Message);
            }
            
        }

        /// <summary>
        /// Exit has three cases. While the owner is posting a connect or disconnect, it only shows
        /// a warning. While connected, it asks a Yes/No/Cancel question. Otherwise it asks
        /// OK/Cancel.
        /// </summary>
        private void Lbl_exit_Click(object sender, EventArgs e)
        {
            if(mainParent.GetIsPostingConnected() || mainParent.GetIsPostingDisConn())
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        Utils.Popup(mainParent, Utils.lg("msg_alert_processing"), Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    });
                }
                else
                {
                    Utils.Popup(mainParent, Utils.lg("msg_alert_processing"), Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            } else if (LogInInfor.connVPN != null && LogInInfor.connVPN.isConnected) 
            {
                DialogResult resultAnswer = MessageBox.Show(this, Utils.lg("msg_confirm_keep_conn"), Utils.lg("msg_confirm_exit"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Yes passes false to ExitedApp and No passes true; Cancel leaves the application
                // running.
                if (resultAnswer == DialogResult.Yes)
                {
                    mainParent.ExitedApp(false);
                }
                else if (resultAnswer == DialogResult.No)
                {
                    mainParent.ExitedApp(true);
                }
            }
            else
            {
                DialogResult resultAnswer = MessageBox.Show(this, Utils.lg("msg_confirm_exit_content"), Utils.lg("msg_confirm_exit"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (resultAnswer == DialogResult.OK)
                {
                    mainParent.ExitedApp(false);
                }
            }            
        }

        /// <summary>
        /// KeyDown on the form handles Escape by ending this instance.
        /// </summary>
        private void FrmTrayMenu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.CloseTray();
            }            
        }

        /// <summary>
        /// The name cell's background is set to AliceBlue on every paint, replacing the Window
        /// colour from the designer's default cell style.
        /// </summary>
        private void Grv_recent_rooms_joined_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grv_recent_rooms_joined == null)
                {
                    return;
                }
                grv_recent_rooms_joined.Rows[e.RowIndex].Cells[1].Style.BackColor = Color.AliceBlue;
            }
            catch (Exception) { }
        }

        private void Grv_recent_regions_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grv_recent_regions == null)
                {
                    return;
                }
                grv_recent_regions.Rows[e.RowIndex].Cells[1].Style.BackColor = Color.AliceBlue;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The text is shown when the pointer rests on the cell.
        /// </summary>
        private void ShowToolTipCell(DataGridViewCell _cell, string _text)
        {
            _cell.ToolTipText = _text;
        }

        /// <summary>
        /// The tooltip on a room name offers disconnect when the row's hash is the room in
        /// connectionInfosUsing and it is marked connected, and offers connect otherwise. This
        /// check uses connectionInfosUsing.isConnected instead of connVPN.
        /// </summary>
        private void Grv_recent_rooms_joined_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) 
        {
            try 
            {
                if (e.RowIndex < 0 || grv_recent_rooms_joined == null) return;
                if (e.ColumnIndex == 1) // Column name Get lan/ Dis lan
                {
                    if (grv_recent_rooms_joined.Rows[e.RowIndex].Cells[0] != null)
                    {
                        string curHashString = grv_recent_rooms_joined.Rows[e.RowIndex].Cells[0].Value.ToString();
                        DataGridViewCell curCell = grv_recent_rooms_joined.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.isConnected && LogInInfor.connectionInfosUsing.connectViaRoom && LogInInfor.connectionInfosUsing.roomObj != null && LogInInfor.connectionInfosUsing.roomObj.hashString == curHashString)
                        {
                            ShowToolTipCell(curCell, Utils.lg("tooltip_disconnect_lan"));
                        }
                        else
                        {
                            ShowToolTipCell(curCell, Utils.lg("tooltip_connect_lan"));
                        }
                    }                    
                }
            }
            catch(Exception) { }
        }
        
        /// <summary>
        /// Every region name cell gets the same quick-connect tooltip.
        /// </summary>
        private void Grv_recent_regions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grv_recent_regions == null) return;
                if (e.ColumnIndex == 1) // Column name
                {
                    DataGridViewCell curCell = grv_recent_regions.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    ShowToolTipCell(curCell, Utils.lg("tooltip_quick_connect_region"));
                }
            }
            catch (Exception) { }
        }
        #endregion UI Actions
    }
}
