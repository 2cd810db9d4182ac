/*
 * Shows the devices of one room in a grid that is built and sized in code, filtered by a search
 * text and a connection-status choice. LoadCurrentData and RefreshListDevices fetch the device
 * list from the server through UpdateDevicesInRoom and store it in roomObj.listDevicesIn.
 * ReloadDevicesInThisRoom then rebuilds the rows from that stored list; search and status changes
 * only rebuild rows and send no request. The grid handlers read hidden columns by fixed index, so
 * the twelve-column order set in SettingGridView is shared by the row builder, the painters and
 * the click handler. Clicks on the icon columns pass row data to boxes owned by mainForm, and
 * methods that may run off the UI thread go through Invoke-based wrappers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using NLog;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Threading.Tasks;
using QuavoVia.Extended;

namespace QuavoVia.UserControls
{
    public partial class BoxDevicesOnRoom : UserControl
    {
        /// <summary>
        /// Static, so every instance of this control writes to the same named logger; the catch
        /// blocks below tag their messages with their own codes.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("PN-DEVICES");
        /// <summary>
        /// Supplies the display scale used for every size in this control and owns the other boxes
        /// that clicks and navigation open.
        /// </summary>
        private readonly MainForm mainForm;
        /// <summary>
        /// Room being shown; null until LoadCurrentData runs. Its listDevicesIn is the only source
        /// the grid rows are rebuilt from.
        /// </summary>
        private RoomEntity roomObj = null;

        /// <summary>
        /// Size of the full device list, not of the filtered rows, so the count in the title stays
        /// the same while searching or filtering by status.
        /// </summary>
        private int countDevices = 0;

        /// <summary>
        /// Status filter passed to checkByStatusValue: 0 lets every device through, 1 keeps devices
        /// treated as online, and 2 keeps devices treated as offline.
        /// </summary>
        private int currentSearchStatus = 0;

        /// <summary>
        /// Set while the status combo is being refilled, so the selection event that the refill may
        /// raise does not trigger a reload.
        /// </summary>
        private bool isLoading = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public BoxDevicesOnRoom(MainForm _mainForm)
        {
            InitializeComponent();
            // Lets a long title end with an ellipsis instead of being cut off at the label edge.
            lbl_title_global.AutoEllipsis = true;
            // Assigned before ResizeScaleCustomComponents and InitializeGridView, because both
            // read mainForm.GetCurrentScale.
            this.mainForm = _mainForm;

            ResizeScaleCustomComponents();

            // Creates grv_devices; SettingGridView below reads its width, so this call must come
            // first.
            InitializeGridView();

            // Builds the twelve columns that LoadLangText renames and that every grid handler
            // indexes into.
            SettingGridView();

            // Fills the title, the status combo and the rows with localized text; at this point no
            // room is loaded yet.
            LoadLangText();
        }

        /// <summary>
        /// Resize some component customs
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            // Every size here multiplies the designer value by the scale and truncates to int. At
            // scale 1.25 a 12-pixel icon becomes 15 pixels.
            txb_search.SizeRightImage = new Size((int)(12 * mainForm.GetCurrentScale()), (int)(12 * mainForm.GetCurrentScale()));
            txb_search.WithLefImage = (int)(12 * mainForm.GetCurrentScale());
            // Fonts use pixel units, so they scale like the sizes: 10 becomes 12.5 at scale 1.25.
            txb_search.MyFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            cbo_statuses.MyFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);

            // At scale 1.25 the control becomes 818 by 593, because the casts drop the fractions
            // of 818.75 and 593.75.
            this.Size = new Size((int)(655 * mainForm.GetCurrentScale()), (int)(475 * mainForm.GetCurrentScale()));
            int round15Pixel = 0;
            // Exact comparison with 1.25. Only at that scale is the action panel trimmed, for
            // example 640 * 1.25 = 800 minus 15 gives 785. At any other scale round15Pixel stays
            // 0.
            if (mainForm.GetCurrentScale() == 1.25)
            {
                round15Pixel = 15;
            }
            pn_action.Size = new Size((int)(640 * mainForm.GetCurrentScale()) - round15Pixel, (int)(50 * mainForm.GetCurrentScale()));
            // The buttons keep their positions relative to the panel by scaling the designer
            // coordinates. Refresh moves from x 563 to 703 at scale 1.25, and each 74 by 34 button
            // becomes 92 by 42.
            btn_refresh.Location = new Point((int)(563 * mainForm.GetCurrentScale()), (int)(6 * mainForm.GetCurrentScale()));
            btn_refresh.Size = new Size((int)(74 * mainForm.GetCurrentScale()), (int)(34 * mainForm.GetCurrentScale()));
            
            btn_back.Location = new Point((int)(483 * mainForm.GetCurrentScale()), (int)(6 * mainForm.GetCurrentScale()));
            btn_back.Size = new Size((int)(74 * mainForm.GetCurrentScale()), (int)(34 * mainForm.GetCurrentScale()));

            cbo_statuses.Size = new Size((int)(148 * mainForm.GetCurrentScale()), (int)(27 * mainForm.GetCurrentScale()));
            // Only x is scaled; the combo stays at the top edge of the search panel.
            cbo_statuses.Location = new Point((int)(340 * mainForm.GetCurrentScale()), 0);

            txb_search.Size = new Size((int)(333 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Initialize DataGridView (List of devices)
        /// </summary>
        private void InitializeGridView()
        {
            // Built in code with scaled bounds. At scale 1 it sits at 12,101 and measures 635 by
            // 381; at scale 1.25 it sits at 15,126 and measures 793 by 476.
            this.grv_devices = new System.Windows.Forms.DataGridView();
            // Anchored on all four sides so the grid grows and shrinks with the control.
            this.grv_devices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Rows come only from ReloadDevicesInThisRoom. Users cannot add or delete rows, and
            // ReadOnly below stops them from editing cells.
            this.grv_devices.AllowUserToAddRows = false;
            this.grv_devices.AllowUserToDeleteRows = false;
            this.grv_devices.BackgroundColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.grv_devices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grv_devices.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.grv_devices.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            // Header style; its colors take effect because EnableHeadersVisualStyles is turned off
            // further down.
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(15, 34, 68);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 10F, FontStyle.Regular,GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(204, 208, 216);
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.grv_devices.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grv_devices.ColumnHeadersHeightSizeMode =DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // The selection back color equals the normal back color, so a selected row does not
            // stand out. The hover handlers give the only row highlight.
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment =DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 10F,FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grv_devices.DefaultCellStyle = dataGridViewCellStyle2;
            // Without this the system visual style would override the header colors set above.
            this.grv_devices.EnableHeadersVisualStyles = false;
            this.grv_devices.GridColor = System.Drawing.Color.FromArgb(15, 34, 68);
            this.grv_devices.Location = new System.Drawing.Point((int)(12 * mainForm.GetCurrentScale()), (int)(101 * mainForm.GetCurrentScale()));
            this.grv_devices.Name = "grv_devices";
            this.grv_devices.ReadOnly = true;
            this.grv_devices.RowHeadersBorderStyle =DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment =DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 10F,FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(204, 208, 216);
            dataGridViewCellStyle3.SelectionBackColor =SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode =DataGridViewTriState.True;
            this.grv_devices.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grv_devices.RowHeadersVisible = false;
            this.grv_devices.Size = new Size((int)(635 * mainForm.GetCurrentScale()), (int)(381 * mainForm.GetCurrentScale())); 
            this.grv_devices.TabIndex = 48;
            // These handlers address cells by the column indexes set in SettingGridView.
            this.grv_devices.CellClick += new DataGridViewCellEventHandler(this.grv_devices_CellClick);
            this.grv_devices.CellMouseEnter += new DataGridViewCellEventHandler(this.grv_devices_CellMouseEnter);
            this.grv_devices.CellMouseLeave += new DataGridViewCellEventHandler(this.grv_devices_CellMouseLeave);
            this.grv_devices.CellPainting += new DataGridViewCellPaintingEventHandler(this.grv_devices_CellPainting);
            this.grv_devices.DataError += new DataGridViewDataErrorEventHandler(this.grv_devices_DataError);
            // The grid is added inside a suspended layout and a BeginInit/EndInit pair, so its
            // properties settle before the first layout pass.
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grv_devices)).BeginInit();
            this.Controls.Add(this.grv_devices);
            ((System.ComponentModel.ISupportInitialize)(this.grv_devices)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Setting data
        /// </summary>
        public void SettingGridView()
        {
            try
            {
                // AllCells row sizing together with wrapping lets a row grow taller when a long
                // name wraps.
                grv_devices.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                grv_devices.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                grv_devices.RowHeadersVisible = false;

                //columns
                this.grv_devices.ColumnCount = 12;

                // Set the column header names.
                this.grv_devices.Columns[0].Name = "UserEmail";
                // Columns 0 to 3 are hidden carriers. CellClick and CellPainting read the e-mail,
                // MAC, pending-delete flag and client id back from them by index.
                this.grv_devices.Columns[0].Visible = false;

                this.grv_devices.Columns[1].Name = "MacAddress";
                this.grv_devices.Columns[1].Visible = false;

                this.grv_devices.Columns[2].Name = "IsPendingDelete";
                this.grv_devices.Columns[2].Visible = false;

                this.grv_devices.Columns[3].Name = "ClientIdInLan";
                this.grv_devices.Columns[3].Visible = false;

                // Column 4 holds the running row number. At a grid width of 635 it gets 635 / 31 =
                // 20 pixels.
                this.grv_devices.Columns[4].Name = string.Empty; //No
                this.grv_devices.Columns[4].Width = grv_devices.Width / 31;
                this.grv_devices.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;

                // Columns 5 to 8 are the visible text columns; LoadLangText replaces their names
                // on every language change. At width 635 each fixed one gets 635 / 6 = 105 pixels.
                this.grv_devices.Columns[5].Name = Utils.lg("title_name");
                this.grv_devices.Columns[5].Width = grv_devices.Width / 6;

                // Column 6 gets no width here; the last step gives it whatever width the other
                // columns leave.
                this.grv_devices.Columns[6].Name = Utils.lg("title_device_name");

                this.grv_devices.Columns[7].Name = Utils.lg("ip_address");
                this.grv_devices.Columns[7].Width = grv_devices.Width / 6;

                this.grv_devices.Columns[8].Name = Utils.lg("title_status");
                this.grv_devices.Columns[8].Width = grv_devices.Width / 6;

                // Columns 9 and 10 carry no text, each 40 pixels wide. CellPainting draws the
                // delete and edit icons into them, and CellClick acts on them.
                this.grv_devices.Columns[9].Name = string.Empty;
                this.grv_devices.Columns[9].Width = 40;
                this.grv_devices.Columns[9].SortMode = DataGridViewColumnSortMode.NotSortable;

                this.grv_devices.Columns[10].Name = string.Empty;
                this.grv_devices.Columns[10].Width = 40;
                this.grv_devices.Columns[10].SortMode = DataGridViewColumnSortMode.NotSortable;

                // Column 11 is hidden and holds deviceRoomId, the key CellClick and UpdateNewName
                // use to find a device.
                this.grv_devices.Columns[11].Name = string.Empty;
                this.grv_devices.Columns[11].Visible = false;

                // Worked at width 635: 20 + 105 + 105 + 105 + 40 + 40 = 415. Column 6 then gets
                // 635 - 415 = 220 pixels, so the visible columns fill the grid exactly.
                int currentWidth = this.grv_devices.Columns[4].Width
                                        + this.grv_devices.Columns[5].Width
                                        + this.grv_devices.Columns[7].Width
                                        + this.grv_devices.Columns[8].Width
                                        + this.grv_devices.Columns[9].Width
                                        + this.grv_devices.Columns[10].Width;
                this.grv_devices.Columns[6].Width = grv_devices.Width - currentWidth;
            }
            catch (Exception ex)
            {
                // A failure is only logged, and the constructor continues with whatever columns
                // were set up to that point.
                Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex091) => " + ex.Message);
            }
        }

        /// <summary>
        /// Get value search
        /// </summary>
        private string GetTextSearch()
        {
            // Trims and lowercases the box text, then removes the lowercased localized
            // placeholder. A box showing only its placeholder therefore counts as no search. The
            // lowercase result matches the lowercased fields compared in ValidFilterDevices.
            string currentSearch = txb_search.Texts.Trim().ToLower();
            currentSearch = currentSearch.Replace(Utils.lg("p_holder_search").Trim().ToLower(), "");
            // Callers compare the result with string.Empty to mean that no text filter applies.
            if (currentSearch == "")
            {
                currentSearch = string.Empty;
            }
            return currentSearch;
        }

        /// <summary>
        /// Builds the title from the localized heading alone, or, once a room is loaded, adds the
        /// room name and the count. For a room named Lab with 3 devices it appends ': Lab (3)'.
        /// Unlike LoadCurrentData, it does not shorten the text.
        /// </summary>
        public void ShowTextGlobal()
        {
            StringBuilder _stringValue = new StringBuilder();
            _stringValue.Append(Utils.lg("pn_devices_room_title"));
            if (roomObj != null)
            {
                _stringValue.Append(": ");
                _stringValue.Append(roomObj.roomName);
                _stringValue.Append(" (" + this.countDevices.ToString() + ")");
            }
            SetLblText(lbl_title_global, _stringValue.ToString());
        }

        /// <summary>
        /// Re-applies every localized string: the title and the four visible column names. It then
        /// refills the status combo and rebuilds the rows, so the status texts in column 8 match
        /// the strings that CellPainting now compares against.
        /// </summary>
        public void LoadLangText()
        {
            try
            {
                ShowTextGlobal();
                this.grv_devices.Columns[5].Name = Utils.lg("title_name");
                this.grv_devices.Columns[6].Name = Utils.lg("title_device_name");
                this.grv_devices.Columns[7].Name = Utils.lg("ip_address");
                this.grv_devices.Columns[8].Name = Utils.lg("title_status");

                RequiredLoadStatusOfConnections();

                RequiredReloadDevicesInThisRoom();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex294) => " + ex.Message);
            }
        }

        /// <summary>
        /// Refills the status combo from Constants.StatusesOfConnection and passes the current
        /// filter value along, so a language change keeps the chosen filter.
        /// </summary>
        private void LoadStatusOfConnections()
        {
            try
            {
                // isLoading brackets FetchData, so cbo_statuses_OnSelectedIndexChanged ignores any
                // selection change that the refill raises.
                isLoading = true;

                // Load data
                cbo_statuses.FetchData(Constants.StatusesOfConnection, this.currentSearchStatus.ToString());

                isLoading = false;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex209) => " + ex.Message);
            }
        }

        private void RequiredLoadStatusOfConnections()
        {
            // Called from another thread, it runs the refill on the UI thread with a blocking
            // Invoke; otherwise it runs the refill directly.
            if (cbo_statuses.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    LoadStatusOfConnections();
                }));
            }
            else
            {
                LoadStatusOfConnections();
            }
        }

        /// <summary>
        /// Show or hide
        /// </summary>
        public void ShowHide(bool _visible)
        {
            // Same thread check as the other wrappers. When showing, the control is first brought
            // to the front of its parent's z-order so it covers sibling panels.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    if (_visible)
                    {
                        this.BringToFront();
                        this.Show();
                    }
                    else
                    {
                        this.Hide();
                    }
                }));
            }
            else
            {
                if (_visible)
                {
                    this.BringToFront();
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Set text of label
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            // Every title update goes through here, so it can be called from any thread; Invoke
            // blocks until the text is set.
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

        /// <summary>
        /// Required reload devices on this room
        /// </summary>
        public void RequiredReloadDevicesInThisRoom()
        {
            // Every rebuild enters here: search, status change, the clear icon, language change
            // and data loads all call this rather than ReloadDevicesInThisRoom directly.
            if (grv_devices.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    ReloadDevicesInThisRoom();
                }));
            }
            else
            {
                ReloadDevicesInThisRoom();
            }
        }

        /// <summary>
        /// Check by status value
        /// </summary>
        private bool checkByStatusValue(int _isOnline, int _status)
        {
            // Status 0 accepts every device. Status 1 with isOnline 0 matches no branch and
            // returns false, while status 2 with isOnline 0 returns true. Any status value other
            // than 0, 1 or 2 rejects every device.
            if (_status == 0)
            {
                return true;
            }
            else if (_status == 1 && _isOnline == 1)
            {
                return true;
            }
            else if (_status == 2 && _isOnline == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Valid filter devices on current room
        /// </summary>
        private bool ValidFilterDevices(DeviceEntity _eachDeviceObj, string txtSearch, int statusValue, int _isOnline)
        {
            // The text test runs first. An empty search passes every device; otherwise the
            // computer name, MAC or user name must contain the search, compared in lowercase. For
            // example, search 'ab' matches computer name 'LAB-PC'. Only devices that pass the text
            // test reach the status test.
            if (txtSearch == string.Empty || (txtSearch != string.Empty
                            && ((_eachDeviceObj.computerName).ToLower().Contains(txtSearch)
                                || (_eachDeviceObj.macAddressDevice).ToLower().Contains(txtSearch)
                                || (_eachDeviceObj).userName.ToLower().Contains(txtSearch))))
            {
                bool _checkStatus = checkByStatusValue(_isOnline, statusValue);
                return _checkStatus;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds all rows from roomObj.listDevicesIn without contacting the server, applying the
        /// current search text and status filter. Rows are cleared first, so nothing from an
        /// earlier room or filter remains.
        /// </summary>
        private void ReloadDevicesInThisRoom()
        {
            try
            {
                if (grv_devices == null) return;
                string txtSearch = GetTextSearch();

                // Clear
                grv_devices.Rows.Clear();

                // A null or empty list leaves the grid empty after the clear above.
                if (roomObj.listDevicesIn != null && roomObj.listDevicesIn.Count > 0)
                {
                    // Counts only the rows that pass the filters, so the visible numbering runs 1
                    // to n without gaps.
                    int labelNo = 0;
                    foreach (var eachDeviceObj in roomObj.listDevicesIn)
                    {
                        // The server flag counts as online only when the client the device is
                        // online with equals the client it joined the room with. For example,
                        // isOnline 1 with different ids becomes 0: no IP is shown, the status
                        // reads offline, and filter 2 keeps the device.
                        int ___IsOnline = eachDeviceObj.isOnline;
                        string computerNetwork = string.Empty;
                        if (!string.Equals(eachDeviceObj.clientIdOnline, eachDeviceObj.clientIdInLan))
                        {
                            ___IsOnline = 0;
                        }
                        // The VPN address is shown only for devices treated as online; the others
                        // get an empty IP column.
                        if (___IsOnline == 1)
                        {
                            computerNetwork = eachDeviceObj.ipAddressVpn;
                        }

                        if (ValidFilterDevices(eachDeviceObj, txtSearch, this.currentSearchStatus, ___IsOnline))
                        {
                            labelNo++;
                            // The status text is offline by default and online when the device is
                            // treated as online; pending removal overrides both. CellPainting
                            // colors column 8 by comparing against these same localized strings.
                            string pingDevice = Utils.lg("status_device_off");
                            if (___IsOnline == 1)
                            {
                                pingDevice = Utils.lg("status_device_online");
                            }

                            // Check device is pending remove
                            if (eachDeviceObj.isPendingDelete == 1)
                            {
                                pingDevice = Utils.lg("action_device_remove");
                            }

                            // The user column shows the owner's name. It is replaced by the
                            // 'you_device' text for devices of the logged-in user, and by
                            // 'this_device' when the MAC also equals LogInInfor.macAddressDevice.
                            string userNameValue = eachDeviceObj.userName;

                            // UserName + Mac                        
                            if (eachDeviceObj.userEmail == LogInInfor.userLogin.userEmail)
                            {
                                userNameValue = Utils.lg("you_device");

                                // Check inside device
                                if (eachDeviceObj.macAddressDevice == LogInInfor.macAddressDevice)
                                {
                                    userNameValue = Utils.lg("this_device");
                                }
                            }

                            // The display name is the custom name when set, otherwise the computer
                            // name, followed by the MAC in parentheses. For example, name Office
                            // with MAC m gives 'Office (m)'.
                            StringBuilder nameDeviceValue = new StringBuilder();
                            if (eachDeviceObj.name != null && eachDeviceObj.name != string.Empty)
                            {
                                nameDeviceValue.Append(eachDeviceObj.name);
                            }
                            else
                            {
                                nameDeviceValue.Append(eachDeviceObj.computerName);
                            }
                            nameDeviceValue.Append(" (" + eachDeviceObj.macAddressDevice + ")");
                            // Values go in the column order from SettingGridView. The hidden ones
                            // (0 to 3 and 11) are what the handlers read back, and columns 9 and
                            // 10 stay empty for the painted icons.
                            grv_devices.Rows.Add(
                                                eachDeviceObj.userEmail
                                                , eachDeviceObj.macAddressDevice
                                                , eachDeviceObj.isPendingDelete.ToString()
                                                , eachDeviceObj.clientIdInLan
                                                , labelNo.ToString()
                                                , userNameValue
                                                , nameDeviceValue.ToString()
                                                , computerNetwork
                                                , pingDevice
                                                , string.Empty
                                                , string.Empty
                                                , eachDeviceObj.deviceRoomId);
                        }
                    }
                    // Clears the selection the grid makes by default, so no row appears selected
                    // after a rebuild.
                    grv_devices.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the rebuild and is logged; rows added before the failure stay
                // in the grid.
                Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex299) => " + ex.Message);
            }
        }

        /// <summary>
        /// Change name of room
        /// </summary>
        public void ChangedRoomName(string _hashString, string _newName)
        {
            // Updates the title only when the rename concerns the room shown, matched by
            // hashString. The heading plus the new name is shortened with limit 25 before the
            // unchanged device count is appended.
            if (roomObj != null && roomObj.hashString == _hashString)
            {
                string txtDisplay = Utils.lg("pn_devices_room_title") + ": " + _newName;
                txtDisplay = Utils.GetShortContent(txtDisplay, 25, "...");
                SetLblText(lbl_title_global, txtDisplay + " (" + this.countDevices.ToString() + ")");
            }
        }

        /// <summary>
        /// Get devices on room
        /// </summary>
        public async void LoadCurrentData(RoomEntity _roomObj)
        {
            try
            {
                // The wait cursor is set before the request starts.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // Updated current room object
                roomObj = _roomObj;

                // roomObj is replaced before this await, so handlers that fire during the request
                // already see the new room. As async void the caller does not wait; when started
                // on the UI thread, the code after the await resumes there.
                roomObj.listDevicesIn = await UpdateDevicesInRoom();

                // Load data
                RequiredReloadDevicesInThisRoom();

                // The count comes from the full list and does not depend on the current filters.
                if (roomObj.listDevicesIn != null)
                {
                    this.countDevices = roomObj.listDevicesIn.Count;
                }
                else
                {
                    this.countDevices = 0;
                }
                string txtDisplay = Utils.lg("pn_devices_room_title") + ": " + roomObj.roomName;
                // Shortened with limit 50 before the count is appended, so the count itself is not
                // cut.
                txtDisplay = Utils.GetShortContent(txtDisplay, 50, "...");
                SetLblText(lbl_title_global, txtDisplay + " (" + this.countDevices.ToString() + ")");
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex210) => " + ex.Message);
            }
        }

        /// <summary>
        /// An event occurred when executed to a logged in room
        /// </summary>
        private void btn_join_Click(object sender, EventArgs e)
        {
            // Closes open popups first so only the join box shows, and clears it so earlier input
            // is gone.
            mainForm.CloseAllPopups();
            mainForm.boxJoinLan.ClearData();
            mainForm.boxJoinLan.ShowHide(true);
        }

        /// <summary>
        /// An event occurred when executed to a created a network/room
        /// </summary>
        private void btn_create_Click(object sender, EventArgs e)
        {

            // Navigation to room creation is left entirely to mainForm.
            mainForm.GotoCreateRoom();
        }

        /// <summary>
        /// An event occurred when executed grv_devices_CellMouseEnter
        /// </summary>
        private void grv_devices_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The header row has index -1 and is ignored.
                if (e.RowIndex < 0 || grv_devices == null)
                {
                    return;
                }
                // The hover highlight is set cell by cell on the visible columns 4 to 10.
                // CellMouseLeave restores them, so both handlers must list the same columns.
                grv_devices.Rows[e.RowIndex].Cells[4].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_devices.Rows[e.RowIndex].Cells[5].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_devices.Rows[e.RowIndex].Cells[6].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_devices.Rows[e.RowIndex].Cells[7].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_devices.Rows[e.RowIndex].Cells[8].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_devices.Rows[e.RowIndex].Cells[9].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_devices.Rows[e.RowIndex].Cells[10].Style.BackColor = Color.FromArgb(30, 41, 74);

                
                // The hand cursor appears only over the icon columns that CellClick acts on.
                if (e.ColumnIndex == 9 || e.ColumnIndex == 10)
                {
                    grv_devices.Cursor = Cursors.Hand;
                }
                else
                {
                    grv_devices.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex092) => " + ex.Message);
            }
        }

        /// <summary>
        /// An event occurred when executed grv_devices_CellMouseLeave
        /// </summary>
        private void grv_devices_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grv_devices == null)
                {
                    return;
                }
                // Restores the back color used by the grid's default cell style.
                grv_devices.Rows[e.RowIndex].Cells[4].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_devices.Rows[e.RowIndex].Cells[5].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_devices.Rows[e.RowIndex].Cells[6].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_devices.Rows[e.RowIndex].Cells[7].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_devices.Rows[e.RowIndex].Cells[8].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_devices.Rows[e.RowIndex].Cells[9].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_devices.Rows[e.RowIndex].Cells[10].Style.BackColor = Color.FromArgb(15, 39, 74);

                grv_devices.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex093) => " + ex.Message);
            }
        }

        /// <summary>
        /// When some one click item in the devices list
        /// </summary>
        private void grv_devices_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (grv_devices == null) return;
                // Clicks on the header or outside the icon columns only clear the selection.
                if (e.RowIndex < 0 || (e.ColumnIndex != 9 && e.ColumnIndex != 10))
                {
                    grv_devices.ClearSelection();
                    return;
                }

                // Selection
                grv_devices.ClearSelection();

                // Only manager can remove
                if (e.ColumnIndex == 9 && LogInInfor.userLogin.userEmail.Equals(roomObj.managerUserEmail))
                {
                    // Row data comes from the hidden columns 0, 1 and 3 filled by
                    // ReloadDevicesInThisRoom.
                    string userEmail = grv_devices.Rows[e.RowIndex].Cells[0].Value.ToString();
                    string macAddress = grv_devices.Rows[e.RowIndex].Cells[1].Value.ToString();
                    string clientIdInLan = grv_devices.Rows[e.RowIndex].Cells[3].Value.ToString();

                    // The manager cannot start removal for the device whose MAC is
                    // LogInInfor.macAddressDevice; CellPainting likewise draws no delete icon on
                    // that row.
                    if (macAddress != LogInInfor.macAddressDevice)
                    {
                        mainForm.boxConfirmRemoveDevice.LoadCurrentData(roomObj.hashString
                                                                        , roomObj.managerUserEmail
                                                                        , userEmail
                                                                        , macAddress
                                                                        , clientIdInLan
                                                                        // Normal mode
                                                                        , false);
                        mainForm.boxConfirmRemoveDevice.ShowHide(true);
                    }
                }
                else if (e.ColumnIndex == 10 && roomObj != null && roomObj.requiredApprove == 1
                            && (roomObj.permitApprove == 1 || roomObj.managerUserEmail.Equals(LogInInfor.userLogin.userEmail)))
                {
                    // An edit click is accepted when the room requires approval and the user is
                    // the manager or has approve permission, the same test CellPainting uses for
                    // the edit icon. The device is looked up by the deviceRoomId in column 11, and
                    // a null result ends the click.
                    string deviceRoomId = grv_devices.Rows[e.RowIndex].Cells[11].Value.ToString();
                    DeviceEntity deviceObj = Models.GetDeviceByID(deviceRoomId, roomObj.listDevicesIn);
                    if (deviceObj == null)
                    {
                        return;
                    }
                    // The rename box receives the device object and its current custom name.
                    mainForm.boxChangeNameInRoom.LoadCurrentData(deviceObj, deviceObj.name);
                    mainForm.boxChangeNameInRoom.ShowHide(true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Update new device in PN Devices in room
        /// </summary>
        public void UpdateNewName(DeviceEntity _updatedDeviceObj)
        {
            // A null device is ignored, and neither the list nor the grid changes.
            if (_updatedDeviceObj == null)
            {
                return;
            }

            // Update in local data in object
            roomObj.listDevicesIn = Utils.updateListDevices(roomObj.listDevicesIn, _updatedDeviceObj);

            // The stored list is updated in every case, but grid rows are rewritten only when the
            // room requires approval.
            if (roomObj.requiredApprove == 0)
            {
                return;
            }

            // Update in current list if PN is opened
            try
            {
                if (grv_devices != null && grv_devices.Rows.Count > 0)
                {
                    // Rows are matched by the deviceRoomId in hidden column 11. The display text
                    // is rebuilt with the same name-or-computer-name plus MAC rule as
                    // ReloadDevicesInThisRoom.
                    foreach (DataGridViewRow row in (System.Collections.IEnumerable)grv_devices.Rows)
                    {
                        if (_updatedDeviceObj.deviceRoomId.Equals(row.Cells[11].Value.ToString()))
                        {
                            // Update render
                            StringBuilder nameDeviceValue = new StringBuilder();
                            if (_updatedDeviceObj.name != null && _updatedDeviceObj.name != string.Empty)
                            {
                                nameDeviceValue.Append(_updatedDeviceObj.name);
                            }
                            else
                            {
                                nameDeviceValue.Append(_updatedDeviceObj.computerName);
                            }
                            nameDeviceValue.Append(" (" + _updatedDeviceObj.macAddressDevice + ")");
                            row.Cells[6].Value = nameDeviceValue;
                        }
                    }
                    // Refresh device list
                    grv_devices.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Errors while rewriting rows are logged; the stored list has already been updated
                // by then.
                Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex298) => " + ex.Message);
            }
        }

        /// <summary>
        /// Paint image in button
        /// </summary>
        private void PaintGrvItem(DataGridView _grv, DataGridViewCellPaintingEventArgs e, System.Drawing.Bitmap image)
        {
            // Paints the cell normally, then draws the image centered in it. For a 40-pixel cell
            // and a 16-pixel image, x = left + (40 - 16) / 2 = left + 12. Setting Handled stops
            // the grid from painting the cell again over the image.
            try
            {
                if (_grv.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                        int x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
                        int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;
                        e.Graphics.DrawImage(image, new Point(x, y));
                        e.Handled = true;
                    }));
                }
                else
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    int x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
                    int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;
                    e.Graphics.DrawImage(image, new Point(x, y));
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex211) => " + ex.Message);
            }
        }

        /// <summary>
        /// Set force color of cell in grid view
        /// </summary>
        private void SetForceColorCellGrv(DataGridView _grv, DataGridViewCell _cell, Color _forceColor)
        {
            // Changes the cell's own style, so the color stays with that cell until the rows are
            // rebuilt.
            if (_grv.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    _cell.Style.ForeColor = _forceColor;
                }));
            }
            else
            {
                _cell.Style.ForeColor = _forceColor;
            }
        }

        /// <summary>
        /// grv_devices_CellPainting
        /// </summary>
        private void grv_devices_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Header rows have no data cells to read, so they get default painting.
                if (e.RowIndex < 0 || grv_devices == null) return;

                // Only manager can remove
                if (e.ColumnIndex == 9)
                {
                    // The delete icon shows only to the room manager, on rows that are not this
                    // device and whose pending-delete flag in column 2 is the string "0".
                    string userEmail = grv_devices.Rows[e.RowIndex].Cells[0].Value.ToString();
                    string macAddress = grv_devices.Rows[e.RowIndex].Cells[1].Value.ToString();
                    string isPendingDelete = grv_devices.Rows[e.RowIndex].Cells[2].Value.ToString();

                    if (LogInInfor.userLogin.userEmail.Equals(roomObj.managerUserEmail) && macAddress != LogInInfor.macAddressDevice && isPendingDelete.Equals("0"))
                    {
                        PaintGrvItem(grv_devices, e, Properties.Resources.delete);
                    }
                }

                // Paint cell color ping device
                else if (e.ColumnIndex == 8)
                {
                    // The color is chosen by comparing the cell text with the same localized
                    // strings ReloadDevicesInThisRoom wrote: gray for offline, green for online,
                    // red for pending removal. Text matching none of them keeps the default color.
                    string txtStartDevice = grv_devices.Rows[e.RowIndex].Cells[8].Value.ToString();
                    if (txtStartDevice == Utils.lg("status_device_off"))
                    {
                        SetForceColorCellGrv(grv_devices, grv_devices.Rows[e.RowIndex].Cells[8], Color.DarkGray);
                    }
                    else if (txtStartDevice == Utils.lg("status_device_online"))
                    {
                        SetForceColorCellGrv(grv_devices, grv_devices.Rows[e.RowIndex].Cells[8], Color.Green);
                    }
                    else if (txtStartDevice == Utils.lg("action_device_remove"))
                    {
                        SetForceColorCellGrv(grv_devices, grv_devices.Rows[e.RowIndex].Cells[8], Color.Red);
                    }
                }

                else if(e.ColumnIndex == 10 && roomObj.requiredApprove == 1)
                {
                    // In approval mode the edit icon shows to the manager and to users with
                    // approve permission.
                    if (LogInInfor.userLogin.userEmail.Equals(roomObj.managerUserEmail) || roomObj.permitApprove == 1)
                    {
                        PaintGrvItem(grv_devices, e, Properties.Resources.edit_16);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// grv_devices_DataError
        /// </summary>
        private void grv_devices_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event keeps the grid from showing its default error dialog. Only
            // commit errors that carry an exception are logged; all others are dropped.
            if (e.Exception != null)
            {
                if (e.Context == DataGridViewDataErrorContexts.Commit)
                {
                    Utils.writeLog(logger, LogRequired.LOG_REQUIRED_ERROR, "(0ex094)");
                }
            }
        }

        /// <summary>
        /// Go back to the room detail
        /// </summary>
        private void btn_back_Click(object sender, EventArgs e)
        {
            // Re-load popup
            mainForm.boxDetailRoom.LoadCurrentData(roomObj);
            // Navigates only after the detail box has been reloaded with the current roomObj, so
            // it shows the room as last fetched here.
            mainForm.GotoDetailRoom();
        }

        /// <summary>
        /// btn_refresh_Click
        /// </summary>
        private void btn_refresh_Click(object sender, EventArgs e)
        {
            // Check is processing
            if (LogInInfor.isProcessATask)
            {
                // While another task is in progress, the refresh is refused with a popup and
                // nothing is fetched.
                mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user")
                                                        , Utils.lg("msg_alert_processing")
                                                        , 5);

                return;
            }

            // Sets the wait cursor before RefreshListDevices sends its request.
            Cursor.Current = Cursors.WaitCursor;
            RefreshListDevices();
        }

        /// <summary>
        /// RefreshListDevices
        /// </summary>
        public async void RefreshListDevices()
        {
            // Does nothing before a room is loaded. It repeats the fetch, rebuild and count steps
            // of LoadCurrentData without its own try block; UpdateDevicesInRoom catches its own
            // exceptions and returns a list.
            if (roomObj == null)
                return;

            roomObj.listDevicesIn = await UpdateDevicesInRoom();

            // Load data
            RequiredReloadDevicesInThisRoom();

            if (roomObj.listDevicesIn != null)
            {
                this.countDevices = roomObj.listDevicesIn.Count;
            }
            else
            {
                this.countDevices = 0;
            }
            // Unlike LoadCurrentData, this title is not shortened before the count is added.
            SetLblText(lbl_title_global, Utils.lg("pn_devices_room_title") + ": " + roomObj.roomName + " (" + this.countDevices.ToString() + ")");
        }

        /// <summary>
        /// UpdateDevicesInRoom
        /// </summary>
        public async Task<List<DeviceEntity>> UpdateDevicesInRoom()
        {
            // Every exit returns this same list, so callers always get a list, never null. With no
            // internet or a blank response it stays empty.
            List<DeviceEntity> _listResult = new List<DeviceEntity>();

            try
            {
                // Check internet
                if (!mainForm.IsInternetAvailable())
                {
                    // The no-internet popup is kept from closing by itself. The empty list
                    // returned then clears the grid when the caller rebuilds it.
                    mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_title_update_device")
                                                , Utils.lg("msg_not_internet_content"), 1, "");
                    return _listResult;
                }

                // Send request to server
                Dictionary<string, string> _data = new Dictionary<string, string>();
                // The request carries the room's hashString, the login token, and the user's
                // e-mail and MAC.
                _data["hashString"] = roomObj.hashString;
                _data["app_token"] = Constants.tokenLoggedIn;
                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;

                var resultPost = await APIConnectionBase.PostData(Constants.getAllDevicesByRoomLink, _data, Constants.timeoutPostRequest);

                // A missing or blank jsonResponseString leaves the list empty and requiredApprove
                // unchanged.
                if (resultPost.ContainsKey("jsonResponseString") && resultPost["jsonResponseString"].Trim() != "")
                {
                    // Handle Json
                    string jsonResponseGetRoom = resultPost["jsonResponseString"];
                    JObject oGetDevicesByRoom = JObject.Parse(jsonResponseGetRoom);

                    if (oGetDevicesByRoom.ContainsKey("listAllUsersInRoom"))
                    {
                        // Get list users by room
                        JArray aListUsersByRoom = (JArray)oGetDevicesByRoom["listAllUsersInRoom"];

                        // Check list by size
                        for (int i = 0; i < aListUsersByRoom.Count; i++)
                        {
                            // Each entry is parsed on its own: if a cast fails, that entry is
                            // skipped and the rest continue. name_device and device_room_id are
                            // optional and stay unset when absent.
                            try
                            {
                                JToken _oToken = aListUsersByRoom[i];
                                DeviceEntity _eachObj = new DeviceEntity();

                                // Name Device
                                try
                                {
                                    if (_oToken["name_device"] != null)
                                        _eachObj.name = (string)_oToken["name_device"];
                                }
                                catch (Exception)
                                {
                                }

                                // Device room id
                                try
                                {
                                    if (_oToken["device_room_id"] != null)
                                        _eachObj.deviceRoomId = (string)_oToken["device_room_id"];
                                }
                                catch (Exception)
                                {
                                }

                                // User email
                                _eachObj.userEmail = (string)_oToken["user_email"];
                                // String casts give null when a key is absent, but the integer
                                // casts below throw, which drops the entry through the catch.
                                _eachObj.userName = (string)_oToken["full_name"];
                                _eachObj.computerName = (string)_oToken["computer_name"];

                                // Mac address
                                _eachObj.macAddressDevice = (string)_oToken["mac_address"];

                                // Set online/offline
                                _eachObj.isOnline = (int)_oToken["is_online"];

                                // Pending Delete
                                _eachObj.isPendingDelete = (int)_oToken["is_pending_del_conn"];

                                // Ipv4 address
                                _eachObj.ipAddressVpn = (string)_oToken["ip_address_vpn"];

                                // These two ids feed the online test in ReloadDevicesInThisRoom,
                                // which treats a device as online only when they are equal.
                                _eachObj.clientIdInLan = (string)_oToken["client_id_in_lan"];
                                _eachObj.clientIdOnline = (string)_oToken["online_by_client_id"];
                                
                                // Add
                                _listResult.Add(_eachObj);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    // Update mode approve
                    if (oGetDevicesByRoom.ContainsKey("new_mode_approve"))
                    {
                        int _newModeApprove;
                        // A value that does not parse leaves _newModeApprove at 0. Only a real
                        // change is written to roomObj and passed to the detail box with
                        // ChangeModeApprove.
                        int.TryParse(oGetDevicesByRoom["new_mode_approve"].ToString(), out _newModeApprove);
                        if (_newModeApprove != roomObj.requiredApprove)
                        {
                            roomObj.requiredApprove = _newModeApprove;
                            mainForm.boxDetailRoom.ChangeModeApprove(_newModeApprove);
                        }
                    }
                }

                return _listResult;
            }
            catch (Exception ex)
            {
                // Errors such as invalid JSON end parsing; entries added before the error are
                // still returned.
                logger.Error("Get devices in Room, error: " + ex.Message);
                return _listResult;
            }
        }

        /// <summary>
        /// cbo_statuses_OnSelectedIndexChanged
        /// </summary>
        private void cbo_statuses_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while LoadStatusOfConnections refills the combo.
            if (isLoading == false)
            {
                // Get status
                var obj = cbo_statuses.SelectedItem;
                int _value;
                // A value that does not parse becomes 0, which checkByStatusValue treats as no
                // status filter. The rows are rebuilt from the stored list, and no request is
                // sent.
                int.TryParse(obj.Value, out _value);

                currentSearchStatus = _value;
                RequiredReloadDevicesInThisRoom();
            }
        }

        /// <summary>
        /// txb_search__TextChanged
        /// </summary>
        private void txb_search__TextChanged(object sender, EventArgs e)
        {
            // Show the clear icon while searching
            if (GetTextSearch() != string.Empty)
            {
                // The clear icon is toggled only when its state must change. Placeholder text
                // alone counts as empty, because GetTextSearch removes it.
                if (!txb_search.UseRightImage)
                {
                    txb_search.UseRightImage = true;
                }
            }
            else
            {
                if (txb_search.UseRightImage)
                {
                    txb_search.UseRightImage = false;
                }
            }

            // Each text change rebuilds the rows from the stored list.
            RequiredReloadDevicesInThisRoom();
        }

        /// <summary>
        /// txb_search__ClickRightImage
        /// </summary>
        private void txb_search__ClickRightImage(object sender, EventArgs e)
        {
            // Clearing the text, hiding the icon and rebuilding brings back all rows that the
            // status filter allows.
            txb_search.Texts = "";
            txb_search.UseRightImage = false;
            RequiredReloadDevicesInThisRoom();
        }
    }
}
