/*
 * Shows a short, searchable list of regions, recent connections or rooms in a DataGridView under a
 * header panel. Each row holds a hidden key, an empty left icon cell, the display name and an
 * empty right icon cell. The constructor fixes these four columns after InitializeComponent
 * creates the grid, and each LoadData method clears the rows and refills them. The header title
 * and the two icon labels are set through properties that write straight into the controls built
 * in InitializeComponent. Clicks on the icons are re-raised as _ClickImage1 and _ClickImage2, and
 * ShowHide lets other threads toggle visibility.
 */
using QuavoVia.EntityModels;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    public partial class CustomListView : System.Windows.Forms.UserControl
    {
        private static readonly Logger logger = LogManager.GetLogger("Box-left-dashboard");
        /// <summary>
        /// These defaults match InitializeComponent: both icons and the header panel start visible.
        /// </summary>
        private bool usedRight1Image = true, usedRight2Image = true, usedTitleText = true;
        private Image imageRight1 = Properties.Resources.more, imageRight2 = Properties.Resources.plus;
        private string titleText = "LANs";

        #region Event-actions

        [Category("Drarebex - Actions")]
        public event EventHandler _ClickImage1;

        public event EventHandler _ClickImage2;

        #endregion

        #region Properties

        [Category("Drarebex Custom")]
        public string TitleText
        {
            set
            {
                titleText = value;
                lbl_title.Text = value;
            }
            get
            {
                return titleText;
            }
        }

        [Category("Drarebex Custom")]
        public Image ImageRight1
        {
            set
            {
                imageRight1 = value;
                lbl_right1.Image = value;
            }
            get
            {
                return imageRight1;
            }
        }

        [Category("Drarebex Custom")]
        public Image ImageRight2
        {
            set
            {
                imageRight2 = value;
                lbl_right2.Image = value;
            }
            get
            {
                return imageRight2;
            }
        }

        [Category("Drarebex Custom")]
        public bool UsedRight1Image
        {
            set
            {
                usedRight1Image = value;
                lbl_right1.Visible = value;
            }
            get
            {
                return usedRight1Image;
            }
        }

        [Category("Drarebex Custom")]
        public bool UsedRight2Image
        {
            set
            {
                usedRight2Image = value;
                lbl_right2.Visible = value;
            }
            get
            {
                return usedRight2Image;
            }
        }

        [Category("Drarebex Custom")]
        public bool UsedTitleText
        {
            set
            {
                usedTitleText = value;
                // Hiding pn_top also hides both icon labels, since they sit inside it.
                pn_top.Visible = value;
            }
            get
            {
                return usedTitleText;
            }
        }
        #endregion

        public CustomListView()
        {
            // Must run first, because it creates grView, which the column setup below uses.
            InitializeComponent();
            //create header for grid       
            this.grView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.grView.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

            this.grView.RowHeadersVisible = false;
            this.grView.ColumnHeadersVisible = false;

            // Column 0 holds the row key (a region code or room hash) and stays hidden. Columns 1
            // and 3 are 24-pixel icon columns that the loaders leave empty.
            this.grView.ColumnCount = 4;
            this.grView.Columns[0].Name = "Key";
            this.grView.Columns[0].Visible = false;
            this.grView.Columns[1].Name = "IconLeft";
            this.grView.Columns[1].Width = 24;
            this.grView.Columns[2].Name = "Display";
            // Display takes what the icon columns leave: 48 pixels for the icons plus 4 spare, so
            // the 200-pixel grid gives 148.
            this.grView.Columns[2].Width = this.grView.Width - 52;
            this.grView.Columns[3].Name = "IconRight";
            this.grView.Columns[3].Width = 24;
        }

        /// <summary>
        /// Adds one row per entry of LogInInfor.listRegions whose name contains txtSearch. The
        /// listRegions argument only decides whether anything is loaded at all, and an empty search
        /// adds every entry.
        /// </summary>
        public void LoadDataRegions(List<RegionEntity> listRegions, String txtSearch)
        {
            try
            {
                if (this.grView == null)
                {
                    return;
                }
                this.grView.Rows.Clear();
                if (listRegions != null && listRegions.Count > 0)
                {
                    foreach (var item in LogInInfor.listRegions)
                    {
                        // Only the name is lowercased, so the search text is matched exactly as
                        // given. A null search makes Contains throw; the error is logged and the
                        // grid is left empty.
                        if (txtSearch == "" || (txtSearch != "" && item.regionName.ToLower().Contains(txtSearch)))
                        {
                            String[] row = new String[] { item.regionCode, String.Empty, item.regionName, String.Empty };
                            this.grView.Rows.Add(row);
                        }
                    }
                    // Display narrows by 18 more pixels once the rows no longer fit the grid's
                    // height, which is when a vertical scroll bar appears.
                    if (this.grView.Height > this.grView.Rows.GetRowsHeight(DataGridViewElementStates.Visible))
                    {
                        this.grView.Columns[2].Width = this.grView.Width - 52;
                    }
                    else
                    {
                        this.grView.Columns[2].Width = this.grView.Width - 70;
                    }
                    this.grView.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Libraries.Utils.writeLog(logger, 0, String.Format("(0ex242) => {0}", ex.Message));
            }
        }

        /// <summary>
        /// Skips entries whose trimmed code or name is empty. With an empty search every remaining
        /// entry is added. With a search, matches are added only while n is at most 6, giving at
        /// most 7 rows. Entries come from LogInInfor.listRecentConns; the argument only gates
        /// loading.
        /// </summary>
        public void LoadDataVisisted(List<RecentConnEntity> listRecentConns, String txtSearch)
        {
            try
            {
                if (this.grView == null)
                {
                    return;
                }
                this.grView.Rows.Clear();
                if (listRecentConns != null && listRecentConns.Count > 0)
                {
                    int n = 0;
                    foreach (var item in LogInInfor.listRecentConns)
                    {
                        String regionCode = item.regionCode != null ? item.regionCode.Trim() : "";
                        String regionName = item.regionName != null ? item.regionName.Trim() : "";
                        if (regionCode == "" || regionName == "")
                        {
                            continue;
                        }
                        if (txtSearch == String.Empty || (txtSearch != "" && regionName.ToLower().Contains(txtSearch) && n <= 6))
                        {
                            String[] row = new String[] { regionCode, String.Empty, regionName, String.Empty };
                            this.grView.Rows.Add(row);
                            n++;
                        }
                    }
                }
                // Runs even when nothing was loaded, so no row appears selected.
                this.grView.ClearSelection();
            }
            catch (Exception ex)
            {
                Libraries.Utils.writeLog(logger, 0, String.Format("(0ex243) => {0}", ex.Message));
            }
        }

        /// <summary>
        /// Lists the connected room first in blue. It then adds the other rooms that are created
        /// and neither waiting nor pending, skipping the connected room's hash so that room is not
        /// listed twice.
        /// </summary>
        public void LoadDataLans(List<RoomEntity> listRooms, String txtSearch, RoomEntity connectedRoomObj)
        {
            try
            {
                if (this.grView == null)
                {
                    return;
                }
                this.grView.Rows.Clear();
                // Whether anything loads depends on LogInInfor.listRooms, not on the listRooms
                // argument.
                if (LogInInfor.listRooms != null && LogInInfor.listRooms.Count > 0)
                {
                    int n = 0;
                    String hashLanTmp = String.Empty;

                    //First, fill data for current connected room
                    if (connectedRoomObj != null)
                    {
                        hashLanTmp = connectedRoomObj.hashString;
                        String[] row = new String[] { connectedRoomObj.hashString, String.Empty, connectedRoomObj.roomName, String.Empty };
                        this.grView.Rows.Add(row);
                        // The connected room is row 0, because the grid was just cleared.
                        this.grView.Rows[0].Cells[2].Style.ForeColor = Color.Blue;
                        n++;
                    }

                    foreach (var item in LogInInfor.listRooms)
                    {
                        if (item.waiting_created == 0 && item.is_pending_vpn == 0 && item.created_lan_status == 1 && item.hashString != hashLanTmp)
                        {
                            // Caps the grid at 7 rows. n counts the rows already added, including
                            // the connected room, and further rooms are skipped once it passes 6.
                            if (n > 6)
                            {
                                continue;
                            }
                            if (txtSearch == String.Empty || (txtSearch != "" && item.roomName.ToLower().Contains(txtSearch)))
                            {
                                String[] row = new String[] { item.hashString, String.Empty, item.roomName, String.Empty };
                                this.grView.Rows.Add(row);
                                n++;
                            }
                        }
                    }
                    this.grView.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Libraries.Utils.writeLog(logger, 0, String.Format("(0ex244) => {0}", ex.Message));
            }
        }

        /// <summary>
        /// When called off the UI thread, the change is marshalled with Invoke, which waits until
        /// it has run; otherwise it runs directly.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    if (_visible)
                    {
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
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }

        /// <summary>
        /// Re-raised with this control as sender, so handlers get the list rather than the label.
        /// </summary>
        private void lbl_right1_Click(object sender, EventArgs e)
        {
            if (_ClickImage1 != null)
            {
                _ClickImage1(this, e);
            }
        }

        private void lbl_right2_Click(object sender, EventArgs e)
        {
            if (_ClickImage2 != null)
            {
                _ClickImage2(this, e);
            }
        }
    }
}
