/*
 * Shows the rooms in LogInInfor.listRooms as an eight-column grid, filtered by the search box and
 * the status combo, with the room the user is connected through pinned as an unnumbered first row.
 * The constructor calls LoadLangText, which builds the localized columns and binds the status
 * combo; ReloadListRoom then rebuilds every row, passing each room through ValidFilterRoom and
 * turning its flags into a status label in AddRoomToGridNoRefresh. Cell events colour the status
 * text, draw a delete or leave icon in the action column, and route clicks to FrmMain's delete,
 * leave and detail panels. The isLoading and isPermitSearch flags stop setting a control in code
 * from reloading the grid or saving settings.
 */
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using NLog;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class PanelListRoom : UserControl
    {
        /// <summary>
        /// Owning form, set once in the constructor; used to reach the sibling panels that clicks
        /// open and as the owner of popups.
        /// </summary>
        private readonly FrmMain mainParent;
        /// <summary>
        /// TextChanged reloads the grid only while this is true. A key press sets it, and
        /// FocusTxbSearch clears it when it removes the placeholder, so putting the placeholder
        /// text in the box does not by itself trigger a reload.
        /// </summary>
        private bool isPermitSearch = false; //Enable to search
        /// <summary>
        /// Running number shown in the order column, counted from 1 over filtered rooms only; the
        /// pinned connected row is not counted.
        /// </summary>
        private int countRoom = 0;

        private static readonly Logger logger = LogManager.GetLogger("PN-ROOM");

        //setting
        private bool isSetting = false;
        /// <summary>
        /// statusValue of the chosen combo item, read by ValidFilterRoom: 0 means no status filter
        /// and 1 to 4 select a state. LoadStatusOfRoom reselects it, so it survives language
        /// reloads.
        /// </summary>
        private int currentSearchStatus = 0;
        /// <summary>
        /// Starts true and is raised while LoadStatusOfRoom and Settings change controls, so the
        /// combo and checkbox handlers skip their reload, ini write and thread toggling.
        /// </summary>
        private bool isLoading = true;

        public PanelListRoom(FrmMain _frmMain)
        {
            // Controls must exist before LoadLangText writes to them.
            this.InitializeComponent();
            this.mainParent = _frmMain;
            // false builds the columns and the combo but adds no rows; rows come from a later
            // ReloadListRoom.
            this.LoadLangText(false);
        }

        ///
        /// Reset on logout
        /// 
        public void ResetOnLogout()
        {
            // Returns the control to its freshly built state. Unlike construction, isLoading ends
            // false here.
            this.isPermitSearch = false; //Enable to search
            this.countRoom = 0;

            //setting
            this.isSetting = false;
            // Nothing visible changes here: rows, search text and the combo selection stay as they
            // are until another call redraws them, even though the next reload will use status 0.
            this.currentSearchStatus = 0;
            this.isLoading = false;
        }

        ///
        /// Get is setting
        /// 
        public bool GetIsSetting()
        {
            return this.isSetting;
        }

        ///
        /// Set is setting
        /// 
        public void SetIsSetting(bool _isSetting)
        {
            // Settings sets this to true once it has copied the user settings into the controls,
            // so callers can use GetIsSetting to tell whether that has happened.
            this.isSetting = _isSetting;
        }

        ///
        /// Load lang and show text
        /// 
        public void LoadLangText(bool isReload)
        {
            // Replaces the designer's fixed texts with localized strings looked up by key.
            this.btn_goto_create_lan.Text = Utils.lg("create_room_title");
            this.btn_join_lan.Text = Utils.lg("link_join_rooms");
            this.lbl_autorefresh.Text = Utils.lg("sett_auto_refresh_listlans");

            // Also resets the search box to the placeholder, so any search the user typed is
            // dropped on a language reload.
            this.LoadComponents();

            // Rebinds the combo so the status names follow the language while keeping the current
            // filter selected.
            this.LoadStatusOfRoom();

            // Rows are rebuilt only on request; when false, the existing rows keep the status
            // labels of the previous language.
            if (isReload)
            {
                this.ReloadListRoom();
            }
        }


        ///
        /// Load datas for show on Gridview
        ///
        public void LoadComponents()
        {
            // Column names change with the language, and the hover and paint handlers look up
            // columns by the localized name, so columns are renamed before any rows are reloaded.
            this.RedrawGridView();

            // The placeholder doubles as the box's text; ReloadListRoom strips it before
            // filtering.
            this.txb_search_room.Text = Utils.lg("p_holder_search");
            // If focus is actually gained, FocusTxbSearch runs and clears the placeholder again.
            this.txb_search_room.Focus();
        }


        /////
        ///// Load grid view rooms
        ///// 
        private void RedrawGridView()
        {
            try
            {
                // Create header
                this.grv_rooms.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                this.grv_rooms.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                this.grv_rooms.RowHeadersVisible = false;
                this.grv_rooms.ColumnHeadersVisible = true;

                // Fixed column layout used by index throughout this class: 0 order, 1 name, 2
                // status, 3 hash, 4 hidden, 5 static, 6 manager, 7 action. Setting the count does
                // not remove existing columns when there are already eight.
                this.grv_rooms.ColumnCount = 8;

                // Each column's Name is the localized title, which is what the Columns[...]
                // lookups in the handlers search for; widths come from the saved UX settings.
                this.grv_rooms.Columns[0].Name = Utils.lg("order_title");
                this.grv_rooms.Columns[0].Width = LogInInfor.UXSetting.GrvLR_Width_Order;
                // The order number is recomputed on every reload, so sorting by it is disabled, as
                // it is for the icon-only action column.
                this.grv_rooms.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

                this.grv_rooms.Columns[1].Name = Utils.lg("title_name");
                this.grv_rooms.Columns[1].Width = LogInInfor.UXSetting.GrvLR_Width_Name;

                this.grv_rooms.Columns[2].Name = Utils.lg("title_status");
                this.grv_rooms.Columns[2].Width = LogInInfor.UXSetting.GrvLR_Width_Status;

                this.grv_rooms.Columns[3].Name = Utils.lg("id_room_title");
                this.grv_rooms.Columns[3].Width = LogInInfor.UXSetting.GrvLR_Width_ID;

                this.grv_rooms.Columns[4].Name = Utils.lg("feature_hidden_title");
                this.grv_rooms.Columns[4].Width = LogInInfor.UXSetting.GrvLR_Width_Hidden;

                this.grv_rooms.Columns[5].Name = Utils.lg("feature_static_title");
                this.grv_rooms.Columns[5].Width = LogInInfor.UXSetting.GrvLR_Width_Static;

                this.grv_rooms.Columns[6].Name = Utils.lg("room_manager_title");
                this.grv_rooms.Columns[6].Width = LogInInfor.UXSetting.GrvLR_Width_Manager;

                this.grv_rooms.Columns[7].Name = Utils.lg("title_actions");
                this.grv_rooms.Columns[7].Width = LogInInfor.UXSetting.GrvLR_Width_Action;
                this.grv_rooms.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the grid can be left with some columns configured and
                // others not.
                Utils.writeLog(logger, 2, "Error while redraw gridview: " + ex.Message);
            }
        }

        /////
        ///// Save UX
        ///// 
        public void SaveUXSettings()
        {
            try
            {
                // Writes the current widths back under section LIST_ROOM_GRV in the same column
                // order RedrawGridView reads them. An exception stops the remaining keys from
                // being written and is logged.
                LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_ROOM_GRV", "WIDTH_ORDER", this.grv_rooms.Columns[0].Width.ToString());
                LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_ROOM_GRV", "WIDTH_NAME", this.grv_rooms.Columns[1].Width.ToString());
                LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_ROOM_GRV", "WIDTH_STATUS", this.grv_rooms.Columns[2].Width.ToString());
                LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_ROOM_GRV", "WIDTH_HASHSTRING", this.grv_rooms.Columns[3].Width.ToString());
                LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_ROOM_GRV", "WIDTH_HIDDEN", this.grv_rooms.Columns[4].Width.ToString());
                LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_ROOM_GRV", "WIDTH_STATIC", this.grv_rooms.Columns[5].Width.ToString());
                LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_ROOM_GRV", "WIDTH_MANAGER", this.grv_rooms.Columns[6].Width.ToString());
                LogInInfor.UXSettingIni.UpdateBySectionKey("LIST_ROOM_GRV", "WIDTH_ACTION", this.grv_rooms.Columns[7].Width.ToString());
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 2, "Error while setting gridview: " + ex.Message);
            }
        }

        /////
        ///// Load combobox statuses of room
        ///// 
        private void LoadStatusOfRoom()
        {
            // Guards the handlers while the combo is rebound and its selection is set in code.
            this.isLoading = true;

            //Start loading data
            this.cbo_statuses.DataSource = Constants.StatusesOfRoom;
            // Property names of StatusOfRoomEntity: the text shown and the value compared with
            // currentSearchStatus.
            this.cbo_statuses.DisplayMember = "statusText";
            this.cbo_statuses.ValueMember = "statusValue";

            // Selects the item whose value equals the current filter. There is no break, so if two
            // items share a value the last one wins; if none matches, the selection made by
            // binding stays.
            foreach (StatusOfRoomEntity item in this.cbo_statuses.Items)
            {
                if (item.statusValue == this.currentSearchStatus)
                {
                    this.cbo_statuses.SelectedItem = item;
                }
            }

            this.isLoading = false;
        }

        /////
        ///// Load setting
        ///// 
        public void Settings()
        {
            this.isLoading = true;

            if(LogInInfor.userSetting != null)
            {
                // Setting Checked raises CheckedChanged; with isLoading true that handler only
                // updates the in-memory value and neither writes the ini nor starts or stops the
                // refresh thread.
                this.ckb_autorefresh.Checked = (LogInInfor.userSetting.AutoRefreshListLans == 1) ? true : false;
            }


            // enable/disable button create lan
            this.btn_goto_create_lan.Enabled = true;
            // Disabled only when a plan is known and it lacks the private LAN feature; with no
            // plan loaded the button stays enabled.
            if(LogInInfor.planUser != null && LogInInfor.planUser.ft_private_lan == 0)
            {
                this.btn_goto_create_lan.Enabled = false;
            }

            this.SetIsSetting(true);
            this.isLoading = false;
        }

        ///
        /// Check limit user can create LANs.
        /// 
        private bool CheckPermitCreateLANLimit()
        {
            // Allows another creation while the number of rooms being created is below
            // Constants.maxCountCreatingRoom; for example, with a maximum of 3 and three rooms
            // executing, the user gets a warning and false. A null list counts as none.
            if (LogInInfor.listExecutingRooms != null && LogInInfor.listExecutingRooms.Count >= Constants.maxCountCreatingRoom)
            {
                Utils.Popup(this.mainParent, Utils.lg("create_lan_alert_limit"), Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /////
        ///// Update Percent
        ///// 
        public void UpdatePercentRowByIndex(int index, int percentComplete)
        {
            // index must be a valid row index; Rows[...] throws otherwise, and this method has no
            // catch.
            DataGridViewRow currentRow = this.grv_rooms.Rows[index];
            if (currentRow != null)
            {
                // Writes progress such as "42%" into the status column; the "%" makes CellPainting
                // colour it dark gray.
                currentRow.Cells[2].Value = percentComplete.ToString() + "%";
            }

            // Forces a repaint so the new text and its colour show at once.
            this.grv_rooms.Refresh();
        }

        /////
        ///// Update Percent
        ///// 
        public void UpdatePercentRowByHashString(string _hashString, int _percentComplete, string _statusText = "")
        {
            // Finds the row by the hash in column 3 and updates only the first match; when no row
            // matches, nothing changes.
            if (this.grv_rooms != null && this.grv_rooms.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in this.grv_rooms.Rows)
                {
                    if (row.Cells[3].Value.ToString() == _hashString)
                    {
                        // An empty _statusText means show the percentage, e.g. (hash, 50) gives
                        // "50%"; any other text replaces the status as given.
                        if(_statusText == "")
                        {
                            row.Cells[2].Value = _percentComplete.ToString() + "%";
                        }
                        else
                        {
                            row.Cells[2].Value = _statusText;
                        }

                        break;
                    }
                }
            }
        }

        ///
        /// Check valid for filter
        /// 
        private bool ValidFilterRoom(RoomEntity _eachRoomObj, string txtSearch, int statusValue, string connectedHashRoom)
        {
            // The connected room is left out here because ReloadListRoom has already pinned it as
            // the first row.
            if (connectedHashRoom != string.Empty && _eachRoomObj.hashString == connectedHashRoom)
            {
                return false;
            }

            // txtSearch must already be lowercase; it matches as a substring of the lowercased
            // room name or hash. An empty search matches every room.
            if (txtSearch == string.Empty
                || (txtSearch != string.Empty && (_eachRoomObj.roomName.ToLower().Contains(txtSearch) || _eachRoomObj.hashString.ToLower().Contains(txtSearch))))
            {
                //check filter status
                if (statusValue == 0)
                {
                    return true;
                }

                // Status 1: only rooms not waiting, not pending VPN and with created_lan_status 1.
                // These are the flags AddRoomToGridNoRefresh labels ready when the room is not
                // being created locally.
                if (statusValue == 1)
                {
                    //Select only room running
                    if (_eachRoomObj.waiting_created == 0
                        && _eachRoomObj.is_pending_vpn == 0
                        && _eachRoomObj.created_lan_status == 1
                        )
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Status 2: rooms not waiting whose VPN is pending or whose LAN is not yet
                // created.
                if (statusValue == 2)
                {
                    //Select only room ready
                    if (_eachRoomObj.waiting_created == 0
                        && (_eachRoomObj.is_pending_vpn == 1 || _eachRoomObj.created_lan_status == 0)
                        )
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Status 3: rooms the server reports as waiting (1 or 2), plus any room this
                // client is still creating, whatever its server flags say.
                if (statusValue == 3)
                {
                    //the room is turning on
                    if(_eachRoomObj.waiting_created == 1 || _eachRoomObj.waiting_created == 2 || LogInInfor.listExecutingRooms.ContainsKey(_eachRoomObj.hashString))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Status 4: rooms that failed (waiting_created 3 or created_lan_status 2) and are
                // not being created locally; the grid labels these as failed.
                if (statusValue == 4)
                {
                    if((_eachRoomObj.waiting_created == 3 || _eachRoomObj.created_lan_status == 2)
                        && LogInInfor.listExecutingRooms.ContainsKey(_eachRoomObj.hashString) == false
                        )
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Any status value other than 0 to 4 filters nothing out.
                return true;
            }

            // Reached only when the search text does not match.
            return false;
        }

        ///
        /// Add room into grv-room, not re-add all.
        /// 
        private void AddRoomToGridNoRefresh(RoomEntity _eachRoom, int _currentCount, bool isConnected, bool _isShowCount = true)
        {
            // The row is appended to the grid without clearing it; ReloadListRoom clears first.
            // Any exception is logged and the row is skipped.
            try
            {
                if (_eachRoom == null) { return; };

                string statusHidden = Utils.lg("feature_expose_value");
                if (_eachRoom.hidden_ip_address == 1)
                {
                    statusHidden = Utils.lg("feature_hidden_value");
                }

                string statusStatic = Utils.lg("feature_dynamic_value");
                if (_eachRoom.static_ip_address == 1) { statusStatic = Utils.lg("feature_static_value"); };

                // Picks the status label in priority order: connected gives online; a room being
                // created locally shows its percent, e.g. "35%", or processing when statusExtend
                // is set; then server flags give processing (waiting 1 or 2), failed (waiting 3 or
                // created 2), done (pending VPN or created 0), otherwise ready.
                string roomText = "";
                if (isConnected)
                {
                    roomText = Utils.lg("status_device_online");
                }
                else
                {
                    if (LogInInfor.listExecutingRooms != null && LogInInfor.listExecutingRooms.ContainsKey(_eachRoom.hashString))
                    {
                        if(LogInInfor.listExecutingRooms[_eachRoom.hashString].statusExtend == "")
                        {
                            roomText = LogInInfor.listExecutingRooms[_eachRoom.hashString].percent.ToString() + "%";
                        }
                        else
                        {
                            roomText = Utils.lg("room_status_processing");
                        }
                    }
                    else
                    {
                        if (_eachRoom.waiting_created == 1 || _eachRoom.waiting_created == 2)
                        {
                            roomText = Utils.lg("room_status_processing");
                        }
                        else if (_eachRoom.waiting_created == 3 || _eachRoom.created_lan_status == 2)
                        {
                            roomText = Utils.lg("room_status_failed");
                        }
                        else
                        {
                            if (_eachRoom.is_pending_vpn == 1 || _eachRoom.created_lan_status == 0)
                            {
                                roomText = Utils.lg("room_status_done");
                            }
                            else
                            {
                                roomText = Utils.lg("room_status_ready");
                            }
                        }
                    }
                }

                string _countStr = _currentCount.ToString();

                // The pinned connected row is added with this false, so its order cell is blank.
                if (!_isShowCount)
                {
                    _countStr = "";
                }

                // Cell order must match the column layout from RedrawGridView; the action cell is
                // empty because its icon is drawn in CellPainting.
                string[] row = { _countStr, _eachRoom.roomName, roomText, _eachRoom.hashString, statusHidden, statusStatic, _eachRoom.managerUserEmail, string.Empty };
                this.grv_rooms.Rows.Add(row);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 1, "Lỗi khi load data room in list: " + ex.Message);
            }
        }

        /////
        ///// Clear datas when start refesh list rooms
        ///// 
        public void ClearDataRooms()
        {
            this.grv_rooms.Rows.Clear();
        }

        /////
        ///// Reload list room
        ///// 
        public void ReloadListRoom()
        {
            try
            {
                // Builds the search term from the box, strips every occurrence of the placeholder
                // so that showing it means no search, and normalizes an empty result to
                // string.Empty.
                if (this.grv_rooms == null) return;

                //Check main view
                string txtSearch = this.txb_search_room.Text.Trim().ToLower();
                txtSearch = txtSearch.Replace(Utils.lg("p_holder_search").Trim().ToLower(), "");

                if (txtSearch == "") { txtSearch = string.Empty; }

                // Rows are cleared even when there are no rooms, so an empty list gives an empty
                // grid.
                this.grv_rooms.Rows.Clear();

                if (LogInInfor.listRooms != null && LogInInfor.listRooms.Count > 0)
                {
                    // Numbering restarts at 0; the first room that passes the filter gets 1.
                    this.countRoom = 0;
                    string connectedRoomHash = string.Empty;

                    //add room connected to the first row
                    if(LogInInfor.connectionInfosUsing != null && LogInInfor.connectionInfosUsing.isConnected
                        && LogInInfor.connectionInfosUsing.connectViaRoom && LogInInfor.connectionInfosUsing.roomObj != null
                        )
                    {
                        connectedRoomHash = LogInInfor.connectionInfosUsing.roomObj.hashString;
                        this.AddRoomToGridNoRefresh(LogInInfor.connectionInfosUsing.roomObj, this.countRoom, true, false);

                        // The grid was just cleared, so row 0 is the row added above; its name is
                        // shown in blue.
                        this.grv_rooms.Rows[0].Cells[1].Style.ForeColor = Color.Blue;
                    }

                    // Only rooms that pass ValidFilterRoom are numbered, so three matching rooms
                    // are shown as 1, 2, 3 whatever their positions in the list.
                    foreach (RoomEntity eachRoom in LogInInfor.listRooms)
                    {
                        if(this.ValidFilterRoom(eachRoom, txtSearch, this.currentSearchStatus, connectedRoomHash) == false)
                        {
                            continue;
                        }

                        ++this.countRoom;

                        this.AddRoomToGridNoRefresh(eachRoom, this.countRoom, false, true);
                    }
                }

                // Keeps the grid from showing a highlighted row after the rebuild.
                this.grv_rooms.ClearSelection();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while reload data on gridview (list-rooms), with: " + ex.Message);
            }
        }

        ///
        /// Clear current selection on grid view 
        /// 
        private void ClearSelectionGrvRooms()
        {
            this.grv_rooms.ClearSelection();
        }

        ///
        /// Grv-room-mouse-enter event
        /// 
        private void Grv_rooms_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row index -1 is the header row, which gets no hover effect.
                if (e.RowIndex < 0 || this.grv_rooms == null)
                {
                    return;
                }

                // Tints all eight cells of the hovered row; CellMouseLeave sets them back to
                // ControlLightLight.
                this.grv_rooms.Rows[e.RowIndex].Cells[0].Style.BackColor = Color.WhiteSmoke;
                this.grv_rooms.Rows[e.RowIndex].Cells[1].Style.BackColor = Color.WhiteSmoke;
                this.grv_rooms.Rows[e.RowIndex].Cells[2].Style.BackColor = Color.WhiteSmoke;
                this.grv_rooms.Rows[e.RowIndex].Cells[3].Style.BackColor = Color.WhiteSmoke;
                this.grv_rooms.Rows[e.RowIndex].Cells[4].Style.BackColor = Color.WhiteSmoke;
                this.grv_rooms.Rows[e.RowIndex].Cells[5].Style.BackColor = Color.WhiteSmoke;
                this.grv_rooms.Rows[e.RowIndex].Cells[6].Style.BackColor = Color.WhiteSmoke;
                this.grv_rooms.Rows[e.RowIndex].Cells[7].Style.BackColor = Color.WhiteSmoke;

                // The hand cursor marks the name, hash and action columns, the same columns
                // CellClick acts on. A lookup that finds no column by the current localized name
                // leaves the cursor at the default.
                if ((this.grv_rooms.Columns[Utils.lg("title_name")] != null && e.ColumnIndex == this.grv_rooms.Columns[Utils.lg("title_name")].Index)
                    || (this.grv_rooms.Columns[Utils.lg("id_room_title")] != null && e.ColumnIndex == this.grv_rooms.Columns[Utils.lg("id_room_title")].Index)
                    || (this.grv_rooms.Columns[Utils.lg("title_actions")] != null && e.ColumnIndex == this.grv_rooms.Columns[Utils.lg("title_actions")].Index)
                    )
                {
                    this.grv_rooms.Cursor = Cursors.Hand;
                }
                else
                {
                    this.grv_rooms.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while enter cell: " + ex.Message);
            }
        }

        ///
        /// Grv-room-mouse-leave event
        /// 
        private void Grv_rooms_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || this.grv_rooms == null)
                {
                    return;
                }

                // Sets each cell to ControlLightLight instead of removing the hover colour, so the
                // cell keeps an explicit colour afterwards.
                this.grv_rooms.Rows[e.RowIndex].Cells[0].Style.BackColor = System.Drawing.SystemColors.ControlLightLight;
                this.grv_rooms.Rows[e.RowIndex].Cells[1].Style.BackColor = System.Drawing.SystemColors.ControlLightLight;
                this.grv_rooms.Rows[e.RowIndex].Cells[2].Style.BackColor = System.Drawing.SystemColors.ControlLightLight;
                this.grv_rooms.Rows[e.RowIndex].Cells[3].Style.BackColor = System.Drawing.SystemColors.ControlLightLight;
                this.grv_rooms.Rows[e.RowIndex].Cells[4].Style.BackColor = System.Drawing.SystemColors.ControlLightLight;
                this.grv_rooms.Rows[e.RowIndex].Cells[5].Style.BackColor = System.Drawing.SystemColors.ControlLightLight;
                this.grv_rooms.Rows[e.RowIndex].Cells[6].Style.BackColor = System.Drawing.SystemColors.ControlLightLight;
                this.grv_rooms.Rows[e.RowIndex].Cells[7].Style.BackColor = System.Drawing.SystemColors.ControlLightLight;

                this.grv_rooms.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while leave cell: " + ex.Message);
            }
        }

        ///
        /// Grv-room-click event
        /// 
        private void Grv_rooms_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.grv_rooms == null) return;

                // Clicks on the header or on non-clickable columns only clear the selection.
                if (e.RowIndex < 0 || (e.ColumnIndex != 7 && e.ColumnIndex != 3 && e.ColumnIndex != 1))
                {
                    this.ClearSelectionGrvRooms();
                    return;
                }

                //Xoa phong
                if (e.ColumnIndex == 7)
                {
                    // The room is found again by its hash in listRooms, so the action uses the
                    // current room data, not the row's text.
                    string _selectedRoomHashString = this.grv_rooms.Rows[e.RowIndex].Cells[3].Value.ToString();
                    string _selectedRoomName = this.grv_rooms.Rows[e.RowIndex].Cells[1].Value.ToString();

                    //Kiểm tra room đang ready or done
                    bool isReadyForConnect = true;

                    this.ClearSelectionGrvRooms();

                    // isReadyForConnect stays true unless the room's flags differ from the
                    // not-waiting, no-VPN-pending, created-status-1 combination; the delete panel
                    // receives it.
                    RoomEntity getRoom = Models.GetRoomByHashString(_selectedRoomHashString, LogInInfor.listRooms);

                    if(getRoom != null && ( getRoom.waiting_created != 0 || getRoom.is_pending_vpn != 0 || getRoom.created_lan_status != 1))
                    {
                        isReadyForConnect = false;
                    }

                    // The same test CellPainting uses to draw the icon: not waiting or failed, no
                    // VPN pending, not being created locally. Clicks on an action cell without an
                    // icon do nothing.
                    if (getRoom != null && (getRoom.waiting_created == 0 || getRoom.waiting_created == 3) && getRoom.is_pending_vpn == 0 && Utils.CheckExistsRoomOnCreating(LogInInfor.listExecutingRooms, getRoom.hashString) == false)
                    {
                        // The room's manager gets the delete panel; any other member gets the
                        // leave panel.
                        if (getRoom.managerUserEmail == LogInInfor.userLogin.userEmail)
                        {
                            this.mainParent.panelDeleteRoom.LoadCurrentData(_selectedRoomHashString, _selectedRoomName, isReadyForConnect);

                            this.mainParent.panelLeftSett.SetWhatIsActive("Room-delete");
                            this.mainParent.panelLeftSett.ShowAllComponent();
                        } else
                        {
                            this.mainParent.panelLeaveRoom.LoadCurrentData(_selectedRoomHashString, _selectedRoomName, false);

                            this.mainParent.panelLeftSett.SetWhatIsActive("Room-leave");
                            this.mainParent.panelLeftSett.ShowAllComponent();
                        }
                    }
                }

                //Xem chi tiet room
                if (e.ColumnIndex == 3 || e.ColumnIndex == 1)
                {
                    // The name and hash columns open the detail panel; a hash no longer in
                    // listRooms opens nothing.
                    string _selectedRoomHashString = this.grv_rooms.Rows[e.RowIndex].Cells[3].Value.ToString();
                    
                    this.ClearSelectionGrvRooms();
                    RoomEntity getRoom = Models.GetRoomByHashString(_selectedRoomHashString, LogInInfor.listRooms);
                    if(getRoom == null)
                    {
                        return;
                    }

                    this.mainParent.panelDetailRoom.LoadCurrentData(getRoom);

                    this.mainParent.panelLeftSett.SetWhatIsActive("Room-detail");
                    this.mainParent.panelLeftSett.ShowAllComponent();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while cell click: " + ex.Message);
            }
        }

        ///
        /// Paint bien cho grv member
        /// 
        private void PaintGrvItem(DataGridViewCellPaintingEventArgs e, Bitmap image)
        {
            // Paints the normal cell first, then centres the bitmap on it; for example, an
            // 80-pixel-wide cell and a 16-pixel image give x = Left + 32. Handled stops the grid
            // from painting the cell again over the icon.
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            int x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
            int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;
            e.Graphics.DrawImage(image, new Point(x, y));
            e.Handled = true;
        }

        ///
        /// Set forece color for cell grv
        /// 
        private void SetForceColorCellGrv(DataGridViewCell _cell, Color _forceColor)
        {
           _cell.Style.ForeColor = _forceColor;
        }

        /////
        ///// Before painting something on grv-room
        ///// 
        private void Grv_rooms_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Header cells keep the default painting.
                if (e.RowIndex < 0 || this.grv_rooms == null) return;

                // Action cells get the delete icon for the manager or the leave icon for others,
                // and only under the same condition CellClick accepts; other action cells are
                // painted as normal.
                if (this.grv_rooms.Columns[Utils.lg("title_actions")] != null && e.ColumnIndex == this.grv_rooms.Columns[Utils.lg("title_actions")].Index)
                {
                    if (this.grv_rooms.Rows[e.RowIndex].Cells[3] != null)
                    {
                        //Kiểm tra room đang ready or done
                        string _selectedRoomHashString = this.grv_rooms.Rows[e.RowIndex].Cells[3].Value.ToString();

                        //Kiểm tra room đang ready or done
                        RoomEntity getRoom = Models.GetRoomByHashString(_selectedRoomHashString, LogInInfor.listRooms);

                        if (getRoom != null && (getRoom.waiting_created == 0 || getRoom.waiting_created == 3) && getRoom.is_pending_vpn == 0 && Utils.CheckExistsRoomOnCreating(LogInInfor.listExecutingRooms, getRoom.hashString) == false)
                        {
                            if (getRoom.managerUserEmail == LogInInfor.userLogin.userEmail)
                            {
                                this.PaintGrvItem(e, Resources.delete);
                            } else
                            {
                                this.PaintGrvItem(e, Resources.leave);
                            }
                            
                        }
                    }
                }

                // The status colour is chosen by comparing the shown text with the localized
                // labels, so a label change must match AddRoomToGridNoRefresh. Text matching no
                // label keeps its previous colour.
                if (this.grv_rooms.Columns[Utils.lg("title_status")] != null && e.ColumnIndex == this.grv_rooms.Columns[Utils.lg("title_status")].Index)
                {
                    string _statusText = this.grv_rooms.Rows[e.RowIndex].Cells[2].Value.ToString();

                    // Any text containing "%" is creation progress from AddRoomToGridNoRefresh or
                    // the UpdatePercent methods.
                    if (_statusText.Contains("%"))
                    {
                        this.grv_rooms.Rows[e.RowIndex].Cells[2].Style.ForeColor = Color.DarkGray;
                    }
                    else if (_statusText == Utils.lg("room_status_failed"))
                    {
                        this.SetForceColorCellGrv(this.grv_rooms.Rows[e.RowIndex].Cells[2], Color.Red);
                    }
                    else if (_statusText == Utils.lg("room_status_done"))
                    {
                        this.SetForceColorCellGrv(this.grv_rooms.Rows[e.RowIndex].Cells[2], Color.Orange);
                    }
                    else if (_statusText == Utils.lg("room_status_processing"))
                    {
                        this.SetForceColorCellGrv(this.grv_rooms.Rows[e.RowIndex].Cells[2], Color.Black);
                    }
                    else if (_statusText == Utils.lg("room_status_ready"))
                    {
                        this.SetForceColorCellGrv(this.grv_rooms.Rows[e.RowIndex].Cells[2], Color.Green);
                    }
                    else if(_statusText == Utils.lg("status_device_online"))
                    {
                        this.SetForceColorCellGrv(this.grv_rooms.Rows[e.RowIndex].Cells[2], Color.Blue);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while painting the list of rooms, with: " + ex.Message);
            }
        }

        /////
        ///// Sang man hinh tạo room
        ///// 
        private void Btn_goto_create_lan_Click(object sender, EventArgs e)
        {
            // Without an internet connection the user gets a warning and no panel opens.
            if(Core.BaseUtils.IsInternetAvailable(Constants.addressCheckInternet) == false)
            {
                string toastText = Utils.lg("msg_not_internet_content");
                string title = Utils.lg("create_room_title");
                Utils.Popup(this.mainParent, toastText, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bool isPermit = this.CheckPermitCreateLANLimit();
            if (isPermit)
            {
                // null asks the create panel for a new room; the shared settings panel is then
                // switched to the create view.
                this.mainParent.panelCreateRoom.LoadCurrentData(null);
                this.mainParent.panelLeftSett.SetWhatIsActive("Room-create");
                this.mainParent.panelLeftSett.Show();
                this.mainParent.panelLeftSett.ShowAllComponent();
            }
        }





        ///////Search
        ///
        /// Location search txt changed
        /// 
        private void Txb_search_room_TextChanged(object sender, EventArgs e)
        {
            // Typing reloads on every change, and text set in code reloads only after a key has
            // been pressed.
            if (this.isPermitSearch)
            {
                this.ReloadListRoom();
            }
        }

        ///
        /// Select status search rooms
        /// 
        private void Cbo_statuses_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Neu dang load se khong co action tai day
            if (this.isLoading == false)
            {

                // The filter changes only when an item is selected; the reload runs either way.
                if (this.cbo_statuses.SelectedItem != null)
                {
                    StatusOfRoomEntity getSelected = (StatusOfRoomEntity)this.cbo_statuses.SelectedItem;
                    this.currentSearchStatus = getSelected.statusValue;
                }

                this.ReloadListRoom();
            }
        }

        /// 
        /// Focus textbox search event
        /// 
        private void FocusTxbSearch(object sender, EventArgs e)
        {
            // Removes the placeholder on focus. Clearing isPermitSearch first keeps the Clear
            // below from reloading the grid.
            if (this.txb_search_room.Text == Utils.lg("p_holder_search"))
            {
                this.txb_search_room.Clear();
                this.isPermitSearch = false;
            }
        }

        /// 
        /// KeyDown location search event
        /// 
        private void Txb_search_location_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key counts, including keys that do not change the text.
            this.isPermitSearch = true;
        }

        /// 
        /// Lost focus location search event
        /// 
        private void LostForcusTxtSearch(object sender, EventArgs e)
        {
            // Puts the placeholder back when the box is left blank; if a key was pressed earlier
            // this triggers a reload, which strips the placeholder and shows the unfiltered list.
            if (string.IsNullOrWhiteSpace(this.txb_search_room.Text))
            {
                this.txb_search_room.Text = Utils.lg("p_holder_search");
            }
        }


        ///
        /// Reload list rooms on click event
        /// 
        private void Lbl_refresh_Click(object sender, EventArgs e)
        {
            // Shows the wait cursor while the main form reloads the rooms.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            this.mainParent.LoadAllRooms(false, true, true, true, false);
        }

        ///
        /// Open panel join room event
        /// 
        private void Btn_join_lan_Click(object sender, EventArgs e)
        {
            // Swaps the dashboard and body for the shared settings panel in its join view and
            // shows the back label.
            this.mainParent.ClosePopupsIfVisiable();
            this.mainParent.ShowLblBack(true);

            this.mainParent.pn_left_dashboard.Hide();
            this.mainParent.pn_body_board.Hide();
            this.mainParent.panelLeftSett.Show();

            this.mainParent.panelJoinRoom.LoadCurrentData();
            this.mainParent.panelLeftSett.SetWhatIsActive("Room-join");
            this.mainParent.panelLeftSett.ShowAllComponent();
        }

        /////
        ///// Query errors
        ///// 
        private void Grv_rooms_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because this handler exists, the grid shows no error dialog of its own; only errors
            // raised during commit are logged, and all others are dropped silently.
            if (e.Exception != null)
            {
                if (e.Context == DataGridViewDataErrorContexts.Commit)
                {
                    Utils.writeLog(logger, 0, "Error with GRV-Rooms: " + e.Exception.ToString());
                }
            }
        }
        
        /// <summary>
        /// Makes the label a second click target for the checkbox; the change goes through
        /// CheckedChanged.
        /// </summary>
        private void Lbl_autorefresh_Click(object sender, EventArgs e)
        {
            this.ckb_autorefresh.Checked = !this.ckb_autorefresh.Checked;
        }

        private void Ckb_autorefresh_CheckedChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // Without loaded user settings the checkbox changes but nothing is stored.
            if (LogInInfor.userSetting == null) return;

            // The in-memory setting always follows the checkbox, even while loading.
            LogInInfor.userSetting.AutoRefreshListLans = (this.ckb_autorefresh.Checked) ? 1 : 0;

            // Only user changes are written to the ini and start or stop the main form's refresh
            // thread; Settings sets the checkbox with isLoading true.
            if(this.isLoading == false)
            {
                LogInInfor.userSettingIni.UpdateBySectionKey("GENERAL", "AUTO_REFRESH_LISTLANS", LogInInfor.userSetting.AutoRefreshListLans.ToString());

                // start or stop refresh rooms
                if (LogInInfor.userSetting.AutoRefreshListLans == 1)
                {
                    this.mainParent.TurnOnThreadRefreshRooms();
                }
                else
                {
                    this.mainParent.TurnOffThreadRefreshRooms();
                }
            }
        }

        /// <summary>
        /// Hides only the label; the checkbox stays visible.
        /// </summary>
        public void ShowLblAutoRefresh(bool isShow)
        {
            this.lbl_autorefresh.Visible = isShow;
        }
    }
}
