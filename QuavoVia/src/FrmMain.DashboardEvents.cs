/*
 * Handles the main form's dashboard events: clicks on the rooms and my-servers grids, the
 * quick-connect and change-connection controls, moves between the dashboard and the settings
 * panel, the window title controls, and the IP and status displays. A connection is started by
 * filling the shared `LogInInfor.connectionInfosTemp` (and, for servers, calling an
 * `APIConnection` setup method) before `EstablishNewConnection` runs. The current connection is
 * read from `LogInInfor.connectionInfosUsing` to decide whether a click disconnects, and which
 * icon and tooltip a room row shows. Navigation handlers hide `pn_left_dashboard` and
 * `pn_body_board`, then show `panelLeftSett` with a named page and the back label.
 * `Lbl_back_dashboard_Click` and `ShowMainScreens` undo that. Timer fields are started and
 * released here, and the IP texts come from the cached `CurrentLocalIP`, `CurrentPublicIP` and
 * `CurrentRealIP` fields.
 */
using GMap.NET;
using GMap.NET.WindowsForms.Markers;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using QuavoVia.UserControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using static QuavoVia.Core.BaseUtils;
using static QuavoVia.Libraries.Utils;

namespace QuavoVia
{
    public partial class FrmMain : Form
    {
        #region EVENTS SECTIONS

        /// <summary>
        /// Re-load the selected recent of my
        /// </summary>
        /// <param name="_regionCode"></param>
        public void ReloadSelectedRecent(string _regionCode = "")
        {
            // Goes through every recent-connection row and compares the text in cell 0 with the
            // region code. Columns 1 and 2 of a matching row get `SystemColors.Info`, and every
            // other row is reset to `SystemColors.Window`, so at most the matching rows stay
            // highlighted after each call.
            if (grdview_recent_conns != null && grdview_recent_conns.Rows.Count > 0)
            {
                foreach (DataGridViewRow rowItem in grdview_recent_conns.Rows)
                {
                    if (rowItem.Cells[0] != null)
                    {
                        // With the default empty code no row can match, so a call without an
                        // argument clears the highlight from all rows. The comparison is exact and
                        // case-sensitive on the cell text.
                        if (_regionCode != "" && rowItem.Cells[0].Value.ToString() == _regionCode)
                        {
                            rowItem.Cells[1].Style.BackColor = SystemColors.Info;
                            rowItem.Cells[2].Style.BackColor = SystemColors.Info;
                        }
                        else
                        {
                            rowItem.Cells[1].Style.BackColor = SystemColors.Window;
                            rowItem.Cells[2].Style.BackColor = SystemColors.Window;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Click handler for the rooms grid. Column 2 (the painted connect/disconnect icon)
        /// connects to or disconnects from that room, and column 1 opens its detail page. A header
        /// click only clears the selection; clicks on other columns only close popups.
        /// </summary>
        private void Grdview_rooms_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Closes any open options, confirm, notification or send-error panel first, so it
                // does not stay on top of whatever this click opens.
                ClosePopupsIfVisiable();

                if (grdview_rooms == null) return;

                #region VALIDATION SECTION
                // `RowIndex` is -1 for the column header, so there is no room row to act on.
                if (e.RowIndex < 0)
                {
                    grdview_rooms.ClearSelection();
                    return;
                }
                #endregion

                #region HANDLE CLICK ON COLUMN's ICONS OPTIONS EVENTS
                // The connected-room test below is the same one used by
                // `Grdview_rooms_CellPainting` and `Grdview_rooms_CellFormatting`, so the icon and
                // tooltip a row shows match what a click on it does.
                if (e.ColumnIndex == 2)
                {
                    // check is in connecting process?
                    if (GetIsConnectingValue())
                    {
                        // While a connection attempt is already running the click is ignored, so
                        // two attempts never overlap from this grid.
                        return;
                    }

                    if (grdview_rooms.Rows[e.RowIndex].Cells[0] == null)
                    {
                        return;
                    }
                    // Cell 0 holds the room's `hashString`, which is the key for looking the room
                    // up in `LogInInfor.listRooms`.
                    string hashStringWanna = grdview_rooms.Rows[e.RowIndex].Cells[0].Value.ToString();
                    // deselect
                    grdview_rooms.ClearSelection();

                    // If the room clicked is the one currently connected through a room
                    // (`connectionInfosUsing` connected, `connectViaRoom` set and the same
                    // `hashString`), the click disconnects. Otherwise it tries to connect to the
                    // clicked room.
                    Cursor.Current = Cursors.WaitCursor;

                    // if connecting now and have the same, we disconnet directly!
                    if (LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.isConnected &&
                        LogInInfor.connectionInfosUsing.connectViaRoom && LogInInfor.connectionInfosUsing.roomObj != null &&
                        LogInInfor.connectionInfosUsing.roomObj.hashString == hashStringWanna)
                    {
                        // Start diconnect
                        ProcessDisconnect(false, true, true, true);
                    }
                    else
                    {
                        // init connection to currently room
                        RoomEntity roomItem = Models.GetRoomByHashString(hashStringWanna, LogInInfor.listRooms);
                        // The room may no longer be in `LogInInfor.listRooms` (for example after a
                        // list refresh), in which case the click does nothing.
                        if (roomItem == null)
                        {
                            return;
                        }

                        // We know user wanna connect via room, but if user chossed "some room option" and not have exception
                        if (LogInInfor.userSetting != null && LogInInfor.userSetting.InternetKill == 1 &&
                            roomItem.hidden_ip_address == 0)
                        {
                            // This branch is reached when the user's `InternetKill` setting is 1
                            // and the room's `hidden_ip_address` is 0. The user is asked a
                            // question, and neither answer starts a connection from this click.
                            // Yes opens the Connection settings page, and No just returns.
                            string titleTitle = lg("dialog_alert_expose_room");
                            string contentTitle = lg("msg_connect_via_room");
                            DialogResult chooseDialog = Popup(this, titleTitle, contentTitle, MessageBoxButtons.YesNo);
                            if (chooseDialog == DialogResult.Yes)
                            {
                                // Only switches `panelLeftSett` to its Connection page; the
                                // dashboard panels are not hidden here as they are in
                                // `GotoSettingConn`.
                                this.panelLeftSett.SetWhatIsActive("Connection");
                                this.panelLeftSett.ShowAllComponent();
                            }
                            else if (chooseDialog == DialogResult.No)
                            {
                                return;
                            }
                        }
                        else
                        {
                            // `connectionInfosTemp` is the staging object for the next connection.
                            // It is created on first use and marked as a room connection with the
                            // room and its derived gateway before `EstablishNewConnection` is
                            // called.
                            if (LogInInfor.connectionInfosTemp == null)
                            {
                                LogInInfor.connectionInfosTemp = new ConnectionInfors();
                            }
                            LogInInfor.connectionInfosTemp.connectViaRoom = true;
                            // The gateway address is computed from the room's `vpnNetwork` by
                            // `GetGetwayIpByNetworkIP`.
                            LogInInfor.connectionInfosTemp.ipGateway = Core.BaseUtils.GetGetwayIpByNetworkIP(roomItem.vpnNetwork);
                            LogInInfor.connectionInfosTemp.roomObj = roomItem;
                            // do createing new connection via room
                            EstablishNewConnection(false, false);
                        }
                    }
                }
                else if (e.ColumnIndex == 1)
                {
                    // Column 1 opens the room's detail page instead of connecting.
                    if (grdview_rooms.Rows[e.RowIndex].Cells[0] == null)
                    {
                        return;
                    }
                    string hashString = grdview_rooms.Rows[e.RowIndex].Cells[0].Value.ToString();
                    // deselect
                    grdview_rooms.ClearSelection();

                    // The same lookup as the connect path; if the row's room is gone, nothing
                    // opens.
                    RoomEntity itemFind = Models.GetRoomByHashString(hashString, LogInInfor.listRooms);
                    if (itemFind == null)
                    {
                        return;
                    }

                    // Load Detail Room
                    this.panelDetailRoom.LoadCurrentData(itemFind);

                    // Goto Row-Detail
                    this.panelLeftSett.SetWhatIsActive("Room-detail");
                    // The room data is loaded into `panelDetailRoom` before the Room-detail page
                    // is activated and shown, so the page opens already filled with this room.
                    this.panelLeftSett.Show();
                    this.panelLeftSett.ShowAllComponent();

                    // Show Back Button
                    this.ShowLblBack(show: true);

                    // Hide orther
                    this.pn_left_dashboard.Hide();
                    // Hiding both dashboard panels leaves only the settings area.
                    // `Lbl_back_dashboard_Click` shows them again.
                    this.pn_body_board.Hide();
                }
                #endregion
            } catch (Exception ex)
            {
                // Errors are only written to the log at level 0; no message is shown to the user.
                writeLog(logger, 0, "Error while click on gridview-rooms with: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the hover text of one grid cell. It is used by the formatting handler so each row's
        /// icon cell gets its own tooltip.
        /// </summary>
        private void ShowToolTipCell(DataGridViewCell _cell, string _text)
        {
            _cell.ToolTipText = _text;
        }

        /// <summary>
        /// Runs as cells are formatted for display and sets the tooltip of column 2 to "disconnect"
        /// for the currently connected room and "connect" for every other row. Any exception is
        /// swallowed without logging.
        /// </summary>
        private void Grdview_rooms_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grdview_rooms == null) return;
                // Matches against the `Index` of column 2, so the check still holds if the column
                // object is looked up rather than assumed at position 2.
                if (grdview_rooms.Columns[2] != null && e.ColumnIndex == grdview_rooms.Columns[2].Index)
                {
                    if (grdview_rooms.Rows[e.RowIndex].Cells[0] != null)
                    {
                        // Cell 0 carries the room `hashString` that is compared with
                        // `connectionInfosUsing.roomObj.hashString`.
                        string hashStringWanna = grdview_rooms.Rows[e.RowIndex].Cells[0].Value.ToString();
                        DataGridViewCell cellWanna = grdview_rooms.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        // check shown tool tip
                        if (LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.isConnected &&
                            LogInInfor.connectionInfosUsing.connectViaRoom && LogInInfor.connectionInfosUsing.roomObj != null &&
                            LogInInfor.connectionInfosUsing.roomObj.hashString == hashStringWanna)
                        {
                            ShowToolTipCell(cellWanna, lg("tooltip_disconnect_lan"));
                        }
                        else
                        {
                            ShowToolTipCell(cellWanna, lg("tooltip_connect_lan"));
                        }
                    }
                }
            } catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws column 2 of each room row: `disconnect_16` for the room currently connected
        /// through a room, and `connect_16` for all others. The choice is made when a cell is
        /// painted, so the icon only changes once the grid repaints after the connection state
        /// changes.
        /// </summary>
        private void Grdview_rooms_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grdview_rooms == null) return;
                if (e.ColumnIndex == 2 && grdview_rooms.Columns[2] != null)
                {
                    if (grdview_rooms.Rows[e.RowIndex].Cells[0] != null)
                    {
                        // The `hashString` in cell 0 identifies the row's room for the
                        // connected-room comparison.
                        string hashStringWanna = grdview_rooms.Rows[e.RowIndex].Cells[0].Value.ToString();

                        // check shown tool tip
                        if (LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.isConnected &&
                            LogInInfor.connectionInfosUsing.connectViaRoom && LogInInfor.connectionInfosUsing.roomObj != null &&
                            LogInInfor.connectionInfosUsing.roomObj.hashString == hashStringWanna)
                        {
                            PaintGrvItem(e, Resources.disconnect_16);
                        }
                        else
                        {
                            PaintGrvItem(e, Resources.connect_16);
                        }
                    }
                }
            } catch (Exception ex)
            {
                writeLog(logger, 0, "Error while painting the list of rooms on dashboard, with: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws the `detail_dot_24` icon in column 2 of every row of the all-regions grid, with no
        /// per-row condition.
        /// </summary>
        private void Grdview_all_regions_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grdview_all_regions == null) return;
                if (e.ColumnIndex == 2 && grdview_all_regions.Columns[2] != null)
                {
                    PaintGrvItem(e, Resources.detail_dot_24);
                }
            } catch (Exception ex)
            {
                writeLog(logger, 0, "Error while painting the list of rooms on dashboard, with: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws the same `detail_dot_24` icon in column 2 of every recent-connection row.
        /// </summary>
        private void Grdview_recent_conns_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grdview_recent_conns == null) return;
                if (e.ColumnIndex == 2 && grdview_recent_conns.Columns[2] != null)
                {
                    PaintGrvItem(e, Resources.detail_dot_24);
                }
            } catch (Exception ex)
            {
                writeLog(logger, 0, "Error while painting the list of rooms on dashboard, with: " + ex.Message);
            }
        }

        /// <summary>
        /// Click handler for the my-servers grid. Column 2 opens the server options panel near the
        /// pointer, and column 1 moves the map to the server's region and connects to it.
        /// </summary>
        private void Grdview_my_servers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                ClosePopupsIfVisiable();

                if (grdview_my_servers == null) return;

                #region VALIDATION SECTION
                // Header clicks and clicks on columns other than 1 and 2 only clear the selection.
                if (e.RowIndex < 0 || (e.ColumnIndex != 1 && e.ColumnIndex != 2))
                {
                    grdview_my_servers.ClearSelection();
                    return;
                }
                #endregion

                #region HANDLE CLICK ON COLUMN's ICONS OPTIONS EVENTS
                if (e.ColumnIndex == 2)
                {
                    // Cell 0 holds the server code passed to the options panel.
                    string serverCode = grdview_my_servers.Rows[e.RowIndex].Cells[0].Value.ToString();
                    // deselect
                    grdview_my_servers.ClearSelection();

                    // The panel gets this form and its screen position, then is placed at
                    // `pn_body_board`'s left edge. Its top is the pointer's screen Y minus the
                    // form's screen Y. Example: form top at 100 and pointer at 350 gives a panel
                    // top of 250 inside the form.
                    this.pnServerOptions.LoadCurrentData(this, serverCode, Location.X, Location.Y);
                    this.pnServerOptions.Location = new Point(pn_body_board.Location.X, Cursor.Position.Y - this.Location.Y);
                    pnServerOptions.Show();
                }
                else if (e.ColumnIndex == 1)
                { // call util connect=true
                    
                    // Connect path: the server code from cell 0 is looked up in
                    // `LogInInfor.listMyServers`.
                    string serverCodeWanna = grdview_my_servers.Rows[e.RowIndex].Cells[0].Value.ToString();
                    // deselect
                    grdview_my_servers.ClearSelection();

                    ServerEntity itemFind = Models.GetServerByCode(serverCodeWanna, LogInInfor.listMyServers);
                    if (itemFind != null)
                    {
                        // The map marker is found by the server's region code. If the server is
                        // unknown or its region has no marker, the click does nothing, including
                        // no connection attempt.
                        MarkerEntity markerItem = MapUtils.GetMarkerByRegionCode(itemFind.regionCode);
                        if (markerItem != null)
                        {
                            // The map is moved before the connecting check, so it recentres on the
                            // region even when a connection attempt is already running.
                            MoveToMarkerEntity(markerItem);

                            // check is in connecting process?
                            if (isConnecting)
                            {
                                // This handler reads the `isConnecting` field directly, while the
                                // rooms grid and quick connect call `GetIsConnectingValue()`.
                                return;
                            }

                            // save connection vpn using
                            if (LogInInfor.connectionInfosTemp == null)
                            {
                                LogInInfor.connectionInfosTemp = new ConnectionInfors();
                            }
                            // `connectViaRoom` is set to false to mark this as a server
                            // connection. `SettingConnInforsByServer` then prepares connection
                            // data from the chosen server and `listMyVpnServers`, leaving out
                            // `Constants.exceptProtos`, and returns false when it has nothing
                            // usable.
                            LogInInfor.connectionInfosTemp.connectViaRoom = false;

                            // setting init for server-options
                            bool isHaveData = APIConnection.SettingConnInforsByServer(itemFind, LogInInfor.listMyVpnServers, Constants.exceptProtos);
                            if (!isHaveData)
                            {
                                // On false the user sees an error naming the server code and
                                // region, and no connection is attempted.
                                string _message = lg("msg_has_no_data");
                                string _title = lg("");
                                string contentMess = itemFind.serverCode + " (" + itemFind.regionName + ")  " + _message;
                                Popup(this, contentMess, _title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // and do connecting by server
                                EstablishNewConnection(false, false);
                            }
                        }
                    }
                }
                #endregion
            } catch (Exception ex)
            {
                // Errors are logged only; the click ends without any message to the user.
                writeLog(logger, 0, "Error while click on gridview-myservers with: " + ex.Message);
            }
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
        }
        #endregion

        #region METHOD SECTIONS
        /// <summary>
        /// Public entry point that jumps straight to the Connection settings page. It hides the
        /// dashboard panels and shows the back label in the same way as the other navigation
        /// handlers.
        /// </summary>
        public void GotoSettingConn()
        {
            this.panelLeftSett.SetWhatIsActive("Connection");
            this.panelLeftSett.ShowAllComponent();
            this.pn_left_dashboard.Hide();
            this.pn_body_board.Hide();
            this.panelLeftSett.Show();
            this.ShowLblBack(true);
        }

        /// <summary>
        /// Opens the Room-join page. `panelJoinRoom` is loaded with fresh data before the page is
        /// activated and shown, and the dashboard is hidden.
        /// </summary>
        private void Linklbl_join_room_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            this.ClosePopupsIfVisiable();

            // load data ...
            panelJoinRoom.LoadCurrentData();

            // active panel top...
            this.panelLeftSett.SetWhatIsActive("Room-join");
            this.panelLeftSett.ShowAllComponent();

            this.panelLeftSett.Show();
            this.ShowLblBack(true);
            this.pn_left_dashboard.Hide();
            this.pn_body_board.Hide();
        }

        /// <summary>
        /// Opens the Room-list page. The list panel's `Settings()` runs only while `GetIsSetting()`
        /// reports false, but `ReloadListRoom` runs on every visit so the list reflects the current
        /// rooms.
        /// </summary>
        private void Linklbl_goto_rooms_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            this.ClosePopupsIfVisiable();
            this.ShowLblBack(true);
            this.pn_left_dashboard.Hide();
            this.pn_body_board.Hide();

            // load peferences for list rooms
            if (panelListRoom.GetIsSetting() == false)
            {
                panelListRoom.Settings();
            }
            // transfer data for panel list rooms
            panelListRoom.ReloadListRoom();

            // active panel top...
            this.panelLeftSett.SetWhatIsActive("Room-list");
            this.panelLeftSett.ShowAllComponent();

            this.panelLeftSett.Show();
        }

        /// <summary>
        /// Opens the settings area on the General page. The page is selected only if
        /// `panelLeftSett` reports `Visible` after `Show()`; a control reports false while its
        /// parent is hidden, and in that case the previously active page is kept.
        /// </summary>
        private void Lbl_setting_Click(object sender, EventArgs e)
        {
            this.ClosePopupsIfVisiable();
            this.pn_left_dashboard.Hide();
            this.pn_body_board.Hide();
            this.ShowLblBack(true);
            this.panelLeftSett.Show();
            if (panelLeftSett.Visible)
            {
                this.panelLeftSett.SetWhatIsActive("General");
            }
            this.panelLeftSett.ShowAllComponent();
        }

        /// <summary>
        /// Returns from any settings page to the dashboard, reversing the hide/show steps of the
        /// navigation handlers. It also hides `panelSettGeneral`.
        /// </summary>
        private void Lbl_back_dashboard_Click(object sender, EventArgs e)
        {
            this.panelLeftSett.Hide();
            this.panelSettGeneral.Hide();
            this.ShowLblBack(false);
            this.pn_left_dashboard.Show();
            this.pn_body_board.Show();
        }

        /// <summary>
        /// Toggles the window: a Normal window is maximized, and a Maximized or Minimized one is
        /// restored to Normal. The two helper methods also swap the button icon.
        /// </summary>
        private void Lbl_maximized_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                SettingInMaximizeWindow();
            }
            else
            {
                SettingInNormalWindow();
            }
        }

        private void Lbl_minimized_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Double-clicking the icon strip toggles maximize and restore, the same as the maximize
        /// button.
        /// </summary>
        private void Pn_raise_icons_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                SettingInMaximizeWindow();
            }
            else
            {
                SettingInNormalWindow();
            }
        }

        /// <summary>
        /// Double-clicking the top bar toggles maximize and restore, the same as the maximize
        /// button.
        /// </summary>
        private void Pn_top_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                SettingInMaximizeWindow();
            }
            else
            {
                SettingInNormalWindow();
            }
        }

        /// <summary>
        /// Divides the WinForms working-area width in pixels by the WPF primary screen width in
        /// device-independent units and scales by 100. Example: 2880 / 1920 × 100 = 150. The
        /// working area excludes the taskbar, so a taskbar docked at the side lowers the result.
        /// </summary>
        private int GetCurrentScale()
        {
            return (int)(100 * Screen.PrimaryScreen.WorkingArea.Width / System.Windows.SystemParameters.PrimaryScreenWidth);
        }

        /// <summary>
        /// Saves UX settings through `ProcessUXSettingBeforeOut` before `CloseApp`, so they are
        /// written before the app exits.
        /// </summary>
        public void CloseThisAppNotLogin()
        {
            ProcessUXSettingBeforeOut();

            CloseApp();
        }

        /// <summary>
        /// While a logout is in progress, the close button hides the form and sets the closed flag.
        /// Outside the "DashBoard" mode it closes the app. On the dashboard it only hides the form
        /// and shows the tray icon, so the app keeps running.
        /// </summary>
        private void Lbl_close_Click(object sender, EventArgs e)
        {
            // process logouting
            if (GetIsProcessingLogout())
            {
                // ok close
                this.Hide();
                SetIsClosedApp(true);
            }
            else
            {
                if (GetMode() != "DashBoard")
                {
                    CloseThisAppNotLogin();
                }
                else
                {
                    // call tray for open or close
                    ShowNotifyTray(true);
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Resets the bell icon to `notification_white`, places the notification panel from
        /// `CreatePointLocationPanel` and shows it before `ViewData` fills it.
        /// </summary>
        private void Lbl_notifications_Click(object sender, EventArgs e)
        {
            this.ClosePopupsIfVisiable();

            lbl_notifications.Image = Resources.notification_white;
            this.pnNotification.Location = CreatePointLocationPanel();
            this.pnNotification.Show();
            this.pnNotification.ViewData();
        }

        /// <summary>
        /// Quick connection with my servers
        /// </summary>
        /// <param name="sender">default</param>
        /// <param name="e">default</param>
        private void Linklbl_quick_connect_mine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.ClosePopupsIfVisiable();

                // The link is disabled for the duration of the work so repeated clicks cannot
                // start parallel attempts. It is re-enabled on every exit path: the early return,
                // the normal end and the catch.
                linklbl_quick_connect_mine.Enabled = false;

                // check is in connecting process?
                if (GetIsConnectingValue())
                {
                    linklbl_quick_connect_mine.Enabled = true;
                    return;
                }
                
                // `connectionInfosTemp` is created on first use and marked as a server connection
                // before a server is chosen.
                if (LogInInfor.connectionInfosTemp == null)
                {
                    LogInInfor.connectionInfosTemp = new ConnectionInfors();
                }
                // not via room
                LogInInfor.connectionInfosTemp.connectViaRoom = false;

                ServerEntity serverItem = null;
                // check have personal setting?
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.PrivateServerCode != null && LogInInfor.userSetting.PrivateServerCode != string.Empty)
                {
                    // A non-empty `PrivateServerCode` in the user settings selects that server. If
                    // the code is not in `listMyServers`, `serverItem` stays null and the
                    // best-server path is used instead.
                    serverItem = Models.GetServerByCode(LogInInfor.userSetting.PrivateServerCode, LogInInfor.listMyServers);
                }

                ////// SET A BEST OR PERSONAL SERVER IN ORDER TO CONNECT /////////
                bool isHaveData = false;
                // A personal server goes through `SettingConnInforsByServer`, and otherwise
                // `SettingConnInforsBest` chooses from all of `listMyServers`. Both leave out
                // `Constants.exceptProtos` and return whether any connection data was found.
                if (serverItem != null)
                {
                    isHaveData = APIConnection.SettingConnInforsByServer(serverItem, LogInInfor.listMyVpnServers, Constants.exceptProtos);
                }
                else
                {
                    isHaveData = APIConnection.SettingConnInforsBest(LogInInfor.listMyServers, LogInInfor.listMyVpnServers, Constants.exceptProtos);                                                                                          
                }

                ////// ALERT USER NOFITICATION THIS //////
                if (!isHaveData)
                {
                    // Without usable data the user gets an error popup and no connection is
                    // started.
                    string _message = lg("msg_has_no_data");
                    string _title = lg("");
                    Popup(this, _message, _title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // do connecting
                    EstablishNewConnection(false, false);
                }

                linklbl_quick_connect_mine.Enabled = true;

            } catch (Exception ex)
            {
                writeLog(logger, 0, "Error while quick connection via my-servers with: " + ex.Message);
                // The suffix 0EC002 marks this failure point in the message shown, unlike 0EC003
                // in the change-connection button.
                string _message = lg("error_loading_init_conn") + " (0EC002)";
                string _title = lg("");
                Popup(this, _message, _title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                linklbl_quick_connect_mine.Enabled = true;
            }
        }

        /// <summary>
        /// Chooses the action from the button's current text: the disconnect text disconnects, the
        /// cancel text sets `isCancelling`, and any other text runs `ProcessQuickConnect`.
        /// </summary>
        private void Btn_change_connection_Click(object sender, EventArgs e)
        {
            try
            {
                this.ClosePopupsIfVisiable();

                Cursor.Current = Cursors.WaitCursor;
                
                // The comparison uses the same `lg` keys as the text written through
                // `SettingBtnConnect`, so text and action only line up if both use the same
                // language strings.
                if (this.btn_change_connection.Text == lg("status_connection_disconnect"))
                {
                    // Start diconnect
                    ProcessDisconnect(false, true, true, true);
                }
                else if (this.btn_change_connection.Text == lg("status_connection_cancel"))
                {
                    // cancel connecting ...
                    isCancelling = true; 
                }
                else
                {
                    // quick-connect, temp use it
                    ProcessQuickConnect();
                }
            } catch (Exception ex)
            {
                writeLog(logger, 0, "Error click on change-connection button with: " + ex.Message);
                string _message = lg("error_loading_init_conn") + " (0EC003)";
                string _title = lg("");
                Popup(this, _message, _title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts the updater program found next to the application in `currentRealPath`.
        /// </summary>
        private void Lbl_warning_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            CallOtherApp(currentRealPath + "\\" + Constants.updateAppFileName);
        }

        /// <summary>
        /// Send report error or send feddback to support team
        /// </summary>
        /// <param name="sender">Default</param>
        /// <param name="e">Default</param>
        private void Lbl_conn_error_Click(object sender, EventArgs e)
        {
            // Places the send-error panel with `CreatePointSendErrorPanel` and shows it after
            // closing any other open popup.
            Cursor.Current = Cursors.WaitCursor;
            this.ClosePopupsIfVisiable();

            this.pnSendError.Location = CreatePointSendErrorPanel();
            this.pnSendError.ShowMe();
        }

        #endregion

        #region RELATE UI SECTIONS
        /// <summary>
        /// Restores the default cursor and the `DodgerBlue` link colour. The `Invoke` branch runs
        /// the same two steps on the UI thread when called from another thread; the same pattern
        /// repeats in the MouseLeave and MouseEnter handlers below.
        /// </summary>
        private void Linklbl_join_room_MouseLeave(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    Cursor.Current = Cursors.Default;
                    linklbl_join_room.LinkColor = Color.DodgerBlue;
                }));
            }
            else
            {
                Cursor.Current = Cursors.Default;
                linklbl_join_room.LinkColor = Color.DodgerBlue;
            }
        }

        private void Linklbl_goto_rooms_MouseLeave(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    Cursor.Current = Cursors.Default;
                    linklbl_goto_rooms.LinkColor = Color.DodgerBlue;
                }));
            }
            else
            {
                Cursor.Current = Cursors.Default;
                linklbl_goto_rooms.LinkColor = Color.DodgerBlue;
            }
        }

        private void Linklbl_quick_connect_mine_MouseLeave(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    Cursor.Current = Cursors.Default;
                    linklbl_quick_connect_mine.LinkColor = Color.DodgerBlue;
                }));
            }
            else
            {
                Cursor.Current = Cursors.Default;
                linklbl_quick_connect_mine.LinkColor = Color.DodgerBlue;
            }
        }

        /// <summary>
        /// Shows a hand cursor and the highlight colour from `Constants.enterControlForceColorLink`
        /// while the pointer is over the link.
        /// </summary>
        private void Linklbl_join_room_MouseEnter(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    Cursor.Current = Cursors.Hand;
                    linklbl_join_room.LinkColor = Constants.enterControlForceColorLink;
                }));
            }
            else
            {
                Cursor.Current = Cursors.Hand;
                linklbl_join_room.LinkColor = Constants.enterControlForceColorLink;
            }
        }

        private void Linklbl_goto_rooms_MouseEnter(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    Cursor.Current = Cursors.Hand;
                    linklbl_goto_rooms.LinkColor = Constants.enterControlForceColorLink;
                }));
            }
            else
            {
                Cursor.Current = Cursors.Hand;
                linklbl_goto_rooms.LinkColor = Constants.enterControlForceColorLink;
            }
        }

        private void Linklbl_quick_connect_mine_MouseEnter(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    Cursor.Current = Cursors.Hand;
                    linklbl_quick_connect_mine.LinkColor = Constants.enterControlForceColorLink;
                }));
            }
            else
            {
                Cursor.Current = Cursors.Hand;
                linklbl_quick_connect_mine.LinkColor = Constants.enterControlForceColorLink;
            }
        }

        /// <summary>
        /// The `square_w` icon is shown while the window is normal. `Lbl_maximized_Click` checks
        /// `WindowState` to decide the next toggle.
        /// </summary>
        public void SettingInNormalWindow()
        {            
            lbl_maximized.Image = Resources.square_w;
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Shows the `zoom_normal_w` icon while the window is maximized.
        /// </summary>
        private void SettingInMaximizeWindow()
        {
            lbl_maximized.Image = Resources.zoom_normal_w;
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Sets the text and enabled state of the change-connection button. The text set here is
        /// what `Btn_change_connection_Click` matches to choose disconnect, cancel or quick
        /// connect.
        /// </summary>
        public void SettingBtnConnect(string _textString, bool _isEnabled)
        {
            btn_change_connection.Text = _textString;
            btn_change_connection.Enabled = _isEnabled;
        }

        /// <summary>
        /// Shows the two dashboard panels and hides the back label, without touching
        /// `panelLeftSett`.
        /// </summary>
        public void ShowMainScreens()
        {
            this.ShowLblBack(false);
            this.pn_left_dashboard.Show();
            this.pn_body_board.Show();
        }

        #endregion

        #region PROCESS SECTIONS
        /// <summary>
        /// Disposes the ping timer and clears the field, so a second call does nothing and
        /// `StartPingThread` creates a new timer.
        /// </summary>
        public void ReleasePingThread()
        {
            if (threadPingTest != null)
            {
                threadPingTest.Dispose();
                threadPingTest = null;
            }
        }

        /// <summary>
        /// Starts a one-shot ping timer that fires once
        /// after "timeIntervalForPingTest" milliseconds.
        /// </summary>
        public void StartPingThread()
        {
            // Assigns a new timer to `threadPingTest`. No `SynchronizingObject` is set, so
            // `OnTimedEventPingTest` runs on a thread-pool thread rather than the UI thread.
            threadPingTest = new System.Timers.Timer(Constants.timeIntervalForPingTest);
            threadPingTest.AutoReset = false;
            threadPingTest.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimedEventPingTest);
            threadPingTest.Start(); //start ping task
        }

        /// <summary>
        /// Disposes each background timer field that is set and sets it to null; the room-list
        /// refresh is stopped through `TurnOffThreadRefreshRooms`. All steps share one try block,
        /// so an exception in one `Dispose` skips the remaining ones and is only logged.
        /// </summary>
        public void ReleaseTimers()
        {
            try
            {
                //turn off thread get notification
                if (threadGetNotification != null)
                {
                    threadGetNotification.Dispose();
                    threadGetNotification = null;
                }
                //turn off thread ping test
                ReleasePingThread();
                //turn off thread refresh status user
                if (threadRefreshStatusUser != null)
                {
                    threadRefreshStatusUser.Dispose();
                    threadRefreshStatusUser = null;
                }
                // turn off thread refresh list rooms
                if (threadRefreshListRoom != null)
                {
                    TurnOffThreadRefreshRooms();
                }
                //turn off thread clear connection forglog-in pc
                if (threadPostDisConnect != null)
                {
                    threadPostDisConnect.Dispose();
                    threadPostDisConnect = null;
                }
                if(threadCheckUpdatedApp != null)
                {
                    threadCheckUpdatedApp.Dispose();
                    threadCheckUpdatedApp = null;
                }
                if (threadGetStatusConnection != null)
                {
                    threadGetStatusConnection.Dispose();
                    threadGetStatusConnection = null;
                }
                if(threadAddRulesFirewall != null)
                {
                    threadAddRulesFirewall.Dispose();
                    threadAddRulesFirewall = null;
                }
                if (threadRemoveRulesFirewall != null)
                {
                    threadRemoveRulesFirewall.Dispose();
                    threadRemoveRulesFirewall = null;
                }
                if (threadShowPopup != null)
                {
                    threadShowPopup.Dispose();
                    threadShowPopup = null;
                }
            } catch (Exception ex)
            {
                writeLog(logger, 0, "Error on while releasing threads with: " + ex.Message);
            }
        }

        /// <summary>
        /// With `isReload` true, the real IP is fetched again through `GetPublicIpViaCI4` into
        /// `CurrentRealIP`. With false, the cached value is shown. The text starts with a line
        /// break before the label.
        /// </summary>
        public void ShowRealIP(bool isReload = true)
        {
            if (isReload)
            {
                CurrentRealIP = Utils.GetPublicIpViaCI4();
            }
            txb_show_ip.Visible = true;
            txb_show_ip.Text = "\r\n" + lg("txb_ip_real") + ": " + CurrentRealIP;
        }

        /// <summary>
        /// Builds two lines: the local VPN IP, then the public IP labelled as split tunnel for a
        /// room connection whose room has `hidden_ip_address` 0. Every other case is labelled full
        /// tunnel, including a null connection and a room connection with no `roomObj`.
        /// </summary>
        private void SetTextForShowIPLabel(ConnectionInfors _conInfors, bool isCheckInvoke)
        {
            string txtShow = lg("txb_ip_local") + ": ";
            txtShow += CurrentLocalIP;
            txtShow += "\r\n";
            if (_conInfors != null && _conInfors.connectViaRoom)
            {
                if (_conInfors.roomObj != null && _conInfors.roomObj.hidden_ip_address == 0)
                {
                    string _langSplitTunnel = lg("txb_ip_split_tunnel");
                    txtShow += _langSplitTunnel + ": " + CurrentPublicIP;
                } else
                {
                    string _langFullTunnel = lg("txb_ip_full_tunnel");
                    txtShow += _langFullTunnel + ": " + CurrentPublicIP;
                }
            }
            else 
            {
                string _langFullTunnel = lg("txb_ip_full_tunnel"); 
                txtShow += _langFullTunnel + ": " + CurrentPublicIP;
            }

            if (txtShow != "")
            {
                // With `isCheckInvoke` false, the text box is written directly even when
                // `InvokeRequired` is true; only a true flag marshals the update through `Invoke`.
                if (this.InvokeRequired && isCheckInvoke == true)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        txb_show_ip.Visible = true;
                        txb_show_ip.Text = txtShow;
                    }));
                }
                else
                {
                    txb_show_ip.Visible = true;
                    txb_show_ip.Text = txtShow;
                }
            }
        }

        /// <summary>
        /// Reads the VPN adapter's local IP into `CurrentLocalIP`, then sets `CurrentPublicIP` from
        /// the connection. It returns false for a null connection, a failed adapter lookup or an
        /// exception.
        /// </summary>
        private bool GetIPsWhenConnectedVPN(ConnectionInfors _connUsing)
        {
            try
            {
                if (_connUsing == null)
                {
                    return false;
                }

                // Adapter description and name default to the TAP/ovpn constants and switch to the
                // wg constants when `vpnProtocol` is "wg-udp" in any letter case. A null
                // `vpnProtocol` throws, which the catch turns into false.
                string _VPNdesp = Constants.tapWindowDescription;
                string _VPNname = Constants.adaptOvpnName;
                if (_connUsing.vpnProtocol.ToLower() == "wg-udp")
                {
                    _VPNdesp = Constants.wgWindowDespUsed;
                    _VPNname = Constants.adaptWGvpnName;
                }

                // `CurrentLocalIP` is overwritten with the out value even when the lookup fails.
                bool result = LogInInfor.netAdapter.GetVPNIPLocalByDescription(_VPNdesp, _VPNname, out string _ipAddressLocal);
                CurrentLocalIP = _ipAddressLocal;
                if (!result) { 
                    return false; 
                }

                // Get Public IP -> show ip in form with a delay because wanna update ip in the tun2 adapter!
                if (_connUsing.connectViaRoom)
                {
                    // For a room with `hidden_ip_address` 0, the public IP is fetched live through
                    // `GetPublicIpViaCI4`; otherwise the room's `ipAddressServer` is used. A
                    // server connection uses the server's `ipAddressServer`. If `roomObj` or
                    // `serverObj` is null, `CurrentPublicIP` keeps its old value and the method
                    // still returns true.
                    if (_connUsing.roomObj != null)
                    {
                        if (_connUsing.roomObj.hidden_ip_address == 0)
                        {
                            CurrentPublicIP = Utils.GetPublicIpViaCI4();
                        } 
                        else
                        {
                            CurrentPublicIP = _connUsing.roomObj.ipAddressServer;
                        }
                    }
                }
                else
                {
                    if (_connUsing.serverObj != null)
                    { 
                        CurrentPublicIP = _connUsing.serverObj.ipAddressServer;
                    }
                }
                return true;
            } catch (Exception ex)
            {
                writeLog(logger, 0, "Error on while showing ips with: " + ex.Message);
                return false;
            }
        }
        #endregion

        #region COMMON METHODS
        /// <summary>
        /// it means that while user wanna exit app, we forced close all option popup belonged to connect
        /// </summary>
        public void ClosePopupsIfVisiable()
        {
            // Each panel is checked for null and visibility before it is closed. `pnConfirmConn`
            // is closed through its own `CloseThis`, while the others are simply hidden.
            if (this.pnServerOptions != null && this.pnServerOptions.Visible)
            {
                this.pnServerOptions.Hide();
            }

            if(this.pnConfirmConn != null && this.pnConfirmConn.Visible)
            {
                this.pnConfirmConn.CloseThis();
            } 

            if(this.pnNotification != null && this.pnNotification.Visible)
            {
                this.pnNotification.Hide();
            }

            if(this.pnSendError != null && this.pnSendError.Visible)
            {
                this.pnSendError.Hide();
            }
        }

        private void ShowPopupAlert(string _title, string _content, int forStatus, int _duration=0)
        {
            // A duration of 0, the default, means `Constants.durationShowNotification` is used.
            if(_duration == 0)
            {
                _duration = Constants.durationShowNotification;
            }
            Tulpep.NotificationWindow.PopupNotifier popup = new Tulpep.NotificationWindow.PopupNotifier();
            popup.AnimationDuration = _duration; // animation time
            popup.Image = Resources.alert;

            // alert for newsest connection
            popup.TitleText = _title;
            popup.ContentText = _content;
            
            // `forStatus` 1 colours the content by `LogInInfor.connVPN.isConnected`: blue when
            // connected, red otherwise. It creates an empty `ConnectionVPN` if none exists. Status
            // 2 is orange, and any other value keeps the notifier's default colour.
            if(forStatus == 1)
            {
                if (LogInInfor.connVPN == null)
                {
                    LogInInfor.connVPN = new ConnectionVPN();
                }
                if (LogInInfor.connVPN.isConnected)
                {
                    popup.ContentColor = Color.Blue;
                }
                else
                {
                    popup.ContentColor = Color.Red;
                }
            } else if(forStatus == 2)
            {
                popup.ContentColor = Color.Orange;
            }

            popup.Popup();
        }

        /// <summary>
        /// Stores `_key` in `key_lang_status` alongside the text, so the status is kept as a
        /// language key as well as the displayed string. It logs at level 1 before and after the
        /// change.
        /// </summary>
        private void SettingStatusLabelConn(string _text, string _key, int _type)
        {
            Utils.writeLog(logger, 1, "Set status!");
            key_lang_status = _key;
            ChangeStatusLabel(_text, _type);
            Utils.writeLog(logger, 1, "Done!");
        }

        /// <summary>
        /// Type 0 is black, 1 orange and 2 red. Any other value leaves the previous colour, and the
        /// label is made visible in every case.
        /// </summary>
        private void ChangeStatusLabel(string _text, int _type=0)
        {
            lbl_status_connection.Text = _text;
            if (_type == 0)
            {
                lbl_status_connection.ForeColor = Color.Black;
            }
            else if (_type == 1)
            {
                lbl_status_connection.ForeColor = Color.Orange;
            } else if (_type == 2)
            {
                lbl_status_connection.ForeColor = Color.Red;
            }
            lbl_status_connection.Visible = true;
        }
        #endregion
    }
}
