/*
 * Builds a left-side dashboard at runtime with a search box, an IP status strip and three grids:
 * LAN rooms, recently visited regions and all regions. The grids are filled from the shared lists
 * in LogInInfor and from the live connection held by mainForm.boxConnection. Two modes decide what
 * is visible. Connection mode shows the LAN and visited grids, region mode shows only the region
 * grid, and typeMenu records the mode so SearchByText reloads only the visible grids. Each row
 * keeps a hidden key in column 0, painted icons in columns 1 and 3, and a name in column 2. Clicks
 * on column 2 or 3 open a detail view or start a connection (or, for the connected LAN, end it).
 * The public Required* methods marshal onto the UI thread, and they show a single placeholder row
 * while mainForm is still getting data after login.
 */
using GMap.NET;
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace QuavoVia.UserControls {
    /// <summary>
    /// Needs a MainForm at construction. Every runtime size and position is the design value
    /// multiplied by mainForm.GetCurrentScale(), so the form must already report its scale when
    /// this control is built.
    /// </summary>
    public class BoxLeftDashboard : UserControl {
        /// <summary>
        /// A single logger shared by all instances. Every catch block and DataError handler here
        /// writes through Utils.writeLog with a short tag such as (0ex098), so a log line points
        /// back to the method that failed.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Box-left-dashboard");
        /// <summary>
        /// The owner form. It supplies the scale factor, the busy and loading flags checked before
        /// each action, and the sibling boxes that clicks hand work to: boxConnection,
        /// boxServerInRegion, boxDetailRoom, boxConfirmUser and boxRightDashboard.
        /// </summary>
        private MainForm mainForm;

        private Label lbl_title_lef_dash;
        private Panel pn_title_lan;
        private Label lbl_list_lan;
        private PictureBox pic_join_lan;
        private Label lbl_create_lan;
        private Label lbl_title_lan;
        private DataGridView grview_lans;
        private Panel pn_title_visisted;
        private Label lbl_title_visisted;
        private DataGridView grview_visisted;
        /// <summary>
        /// Unlike the other two grids this one is public. It is hidden in connection mode and shown
        /// in region mode.
        /// </summary>
        public DataGridView grview_regions;
        private BoxIP boxIP1;
        private CustomTextBox txb_search;
        /// <summary>
        /// Fallback icon for column 1 of the region and visited grids. When a region has no image
        /// of its own, it is passed to Utils.CreateImageFromBase64, which turns it into an Image
        /// again on every paint of that cell.
        /// </summary>
        private string finalImageRegion = "iVBORw0KGgoAAAANSUhEUgAAABAAAAAQEAYAAABPYyMiAAAABGdBTUEAALGPC/xhBQAAACBjSFJNAAB6JgAAgIQAAPoAAACA6AAAdTAAAOpgAAA6mAAAF3CculE8AAAABmJLR0QAAAAAAAD5Q7t/AAAACXBIWXMAAABgAAAAYADwa0LPAAAAB3RJTUUH5QcRAjg3fH4B4QAAAuVJREFUSMe1VVsodGEUXfuccWfcMrx5U8jrj8nl1YNSE6UJMZyRXEqiKA/KJOWFGpczytOUmsjIpVAmk0vx4kUpUopJJHKZRpz9PxwzI0P58a+X73zttdfa3/7OPgd4B+aKiooKUWTFLJmlhgbm9q32raioUJ5507w5OOhfQ+NqXlBH1X3P0yAEiYuJi0NDIFShymwGvBavZXmZuVpXrbu5AUeWRpYajQDSkGYwBAwVySSZjo5ApCGN3Q6+273bTUoC0SiNjoyAE5wJzsxMAA44Ojr8eRSsWOqX+vV6gE7pdHMToAzKMBrBKEDB3h6Ia7l2bg5AEYqysvA5NrBxcAB+kV6ksjKQeCge/vmjhux2gM7oTK8nmlicWNzeFoJ5JJPc26s+r6+Dr3eud2ZmQJzGaU7nF4z9UHkk2kSb0wkGgx0OMHdxl8sF5nqu9/sApN5RfDwIBLq8BLiZm2tqwBjGcFyc2lJZ/oLxx2AwWJJU/cdHAE1ompoCR3giPCkpAojTOT07W2WHhQFij9jjdoOEaWFar/+2cfCSZzGr14PFAXHA7QYwhrHwcNCT9cmana0BhHFhXKsFlBPlxOsFp2pSNRcXgMfsMcfEBN+Sb3fAAENsLKBL0iV5PMC59dzq9YIVn+LTagXgOv86f3UVoGZqzskhoY/66PkZxI3cSD+1h18noPvqA7qtu61bW9MQORwOx8uLyj4+fpMpk5yc/OMCmMqpPDExoEqyLMtBHyGEr7QutS5pteouN/fHBQBOOPPyWDF1mjrj4t4HQwoA+aJ8URaLuomO/rE9wQprTAxILBQL/bpvw4GTq59MdVxstl84+cd4HUsSZJtsm5wMdoBgh90/jv8R73ze/At8D76H7m4gcj5y3uUC8wIvhIf/njFXcqXPBzxNPE2srAAgEL4+5cySVbIWFwO0T/su1+dExaAYiopImCyZLHG7f72D6rvS1sYs3Uv3Hk9gVaQr6aql5V/1/gKp0kp+N30M/QAAACV0RVh0ZGF0ZTpjcmVhdGUAMjAyMS0wNy0xN1QwMjo1Njo1NSswMDowMC0Y8sIAAAAldEVYdGRhdGU6bW9kaWZ5ADIwMjEtMDctMTdUMDI6NTY6NTUrMDA6MDBcRUp+AAAAAElFTkSuQmCC";
        /// <summary>
        /// 1 selects connection mode (LAN and visited grids) and 2 selects region mode (region
        /// grid). SearchByText reloads nothing for any other value. It is set only by
        /// SettingConnectionMenu and SettingRegionMenu.
        /// </summary>
        private int typeMenu = 1;
        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose skips it while it stays
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region To init component
        /// <summary>
        /// The call order matters. InitializeComponent creates txb_search and boxIP1, and mainForm
        /// must be stored before anything calls GetCurrentScale. The grids must exist before
        /// SettingGridViews indexes their columns, and the title label must exist before
        /// SettingConnectionMenu writes to it.
        /// </summary>
        public BoxLeftDashboard(MainForm _mainForm) {
            //Add auto generate code
            InitializeComponent();
            // InitializeComponent uses only fixed design sizes, which is why it can run before the
            // owner form is stored. Every method after this line reads the scale through mainForm.
            mainForm = _mainForm;
            //Add other components
            AddOtherComponents();
            // Rescales the search box and this control, which were created at design size. Example
            // at scale 1.5: the control becomes 300 by 712 (475 × 1.5 = 712.5, truncated by the
            // int cast).
            ResizeScaleCustomComponents();

            // Each AddPanel method creates its controls and adds them to this control.
            // SettingGridViews must follow, because it reads each grid's already scaled Width to
            // size the name column.
            AddPanelLAN();
            AddPanelRegion();
            AddPanelVisisted();

            //Setting gridviews
            SettingGridViews();

            //Setting menu
            SettingConnectionMenu();
            //Load lang text
            LoadLangText();
        }

        /// <summary>
        /// Scales only the properties the designer code set in fixed pixels. Example at scale 1.25:
        /// the clear icon becomes 15 by 15, the font 12.5 pixels and the left image width 15. The
        /// search box location and size keep their design values.
        /// </summary>
        private void ResizeScaleCustomComponents() {
            this.txb_search.SizeRightImage = new Size((int)(12 * mainForm.GetCurrentScale()), (int)(12 * mainForm.GetCurrentScale()));
            this.txb_search.MyFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            this.txb_search.WithLefImage = (int)(12 * mainForm.GetCurrentScale());

            // Overrides the 200 by 475 size set in InitializeComponent. The grids and panels added
            // later are positioned against this scaled height.
            this.Size = new Size((int)(200 * mainForm.GetCurrentScale()), (int)(475 * mainForm.GetCurrentScale()));
        }
        #region Event components
        /// <summary>
        /// Guests get no response at all. While mainForm is still loading for the logged-in user, a
        /// processing popup replaces the navigation to the room list.
        /// </summary>
        private void lbl_list_lan__Click(object sender, EventArgs e) {
            if (LogInInfor.userLogin.asGuest == 1) {
                return;
            }
            if (mainForm.IsLoadingForLoggedIn) {
                mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
            } else {
                mainForm.GotoListRoom();
            }
        }
        /// <summary>
        /// Also ignored for guests. Unlike the list button, it performs no loading check before
        /// going to the create-room screen.
        /// </summary>
        private void lbl_create_lan__Click(object sender, EventArgs e) {
            if (LogInInfor.userLogin.asGuest == 1) {
                return;
            }
            mainForm.GotoCreateRoom();
        }
        /// <summary>
        /// Closes any open popups first so the join box is the only one shown. ClearData runs
        /// before ShowHide(true) so the box opens from a reset state.
        /// </summary>
        private void pic_join_lan__Click(object sender, EventArgs e) {
            if (LogInInfor.userLogin.asGuest == 1) {
                return;
            }
            mainForm.CloseAllPopups();

            mainForm.boxJoinLan.ClearData();
            mainForm.boxJoinLan.ShowHide(true);
        }
        #endregion
        #endregion

        #region Text change
        /// <summary>
        /// Alt+F toggles LogInInfor.debugMode on and off. Other key combinations are left alone,
        /// and the key event is not marked handled.
        /// </summary>
        private void txb_search__KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F && e.Modifiers == Keys.Alt) {
                if (LogInInfor.debugMode) {
                    LogInInfor.debugMode = false;
                }
                else {
                    LogInInfor.debugMode = true;
                }
            }
        }
        /// <summary>
        /// The clear icon is shown only while the cleaned search text is non-empty. The nested
        /// checks assign UseRightImage only when its value actually changes. After that, every text
        /// change triggers a full reload of the visible grids.
        /// </summary>
        private void txb_search__TextChanged(object sender, EventArgs e) {
            if (GetTextSearch() != string.Empty) {
                if(!txb_search.UseRightImage) {
                    txb_search.UseRightImage = true;
                }
            }
            else {
                if (txb_search.UseRightImage) {
                    txb_search.UseRightImage = false;
                }
            }

            // What gets reloaded depends on typeMenu. Each Load method reads the search text again
            // through GetTextSearch rather than receiving it as an argument.
            SearchByText();
        }
        /// <summary>
        /// Empties the search box and hides the clear icon straight away, without waiting for the
        /// text-changed handler to do it.
        /// </summary>
        private void txb_search__ClickRightImage(object sender, EventArgs e) {
            txb_search.Texts = "";
            txb_search.UseRightImage = false;
        }
        #endregion
        #region To settings
        /// <summary>
        /// Creates the title label at a scaled position and size. Its 13-point font is not scaled.
        /// Its text comes later from SettingConnectionMenu or SettingRegionMenu through
        /// SetLabelText.
        /// </summary>
        private void AddOtherComponents() {
            lbl_title_lef_dash = new Label();
            lbl_title_lef_dash.BackColor = Color.Transparent;
            lbl_title_lef_dash.Font = new Font("Segoe UI", 13);
            lbl_title_lef_dash.ForeColor = Color.White;
            lbl_title_lef_dash.Location = new Point((int)(13 * mainForm.GetCurrentScale()), (int)(12 * mainForm.GetCurrentScale()));
            lbl_title_lef_dash.Name = "lbl_title_lef_dash";
            lbl_title_lef_dash.Size = new Size((int)(184 * mainForm.GetCurrentScale()), (int)(33 * mainForm.GetCurrentScale()));
            lbl_title_lef_dash.TabIndex = 0;
            // SuspendLayout and ResumeLayout(false) wrap the Add, so adding the label does not
            // force an immediate layout pass of this control.
            this.SuspendLayout();
            this.Controls.Add(lbl_title_lef_dash);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Callable from any thread. Off the UI thread, the same show or hide runs through Invoke.
        /// BringToFront comes before Show so the dashboard is drawn above its sibling controls.
        /// </summary>
        public void ShowHide(bool _visible) {
            if (this.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    if (_visible) {
                        this.BringToFront();
                        this.Show();
                    } else {
                        this.Hide();
                    }
                }));
            }
            else {
                if (_visible) {
                    this.BringToFront();
                    this.Show();
                }
                else {
                    this.Hide();
                }
            }
        }
        /// <summary>
        /// Marshals to the UI thread when needed. An empty code, the default, matches no row, so
        /// every row is reset to the base colour.
        /// </summary>
        public void RequiredReloadSelectedRegion(string _regionCode = "") {
            if (grview_regions.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    ReloadSelectedRegion(_regionCode);
                }));
            } else {
                ReloadSelectedRegion(_regionCode);
            }
        }
        public void RequiredReloadSelectedVisited(string _regionCode = "") {
            if (grview_visisted.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    ReloadSelectedVisited(_regionCode);
                }));
            } else {
                ReloadSelectedVisited(_regionCode);
            }
        }
        /// <summary>
        /// Highlights the row whose hidden code equals _regionCode by painting cells 1 to 3 in
        /// (30,43,75), and resets every other row to (16,28,63). The hidden column 0 is never
        /// restyled. Because the selection colours equal the background, this colour is the only
        /// visible row highlight. Example: with code "A" and rows A, B, C, only row A's cells 1 to
        /// 3 change.
        /// </summary>
        private void ReloadSelectedRegion(string _regionCode = "") {
            if(grview_regions != null && grview_regions.Rows.Count > 0) {
                foreach (DataGridViewRow row in grview_regions.Rows) {
                    if(row.Cells[0] != null) {
                        if (_regionCode != "" && row.Cells[0].Value.ToString().Equals(_regionCode)) {
                            row.Cells[1].Style.BackColor = Color.FromArgb(30, 43, 75);
                            row.Cells[2].Style.BackColor = Color.FromArgb(30, 43, 75);
                            row.Cells[3].Style.BackColor = Color.FromArgb(30, 43, 75);
                        }
                        else {
                            row.Cells[1].Style.BackColor = Color.FromArgb(16, 28, 63);
                            row.Cells[2].Style.BackColor = Color.FromArgb(16, 28, 63);
                            row.Cells[3].Style.BackColor = Color.FromArgb(16, 28, 63);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same highlight rule as ReloadSelectedRegion, applied to the visited grid.
        /// </summary>
        private void ReloadSelectedVisited(string _regionCode = "") {
            if (grview_visisted != null && grview_visisted.Rows.Count > 0) {
                foreach (DataGridViewRow row in grview_visisted.Rows) {
                    if (row.Cells[0] != null) {
                        if (_regionCode != "" && row.Cells[0].Value.ToString() == _regionCode) {
                            row.Cells[1].Style.BackColor = Color.FromArgb(30, 43, 75);
                            row.Cells[2].Style.BackColor = Color.FromArgb(30, 43, 75);
                            row.Cells[3].Style.BackColor = Color.FromArgb(30, 43, 75);
                        }
                        else {
                            row.Cells[1].Style.BackColor = Color.FromArgb(16, 28, 63);
                            row.Cells[2].Style.BackColor = Color.FromArgb(16, 28, 63);
                            row.Cells[3].Style.BackColor = Color.FromArgb(16, 28, 63);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reloads all three grids whatever the current mode, so the hidden grids also hold fresh
        /// rows when the mode switches. Each reload shows a placeholder row instead while mainForm
        /// is still getting data after login.
        /// </summary>
        public void Initializing() {
            RequiredReloadLANS();
            RequiredReloadRegions();
            RequiredReloadVisisted();
        }
        /// <summary>
        /// Gives every grid the same four-column layout: hidden key, 24-pixel left icon, name, and
        /// 24-pixel right icon. Every row array added elsewhere must follow this order. Headers are
        /// hidden and rows grow in height to fit wrapped text.
        /// </summary>
        private void SettingGridViews() {
            grview_regions.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            grview_regions.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

            grview_regions.RowHeadersVisible = false;
            grview_regions.ColumnHeadersVisible = false;

            // Setting ColumnCount creates plain text columns. The icons in columns 1 and 3 are not
            // cell values: the CellPainting handlers draw them over empty strings.
            grview_regions.ColumnCount = 4;

            grview_regions.Columns[0].Name = "RegionCode";
            grview_regions.Columns[0].Visible = false;

            grview_regions.Columns[1].Name = "IconLeft";
            grview_regions.Columns[1].Width = 24;

            grview_regions.Columns[2].Name = "Name";
            // The name column takes what the two 24-pixel icon columns leave, minus 4 more pixels.
            // Example at scale 1: 200 − 52 = 148. At scale 1.5: 300 − 52 = 248. LoadRegions
            // recomputes this width after every reload.
            grview_regions.Columns[2].Width = grview_regions.Width - 52;

            grview_regions.Columns[3].Name = "IconRight";
            grview_regions.Columns[3].Width = 24;

            grview_visisted.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            grview_visisted.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

            grview_visisted.RowHeadersVisible = false;
            grview_visisted.ColumnHeadersVisible = false;

            grview_visisted.ColumnCount = 4;

            grview_visisted.Columns[0].Name = "RegionCode";
            grview_visisted.Columns[0].Visible = false;
            
            grview_visisted.Columns[1].Name = "IconLeft";
            grview_visisted.Columns[1].Width = 24;

            grview_visisted.Columns[2].Name = "Name";
            grview_visisted.Columns[2].Width = grview_visisted.Width - 52;

            grview_visisted.Columns[3].Name = "IconRight";
            grview_visisted.Columns[3].Width = 24;

            // The LAN grid keys rows by room hashString instead of region code. The click and
            // paint handlers look rooms up again in LogInInfor.listRooms with that key.
            grview_lans.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            grview_lans.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

            grview_lans.RowHeadersVisible = false;
            grview_lans.ColumnHeadersVisible = false;

            grview_lans.ColumnCount = 4;

            grview_lans.Columns[0].Name = "HashString";
            grview_lans.Columns[0].Visible = false;

            grview_lans.Columns[1].Name = "IconLeft";
            grview_lans.Columns[1].Width = 24;

            grview_lans.Columns[2].Name = "Name";
            grview_lans.Columns[2].Width = grview_lans.Width - 52;

            grview_lans.Columns[3].Name = "IconRight";
            grview_lans.Columns[3].Width = 24;
            
            
        }
        #endregion
        #region To add components
        /// <summary>
        /// Builds the region grid inside BeginInit and EndInit so its settings are applied as one
        /// batch. It is read-only and users can neither add nor delete rows, so rows come only from
        /// LoadRegions and ShowLoadingRegions.
        /// </summary>
        private void AddPanelRegion() {
            //Add components
            this.grview_regions = new DataGridView();
            //Begin settings
            ((System.ComponentModel.ISupportInitialize)(grview_regions)).BeginInit();
            grview_regions.AllowUserToAddRows = false;
            grview_regions.AllowUserToDeleteRows = false;
            grview_regions.BackgroundColor = Color.FromArgb(16, 28, 63);
            grview_regions.BorderStyle = BorderStyle.None;
            grview_regions.CellBorderStyle = DataGridViewCellBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.White;
            // The selection colours match the background, so a selected row looks unselected.
            // Highlighting is done by ReloadSelectedRegion through cell back colours instead.
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            grview_regions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            grview_regions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            grview_regions.DefaultCellStyle = dataGridViewCellStyle2;
            grview_regions.GridColor = Color.FromArgb(16, 28, 63);
            // Placed at scaled y 78, the same y as the LAN title panel. The two menu modes show
            // one or the other, never both.
            grview_regions.Location = new Point(0, (int)(78 * mainForm.GetCurrentScale()));
            grview_regions.Name = "grview_regions";
            grview_regions.ReadOnly = true;
            grview_regions.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            grview_regions.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            grview_regions.RowHeadersVisible = false;
            // Scaled to 200 by 350. This grid keeps its default scroll bars, unlike the LAN and
            // visited grids, which is why LoadRegions narrows the name column when rows overflow.
            grview_regions.Size = new Size((int)(200 * mainForm.GetCurrentScale()), (int)(350 * mainForm.GetCurrentScale()));
            // All three handlers are attached here, before any row exists. Clicks, painting and
            // data errors for this grid all route through the cusListRegions methods.
            grview_regions.CellClick += new DataGridViewCellEventHandler(cusListRegions_CellClick);
            grview_regions.CellPainting += new DataGridViewCellPaintingEventHandler(cusListRegions_CellPainting);
            grview_regions.DataError += new DataGridViewDataErrorEventHandler(cusListRegions_DataError);
            //End settings
            this.SuspendLayout();
            // 
            // Append
            // 
            this.Controls.Add(grview_regions);

            ((System.ComponentModel.ISupportInitialize)(grview_regions)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Builds the visited section: a 28-pixel title panel at scaled y 245, with the grid
        /// directly below it at 273 (245 + 28).
        /// </summary>
        private void AddPanelVisisted() {
            //Add components
            this.pn_title_visisted = new System.Windows.Forms.Panel();
            this.lbl_title_visisted = new System.Windows.Forms.Label();
            this.grview_visisted = new System.Windows.Forms.DataGridView();

            //Begin settings
            this.lbl_title_visisted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_title_visisted.Font = new System.Drawing.Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl_title_visisted.ForeColor = System.Drawing.Color.White;
            this.lbl_title_visisted.Location = new System.Drawing.Point(0, 0);
            this.lbl_title_visisted.Name = "lbl_title_visisted";
            this.lbl_title_visisted.Size = new System.Drawing.Size((int)(200 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));
            this.lbl_title_visisted.TabIndex = 2;
            // This text is a placeholder. LoadLangText replaces it with the localized title during
            // construction.
            this.lbl_title_visisted.Text = "Visisted";
            this.lbl_title_visisted.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.grview_visisted.AllowUserToAddRows = false;
            this.grview_visisted.AllowUserToDeleteRows = false;
            this.grview_visisted.BackgroundColor = System.Drawing.Color.FromArgb(16, 28, 63);
            this.grview_visisted.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grview_visisted.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.grview_visisted.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grview_visisted.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grview_visisted.DefaultCellStyle = dataGridViewCellStyle2;
            this.grview_visisted.GridColor = System.Drawing.Color.FromArgb(16, 28, 63);
            this.grview_visisted.Location = new System.Drawing.Point(0, (int)(273 * mainForm.GetCurrentScale()));
            this.grview_visisted.Name = "grview_visisted";
            this.grview_visisted.ReadOnly = true;
            // The visited grid has no scroll bars, so rows beyond its 139 scaled pixels are simply
            // cut off. LoadVisisted limits how many rows it adds through
            // Constants.maxCountItemsInDashboard.
            this.grview_visisted.ScrollBars = ScrollBars.None;
            this.grview_visisted.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grview_visisted.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grview_visisted.RowHeadersVisible = false;
            // The height is fixed at 139 scaled pixels. Combined with the 28-pixel title above,
            // the section ends at scaled y 412.
            this.grview_visisted.Size = new System.Drawing.Size((int)(200 * mainForm.GetCurrentScale()), (int)(139 * mainForm.GetCurrentScale()));
            this.grview_visisted.TabIndex = 8;
            this.grview_visisted.CellClick += new DataGridViewCellEventHandler(cusListVisisted_CellClick);
            this.grview_visisted.CellPainting += new DataGridViewCellPaintingEventHandler(cusListVisisted_CellPainting);
            this.grview_visisted.DataError += new DataGridViewDataErrorEventHandler(cusListVisisted_DataError);

            this.pn_title_visisted.Controls.Add(this.lbl_title_visisted);
            this.pn_title_visisted.Location = new System.Drawing.Point((int)(0 * mainForm.GetCurrentScale()), (int)(245 * mainForm.GetCurrentScale()));
            this.pn_title_visisted.Name = "pn_title_visisted";
            this.pn_title_visisted.Size = new System.Drawing.Size((int)(200 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));
            this.pn_title_visisted.TabIndex = 7;
            //End settings
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grview_visisted)).BeginInit();
            this.Controls.Add(grview_visisted);
            ((System.ComponentModel.ISupportInitialize)(grview_visisted)).EndInit();
            this.pn_title_visisted.SuspendLayout();
            this.Controls.Add(this.pn_title_visisted);
            this.pn_title_visisted.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Builds the LAN section: a title panel at scaled y 78 holding three clickable icons at x
        /// 142, 160 and 178, with the LAN grid at 106, right under the 28-pixel panel.
        /// </summary>
        private void AddPanelLAN() {
            //Add components
            this.pn_title_lan = new System.Windows.Forms.Panel();
            this.lbl_list_lan = new System.Windows.Forms.Label();
            this.lbl_create_lan = new System.Windows.Forms.Label();
            this.pic_join_lan = new PictureBox();
            this.lbl_title_lan = new System.Windows.Forms.Label();
            this.grview_lans = new System.Windows.Forms.DataGridView();

            //Begin settings
            this.grview_lans.AllowUserToAddRows = false;
            this.grview_lans.AllowUserToDeleteRows = false;
            this.grview_lans.BackgroundColor = Color.FromArgb(16, 28, 63);
            this.grview_lans.BorderStyle = BorderStyle.None;
            this.grview_lans.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.grview_lans.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grview_lans.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grview_lans.DefaultCellStyle = dataGridViewCellStyle2;
            this.grview_lans.GridColor = Color.FromArgb(16, 28, 63);
            this.grview_lans.Location = new Point(0, (int)(106 * mainForm.GetCurrentScale()));
            this.grview_lans.Name = "grview_lans";
            this.grview_lans.ReadOnly = true;
            this.grview_lans.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(16, 28, 63);
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.grview_lans.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grview_lans.RowHeadersVisible = false;
            this.grview_lans.Size = new Size((int)(200 * mainForm.GetCurrentScale()), (int)(139 * mainForm.GetCurrentScale()));
            this.grview_lans.TabIndex = 6;
            // No scroll bars here either. LoadLans keeps the row count within the dashboard limit
            // instead.
            this.grview_lans.ScrollBars = ScrollBars.None;
            this.grview_lans.CellClick += new DataGridViewCellEventHandler(cusListLans_CellClick);
            this.grview_lans.CellPainting += new DataGridViewCellPaintingEventHandler(cusListLans_CellPainting);
            this.grview_lans.DataError += new DataGridViewDataErrorEventHandler(cusListLans_DataError);

            this.pn_title_lan.Location = new Point(0, (int)(78 * mainForm.GetCurrentScale()));
            this.pn_title_lan.Name = "pn_title_lan";
            this.pn_title_lan.Size = new Size((int)(200 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));
            this.pn_title_lan.TabIndex = 5;

            // The labels act as icon buttons through their Image property and hand cursor. Their
            // click handlers ignore guests.
            this.lbl_list_lan.Cursor = Cursors.Hand;
            this.lbl_list_lan.Image = Properties.Resources.more;
            this.lbl_list_lan.Location = new Point((int)(142 * mainForm.GetCurrentScale()), (int)(8 * mainForm.GetCurrentScale()));
            this.lbl_list_lan.Name = "lbl_list_lan";
            this.lbl_list_lan.Size = new Size((int)(10 * mainForm.GetCurrentScale()), (int)(10 * mainForm.GetCurrentScale()));
            this.lbl_list_lan.TabIndex = 4;
            this.lbl_list_lan.Click += new EventHandler(lbl_list_lan__Click);

            this.lbl_create_lan.Cursor = Cursors.Hand;
            this.lbl_create_lan.Image = Properties.Resources.plus;
            this.lbl_create_lan.Location = new Point((int)(160 * mainForm.GetCurrentScale()), (int)(8 * mainForm.GetCurrentScale()));
            this.lbl_create_lan.Name = "lbl_create_lan";
            this.lbl_create_lan.Size = new Size((int)(10 * mainForm.GetCurrentScale()),(int)(10 * mainForm.GetCurrentScale()));
            this.lbl_create_lan.TabIndex = 3;
            this.lbl_create_lan.Click += new EventHandler(lbl_create_lan__Click);

            ((System.ComponentModel.ISupportInitialize)(this.pic_join_lan)).BeginInit();
            this.pic_join_lan.BackColor = Color.Transparent;
            this.pic_join_lan.Cursor = Cursors.Hand;
            this.pic_join_lan.Image = Properties.Resources.join_lan_icon;
            this.pic_join_lan.Location = new Point((int)(178 * mainForm.GetCurrentScale()), (int)(6 * mainForm.GetCurrentScale()));
            this.pic_join_lan.Name = "pic_join_lan";
            this.pic_join_lan.Size = new Size((int)(13 * mainForm.GetCurrentScale()), (int)(13 * mainForm.GetCurrentScale()));
            this.pic_join_lan.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pic_join_lan.TabStop = false;
            // The join icon is a PictureBox stretched to 13 by 13 scaled pixels. Its handler opens
            // mainForm.boxJoinLan.
            this.pic_join_lan.Click += new EventHandler(pic_join_lan__Click);

            this.lbl_title_lan.Dock = DockStyle.Left;
            this.lbl_title_lan.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl_title_lan.ForeColor = Color.White;
            this.lbl_title_lan.Location = new Point(0, 0);
            this.lbl_title_lan.Name = "lbl_title_lan";
            this.lbl_title_lan.Size = new Size((int)(162 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));
            this.lbl_title_lan.TabIndex = 2;
            this.lbl_title_lan.Text = "LANs";
            this.lbl_title_lan.TextAlign = ContentAlignment.MiddleLeft;

            // The icons are added before the title label. In WinForms an earlier child sits higher
            // in the z-order, so they stay above the left-docked label, whose 162-pixel width
            // reaches under the icons that start at 142.
            this.pn_title_lan.Controls.Add(lbl_list_lan);
            this.pn_title_lan.Controls.Add(lbl_create_lan);
            this.pn_title_lan.Controls.Add(pic_join_lan);
            this.pn_title_lan.Controls.Add(lbl_title_lan);
            ((System.ComponentModel.ISupportInitialize)(this.pic_join_lan)).EndInit();

            this.pn_title_lan.Location = new Point(0, (int)(78 * mainForm.GetCurrentScale()));
            this.pn_title_lan.Name = "pn_title_lan";
            this.pn_title_lan.Size = new Size((int)(200 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));
            this.pn_title_lan.TabIndex = 5;
            //End settings
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grview_lans)).BeginInit();
            this.Controls.Add(grview_lans);
            ((System.ComponentModel.ISupportInitialize)(grview_lans)).EndInit();
            this.pn_title_lan.SuspendLayout();
            this.Controls.Add(pn_title_lan);
            this.pn_title_lan.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Lets SettingConnectionMenu and SettingRegionMenu set the title from any thread. Off the
        /// UI thread, the assignment runs through Invoke on this control.
        /// </summary>
        private void SetLabelText(Label _lbl, string _text) {
            if (_lbl.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    _lbl.Text = _text;
                }));
            }
            else {
                _lbl.Text = _text;
            }
        }
        //Load language
        public void LoadLangText() {
            // The same localized key, p_holder_search, is stripped out again by GetTextSearch. If
            // the two keys diverge, placeholder text would be treated as a real search.
            this.txb_search.SetPlaceHolder(Utils.lg("p_holder_search"), "p_holder_search");
            lbl_title_lan.Text = Utils.lg("tab_rooms_title");
            lbl_title_visisted.Text = Utils.lg("tab_recent_access_title");
        }
        #endregion
        #region To always update ip
        /// <summary>
        /// Shows the public IP in boxIP1. With internet, it shows an "updating" message, then calls
        /// Utils.GetPublicIpViaCI4 up to three times until a non-empty answer comes back. Without
        /// internet, it shows the localized disconnect message in red. The method is async void, so
        /// callers cannot await it.
        /// </summary>
        public async void UpdateRealIP(bool _statusInternet) {
            try {
                // Start from the failure text and red colour. They are replaced only if an address
                // is actually obtained, so every path that gets no address ends with this message.
                string currentRealIP = Utils.lg("pop_content_required_disconnect");
                Color _forColor = Color.Red;
                if (_statusInternet) {
                    boxIP1.ForceTextColor = Color.FromArgb(196, 196, 206);
                    this.boxIP1.TextRealIP = Utils.lg("msg_being_update");

                    //Try to check
                    int _countRetry = 1;
                    string _realIP = "";
                    // Example trace: the first call returns empty and the counter becomes 2; the
                    // second returns an address and the loop stops. If all three return empty, the
                    // counter reaches 4, the loop ends and the failure text stays.
                    while (_countRetry <= 3 && _realIP == "") {
                        _realIP = await QuavoVia.Libraries.Utils.GetPublicIpViaCI4();
                        _countRetry++;
                    }

                    if (_realIP != "") {
                        currentRealIP = Utils.lg("txb_ip_real") + ": " + _realIP; 
                        _forColor = Color.FromArgb(196, 196, 206);
                    }
                }
                // There is no Invoke here. When the method is started on the UI thread, the code
                // after the await resumes there through the WinForms synchronization context.
                boxIP1.ForceTextColor = _forColor;
                boxIP1.TextRealIP = currentRealIP;
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex203) => " + ex.Message);
            }
        }
        #endregion
        #region To reload datas
        /// <summary>
        /// Marshals to the UI thread, then chooses between the placeholder row (still getting data
        /// after login) and the real LAN list. RequiredReloadRegions and RequiredReloadVisisted
        /// follow the same pattern for their grids.
        /// </summary>
        public void RequiredReloadLANS() {
            if (grview_lans.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    if (mainForm.IsGettingDataAfterLoggedIn) {
                        ShowLoadingLANs();
                    }
                    else {
                        LoadLans();
                    }
                }));
            }
            else {
                if (mainForm.IsGettingDataAfterLoggedIn) {
                    ShowLoadingLANs();
                }
                else {
                    LoadLans();
                }
            }
        }
        public void RequiredReloadRegions() {
            if (grview_regions.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    if (mainForm.IsGettingDataAfterLoggedIn) {
                        ShowLoadingRegions();
                    }
                    else {
                        LoadRegions();
                    }
                }));
            }
            else {
                if (mainForm.IsGettingDataAfterLoggedIn) {
                    ShowLoadingRegions();
                }
                else {
                    LoadRegions();
                }
            }
        }
        public void RequiredReloadVisisted() {
            if (grview_visisted.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    if (mainForm.IsGettingDataAfterLoggedIn) {
                        ShowLoadingVisisted();
                    }
                    else {
                        LoadVisisted();
                    }
                }));
            }
            else {
                if (mainForm.IsGettingDataAfterLoggedIn) {
                    ShowLoadingVisisted();
                }
                else {
                    LoadVisisted();
                }
            }
        }

        /// <summary>
        /// Rebuilds the LAN grid. The connected room, if any, comes first in green. It is followed
        /// by the favourite rooms from Utils.CreateFavoritesLANs that are ready to use and match
        /// the search text. Guests get no rows added at all.
        /// </summary>
        private void LoadLans() {
            try {
                if (LogInInfor.userLogin.asGuest == 1) {
                    return;
                }
                string _strSearch = GetTextSearch();
                RoomEntity roomOnConnectingObj = null;
                // A room counts as connected only when the current connection is up, was made
                // through a room and carries a room object. The (object) cast makes that null test
                // a plain reference comparison.
                if (mainForm.boxConnection.connectionInfosUsing != null && mainForm.boxConnection.connectionInfosUsing.isConnected && mainForm.boxConnection.connectionInfosUsing.connectViaRoom && (object)mainForm.boxConnection.connectionInfosUsing.roomObj != null) {
                    roomOnConnectingObj = mainForm.boxConnection.connectionInfosUsing.roomObj;
                }
                if (grview_lans == null) return;

                // One slot is reserved for the connected room. Example: with a maximum of 5 and a
                // live room connection, CreateFavoritesLANs is asked for 4 rooms.
                int _maxItems = Constants.maxCountItemsInDashboard;
                if (roomOnConnectingObj != null) {
                    _maxItems--;
                }
                List<RoomEntity> _finalRooms = Utils.CreateFavoritesLANs(LogInInfor.listRooms, LogInInfor.listRecentLANs, _maxItems);

                // The grid is cleared before filling, so repeated reloads never stack rows. If
                // CreateFavoritesLANs returns null or an empty list, the grid stays empty,
                // including no row for the connected room.
                ResetGrvLans();
                if (_finalRooms != null && _finalRooms.Count > 0) {
                    //Add current connecting
                    int _countItems = 0;
                    string _roomHashAdded = string.Empty;
                    // The connected room is always row 0, which is why Rows[0] receives the green
                    // text. Its hash is remembered so the loop below does not add it a second
                    // time.
                    if (roomOnConnectingObj != null) {
                        _roomHashAdded = roomOnConnectingObj.hashString;
                        object[] row = { roomOnConnectingObj.hashString, string.Empty, roomOnConnectingObj.roomName, string.Empty };
                        grview_lans.Rows.Add(row);
                        grview_lans.Rows[0].Cells[2].Style.ForeColor = Color.FromArgb(0, 196, 140);
                        _countItems++;
                    }
                    foreach (var itemRoom in _finalRooms) {
                        //Check than connection
                        if(itemRoom.waiting_created == 0 && itemRoom.is_pending_vpn == 0 && itemRoom.created_lan_status == 1 && itemRoom.hashString != _roomHashAdded && _countItems <= Constants.maxCountItemsInDashboard) {
                            // _strSearch is already trimmed and lower-cased, so lower-casing the
                            // name makes this a case-insensitive substring match. Example: "off"
                            // matches "Office LAN".
                            if(_strSearch == string.Empty || (_strSearch != "" && itemRoom.roomName.ToLower().Contains(_strSearch))) {
                                object[] row = { itemRoom.hashString, string.Empty, itemRoom.roomName, string.Empty };
                                grview_lans.Rows.Add(row);
                                _countItems++;
                            }
                        }
                    }
                    // Clears any selection left by adding rows, so no row starts out selected.
                    grview_lans.ClearSelection();
                }

            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex098) => " + ex.Message);
            }
        }
        /// <summary>
        /// Public so other code can empty the LAN grid directly. It does nothing when the grid has
        /// not been created yet.
        /// </summary>
        public void ResetGrvLans() {
            if (grview_lans != null) {
                grview_lans.Rows.Clear();
            }
        }
        public void ResetGrvVisisted() {
            if (grview_visisted != null) {
                grview_visisted.Rows.Clear();
            }
        }
        public void ResetGrvRegions() {
            if (grview_regions != null) {
                grview_regions.Rows.Clear();
            }
        }
        /// <summary>
        /// Rebuilds the region grid from LogInInfor.listRegions. A region counts as connected only
        /// for a live connection that is not through a room. It is found by the connected server's
        /// regionCode, so a server whose region is missing from the list produces no green row.
        /// </summary>
        private void LoadRegions() {
            try {
                string _strSearch = GetTextSearch();
                RegionEntity regionOnConnectingObj = null;
                if (mainForm.boxConnection.connectionInfosUsing != null && mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && (object)mainForm.boxConnection.connectionInfosUsing.serverObj != null) {
                    regionOnConnectingObj = EntityModels.Models.GetRegionByCode(mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode, LogInInfor.listRegions);
                }

                if (grview_regions == null) return;
                ResetGrvRegions();
                // An empty or null region list leaves the grid cleared, and the column width is
                // not recalculated.
                if (LogInInfor.listRegions != null && LogInInfor.listRegions.Count > 0) {
                    string _roomHashAddedCode = string.Empty;
                    // The connected region goes first with green text and is shown even when it
                    // does not match the search. Its code is remembered so the loop skips it.
                    if (regionOnConnectingObj != null) {
                        _roomHashAddedCode = regionOnConnectingObj.regionCode;

                        object[] row = { regionOnConnectingObj.regionCode, string.Empty, regionOnConnectingObj.regionName, string.Empty };
                        grview_regions.Rows.Add(row);
                        grview_regions.Rows[0].Cells[2].Style.ForeColor = Color.FromArgb(0, 196, 140);
                    }
                    foreach (var itemRegion in LogInInfor.listRegions) {
                        // Same case-insensitive name filter as the LAN list. No item limit applies
                        // here, because this grid can scroll.
                        if ((_strSearch == "" || (_strSearch != "" && itemRegion.regionName.ToLower().Contains(_strSearch))) && !itemRegion.regionCode.Equals(_roomHashAddedCode)) {
                            object[] row = { itemRegion.regionCode, string.Empty, itemRegion.regionName, string.Empty };
                            grview_regions.Rows.Add(row);
                        }
                    }
                    // When all rows fit, the name column gets width − 52. Otherwise it gets width
                    // − 70, leaving 18 more pixels for the vertical scroll bar. Example at scale
                    // 1: 148 pixels when the rows fit, 130 when they overflow.
                    if (grview_regions.Height > grview_regions.Rows.GetRowsHeight(DataGridViewElementStates.Visible)) {
                        grview_regions.Columns[2].Width = grview_regions.Width - 52;
                    }
                    else {
                        grview_regions.Columns[2].Width = grview_regions.Width - 70;
                    }
                    grview_regions.ClearSelection();

                }
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex099) => " + ex.Message);
            }
        }
        /// <summary>
        /// Replaces the visited grid with one orange placeholder row that has an empty key. Refresh
        /// repaints it at once. The paint handler returns early during this loading phase, so the
        /// empty key is never looked up.
        /// </summary>
        private void ShowLoadingVisisted() {
            try {
                if (grview_visisted == null) return;

                ResetGrvVisisted();

                object[] rowAdd = { string.Empty, string.Empty, Utils.lg("dialg_confirm_return_internet_title"), string.Empty };
                grview_visisted.Rows.Add(rowAdd);

                grview_visisted.Rows[0].Cells[2].Style.ForeColor = Color.FromArgb(238, 155, 0);
                grview_visisted.Refresh();
                
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex303) => " + ex.Message);
            }
        }
        /// <summary>
        /// Same placeholder as the visited grid, shown in the region grid.
        /// </summary>
        private void ShowLoadingRegions() {
            try {
                if (grview_regions == null) return;

                ResetGrvRegions();

                object[] rowAdd = { string.Empty, string.Empty, Utils.lg("dialg_confirm_return_internet_title"), string.Empty };
                grview_regions.Rows.Add(rowAdd);

                grview_regions.Rows[0].Cells[2].Style.ForeColor = Color.FromArgb(238, 155, 0);
                grview_regions.Refresh();
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex301) => " + ex.Message);
            }
        }
        /// <summary>
        /// Same placeholder again, for the LAN grid, with the same localized text and orange
        /// colour.
        /// </summary>
        private void ShowLoadingLANs() {
            try {
                if (grview_lans == null) return;

                ResetGrvLans();

                object[] rowAdd = { string.Empty, string.Empty, Utils.lg("dialg_confirm_return_internet_title"), string.Empty };
                grview_lans.Rows.Add(rowAdd);

                grview_lans.Rows[0].Cells[2].Style.ForeColor = Color.FromArgb(238, 155, 0);
                grview_lans.Refresh();
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex302) => " + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the visited grid from LogInInfor.listRecentConns. The entry for the connected
        /// server's region comes first in green, followed by the remaining entries that have a
        /// non-blank code and name and match the search.
        /// </summary>
        private void LoadVisisted() {
            try {
                string _strSearch = GetTextSearch();
                RecentConnEntity recentOnConnectingObj = null;
                if (mainForm.boxConnection.connectionInfosUsing != null && mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && (object)mainForm.boxConnection.connectionInfosUsing.serverObj != null) {
                    recentOnConnectingObj = EntityModels.Models.GetRecentByRegionCode(mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode, LogInInfor.listRecentConns);
                }

                if (grview_visisted == null) return;
                ResetGrvVisisted();
                if (LogInInfor.listRecentConns != null && LogInInfor.listRecentConns.Count > 0) {
                    int _countItems = 0;
                    string _regionCode = string.Empty;
                    if (recentOnConnectingObj != null) {
                        // Code and name are trimmed. If either is blank, the connected entry is
                        // not shown, and its code is reset so the loop does not skip an entry
                        // because of it.
                        _regionCode = recentOnConnectingObj.regionCode != null ? recentOnConnectingObj.regionCode.Trim() : string.Empty;
                        string _regionName = recentOnConnectingObj.regionName != null ? recentOnConnectingObj.regionName.Trim() : string.Empty;
                        if (_regionCode != string.Empty && _regionName != string.Empty) {
                            object[] row = { _regionCode, string.Empty, _regionName, string.Empty };
                            grview_visisted.Rows.Add(row);
                            grview_visisted.Rows[0].Cells[2].Style.ForeColor = Color.FromArgb(0, 196, 140);

                            // The connected row counts toward the limit: the counter starts the
                            // loop at 1 when it was added and at 0 otherwise.
                            _countItems++;
                        }
                        else {
                            _regionCode = string.Empty;
                        }
                    }
                    foreach (var itemRecent in LogInInfor.listRecentConns) {
                        string _itemRecentRegionCode = itemRecent.regionCode != null ? itemRecent.regionCode.Trim() : string.Empty;
                        string _itemRecentRegionName = itemRecent.regionName != null ? itemRecent.regionName.Trim() : string.Empty;
                        // Entries with a null or blank code or name are skipped entirely and do
                        // not count toward the limit.
                        if (_itemRecentRegionCode == string.Empty || _itemRecentRegionName == string.Empty) continue;

                        // Three checks apply: the same case-insensitive name filter as the other
                        // lists, the dashboard maximum checked against the running counter, and
                        // skipping the connected entry's code so it is not repeated.
                        if ((_strSearch == "" || (_strSearch != "" && _itemRecentRegionName.ToLower().Contains(_strSearch))) && _countItems <= Constants.maxCountItemsInDashboard && _itemRecentRegionCode != _regionCode) {
                            object[] row = { _itemRecentRegionCode, string.Empty, _itemRecentRegionName, string.Empty };
                            grview_visisted.Rows.Add(row);
                            _countItems++;
                        }
                    }
                }
                // This runs even when the recent list is empty, which leaves an empty grid with no
                // selection.
                grview_visisted.ClearSelection();

            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex204) => " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the box text trimmed and lower-cased, with the localized placeholder removed.
        /// Example: a box showing only its placeholder yields an empty search, so every row is
        /// listed.
        /// </summary>
        private string GetTextSearch() {
            string _strSearch = txb_search.Texts.Trim().ToLower();
            _strSearch = _strSearch.Replace(Utils.lg("p_holder_search").Trim().ToLower(), "");
            if (_strSearch == "") {
                _strSearch = string.Empty;
            }
            return _strSearch;
        }
        /// <summary>
        /// Reloads only the grids visible in the current mode: LAN and visited in mode 1, regions
        /// in mode 2. Any exception is logged rather than passed to the caller.
        /// </summary>
        public void SearchByText() {
            try {
                if (typeMenu == 1) {
                    RequiredReloadLANS();
                    RequiredReloadVisisted();
                }
                else if (typeMenu == 2) {
                    RequiredReloadRegions();
                }
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex100) => " + ex.Message);
            }
        }
        #endregion
        #region To change elements
        /// <summary>
        /// Callable from any thread. Off the UI thread, the show or hide runs through Invoke on
        /// this control.
        /// </summary>
        public void ShowHidePanel(Panel _panel, bool _visible) {
            if (_panel.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    if (_visible) {
                        _panel.Show();
                    }
                    else {
                        _panel.Hide();
                    }
                }));
            } else {
                if (_visible) {
                    _panel.Show();
                }
                else {
                    _panel.Hide();
                }
            }
        }
        /// <summary>
        /// Same thread marshalling as ShowHidePanel, applied to a grid.
        /// </summary>
        public void ShowHideGridView(DataGridView _grv, bool _visible) {
            if (_grv.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    if (_visible) {
                        _grv.Show();
                    }
                    else {
                        _grv.Hide();
                    }
                }));
            } else {
                if (_visible) {
                    _grv.Show();
                }
                else {
                    _grv.Hide();
                }
            }
        }
        /// <summary>
        /// typeMenu is set first, so the SearchByText call at the end reloads the LAN and visited
        /// grids that this mode shows.
        /// </summary>
        public void SettingConnectionMenu() {
            typeMenu = 1;
            SetLabelText(lbl_title_lef_dash, Utils.lg("pn_left_dash_title_conn"));
            ShowHideGridView(grview_regions, false);

            ShowHideGridView(grview_lans, true);
            ShowHideGridView(grview_visisted, true);

            ShowHidePanel(pn_title_visisted, true);
            ShowHidePanel(pn_title_lan, true);
            SearchByText();
        }
        /// <summary>
        /// Switches to region mode: hides the LAN and visited sections with their titles, shows the
        /// region grid, then reloads it through SearchByText.
        /// </summary>
        public void SettingRegionMenu() {
            typeMenu = 2;
            SetLabelText(lbl_title_lef_dash, Utils.lg("pn_left_dash_title_region"));
            ShowHideGridView(grview_lans, false);
            ShowHideGridView(grview_visisted, false);

            ShowHidePanel(pn_title_lan, false);
            ShowHidePanel(pn_title_visisted, false);
            ShowHideGridView(grview_regions, true);

            SearchByText();
        }
        #endregion
        #region Event of gridview
        /// <summary>
        /// First paints the cell normally (background plus its empty text), then draws the image
        /// centred, and sets Handled so the grid does not paint over it. Example: a 24-pixel cell
        /// with a 16-pixel image gives x = left + 4. With a 13-pixel image, integer division gives
        /// left + 5.
        /// </summary>
        private void PaintGrvItem(DataGridView _grdView, DataGridViewCellPaintingEventArgs e, Image image) {
            if (_grdView.InvokeRequired) {
                this.Invoke(new MethodInvoker(delegate () {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                    int x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
                    int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;
                    e.Graphics.DrawImage(image, new Point(x, y));
                    e.Handled = true;
                }));
            }
            else {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                int x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
                int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;
                e.Graphics.DrawImage(image, new Point(x, y));
                e.Handled = true;
            }
        }

        /// <summary>
        /// In the region grid, column 3 opens the server-in-region box for that region and column 2
        /// connects to the region. Clicks on any other column only clear the selection.
        /// </summary>
        private void cusListRegions_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {
                if (grview_regions == null) return;
                if (e.ColumnIndex != 2 && e.ColumnIndex != 3) {
                    grview_regions.ClearSelection();
                    return;
                }

                if (e.ColumnIndex == 3) {
                    // While the server-in-region box reports it is busy pinging, a processing
                    // popup is shown instead of reopening the box.
                    if (mainForm.boxServerInRegion.BusyToWaitingPinging) {
                        mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                        return;
                    }

                    mainForm.CloseAllPopups();

                    // The hidden column 0 holds the region code. The region is looked up again in
                    // LogInInfor.listRegions, and nothing opens if it is no longer there.
                    string regionCode = grview_regions.Rows[e.RowIndex].Cells[0].Value.ToString();
                    var regionObj = EntityModels.Models.GetRegionByCode(regionCode, LogInInfor.listRegions);
                    grview_regions.ClearSelection();

                    if(regionObj != null) {
                        // RequiredStopPing is set before LoadCurrentData hands the box a new
                        // region. The clicked row is highlighted so the user can see which region
                        // the box belongs to.
                        mainForm.boxServerInRegion.RequiredStopPing = true;
                        RequiredReloadSelectedRegion(regionCode);

                        // Places the box right of the dashboard and main menu, at the grid's top.
                        // Example: a 200-pixel dashboard next to the menu's width gives x = 200 +
                        // menu width.
                        mainForm.boxServerInRegion.Location = new Point(mainForm.boxLeftDashboard.Width + mainForm.boxMainMenu.Width, grview_regions.Location.Y);
                        mainForm.boxServerInRegion.ShowHide(true);
                        // The "regions" tag tells LoadCurrentData that the call comes from this
                        // grid. The visited grid passes "recents" instead.
                        mainForm.boxServerInRegion.LoadCurrentData(regionObj, "regions");
                    }
                    
                }
                else if(e.ColumnIndex == 2) {
                    // When the connection box refuses new actions, the grid is reloaded, a
                    // processing popup is shown and nothing else happens.
                    if (mainForm.boxConnection.IsPrevent) {
                        RequiredReloadRegions();
                        mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                        return;
                    }
                    // When a connection attempt is already running, IsRequiredAnother is set and
                    // the new request continues below.
                    if (mainForm.boxConnection.IsConnecting) {
                        mainForm.boxConnection.IsRequiredAnother = true;
                    }

                    mainForm.CloseAllPopups();

                    string regionCode = grview_regions.Rows[e.RowIndex].Cells[0].Value.ToString();
                    grview_regions.ClearSelection();
                    RequiredReloadSelectedRegion(regionCode);
                    // Centres the map on the region's marker. If no marker exists for the code,
                    // the highlight stays but no connection starts.
                    MarkerEntity markerObj = Libraries.MapUtils.GetMarkerByRegionCode(regionCode);
                    if(markerObj != null) {
                        mainForm.boxRightDashboard.MoveToMarkerEntity(markerObj);

                        // A server chosen manually in the user settings is looked up in the list
                        // of servers available for connecting.
                        ServerEntity serverManualSelected = null;
                        if(LogInInfor.userSetting != null && LogInInfor.userSetting.ServerCode != "" && LogInInfor.userSetting.ServerCode != string.Empty) {
                            serverManualSelected = EntityModels.Models.GetServerByCode(LogInInfor.userSetting.ServerCode, LogInInfor.listServersForConnect);
                        }
                        
                        ConnectionInfors connInforObj = null;
                        // The manual server is used only when it belongs to the clicked region. If
                        // it is also the server currently connected, a warning popup is shown and
                        // the existing connection is left as it is.
                        if (serverManualSelected != null && serverManualSelected.regionCode.Equals(markerObj.regionEntity.regionCode)) {
                            string _serverUsing = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj != null ? mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode : null;
                            if (_serverUsing != null && serverManualSelected.serverCode.Equals(_serverUsing)) {
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(Utils.lg(""), Utils.lg("msg_warning_same_server"), 1);
                                return;
                            }

                            
                            connInforObj = new ConnectionInfors();
                            connInforObj.serverObj = serverManualSelected;
                        }
                        else {
                            // Otherwise a server is picked for the region by
                            // APIConnection.SettingConnInforsByRegion. It receives the user's
                            // protocol and the code of the server in use, or null when not
                            // connected to a server directly.
                            string _serverUsing = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj != null ? mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode : null;

                            connInforObj = APIConnection.SettingConnInforsByRegion(LogInInfor.listServersForConnect, markerObj.regionEntity.regionCode, LogInInfor.userSetting.VpnProtocol, _serverUsing);
                        }

                        // A null result means no connection info could be built. A popup with the
                        // region name and the (0d009) tag is shown instead of connecting.
                        if(connInforObj == null) {
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg(""), markerObj.regionEntity.regionName + " " + Utils.lg(""), 0, "(0d009)");
                        }
                        else {
                            // Whatever the source, the connection is marked as not through a room
                            // and uses the protocol from the user settings.
                            connInforObj.connectViaRoom = false;
                            connInforObj.vpnProtocol = LogInInfor.userSetting.VpnProtocol;

                            // requiredConnectionByUser becomes true only when a reconnect,
                            // restore, resume or return is in progress. Otherwise it is set to
                            // false before the new connection starts.
                            LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
                            mainForm.boxConnection.EstablishNewConnection(connInforObj);
                        }
                    }
                }
                
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex101) => " + ex.Message);
            }
        }
        /// <summary>
        /// Draws the detail icon in column 3 and the region image (or the fallback icon) in column
        /// 1. It draws nothing while mainForm is still getting data, which keeps the placeholder
        /// row's empty key from being looked up.
        /// </summary>
        private void cusListRegions_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            try {
                if (mainForm.IsGettingDataAfterLoggedIn) {
                        return;
                }
                if (e.RowIndex < 0 || grview_regions == null) return;
                
                if (e.ColumnIndex == 3 && grview_regions.Columns[3] != null) {
                    PaintGrvItem(grview_regions, e, Properties.Resources.detail_region);
                }
                if(e.ColumnIndex == 1 && grview_regions.Columns[1] != null) {
                    if (grview_regions.Rows[e.RowIndex].Cells[1] != null) {
                        string regionCode = grview_regions.Rows[e.RowIndex].Cells[0].Value.ToString();
                        var regionObj = EntityModels.Models.GetRegionByCode(regionCode, LogInInfor.listRegions);
                        if (regionObj != null && regionObj.image != null && regionObj.image != "") {
                            // The region's own base64 image is used when present. Otherwise
                            // finalImageRegion is decoded, in both cases on every paint of the
                            // cell.
                            PaintGrvItem(grview_regions, e, Utils.CreateImageFromBase64(regionObj.image));
                        } else {
                            if (finalImageRegion != string.Empty) {
                                PaintGrvItem(grview_regions, e, Utils.CreateImageFromBase64(finalImageRegion));
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex102) => " + ex.Message);
            }
        }
        /// <summary>
        /// Only errors raised during commit are logged. Handling the DataError event also keeps
        /// DataGridView from showing its default error dialog.
        /// </summary>
        private void cusListRegions_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit) {
                Utils.writeLog(logger, 0, "(0ex103)");
            }
        }



        /// <summary>
        /// async void because it awaits the LAN access request. Every click first closes open
        /// popups, and header clicks (negative row index) only clear the selection.
        /// </summary>
        private async void cusListLans_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {
                mainForm.CloseAllPopups();
                if (grview_lans == null) return;
                if (e.RowIndex < 0) { grview_lans.ClearSelection();  return; }
                // Column 3 connects to the LAN, or disconnects it when this room is the one
                // connected. Nothing happens if the room has left LogInInfor.listRooms.
                if (e.ColumnIndex == 3) {
                    string _hashString = grview_lans.Rows[e.RowIndex].Cells[0].Value.ToString();
                    RoomEntity roomObj = EntityModels.Models.GetRoomByHashString(_hashString, LogInInfor.listRooms);
                    if (roomObj == null) {
                        return;
                    }
                    // A non-manager of a room that requires approval, without access and without a
                    // permit, first gets an access request sent. The handler does not return
                    // afterwards, so the connect step below still runs.
                    if (!roomObj.managerUserEmail.Equals(LogInInfor.userLogin.userEmail)) {
                        if (roomObj.requiredApprove == 1 && roomObj.accessible == 0 && roomObj.permitApprove == 0) {
                            // The success popup is shown only when ProcessRequestAccessToLAN
                            // reports true. A false result is silent.
                            bool _result = await mainForm.boxDetailRoom.ProcessRequestAccessToLAN(roomObj, false);
                            if (_result) {
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_request_access_lan"), Utils.lg("msg_success_sent_request"), 2);
                            }

                        }
                    }
                    // The IsPrevent check comes after the access request, so a request can be sent
                    // even when the connection box then refuses to connect.
                    if (mainForm.boxConnection.IsPrevent) {
                        grview_lans.ClearSelection();
                        mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                        return;
                    }
                    if (mainForm.boxConnection.IsConnecting) {
                        mainForm.boxConnection.IsRequiredAnother = true;
                    }


                    if (grview_lans.Rows[e.RowIndex].Cells[0] == null) {
                        grview_lans.ClearSelection();
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    // Clicking the row of the room already connected disconnects it, which makes
                    // column 3 a connect and disconnect toggle.
                    if (mainForm.boxConnection.connectionInfosUsing != null && mainForm.boxConnection.connectionInfosUsing.isConnected && mainForm.boxConnection.connectionInfosUsing.connectViaRoom && (object)mainForm.boxConnection.connectionInfosUsing.roomObj != null && mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == _hashString) {
                        LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
                        mainForm.boxConnection.ProcessDisconnect(true);
                    }
                    else {
                        // Builds the connection info from the room and resets
                        // mainForm.TotalTimeRetry to 0, so the new attempt starts with a fresh
                        // retry count.
                        ConnectionInfors _currentConnInfos = APIConnection.SettingConnInforsByRoom(roomObj);
                        LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
                        mainForm.TotalTimeRetry = 0;
                        mainForm.boxConnection.EstablishNewConnection(_currentConnInfos);
                    }
                }
                else if(e.ColumnIndex == 2) {
                    if (mainForm.IsLoadingForLoggedIn) {
                        grview_lans.ClearSelection();
                        mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                        return;
                    }
                    if (grview_lans.Rows[e.RowIndex].Cells[0] == null) {
                        grview_lans.ClearSelection();
                        return;
                    }
                    string _hashString = grview_lans.Rows[e.RowIndex].Cells[0].Value.ToString();
                    grview_lans.ClearSelection();
                    RoomEntity roomObj = EntityModels.Models.GetRoomByHashString(_hashString, LogInInfor.listRooms);
                    if (roomObj != null) {
                        mainForm.boxDetailRoom.LoadCurrentData(roomObj);
                        mainForm.GotoDetailRoom();
                    }
                }
                
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex104) => " + ex.Message);
            }
        }
        /// <summary>
        /// Picks icons by room state. Rows whose hash no longer matches a room in the list get
        /// default painting only. Nothing is drawn while mainForm is still getting data, so the
        /// placeholder row is left alone.
        /// </summary>
        private void cusListLans_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            try {
                if (mainForm.IsGettingDataAfterLoggedIn) {
                        return;
                }
                if (e.RowIndex < 0 || grview_lans == null) return;
                string _hashString = grview_lans.Rows[e.RowIndex].Cells[0].Value.ToString();
                RoomEntity roomObj = EntityModels.Models.GetRoomByHashString(_hashString, LogInInfor.listRooms);
                if (roomObj == null) {
                    return;
                }

                // The same connected-room test as LoadLans, narrowed to this row's hash.
                bool _isConnectingLAN = false;
                if (mainForm.boxConnection.connectionInfosUsing != null && mainForm.boxConnection.connectionInfosUsing.isConnected && mainForm.boxConnection.connectionInfosUsing.connectViaRoom && (object)mainForm.boxConnection.connectionInfosUsing.roomObj !=null && mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == _hashString) {
                    _isConnectingLAN = true;
                }

                if (e.ColumnIndex == 3 && grview_lans.Columns[3] != null) {
                    if (_isConnectingLAN) {
                        PaintGrvItem(grview_lans, e, Properties.Resources.connected_to_lan_9);
                    }
                    else {
                        // The "ask" icon marks exactly the rooms for which a column-3 click sends
                        // an access request. The condition matches the one in
                        // cusListLans_CellClick.
                        if(!roomObj.managerUserEmail.Equals(LogInInfor.userLogin.userEmail) && roomObj.accessible == 0 && roomObj.permitApprove == 0 && roomObj.requiredApprove == 1) {
                            PaintGrvItem(grview_lans, e, Properties.Resources.ask_16);
                        }
                        else {
                            PaintGrvItem(grview_lans, e, Properties.Resources.connect_to_lan_9);
                        }
                    }
                }

                // The left logo switches to its connected variant only on the row of the LAN in
                // use.
                if (e.ColumnIndex == 1 && grview_lans.Columns[1] != null) {
                    if (_isConnectingLAN) {
                        PaintGrvItem(grview_lans, e, Properties.Resources.logo_list_lan_connected);
                    }
                    else {
                        PaintGrvItem(grview_lans, e, Properties.Resources.logo_list_lan);
                    }
                }
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex105) => " + ex.Message);
            }
        }
        /// <summary>
        /// Logs only commit-time data errors for the LAN grid. Handling the event suppresses the
        /// default error dialog.
        /// </summary>
        private void cusListLans_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit) {
                Utils.writeLog(logger, 0, "(0ex106)");
            }
        }

        /// <summary>
        /// In the visited grid, column 3 opens the server-in-region box with the "recents" tag and
        /// column 2 connects to the region. The steps mirror cusListRegions_CellClick.
        /// </summary>
        private void cusListVisisted_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {
                if (grview_visisted == null) return;
                if (e.ColumnIndex != 2 && e.ColumnIndex != 3) {
                    grview_visisted.ClearSelection();
                    return;
                }

                if (e.ColumnIndex == 3) {
                    if (mainForm.boxServerInRegion.BusyToWaitingPinging) {
                        mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                        return;
                    }

                    mainForm.CloseAllPopups();

                    string regionCode = grview_visisted.Rows[e.RowIndex].Cells[0].Value.ToString();
                    var regionObj = EntityModels.Models.GetRegionByCode(regionCode, LogInInfor.listRegions);
                    grview_visisted.ClearSelection();

                    if (regionObj != null) {
                        // Highlights the clicked row in the visited grid before the box is
                        // positioned at this grid's top and shown.
                        RequiredReloadSelectedVisited(regionCode);

                        mainForm.boxServerInRegion.RequiredStopPing = true;
                        mainForm.boxServerInRegion.Location = new Point(mainForm.boxLeftDashboard.Width + mainForm.boxMainMenu.Width, grview_visisted.Location.Y);
                        mainForm.boxServerInRegion.ShowHide(true);
                        mainForm.boxServerInRegion.LoadCurrentData(regionObj, "recents");
                    }

                }
                else if (e.ColumnIndex == 2) {
                    if (mainForm.boxConnection.IsPrevent) {
                        RequiredReloadVisisted();
                        mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                        return;
                    }
                    if (mainForm.boxConnection.IsConnecting) {
                        mainForm.boxConnection.IsRequiredAnother = true;
                    }

                    string regionCode = grview_visisted.Rows[e.RowIndex].Cells[0].Value.ToString();
                    grview_visisted.ClearSelection();
                    RequiredReloadSelectedRegion(regionCode);
                    MarkerEntity markerObj = Libraries.MapUtils.GetMarkerByRegionCode(regionCode);
                    if (markerObj != null) {
                        mainForm.boxRightDashboard.MoveToMarkerEntity(markerObj);
                        if (mainForm.boxConnection.IsConnecting) {
                            mainForm.boxConnection.IsRequiredAnother = true;
                        }

                        ServerEntity serverManualSelected = null;
                        if (LogInInfor.userSetting != null && LogInInfor.userSetting.ServerCode != "" && LogInInfor.userSetting.ServerCode != string.Empty) {
                            serverManualSelected = EntityModels.Models.GetServerByCode(LogInInfor.userSetting.ServerCode, LogInInfor.listServersForConnect);
                        }
                        
                        ConnectionInfors connInforObj = null;
                        if (serverManualSelected != null && serverManualSelected.regionCode == markerObj.regionEntity.regionCode) {
                            string _serverUsing = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj != null ? mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode : null;
                            if(_serverUsing != null && serverManualSelected.serverCode == _serverUsing) {
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(Utils.lg(""), Utils.lg("msg_warning_same_server"), 1);
                                return;
                            }


                            connInforObj = new ConnectionInfors();
                            connInforObj.serverObj = serverManualSelected;
                        }
                        else {
                            string _serverUsing = mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj != null ? mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode : null;
                            connInforObj = APIConnection.SettingConnInforsByRegion(LogInInfor.listServersForConnect, markerObj.regionEntity.regionCode, LogInInfor.userSetting.VpnProtocol, _serverUsing);
                        }
                        // Unlike the region handler, the failure case returns explicitly. The
                        // popup carries the (0d008) tag.
                        if (connInforObj == null) {
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg(""), markerObj.regionEntity.regionName + " " + Utils.lg(""), 0, "(0d008)");
                            return;
                        }
                        connInforObj.connectViaRoom = false;
                        connInforObj.vpnProtocol = LogInInfor.userSetting.VpnProtocol;
                        // Same rule as for regions: requiredConnectionByUser is true only during a
                        // reconnect, restore, resume or return.
                        LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
                        mainForm.boxConnection.EstablishNewConnection(connInforObj);
                    }
                }

            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex107) => " + ex.Message);
            }
        }
        /// <summary>
        /// The same icon rules as cusListRegions_CellPainting, applied to visited rows. The region
        /// image or fallback is resolved through the row's hidden region code.
        /// </summary>
        private void cusListVisisted_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            try {
                if (mainForm.IsGettingDataAfterLoggedIn) {
                    return;
                }
                if (e.RowIndex < 0 || grview_visisted == null) return;

                if (e.ColumnIndex == 3 && grview_visisted.Columns[3] != null) {
                    PaintGrvItem(grview_visisted, e, Properties.Resources.detail_region);
                }
                if (e.ColumnIndex == 1 && grview_visisted.Columns[1] != null) {
                    if (grview_visisted.Rows[e.RowIndex].Cells[1] != null) {
                        string regionCode = grview_visisted.Rows[e.RowIndex].Cells[0].Value.ToString();
                        var regionObj = EntityModels.Models.GetRegionByCode(regionCode, LogInInfor.listRegions);
                        if (regionObj != null && regionObj.image != null && regionObj.image != "") {
                            PaintGrvItem(grview_visisted, e, Utils.CreateImageFromBase64(regionObj.image));
                        }
                        else {
                            if (finalImageRegion != string.Empty) {
                                PaintGrvItem(grview_visisted, e, Utils.CreateImageFromBase64(finalImageRegion));
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                Utils.writeLog(logger, 0, "(0ex108) => " + ex.Message);
            }
        }
        /// <summary>
        /// Logs only commit-time data errors for the visited grid, and handling the event
        /// suppresses the default error dialog.
        /// </summary>
        private void cusListVisisted_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit) {
                Utils.writeLog(logger, 0, "(0ex109)");
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer container when present, then lets the base class dispose this
        /// control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the search box and IP strip at design size, scale 1. ResizeScaleCustomComponents
        /// later rescales the search icon, font, left image width and this control, while the
        /// search box position and size stay at their design values. The IP text set here is
        /// replaced by UpdateRealIP.
        /// </summary>
        private void InitializeComponent() {
            this.txb_search = new CustomTextBox();
            this.boxIP1 = new BoxIP();
            this.SuspendLayout();
            // 
            // txb_search
            // 
            this.txb_search.AppendRightImage = null;
            this.txb_search.AppendRightImageCursor = Cursors.Default;
            this.txb_search.BackColor = Color.FromArgb(29, 47, 80);
            this.txb_search.BorderColor = Color.FromArgb(150, 156, 170);
            this.txb_search.BorderFocusColor = Color.FromArgb(0, 120, 215);
            this.txb_search.BorderRadius = 8;
            this.txb_search.BorderSize = 1;
            this.txb_search.Font = new Font("Segoe UI", 8F);
            this.txb_search.ForeColor = Color.FromArgb(196, 196, 206);
            this.txb_search.IsPasswordChar = false;
            this.txb_search.IsReadOnly = false;
            this.txb_search.LeftImage = Properties.Resources.search_icon;
            this.txb_search.LeftImageCursor = Cursors.Default;
            this.txb_search.Location = new Point(13, 45);
            this.txb_search.Margin = new Padding(4);
            this.txb_search.Multiline = false;
            this.txb_search.MyFont = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txb_search.Name = "txb_search";
            this.txb_search.Padding = new Padding(7);
            this.txb_search.RightImage = Properties.Resources.icon_clear;
            this.txb_search.RightImageCursor = Cursors.Default;
            this.txb_search.Size = new Size(175, 28);
            this.txb_search.SizeRightImage = new Size(12, 12);
            this.txb_search.SpaceRightImage = null;
            this.txb_search.TabIndex = 5;
            this.txb_search.Texts = "";
            this.txb_search.UnderlinedStyle = true;
            this.txb_search.UseAppendRightImage = false;
            this.txb_search.UseLeftImage = true;
            this.txb_search.UseRightImage = false;
            this.txb_search.UseSpaceRightImage = false;
            this.txb_search.WithLefImage = 0;
            this.txb_search._TextChanged += new EventHandler(this.txb_search__TextChanged);
            this.txb_search._ClickRightImage += new EventHandler(this.txb_search__ClickRightImage);
            this.txb_search.KeyDown += new KeyEventHandler(this.txb_search__KeyDown);
            // 
            // boxIP1
            // 
            this.boxIP1.BackColor = Color.FromArgb(16, 28, 63);
            this.boxIP1.Dock = DockStyle.Bottom;
            this.boxIP1.Font = new Font("Segoe UI", 6.6F);
            this.boxIP1.ForceTextColor = Color.White;
            this.boxIP1.Location = new Point(0, 424);
            this.boxIP1.Margin = new Padding(2, 3, 2, 3);
            this.boxIP1.Name = "boxIP1";
            this.boxIP1.Size = new Size(200, 51);
            this.boxIP1.TabIndex = 4;
            this.boxIP1.TextRealIP = "192.168.1.1";
            // 
            // BoxLeftDashboard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(16, 28, 63);
            this.Controls.Add(this.txb_search);
            this.Controls.Add(this.boxIP1);
            this.Name = "BoxLeftDashboard";
            this.Size = new Size(200, 475);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
