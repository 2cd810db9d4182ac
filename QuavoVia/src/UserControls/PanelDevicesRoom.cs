/*
 * Shows the devices of one room in a read-only grid, fetched from a server endpoint.
 * LoadCurrentData stores the room. UpdateDevicesInRoom posts the room hash and replaces
 * roomObj.listDevicesIn with the parsed reply. ReloadDevicesInThisRoom then rebuilds the grid rows
 * from that list, and the header label is set to the room name and device count. Four hidden
 * columns carry the email, MAC, pending-delete flag and LAN client id of each row, which the
 * painting and click handlers read to decide whether a delete icon is drawn and whether a click
 * opens the remove-device panel on mainParent.
 */
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NLog;
using QuavoVia.Core;
using Newtonsoft.Json.Linq;

namespace QuavoVia.UserControls
{
    public partial class PanelDevicesRoom : UserControl
    {
        /// <summary>
        /// Room on display; null until LoadCurrentData runs. RefreshListDevices and ChangedRoomName
        /// check it, while the grid code reads it inside try blocks.
        /// </summary>
        private RoomEntity roomObj;
        private FrmMain mainParent;
        private static readonly Logger logger = LogManager.GetLogger("Devices-Rooms");

        /// <summary>
        /// Cached count for the header; it changes only after a load or refresh, so ChangedRoomName
        /// and LoadLangText reuse the last value.
        /// </summary>
        private int countDevices = 0;

        public PanelDevicesRoom(FrmMain _mainParent)
        {
            InitializeComponent();
            // Runs before mainParent is assigned; roomObj is still null and isReload false here,
            // so this only sets the label and builds the columns.
            LoadLangText();
            mainParent = _mainParent;
        }



        /// <summary>
        /// Handlers find the action and status columns by their localized names, so renaming
        /// columns 4 to 8 here on a language reload keeps those lookups matching. ColumnCount stays
        /// 9 on repeat calls, and the widths are reset from the stored settings each time.
        /// </summary>
        private void LoadComponents()
        {
            // Replaces the designer's AllHeaders mode so rows grow to fit wrapped cell text.
            grv_devices_online.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            grv_devices_online.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grv_devices_online.RowHeadersVisible = false;
            grv_devices_online.ColumnHeadersVisible = true;

            grv_devices_online.ColumnCount = 9;

            // Columns 0 to 3 are hidden and exist only to hold per-row data that the painting and
            // click handlers read by index.
            grv_devices_online.Columns[0].Name = "UserEmail"; grv_devices_online.Columns[0].Visible = false;
            grv_devices_online.Columns[1].Name = "MacAddress"; grv_devices_online.Columns[1].Visible = false;
            grv_devices_online.Columns[2].Name = "IsPendingDelete"; grv_devices_online.Columns[2].Visible = false;
            grv_devices_online.Columns[3].Name = "ClientIdInLan"; grv_devices_online.Columns[3].Visible = false;
            grv_devices_online.Columns[4].Name = Utils.lg("title_name"); grv_devices_online.Columns[4].Width = LogInInfor.UXSetting.GrvDV_Width_Name;
            grv_devices_online.Columns[5].Name = Utils.lg("title_device_name"); grv_devices_online.Columns[5].Width = LogInInfor.UXSetting.GrvDV_Width_DeviceName;
            grv_devices_online.Columns[6].Name = Utils.lg("ip_address"); grv_devices_online.Columns[6].Width = LogInInfor.UXSetting.GrvDV_Width_IP;
            grv_devices_online.Columns[7].Name = Utils.lg("title_status"); grv_devices_online.Columns[7].Width = LogInInfor.UXSetting.GrvDV_Width_Status;
            grv_devices_online.Columns[8].Name = Utils.lg("title_actions"); grv_devices_online.Columns[8].Width = LogInInfor.UXSetting.GrvDV_Width_Action;
        }

        /*ini*/
        public void SaveUXSettings()
        {
            // Saves the widths of the visible columns 4 to 8 in the same order LoadComponents
            // applies the GrvDV_Width values.
            LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_DEVICE_GRV", "WIDTH_NAME", grv_devices_online.Columns[4].Width.ToString());
            LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_DEVICE_GRV", "WIDTH_DEVICENAME", grv_devices_online.Columns[5].Width.ToString());
            LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_DEVICE_GRV", "WIDTH_IP", grv_devices_online.Columns[6].Width.ToString());
            LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_DEVICE_GRV", "WIDTH_STATUS", grv_devices_online.Columns[7].Width.ToString());
            LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_DEVICE_GRV", "WIDTH_ACTION", grv_devices_online.Columns[8].Width.ToString());
        }

        public void LoadLangText(bool isReload = false)
        {
            lbl_infors.Text = Utils.lg("pn_devices_room_title");

            // Room name and count are appended only once a room has been loaded.
            if (roomObj != null)
            {
                lbl_infors.Text = lbl_infors.Text + ": " + roomObj.roomName + " (" + countDevices.ToString() + ")";
            }

            LoadComponents();

            if (isReload)
            {
                // Rebuilds the rows from the cached list without a network call, so status texts
                // and user labels switch to the new language.
                ReloadDevicesInThisRoom();
            }
        }

        public void LoadCurrentData(RoomEntity _roomObj)
        {
            Cursor.Current = Cursors.WaitCursor;
            roomObj = _roomObj;

            // Fetch must come before rendering; if the fetch bails out for lack of internet, the
            // previous list is rendered again.
            UpdateDevicesInRoom();
            ReloadDevicesInThisRoom();
            // A null list, left by a failed fetch, counts as zero devices.
            if (roomObj.listDevicesIn != null) { countDevices = roomObj.listDevicesIn.Count; } else { countDevices = 0; }
            lbl_infors.Text = Utils.lg("pn_devices_room_title") + ": " + roomObj.roomName + " (" + countDevices.ToString() + ")";
        }

        private void PaintGrvItem(DataGridViewCellPaintingEventArgs e, Bitmap image)
        {
            // Draws the normal cell first so the icon sits on top of the background and border.
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);

            // Centers the image, e.g. a cell at left 100, top 50, size 80x30 and a 16x16 icon give
            // w = 100 + 32 = 132 and h = 50 + 7 = 57.
            var w = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
            var h = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;
            e.Graphics.DrawImage(image, new Point(w, h));
            // Stops the grid from painting the cell again over the icon.
            e.Handled = true;
        }

        private void SetForceColorCellGrv(DataGridViewCell _cell, Color _forceColor)
        {
            _cell.Style.ForeColor = _forceColor;
        }

        private void Grv_users_online_in_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Negative row index means the header row, which keeps default painting.
                if (e.RowIndex < 0 || grv_devices_online == null) return;

                if (e.ColumnIndex == grv_devices_online.Columns[Utils.lg("title_actions")].Index && e.RowIndex >= 0)
                {
                    String userEmailInThisRow = grv_devices_online.Rows[e.RowIndex].Cells[0].Value.ToString();
                    String macAddressInThisRow = grv_devices_online.Rows[e.RowIndex].Cells[1].Value.ToString();
                    String isPendingDeleteInThisRow = grv_devices_online.Rows[e.RowIndex].Cells[2].Value.ToString();
                    // Icon only when the viewer manages the room, the row is another machine, and
                    // the hidden flag is the string "0" written by ReloadDevicesInThisRoom.
                    if (LogInInfor.userLogin.userEmail == roomObj.managerUserEmail && macAddressInThisRow != LogInInfor.macAddressDevice && isPendingDeleteInThisRow == "0")
                    {
                        PaintGrvItem(e, QuavoVia.Properties.Resources.delete);
                    }
                }
                // Status colors compare the shown text against the same localized strings
                // ReloadDevicesInThisRoom wrote, so they follow the current language.
                if (e.ColumnIndex == grv_devices_online.Columns[Utils.lg("title_status")].Index)
                {
                    String statusString = grv_devices_online.Rows[e.RowIndex].Cells[7].Value.ToString();
                    if (statusString == Utils.lg("status_device_off"))
                    {
                        SetForceColorCellGrv(grv_devices_online.Rows[e.RowIndex].Cells[7], Color.DarkGray);
                    }
                    else if (statusString == Utils.lg("status_device_online"))
                    {
                        SetForceColorCellGrv(grv_devices_online.Rows[e.RowIndex].Cells[7], Color.Green);
                    }
                    else if (statusString == Utils.lg("action_device_remove"))
                    {
                        SetForceColorCellGrv(grv_devices_online.Rows[e.RowIndex].Cells[7], Color.Red);
                    }
                }
            }
            catch (Exception) { }
        }

        private void Grv_users_online_in_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (grv_devices_online == null) return;

                // Clicks on headers or outside the action column only drop the selection.
                if (e.RowIndex < 0 || e.ColumnIndex != grv_devices_online.Columns[Utils.lg("title_actions")].Index)
                {
                    grv_devices_online.ClearSelection();
                    return;
                }

                String userEmailInThisRow = grv_devices_online.Rows[e.RowIndex].Cells[0].Value.ToString();
                String macAddressInThisRow = grv_devices_online.Rows[e.RowIndex].Cells[1].Value.ToString();
                String clientIdInLanInThisRow = grv_devices_online.Rows[e.RowIndex].Cells[3].Value.ToString();
                grv_devices_online.ClearSelection();

                // Same manager and not-this-machine test as the icon painting, without the
                // pending-delete flag.
                if (LogInInfor.userLogin.userEmail == roomObj.managerUserEmail && macAddressInThisRow != LogInInfor.macAddressDevice)
                {
                    //the manager is delete one member
                    mainParent.panelRemoveDeviceOnRoom.LoadCurrentData(roomObj.hashString, roomObj.managerUserEmail, userEmailInThisRow, macAddressInThisRow, clientIdInLanInThisRow);
                    // Panel data is loaded first, then the left settings panel switches to the
                    // removal view and shows it.
                    mainParent.panelLeftSett.SetWhatIsActive("Room-remove-device");
                    mainParent.panelLeftSett.ShowAllComponent();
                }
                else
                {
                    grv_devices_online.ClearSelection();
                    return;
                }

            }
            catch (Exception) { }
        }

        /*refresh is clicked*/
        public void RefreshListDevices()
        {
            // Does nothing before a room has been loaded.
            if (roomObj == null) return;

            UpdateDevicesInRoom();
            ReloadDevicesInThisRoom();
            if (roomObj.listDevicesIn != null) { countDevices = roomObj.listDevicesIn.Count; } else { countDevices = 0; }
            lbl_infors.Text = Utils.lg("pn_devices_room_title") + ": " + roomObj.roomName + " (" + countDevices.ToString() + ")";
        }

        /*the roomname is changed*/
        public void ChangedRoomName(string _hashString, string _newName)
        {
            // Only the header changes, and only for the displayed room; roomObj.roomName is
            // untouched, so a later refresh builds the label from the stored name.
            if (roomObj != null && roomObj.hashString == _hashString)
            {
                lbl_infors.Text = Utils.lg("pn_devices_room_title") + ": " + _newName + " (" + countDevices.ToString() + ")";
            }
        }

        /*update list devices on the room*/
        public void UpdateDevicesInRoom()
        {
            try
            {

                // With no internet, the user gets a popup and the method returns before the list
                // is cleared, so the old device list stays.
                if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
                {
                    /*check he/she connect to the Internet*/
                    string msgNotInternet = Utils.lg("msg_not_internet_content");
                    string msgTitle = Utils.lg("msg_title_update_device");
                    Utils.Popup(mainParent, msgNotInternet, msgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Request body carries only the room hash.
                RoomEntity roomInfo = new RoomEntity();
                roomInfo.hashString = roomObj.hashString;

                // Cleared before the request, so any failure below, such as a missing key, bad
                // JSON or failed cast, leaves the list null and the grid empty.
                roomObj.listDevicesIn = null;
                /*Check all devices online*/
                var result = Libraries.APIConnectionBase.PostData(null, roomInfo, null, null, Constants.getAllDevicesByRoomLink, true, "");
                // Only the raw response string is read from the returned dictionary; without it
                // the list stays null.
                if (result.ContainsKey("jsonResponseString"))
                {
                    String jsonResponse = result["jsonResponseString"];
                    JObject jsonResponseObj = JObject.Parse(jsonResponse);
                    if (jsonResponseObj.ContainsKey("listAllUsersInRoom"))
                    {
                        JArray arrayJson;
                        arrayJson = (JArray)jsonResponseObj["listAllUsersInRoom"];

                        //new add to list
                        List<DeviceEntity> jsonList = arrayJson.Select(p => new DeviceEntity {
                            userEmail = (string)p["user_email"],
                            userName = (string)p["full_name"],
                            computerName = (string)p["computer_name"],
                            macAddressDevice = (string)p["mac_address"],
                            isOnline = (int)p["is_online"],
                            isPendingDelete = (int)p["is_pending_del_conn"],
                            ipAddressVpn = (string)p["ip_address_vpn"],
                            clientIdInLan = (string)p["client_id_in_lan"],
                            clientIdOnline = (string)p["online_by_client_id"]
                        }).ToList<DeviceEntity>();

                        roomObj.listDevicesIn = jsonList;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void ReloadDevicesInThisRoom()
        {
            try
            {
                if (grv_devices_online == null) return;
                // Rows are always cleared, so a null or empty list shows an empty grid.
                grv_devices_online.Rows.Clear();
                if (roomObj.listDevicesIn != null && roomObj.listDevicesIn.Count > 0)
                {
                    foreach (var item in roomObj.listDevicesIn)
                    {
                        String activeStatus = Utils.lg("status_device_off");
                        int isOnline = item.isOnline;
                        string ip = item.ipAddressVpn;

                        /*If the device's online by local in LAN, then set Off state to not the same Client LAN ID*/
                        if (item.clientIdOnline != item.clientIdInLan)
                        {
                            isOnline = 0;
                            ip = "";
                        }

                        if (isOnline == 1)
                        {
                            activeStatus = Utils.lg("status_device_online");
                        }

                        // Pending delete overrides the other states, e.g. isOnline 1 with
                        // isPendingDelete 1 shows the remove text, painted red.
                        if (item.isPendingDelete == 1)
                        {
                            activeStatus = Utils.lg("action_device_remove");
                        }

                        string userName = item.userName;
                        // The viewer's own devices read "you_device", and the one matching this
                        // machine's MAC reads "this_device".
                        if (item.userEmail == LogInInfor.userLogin.userEmail)
                        {
                            userName = Utils.lg("you_device");
                            if (item.macAddressDevice == LogInInfor.macAddressDevice)
                            {
                                userName = Utils.lg("this_device");
                            }
                        }

                        String computerName = item.computerName + " (" + item.macAddressDevice + ")";

                        // Argument order must match the column order set in LoadComponents; the
                        // action cell is empty because its icon is painted.
                        grv_devices_online.Rows.Add(item.userEmail, item.macAddressDevice, item.isPendingDelete.ToString(), item.clientIdInLan, userName, computerName, ip, activeStatus, string.Empty);
                    }
                    grv_devices_online.ClearSelection();
                }
            }
            catch (Exception)
            {
            }
        }

        private void Lbl_back_detail_Click(object sender, EventArgs e)
        {
            /*return to Room detail*/
            mainParent.panelLeftSett.SetWhatIsActive("Room-detail");
            mainParent.panelLeftSett.ShowAllComponent();
        }

        private void Lbl_refresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the wait cursor while the synchronous fetch and rebuild run.
                Cursor.Current = Cursors.WaitCursor;
                this.RefreshListDevices();
            }
            catch (Exception) { }
        }

        private void Grv_devices_online_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only commit-time errors are logged at level 2; errors in other contexts are ignored
            // without a dialog.
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
            {
                Libraries.Utils.writeLog(logger, 2, "Error with GRV-Devices: " + e.Exception.ToString());
            }
        }
    }
}
