/*
 * Shows the rooms in LogInInfor.listRooms in an eleven-column grid with search, status and
 * protocol filters, and lets the user open a room, toggle its favorite flag, or start deleting or
 * leaving it. The constructor lays out and scales the controls, builds the grid columns, loads the
 * localized text and both filter combo boxes, fills the grid, and then applies the user's
 * settings. ReloadListRooms rebuilds every row from the shared lists. AddRoomByObj,
 * RemoveRoomByHashString, UpdateStatusByRoomObj and UpdateListRooms change rows in place, and each
 * finds its row by the room hash kept in hidden column 4. Hidden columns 3 and 5 hold the numeric
 * status and the favorite flag, which the paint and click handlers read back, and the isLoading
 * flag stops selection events raised while the combo boxes are refilled from starting reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using QuavoVia.FileModels;
using QuavoVia.EntityModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QuavoVia.Components;
using QuavoVia.Extended;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using System.Security.Cryptography;

namespace QuavoVia.UserControls
{
    /// <summary>
    /// User control for the room list page; it holds no room data of its own and reads and writes
    /// the shared LogInInfor lists and the owning MainForm's boxes.
    /// </summary>
    public class BoxRoomSetting : UserControl
    {
        /// <summary>
        /// Every catch block in the class writes to this logger with a distinct tag, so a log line
        /// points to the method that failed.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("PN-ROOM");
        /// <summary>
        /// Owning form; supplies the display scale, the connection state, the loading flag and the
        /// other popups this page opens.
        /// </summary>
        private readonly MainForm mainForm;
        private System.Windows.Forms.DataGridView grv_rooms;
        private System.Windows.Forms.Panel pn_action;
        private System.Windows.Forms.Label lbl_title_global;
        private CustomButton btn_join;
        private CustomButton btn_create;
        private System.Windows.Forms.Panel pn_search;
        private CustomButton btn_refresh;
        private CustomComboBox cbo_statuses;
        private CustomTextBox txb_search;
        private CustomComboBox cbo_protocol;
        private CustomCheckBox ckb_autorefresh;
        private System.Windows.Forms.Label lbl_autorefresh;

        /// <summary>
        /// Running row number used while the grid is rebuilt; it is reset to 0 at the start of each
        /// full reload.
        /// </summary>
        private int countRoom = 0;
        /// <summary>
        /// Selected status filter: 0 shows all rooms and 1 to 3 pick the groups tested in
        /// checkByStatusValue.
        /// </summary>
        private int currentSearchStatus = 0;
        /// <summary>
        /// Selected protocol filter; the value "all" disables protocol filtering.
        /// </summary>
        private string currentSearchProtocol = "all";
        /// <summary>
        /// True while a combo box is being filled, so the selection-changed handlers and the
        /// auto-refresh handler skip their work.
        /// </summary>
        private bool isLoading = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order of the calls matters: mainForm must be assigned before the resize and grid
        /// steps read its scale, the grid must exist before SettingGridView and LoadLangText index
        /// its columns, and LoadLangText has already filled the grid when Settings runs.
        /// </summary>
        public BoxRoomSetting(MainForm _mainForm)
        {
            this.InitializeComponent();
            this.mainForm = _mainForm;

            // InitializeComponent lays the controls out at scale 1.0; this step replaces their
            // fonts, sizes and positions with scaled values.
            this.ResizeScaleCustomComponents();

            this.InitializeGridView();
            this.SettingGridView();
            this.LoadLangText();
            this.Settings();
        }

        /// <summary>
        /// Copies the stored auto-refresh preference to the checkbox and decides whether rooms may
        /// be created; when userSetting is null nothing is changed, and any exception is only
        /// logged.
        /// </summary>
        private void Settings()
        {
            try
            {
                if (LogInInfor.userSetting != null)
                {
                    // Invoke runs the delegate synchronously on the thread that owns the control,
                    // so the checkbox is set before the method continues.
                    if (this.ckb_autorefresh.InvokeRequired)
                    {
                        this.Invoke((MethodInvoker)delegate ()
                        {
                            this.ckb_autorefresh.IsChecked = LogInInfor.userSetting.AutoRefreshListLans == 1;
                        });
                    }
                    else
                    {
                        this.ckb_autorefresh.IsChecked = LogInInfor.userSetting.AutoRefreshListLans == 1;
                    }

                    // The button is enabled first and then disabled only when a plan is loaded and
                    // reports ft_private_lan as 0; with no plan it stays enabled, and a repeated
                    // call re-enables it after the plan changes.
                    this.SettingBtnEnable(this.btn_create, true);
                    if (LogInInfor.planUser != null && LogInInfor.planUser.ft_private_lan == 0)
                    {
                        this.SettingBtnEnable(this.btn_create, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex176) => " + ex.Message);
            }
        }

        /// <summary>
        /// Multiplies each base layout value by mainForm.GetCurrentScale() and truncates to int.
        /// For example, at scale 1.25 the join button gets width (int)(64 × 1.25) = 80 and X =
        /// (int)(571 × 1.25) − 15 = 713 − 15 = 698.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            this.txb_search.SizeRightImage = new Size((int)(12f * this.mainForm.GetCurrentScale()), (int)(12f * this.mainForm.GetCurrentScale()));
            this.txb_search.WithLefImage = (int)(12f * this.mainForm.GetCurrentScale());
            this.txb_search.MyFont = new Font("Segoe UI", 10f * this.mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);

            this.cbo_protocol.MyFont = new Font("Segoe UI", 10f * this.mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbo_statuses.MyFont = new Font("Segoe UI", 10f * this.mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            // incresePos is 15 only when the scale is exactly 1.25 and 0 otherwise; it moves the
            // right-hand buttons and the checkbox left by that amount.
            int incresePos = 0;
            if (this.mainForm.GetCurrentScale() == 1.25)
            {
                incresePos = 15;
            }
            // The label is moved 15 pixels left of its current position at every scale, including
            // 1.0.
            this.lbl_autorefresh.Location = new Point(this.lbl_autorefresh.Location.X - 15, this.lbl_autorefresh.Location.Y);

            this.Size = new Size((int)(655 * this.mainForm.GetCurrentScale()), (int)(473 * this.mainForm.GetCurrentScale()));

            this.btn_join.Size = new Size((int)(64 * this.mainForm.GetCurrentScale()), (int)(34 * this.mainForm.GetCurrentScale()));
            this.btn_join.Location = new Point((int)(571 * this.mainForm.GetCurrentScale()) - incresePos, (int)(6 * this.mainForm.GetCurrentScale()));
            this.btn_refresh.Location = new Point((int)(491 * this.mainForm.GetCurrentScale()) - incresePos, (int)(6 * this.mainForm.GetCurrentScale()));
            this.btn_refresh.Size = new Size((int)(74 * this.mainForm.GetCurrentScale()), (int)(34 * this.mainForm.GetCurrentScale()));
            this.btn_create.Location = new Point((int)(411 * this.mainForm.GetCurrentScale()) - incresePos, (int)(6 * this.mainForm.GetCurrentScale()));
            this.btn_create.Size = new Size((int)(74 * this.mainForm.GetCurrentScale()), (int)(34 * this.mainForm.GetCurrentScale()));

            this.ckb_autorefresh.Location = new Point((int)(619 * this.mainForm.GetCurrentScale()) - incresePos, (int)(4 * this.mainForm.GetCurrentScale()));
            // Y stays 0 for the combo boxes inside pn_search; only X and size follow the scale.
            this.cbo_protocol.Location = new Point((int)(343 * this.mainForm.GetCurrentScale()), 0);
            this.cbo_protocol.Size = new Size((int)(124 * this.mainForm.GetCurrentScale()), (int)(28 * this.mainForm.GetCurrentScale()));
            this.cbo_statuses.Size = new Size((int)(127 * this.mainForm.GetCurrentScale()), (int)(28 * this.mainForm.GetCurrentScale()));
            this.cbo_statuses.Location = new Point((int)(210 * this.mainForm.GetCurrentScale()), 0);
            this.txb_search.Size = new Size((int)(203 * this.mainForm.GetCurrentScale()), (int)(28 * this.mainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Creates the grid in code rather than in InitializeComponent so that its location and
        /// size can use the scale. It wires the click, hover, paint and data-error handlers, then
        /// adds the grid to this control, so mainForm must already be set.
        /// </summary>
        private void InitializeGridView()
        {
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();

            this.grv_rooms = new System.Windows.Forms.DataGridView();

            this.grv_rooms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
               | System.Windows.Forms.AnchorStyles.Left)
               | System.Windows.Forms.AnchorStyles.Right)));
            this.grv_rooms.AllowUserToAddRows = false;
            this.grv_rooms.AllowUserToDeleteRows = false;
            // The grid background, the cell background and the cell selection colour below all use
            // the same value, so a selected cell looks no different from an unselected one.
            this.grv_rooms.BackgroundColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.grv_rooms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grv_rooms.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grv_rooms.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(15, 34, 68);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(204, 208, 216);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grv_rooms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;

            this.grv_rooms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grv_rooms.DefaultCellStyle = dataGridViewCellStyle3;
            this.grv_rooms.EnableHeadersVisualStyles = false;
            this.grv_rooms.GridColor = System.Drawing.Color.FromArgb(15, 34, 68);
            // Placed below the two 96-dpi panels; at scale 1.0 it starts at (12, 92) and measures
            // 635 × 381.
            this.grv_rooms.Location = new Point((int)(12 * this.mainForm.GetCurrentScale()), (int)(92 * this.mainForm.GetCurrentScale()));
            this.grv_rooms.Name = "grv_rooms";
            this.grv_rooms.ReadOnly = true;
            this.grv_rooms.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(204, 208, 216);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grv_rooms.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.grv_rooms.RowHeadersVisible = false;
            this.grv_rooms.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.grv_rooms.Size = new System.Drawing.Size((int)(635 * this.mainForm.GetCurrentScale()), (int)(381 * this.mainForm.GetCurrentScale()));
            this.grv_rooms.TabIndex = 48;
            this.grv_rooms.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_rooms_CellClick);
            this.grv_rooms.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_rooms_CellMouseEnter);
            this.grv_rooms.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_rooms_CellMouseLeave);
            this.grv_rooms.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grv_rooms_CellPainting);
            this.grv_rooms.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grv_rooms_DataError);
            // Layout is suspended and ISupportInitialize brackets the add, so the grid is laid out
            // once after it joins the control tree.
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grv_rooms)).BeginInit();
            this.Controls.Add(this.grv_rooms);
            ((System.ComponentModel.ISupportInitialize)(this.grv_rooms)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Defines the eleven columns: 0 row number, 1 "hash (name)", 2 status text, 3 numeric
        /// status (hidden), 4 room hash (hidden), 5 favorite flag (hidden), 6 protocol, 7 hidden or
        /// exposed IP, 8 static or dynamic IP, 9 favorite icon, 10 delete or leave icon. Every
        /// other method indexes cells by these positions, and AddRoomToGridNoRefresh builds rows in
        /// this order, so the layout must stay in step with both.
        /// </summary>
        public void SettingGridView()
        {
            try
            {
                this.grv_rooms.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                this.grv_rooms.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.False;
                this.grv_rooms.RowHeadersVisible = false;
                this.grv_rooms.ColumnHeadersVisible = true;
                // Setting ColumnCount creates plain text-box columns, so every cell value in the
                // grid is stored as a string.
                this.grv_rooms.ColumnCount = 11;
                this.grv_rooms.Columns[0].Name = string.Empty;
                // Widths are taken from the grid width already scaled in InitializeGridView, and
                // integer division truncates them.
                this.grv_rooms.Columns[0].Width = this.grv_rooms.Width / 31;
                this.grv_rooms.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.grv_rooms.Columns[1].Name = "ID (" + Libraries.Utils.lg("title_name") + ")";
                this.grv_rooms.Columns[2].Name = Libraries.Utils.lg("title_status");
                this.grv_rooms.Columns[2].Width = this.grv_rooms.Width / 6;
                this.grv_rooms.Columns[3].Name = string.Empty;
                this.grv_rooms.Columns[3].Visible = false;
                this.grv_rooms.Columns[4].Name = string.Empty;
                this.grv_rooms.Columns[4].Visible = false;
                this.grv_rooms.Columns[5].Name = string.Empty;
                this.grv_rooms.Columns[5].Visible = false;
                this.grv_rooms.Columns[6].Name = Libraries.Utils.lg("protocol_room_title");
                this.grv_rooms.Columns[6].Width = this.grv_rooms.Width / 6;
                this.grv_rooms.Columns[7].Name = Libraries.Utils.lg("feature_hidden_title");
                this.grv_rooms.Columns[7].Width = this.grv_rooms.Width / 8;
                this.grv_rooms.Columns[8].Name = Libraries.Utils.lg("feature_static_title");
                this.grv_rooms.Columns[8].Width = this.grv_rooms.Width / 8;
                this.grv_rooms.Columns[9].Name = Libraries.Utils.lg("property_favorite_title");
                // The two icon columns are fixed at 66 pixels at every scale.
                this.grv_rooms.Columns[9].Width = 66;
                this.grv_rooms.Columns[10].Name = string.Empty;
                this.grv_rooms.Columns[10].Width = 66;
                // Column 1 then gets the width that is left. At scale 1.0 the grid is 635 wide,
                // the other visible columns take 20 + 105 + 105 + 79 + 79 + 66 + 66 = 520, and
                // column 1 gets 115. The hidden columns 3 to 5 are left out of the sum.
                this.grv_rooms.Columns[10].SortMode = DataGridViewColumnSortMode.NotSortable;

                //auto width
                this.grv_rooms.Columns[1].Width = this.grv_rooms.Width - (
                    this.grv_rooms.Columns[0].Width + this.grv_rooms.Columns[2].Width + this.grv_rooms.Columns[6].Width + this.grv_rooms.Columns[7].Width +
                    this.grv_rooms.Columns[8].Width + this.grv_rooms.Columns[9].Width + this.grv_rooms.Columns[10].Width);
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex122) => " + ex.Message);
            }
        }

        /// <summary>
        /// Re-reads every localized string for the headers, buttons, labels and placeholder,
        /// refills both filter combo boxes, and ends by rebuilding the grid, so calling it again
        /// refreshes all visible text.
        /// </summary>
        public void LoadLangText()
        {
            this.grv_rooms.Columns[1].Name = "ID (" + Libraries.Utils.lg("title_name") + ")";
            this.grv_rooms.Columns[2].Name = Libraries.Utils.lg("title_status");
            this.grv_rooms.Columns[6].Name = Libraries.Utils.lg("protocol_room_title");
            this.grv_rooms.Columns[7].Name = Libraries.Utils.lg("feature_hidden_title");
            this.grv_rooms.Columns[8].Name = Libraries.Utils.lg("feature_static_title");

            this.grv_rooms.Columns[9].Name = Libraries.Utils.lg("property_favorite_title");

            this.SettingLblText(this.lbl_autorefresh, Libraries.Utils.lg("sett_auto_refresh_listlans"));
            this.SettingBtnText(this.btn_create, Libraries.Utils.lg("create_room_title"));
            this.SettingBtnText(this.btn_join, Libraries.Utils.lg("link_join_rooms"));
            this.SettingBtnText(this.btn_refresh, Libraries.Utils.lg("btn_title_refresh"));
            this.SettingLblText(this.lbl_title_global, Libraries.Utils.lg("pn_left_sett_rooms"));
            // The key is passed along with the text, as CustomTextBox.SetPlaceHolder takes both.
            this.txb_search.SetPlaceHolder(Libraries.Utils.lg("p_holder_search_room"), "p_holder_search_room");

            // The combo boxes are refilled with the current filter fields selected before the list
            // is rebuilt with those same filters.
            this.RequiredLoadStatusOfRoom();
            this.RequiredLoadDataProtocols();
            this.RequiredReloadListRooms();
        }

        /// <summary>
        /// Fills the protocol combo box on the UI thread, whether it is called from that thread or
        /// from another.
        /// </summary>
        private void RequiredLoadDataProtocols()
        {
            if (this.cbo_protocol.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    this.LoadDataProtocols();
                });
            }
            else
            {
                this.LoadDataProtocols();
            }
        }

        /// <summary>
        /// Sets a button caption on the thread that owns the button; Invoke blocks the caller until
        /// the text is set.
        /// </summary>
        private void SettingBtnText(Button _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    _btn.Text = _text;
                });
            }
            else
            {
                _btn.Text = _text;
            }
        }

        /// <summary>
        /// Enables or disables a button on its owning thread, in the same way as SettingBtnText.
        /// </summary>
        private void SettingBtnEnable(CustomButton _btn, bool _enable)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    _btn.Enabled = _enable;
                });
            }
            else
            {
                _btn.Enabled = _enable;
            }
        }

        /// <summary>
        /// Sets a label caption on its owning thread.
        /// </summary>
        private void SettingLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    _lbl.Text = _text;
                });
            }
            else
            {
                _lbl.Text = _text;
            }
        }

        /// <summary>
        /// Fills the protocol filter from Constants.vpnProtocolSearch with currentSearchProtocol
        /// preselected; isLoading is raised around FetchData so that
        /// cbo_protocol_OnSelectedIndexChanged ignores any change made while filling.
        /// </summary>
        private void LoadDataProtocols()
        {
            try
            {
                this.isLoading = true;
                this.cbo_protocol.FetchData(Constants.vpnProtocolSearch, this.currentSearchProtocol);
                this.isLoading = false;
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex177) => " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the status combo box on the UI thread.
        /// </summary>
        private void RequiredLoadStatusOfRoom()
        {
            if (this.cbo_statuses.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    this.LoadStatusOfRoom();
                });
            }
            else
            {
                this.LoadStatusOfRoom();
            }
        }

        /// <summary>
        /// Fills the status filter from Constants.StatusesOfRoom; the current status is passed as
        /// its string form, for example 0 becomes "0", to match the item values.
        /// </summary>
        private void LoadStatusOfRoom()
        {
            try
            {
                this.isLoading = true;
                this.cbo_statuses.FetchData(Constants.StatusesOfRoom, this.currentSearchStatus.ToString());
                this.isLoading = false;
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex178) => " + ex.Message);
            }
        }

        /// <summary>
        /// Restores the filter fields to their defaults (all statuses, all protocols) and clears
        /// isLoading. The combo boxes and the grid rows are left as they are; the grid uses the new
        /// values at its next reload, and the combo boxes show them only after they are refilled.
        /// </summary>
        public void ResetOnLogout()
        {
            countRoom = 0;
            currentSearchStatus = 0;
            currentSearchProtocol = "all";
            isLoading = false;
        }

        /// <summary>
        /// BringToFront comes before Show so that the page appears above the other pages that share
        /// its parent.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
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
                });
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
        /// Entry point for rebuilding the list from any thread. While
        /// mainForm.IsGettingDataAfterLoggedIn is true it shows a single placeholder row instead of
        /// the rooms.
        /// </summary>
        public void RequiredReloadListRooms()
        {
            if (this.grv_rooms.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    if (mainForm.IsGettingDataAfterLoggedIn)
                    {
                        this.ShowLoadingRooms();
                    }
                    else
                    {
                        this.ReloadListRooms();
                    }
                });
            }
            else
            {
                if (mainForm.IsGettingDataAfterLoggedIn)
                {
                    this.ShowLoadingRooms();
                }
                else
                {
                    this.ReloadListRooms();
                }
            }
        }

        /// <summary>
        /// Replaces all rows with one row whose only text is a localized message in column 1,
        /// coloured orange. The hash and status cells are empty strings, and Grv_rooms_CellPainting
        /// returns early in this state, so no icons are drawn on this row.
        /// </summary>
        private void ShowLoadingRooms()
        {
            try
            {
                if (this.grv_rooms == null)
                    return;

                this.grv_rooms.Rows.Clear();
                string[] NameCell = new string[] {
                    string.Empty,
                    Libraries.Utils.lg("dialg_confirm_return_internet_title"),
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    };
                this.grv_rooms.Rows.Add(NameCell);
                this.grv_rooms.Rows[0].Cells[1].Style.ForeColor = Color.FromArgb(238, 155, 0);
                this.grv_rooms.Refresh();
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex304) => " + excE.Message);
            }
        }

        /// <summary>
        /// Rebuilds the grid from LogInInfor.listRooms. A room the user is connected through is
        /// always shown first and marked connected, even when it does not match the filters. The
        /// other rooms follow in list order when they pass ValidFilterRoom. For example, if room A
        /// is connected and the list is [A, B, C] with only B matching the search, the rows are 1 A
        /// and 2 B. When listRooms is null or empty the grid is left empty, even if a connection is
        /// active.
        /// </summary>
        private void ReloadListRooms()
        {
            try
            {
                if (this.grv_rooms == null)
                    return;

                // The search text is read once before the rows are cleared, so every room is
                // tested against the same value.
                string txtSearch = this.GetTextSearch();
                this.grv_rooms.Rows.Clear();
                if (LogInInfor.listRooms != null && LogInInfor.listRooms.Count > 0)
                {
                    this.countRoom = 0;
                    string currentLanConnectedHash = string.Empty;

                    //is using Room => add first row
                    if (this.mainForm.boxConnection.connectionInfosUsing != null && this.mainForm.boxConnection.connectionInfosUsing.isConnected
                        && this.mainForm.boxConnection.connectionInfosUsing.connectViaRoom && this.mainForm.boxConnection.connectionInfosUsing.roomObj != null)
                    {
                        // The connected room's hash is remembered so that ValidFilterRoom can skip
                        // it in the loop below and it is not listed twice.
                        this.countRoom += 1;
                        currentLanConnectedHash = this.mainForm.boxConnection.connectionInfosUsing.roomObj.hashString;
                        this.AddRoomToGridNoRefresh(this.mainForm.boxConnection.connectionInfosUsing.roomObj, this.countRoom, true, false, true);
                    }

                    //add others
                    foreach (RoomEntity eachRoomObj in LogInInfor.listRooms)
                    {
                        if (this.ValidFilterRoom(eachRoomObj, txtSearch, this.currentSearchStatus, this.currentSearchProtocol, currentLanConnectedHash)) //filter
                        {
                            this.countRoom += 1;
                            this.AddRoomToGridNoRefresh(eachRoomObj, this.countRoom, false, false, true);
                        }
                    }
                }

                // Cleared after the rebuild so that no row starts out selected.
                this.grv_rooms.ClearSelection();
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex123) => " + excE.Message);
            }
        }

        /// <summary>
        /// For each row whose hidden hash matches the room, recomputes the status through
        /// Utils.GetStatusLAN using the given connection state and writes the new colour and text
        /// to column 2. The numeric status in column 3 is not changed here. A null room or a null
        /// hash cell throws, and the exception is only logged.
        /// </summary>
        public void UpdateStatusByRoomObj(RoomEntity _roomObj, bool _isConnected)
        {
            try
            {
                if (this.grv_rooms != null && this.grv_rooms.Rows.Count > 0)
                {
                    foreach (DataGridViewRow row in this.grv_rooms.Rows)
                    {
                        //check by hash
                        if (_roomObj.hashString.Equals(row.Cells[4].Value.ToString()))
                        {
                            int currentStatus = 1;
                            // GetStatusLAN also returns the numeric status through out; it decides
                            // the colour set just below.
                            string statusText = Libraries.Utils.GetStatusLAN(LogInInfor.listExecutingRooms, _roomObj, _isConnected, out currentStatus);

                            this.SetForceColorCellGrv(this.grv_rooms, row.Cells[2], currentStatus, statusText);
                            this.SetValueCellGrv(this.grv_rooms, row.Cells[2], statusText);
                        }
                    }

                    this.grv_rooms.Refresh();
                }
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex124) => " + excE.Message);
            }
        }

        /// <summary>
        /// Adds one room without applying the filters and without marking it connected. Its number
        /// is the current row count plus one, so with 3 rows it gets "4". When it is inserted at
        /// the top, the rows are renumbered so that it shows 1 and the others 2 to 4.
        /// </summary>
        public void AddRoomByObj(RoomEntity _roomObj, bool isFirstRow)
        {
            try
            {
                if (this.grv_rooms == null)
                {
                    return;
                }

                int currentRowCount = this.grv_rooms.Rows.Count; //0
                currentRowCount += 1;
                this.AddRoomToGridNoRefresh(_roomObj, currentRowCount, false, isFirstRow, true);

                //auto order
                if (isFirstRow)
                {
                    this.SortByOrderGridViewRooms();
                }

                this.grv_rooms.Refresh();
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex125) => " + excE.Message);
            }
        }

        /// <summary>
        /// Removes every row whose hidden hash equals the given string and renumbers the remaining
        /// rows after each removal.
        /// </summary>
        public void RemoveRoomByHashString(string _hashString)
        {
            try
            {
                if (this.grv_rooms != null && this.grv_rooms.Rows.Count > 0)
                {
                    foreach (DataGridViewRow row in this.grv_rooms.Rows)
                    {
                        if (row.Cells[4].Value.ToString().Equals(_hashString))
                        {
                            this.grv_rooms.Rows.Remove(row);
                            //auto sort
                            this.SortByOrderGridViewRooms();
                        }
                    }

                    this.grv_rooms.Refresh();
                }
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex126) => " + excE.Message);
            }
        }

        /// <summary>
        /// Merges a refresh into the current grid in two phases: rooms newly flagged in the shared
        /// list are appended, then each existing row is updated from _changedList or removed when
        /// its room is gone from listRooms. Rows whose room is still listed but does not appear in
        /// _changedList are left unchanged. A null _changedList or listRooms throws, and the
        /// exception is only logged.
        /// </summary>
        public void UpdateListRooms(List<RoomEntity> _changedList)
        {
            try
            {
                if (this.grv_rooms == null)
                {
                    Utils.writeLog(BoxRoomSetting.logger, 1, "Grv rooms is not defined ...");
                    return;
                }

                //add new Room
                List<RoomEntity> listAddedNew = LogInInfor.listRooms.FindAll(a => a.isAddedNew == true);
                // The new rooms come from LogInInfor.listRooms, not from _changedList, and are
                // appended through AddRoomByObj at the end of the grid without filtering.
                for (int q = 0; q < listAddedNew.Count; q++)
                {
                    RoomEntity roomObj = listAddedNew[q];
                    this.AddRoomByObj(roomObj, false);
                }

                //change on grv
                bool isReOrder = false; //remove item from LIST
                foreach (DataGridViewRow eachRow in this.grv_rooms.Rows.Cast<DataGridViewRow>().ToList()) // a copy: removing a row shifts the ones after it
                {
                    //get latest info Room by create new, join new (isAddedNew == false)
                    RoomEntity _foundEntity = _changedList.Find(a => a.hashString.Equals(eachRow.Cells[4].Value.ToString()) && a.isAddedNew != true);
                    // Only _changedList entries that are not flagged as new count as changes for
                    // this row.
                    if (_foundEntity != null)
                    {
                        //check to ignore when Room is not in lan_list at Sever
                        int indexOfRoom = LogInInfor.listRooms.FindIndex(a => a.hashString.Equals(_foundEntity.hashString));
                        // A changed room that listRooms no longer contains keeps its row as it is.
                        if (indexOfRoom < 0)
                        {
                            continue; //Room is not in lan_list at Server
                        }

                        //has changed data
                        bool isConnected = false;
                        // The same connection test as in ReloadListRooms, narrowed to this room's
                        // hash, so the status text shows the connected state only for the room in
                        // use.
                        if (this.mainForm.boxConnection.connectionInfosUsing != null && this.mainForm.boxConnection.connectionInfosUsing.isConnected
                            && this.mainForm.boxConnection.connectionInfosUsing.connectViaRoom && this.mainForm.boxConnection.connectionInfosUsing.roomObj != null
                            && this.mainForm.boxConnection.connectionInfosUsing.roomObj.hashString == _foundEntity.hashString) //is using VPN connect with this room
                        {
                            isConnected = true;
                        }

                        // Each key is written only when ChangeDataOnRow produced it, so a partial
                        // result left by an exception there changes only the cells it covers.
                        Dictionary<string, string> newValues = this.ChangeDataOnRow(_foundEntity, isConnected);
                        //room name
                        if (newValues.ContainsKey("roomName"))
                        {
                            eachRow.Cells[1].Value = newValues["roomName"];
                        }

                        //status text
                        if (newValues.ContainsKey("statusText"))
                        {
                            eachRow.Cells[2].Value = newValues["statusText"]; //status text
                        }

                        //statusValue
                        if (newValues.ContainsKey("statusValue"))
                        {
                            eachRow.Cells[3].Value = newValues["statusValue"];
                        }

                        //protocol
                        if (newValues.ContainsKey("protocol"))
                        {
                            eachRow.Cells[6].Value = newValues["protocol"];
                        }

                        //hidden ip
                        if (newValues.ContainsKey("feature"))
                        {
                            eachRow.Cells[7].Value = newValues["feature"];
                        }

                        //static ip
                        if (newValues.ContainsKey("staticIp"))
                        {
                            eachRow.Cells[8].Value = newValues["staticIp"];
                        }
                    }
                    else //Room has been removed from Rooms of other => (check change in filter search for room)
                    {
                        // No change entry exists for this row: the row is removed only when its
                        // hash is missing from listRooms, and then the rows are renumbered once
                        // after the loop.
                        int indexOfRoom = LogInInfor.listRooms.FindIndex(a => a.hashString.Equals(eachRow.Cells[4].Value.ToString()));
                        if (indexOfRoom < 0)
                        {
                            this.grv_rooms.Rows.Remove(eachRow);
                            isReOrder = true;
                        }
                    }
                }

                if (isReOrder)
                {
                    this.SortByOrderGridViewRooms();
                }

                this.grv_rooms.Refresh();
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex127) => " + excE.Message);
            }
        }

        /// <summary>
        /// Rewrites column 0 with each row's 1-based position in the grid; the rows themselves are
        /// not moved.
        /// </summary>
        private void SortByOrderGridViewRooms()
        {
            try
            {
                int count = 0;
                foreach (DataGridViewRow row in this.grv_rooms.Rows)
                {
                    count += 1;
                    row.Cells[0].Value = count.ToString();
                }
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex128) => " + excE.Message);
            }
        }

        /// <summary>
        /// Returns the search box text trimmed and lower-cased, with any occurrence of the
        /// localized placeholder text removed, so a box that shows only its placeholder gives an
        /// empty search.
        /// </summary>
        private string GetTextSearch()
        {
            string textSearch = this.txb_search.Texts.Trim().ToLower();

            textSearch = textSearch.Replace(Libraries.Utils.lg("p_holder_search_room").Trim().ToLower(), "");

            if (textSearch == "")
            {
                textSearch = string.Empty;
            }

            return textSearch;
        }

        /// <summary>
        /// Returns true when a room should be listed. The connected room is always rejected,
        /// because ReloadListRooms has already added it. A room then needs the lower-case search
        /// text as a substring of its lower-cased name or hash, followed by the status test and the
        /// protocol test. An exception such as a null roomName rejects the room.
        /// </summary>
        private bool ValidFilterRoom(RoomEntity _eachRoomObj, string txtSearch, int statusValue, string protocolCode, string connectedHashRoom)
        {
            try
            {
                //is using VPN connect with Room => add first row
                if (connectedHashRoom != string.Empty && _eachRoomObj.hashString == connectedHashRoom)
                {
                    return false;
                }

                // An empty search accepts every room; otherwise either the name or the hash may
                // contain the text, so searching "ab" matches a room whose hash contains "ab" even
                // when its name does not.
                if (txtSearch == string.Empty || (txtSearch != string.Empty && (_eachRoomObj.roomName.ToLower().Contains(txtSearch) || _eachRoomObj.hashString.ToLower().Contains(txtSearch))))
                {
                    //check by status
                    bool isValidStatus = this.checkByStatusValue(_eachRoomObj, statusValue);
                    if (!isValidStatus)
                    {
                        return false;
                    }

                    //check by protocol
                    return this.checkByProtocolCode(_eachRoomObj, protocolCode);
                }

                return false;
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex179) => " + excE.Message);
                return false;
            }
        }

        /// <summary>
        /// "all" accepts every room; any other code must equal vpnProtocol exactly, with case
        /// counting. An exception rejects the room.
        /// </summary>
        private bool checkByProtocolCode(RoomEntity __eachRoomObj, string _protocolCode)
        {
            try
            {
                if (_protocolCode == "all")
                {
                    return true;
                }

                return (__eachRoomObj.vpnProtocol == _protocolCode);
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex180) => " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Groups rooms by the server state flags and LogInInfor.listExecutingRooms. The groups can
        /// overlap: a room with waiting_created 0, is_pending_vpn 0 and created_lan_status 1 that
        /// also appears in listExecutingRooms passes both 1 and 2. A room may also fit none of the
        /// three groups.
        /// </summary>
        private bool checkByStatusValue(RoomEntity _eachRoomObj, int _status)
        {
            try
            {
                if (_status == 0)
                {
                    return true;
                }
                else if (_status == 1)
                {
                    // Status 1 does not look at listExecutingRooms, only at the three flags.
                    if (_eachRoomObj.waiting_created == 0 && _eachRoomObj.is_pending_vpn == 0 && _eachRoomObj.created_lan_status == 1)
                    {
                        return true;
                    }

                    return false;
                }
                else if (_status == 2) //"40%, online, 30%"
                {
                    // Any one of these conditions is enough, including a room that is currently in
                    // listExecutingRooms.
                    if (_eachRoomObj.waiting_created == 1 || _eachRoomObj.waiting_created == 2 || _eachRoomObj.created_lan_status == 0 || _eachRoomObj.is_pending_vpn == 1 || LogInInfor.listExecutingRooms.ContainsKey(_eachRoomObj.hashString))
                    {
                        return true;
                    }

                    return false;
                }
                else if (_status == 3)
                {
                    // Status 3 needs either flag value and excludes rooms that are in
                    // listExecutingRooms.
                    if ((_eachRoomObj.waiting_created == 3 || _eachRoomObj.created_lan_status == 2) && !LogInInfor.listExecutingRooms.ContainsKey(_eachRoomObj.hashString))
                    {
                        return true;
                    }

                    return false;
                }

                // Status values other than 0 to 3 filter nothing.
                return true;
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex181) => " + ex.Message);
                // Unlike the other filters, an exception here keeps the room in the list.
                return true;
            }
        }

        /// <summary>
        /// Writes a cell value on the thread that owns the grid.
        /// </summary>
        private void SetValueCellGrv(DataGridView _grdView, DataGridViewCell _cell, string _value)
        {
            if (_grdView.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    _cell.Value = _value;
                });
            }
            else
            {
                _cell.Value = _value;
            }
        }

        /// <summary>
        /// Builds the display values for one row under the keys feature, staticIp, statusText,
        /// statusValue, protocol and roomName, computed in that order. An exception returns the
        /// keys filled so far instead of throwing. A protocol code with no match in
        /// Constants.vpnProtocols gives an empty protocol text.
        /// </summary>
        private Dictionary<string, string> ChangeDataOnRow(RoomEntity _eachRoom, bool isConnected)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            try
            {
                //ip type
                string exposeOrHidenIp = Libraries.Utils.lg("feature_expose_value");
                if (_eachRoom.hidden_ip_address == 1)
                {
                    exposeOrHidenIp = Libraries.Utils.lg("feature_hidden_value");
                }
                result["feature"] = exposeOrHidenIp;

                //mode
                string dynamicOrStatic = Libraries.Utils.lg("feature_dynamic_value");
                if (_eachRoom.static_ip_address == 1)
                {
                    dynamicOrStatic = Libraries.Utils.lg("feature_static_value");
                }
                result["staticIp"] = dynamicOrStatic;

                //status
                int currentStatus = 1;
                string statusText = Libraries.Utils.GetStatusLAN(LogInInfor.listExecutingRooms, _eachRoom, isConnected, out currentStatus);
                result["statusText"] = statusText;
                result["statusValue"] = currentStatus.ToString();

                //protocol
                string protocolText = string.Empty;
                ComboBoxItem protocolItem = ExtendModels.GetProtocolByCode(Constants.vpnProtocols, _eachRoom.vpnProtocol);
                if (protocolItem != null)
                {
                    protocolText = protocolItem.Display;
                }
                result["protocol"] = protocolText;

                result["roomName"] = _eachRoom.roomName;

                return result;
            }
            catch (Exception)
            {
                return result;
            }
        }

        /// <summary>
        /// Builds one row in the column order set by SettingGridView and appends it, or inserts it
        /// at the top when isFirstRow is true. It does not refresh the grid, so its callers do. A
        /// null room adds nothing.
        /// </summary>
        private void AddRoomToGridNoRefresh(RoomEntity _eachRoom, int _currentCount, bool isConnected, bool isFirstRow, bool _isShowCount = true)
        {
            try
            {
                if (_eachRoom == null)
                {
                    return;
                }

                string exposeOrHidenIp = Libraries.Utils.lg("feature_expose_value");
                if (_eachRoom.hidden_ip_address == 1)
                {
                    exposeOrHidenIp = Libraries.Utils.lg("feature_hidden_value");
                }

                string dynamicOrStatic = Libraries.Utils.lg("feature_dynamic_value");
                if (_eachRoom.static_ip_address == 1)
                {
                    dynamicOrStatic = Libraries.Utils.lg("feature_static_value");
                }

                //status
                int currentStatus = 1;
                string statusText = Libraries.Utils.GetStatusLAN(LogInInfor.listExecutingRooms, _eachRoom, isConnected, out currentStatus);

                // A false _isShowCount leaves the number cell blank; every call in this class
                // passes true.
                string cnt = _currentCount.ToString();
                if (!_isShowCount)
                {
                    cnt = string.Empty;
                }

                string protocolText = string.Empty;
                ComboBoxItem protocolItem = ExtendModels.GetProtocolByCode(Constants.vpnProtocols, _eachRoom.vpnProtocol);
                if (protocolItem != null)
                {
                    protocolText = protocolItem.Display;
                }

                // Column 1 shows the hash followed by the name in parentheses; for example, hash
                // "abc" and name "Office" give "abc (Office)".
                StringBuilder sb = new StringBuilder(_eachRoom.hashString);
                sb.Append(" (");
                sb.Append(_eachRoom.roomName);
                sb.Append(")");

                // Inserting at index 0 shifts the existing row numbers, which AddRoomByObj then
                // rewrites.
                if (isFirstRow)
                {
                    this.grv_rooms.Rows.Insert(0, new string[]
                    {
                        cnt,
                        sb.ToString(),
                        statusText,
                        currentStatus.ToString(),
                        _eachRoom.hashString,
                        _eachRoom.isFavorite.ToString(),
                        protocolText,
                        exposeOrHidenIp,
                        dynamicOrStatic,
                        string.Empty,
                        string.Empty
                    });
                }
                else
                {
                    this.grv_rooms.Rows.Add(new string[]
                    {
                        cnt,
                        sb.ToString(),
                        statusText,
                        currentStatus.ToString(),
                        _eachRoom.hashString,
                        _eachRoom.isFavorite.ToString(),
                        protocolText,
                        exposeOrHidenIp,
                        dynamicOrStatic,
                        string.Empty,
                        string.Empty
                    });
                }
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex129) => " + excE.Message);
            }
        }

        /// <summary>
        /// Closes any open popup, clears the join box of earlier input, and shows it.
        /// </summary>
        private void btn_join_Click(object sender, EventArgs e)
        {
            try
            {
                this.mainForm.CloseAllPopups();
                this.mainForm.boxJoinLan.ClearData();
                this.mainForm.boxJoinLan.ShowHide(true);
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex182) => " + ex.Message);
            }
        }

        /// <summary>
        /// Navigation only; whether creating is allowed is decided when Settings enables or
        /// disables this button.
        /// </summary>
        private void btn_create_Click(object sender, EventArgs e)
        {
            this.mainForm.GotoCreateRoom();
        }

        /// <summary>
        /// Refused with a popup while LogInInfor.isProcessATask is set. Otherwise it shows the wait
        /// cursor, asks mainForm to reload all rooms, and reloads the tray menu list when the tray
        /// form exists.
        /// </summary>
        private void btn_refresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (LogInInfor.isProcessATask)
                {
                    this.mainForm.CreateThreadShowPopup(Libraries.Utils.lg("msg_confirm_user"), Libraries.Utils.lg("msg_alert_processing"), 5);
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                this.mainForm.LoadAllRooms(false, true, true, true);

                //load list on tray
                if (this.mainForm.frmTrayMenu != null)
                {
                    this.mainForm.frmTrayMenu.ReloadDatas(2);
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex183) => " + ex.Message);
            }
        }

        /// <summary>
        /// Stores the chosen protocol value as the filter and rebuilds the list. Changes made while
        /// the box is being filled are ignored, and a null selection throws and is only logged.
        /// </summary>
        private void cbo_protocol_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!isLoading)
                {
                    ComboBoxItem protocolSelect = this.cbo_protocol.SelectedItem;

                    this.currentSearchProtocol = protocolSelect.Value;

                    this.RequiredReloadListRooms();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex184) => " + ex.Message);
            }
        }

        /// <summary>
        /// A value that does not parse as an int leaves status at 0, which shows all rooms.
        /// </summary>
        private void cbo_statuses_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            //load statuses
            try
            {
                if (!isLoading)
                {
                    ComboBoxItem statusSelect = this.cbo_statuses.SelectedItem;

                    int status;
                    int.TryParse(statusSelect.Value, out status);
                    this.currentSearchStatus = status;

                    this.RequiredReloadListRooms();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex185) => " + ex.Message);
            }
        }

        /// <summary>
        /// Highlights the visible cells of the row under the mouse, skipping hidden columns 3 to 5.
        /// It shows the hand cursor over columns 1, 9 and 10, the same columns Grv_rooms_CellClick
        /// acts on.
        /// </summary>
        private void Grv_rooms_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || this.grv_rooms == null)
                {
                    return;
                }

                this.grv_rooms.Rows[e.RowIndex].Cells[0].Style.BackColor = Color.FromArgb(30, 41, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[1].Style.BackColor = Color.FromArgb(30, 41, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[2].Style.BackColor = Color.FromArgb(30, 41, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[6].Style.BackColor = Color.FromArgb(30, 41, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[7].Style.BackColor = Color.FromArgb(30, 41, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[8].Style.BackColor = Color.FromArgb(30, 41, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[9].Style.BackColor = Color.FromArgb(30, 41, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[10].Style.BackColor = Color.FromArgb(30, 41, 74);

                if (e.ColumnIndex == 1 || e.ColumnIndex == 9 || e.ColumnIndex == 10)
                {
                    this.grv_rooms.Cursor = Cursors.Hand;
                }
                else
                {
                    this.grv_rooms.Cursor = Cursors.Default;
                }
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex130) => " + excE.Message);
            }
        }

        /// <summary>
        /// Restores the normal background of the row being left and the default cursor.
        /// </summary>
        private void Grv_rooms_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || this.grv_rooms == null)
                {
                    return;
                }

                this.grv_rooms.Rows[e.RowIndex].Cells[0].Style.BackColor = Color.FromArgb(15, 39, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[1].Style.BackColor = Color.FromArgb(15, 39, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[2].Style.BackColor = Color.FromArgb(15, 39, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[6].Style.BackColor = Color.FromArgb(15, 39, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[7].Style.BackColor = Color.FromArgb(15, 39, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[8].Style.BackColor = Color.FromArgb(15, 39, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[9].Style.BackColor = Color.FromArgb(15, 39, 74);
                this.grv_rooms.Rows[e.RowIndex].Cells[10].Style.BackColor = Color.FromArgb(15, 39, 74);

                this.grv_rooms.Cursor = Cursors.Default;
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex131) => " + excE.Message);
            }
        }

        /// <summary>
        /// Dispatches clicks by column: 10 opens the delete or leave confirmation, 1 opens the room
        /// details, and 9 toggles the favorite flag through the server. Every branch looks the room
        /// up again by the hidden hash in column 4, so a row whose room has left listRooms does
        /// nothing. Any exception, including one after the await, is caught and logged by the outer
        /// try.
        /// </summary>
        private async void Grv_rooms_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.grv_rooms == null)
                    return;

                //invalid
                if (e.RowIndex < 0 || (e.ColumnIndex != 10 && e.ColumnIndex != 9 && e.ColumnIndex != 1))
                {
                    // Header clicks (row index −1) and clicks on other columns only clear the
                    // selection.
                    this.grv_rooms.ClearSelection();
                    return;
                }

                //rooms_delete
                if (e.ColumnIndex == 10 && this.grv_rooms.Rows[e.RowIndex].Cells[4] != null)
                {
                    // Reads the hash, the displayed name and the numeric status of the row before
                    // the selection is cleared.
                    string hashStringOfRoom = this.grv_rooms.Rows[e.RowIndex].Cells[4].Value.ToString();
                    string roomName = this.grv_rooms.Rows[e.RowIndex].Cells[1].Value.ToString();
                    int statusNow;
                    // An unparsable status becomes 0, which matches neither 1 nor 3, so no popup
                    // opens.
                    int.TryParse(this.grv_rooms.Rows[e.RowIndex].Cells[3].Value.ToString(), out statusNow);

                    this.grv_rooms.ClearSelection();

                    //get Room from hashString
                    RoomEntity roomObj = Models.GetRoomByHashString(hashStringOfRoom, LogInInfor.listRooms);
                    if (roomObj != null)
                    {
                        // For status 1 or 3, the room's manager (compared by exact email string)
                        // gets the delete confirmation with the current status, and anyone else
                        // gets the leave confirmation.
                        if (statusNow == 1 || statusNow == 3)
                        {
                            //my Room
                            if (roomObj.managerUserEmail == LogInInfor.userLogin.userEmail)
                            {
                                this.mainForm.boxConfirmDelete.LoadCurrentData(roomObj, statusNow);
                                this.mainForm.boxConfirmDelete.ShowHide(true);
                            }
                            //Other my Room
                            else
                            {
                                this.mainForm.boxConfirmLeave.LoadCurrentData(hashStringOfRoom, roomName);
                                this.mainForm.boxConfirmLeave.ShowHide(true);
                            }
                        }
                    }
                }

                //detail Room
                else if (e.ColumnIndex == 1 && this.grv_rooms.Rows[e.RowIndex].Cells[4] != null)
                {
                    string hashString = this.grv_rooms.Rows[e.RowIndex].Cells[4].Value.ToString();

                    this.grv_rooms.ClearSelection();

                    //get Room from hashString
                    RoomEntity roomObj = Models.GetRoomByHashString(hashString, LogInInfor.listRooms);
                    if (roomObj != null)
                    {
                        // The detail box is loaded before navigating so that the page opens with
                        // this room's data.
                        this.mainForm.boxDetailRoom.LoadCurrentData(roomObj);
                        this.mainForm.GotoDetailRoom();
                    }
                }

                //favorite
                else if (e.ColumnIndex == 9 && this.grv_rooms.Rows[e.RowIndex].Cells[5] != null)
                {
                    // Only one server task runs at a time; a second click while one is running
                    // shows the processing message instead.
                    if (LogInInfor.isProcessATask)
                    {
                        this.mainForm.CreateThreadShowPopup(Libraries.Utils.lg("msg_confirm_user"), Libraries.Utils.lg("msg_alert_processing"), 5);
                        return;
                    }

                    int statusNow;
                    int.TryParse(this.grv_rooms.Rows[e.RowIndex].Cells[3].Value.ToString(), out statusNow);
                    // Only rooms with status 1 can change their favorite flag; these are also the
                    // only rows Grv_rooms_CellPainting draws a star on.
                    if (statusNow != 1)
                    {
                        return;
                    }

                    int favoriteValue;
                    int.TryParse(this.grv_rooms.Rows[e.RowIndex].Cells[5].Value.ToString(), out favoriteValue);
                    // Toggles the flag: 0 becomes 1 and any other value becomes 0. An unparsable
                    // cell counts as 0, so the request asks for 1.
                    favoriteValue = favoriteValue == 0 ? 1 : 0;

                    string hashStringOfRoom = this.grv_rooms.Rows[e.RowIndex].Cells[4].Value.ToString();
                    try
                    {
                        // The task flag is set before the network check and cleared on every
                        // return from this inner try, including the catch below.
                        LogInInfor.isProcessATask = true;

                        if (!this.mainForm.IsInternetAvailable())
                        {
                            this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            this.mainForm.boxConfirmUser.ShowPopup(Libraries.Utils.lg("title_popup_change_favorite"), Libraries.Utils.lg("msg_not_internet_content"), 1, "");
                            LogInInfor.isProcessATask = false;
                            return;
                        }

                        Dictionary<string, string> _data = new Dictionary<string, string>();
                        _data["app_token"] = Constants.tokenLoggedIn;
                        _data["userEmail"] = LogInInfor.userLogin.userEmail;
                        _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                        _data["hashString"] = hashStringOfRoom;
                        _data["isFavorite"] = favoriteValue.ToString();
                        // The await resumes on the UI thread's synchronization context, so the
                        // grid and the popups are used directly afterwards.
                        Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.changeFavoriteRoomLink, _data, Constants.timeoutPostRequest);
                        // A transport error, an empty response and an error reported by the server
                        // each show the change-favorite popup with a different code suffix.
                        if (resultPost.ContainsKey("has_error"))
                        {
                            this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            this.mainForm.boxConfirmUser.ShowPopup(Libraries.Utils.lg("title_popup_change_favorite"), Libraries.Utils.lg("") + " (3704)", 1, "");
                            LogInInfor.isProcessATask = false;
                            return;
                        }

                        if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                        {
                            this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            this.mainForm.boxConfirmUser.ShowPopup(Libraries.Utils.lg("title_popup_change_favorite"), Libraries.Utils.lg("") + " (3705)", 1, "");
                            LogInInfor.isProcessATask = false;
                            return;
                        }

                        string jsonResponseRoom = resultPost["jsonResponseString"];
                        JObject oRoom = JObject.Parse(jsonResponseRoom);

                        //error of server
                        if (oRoom.ContainsKey("error_server"))
                        {
                            // The server error is expected as two parts joined by a dot: the first
                            // part is looked up as a localized message and the second is shown in
                            // parentheses. Any other number of parts falls back to the default
                            // code and number.
                            string[] _arrCodes = oRoom["error_server"].ToString().Split('.');
                            string _code = "0EX00x4";
                            string _error = "3706";
                            if (_arrCodes.Length == 2)
                            {
                                _code = _arrCodes[0];
                                _error = _arrCodes[1];
                            }

                            this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            this.mainForm.boxConfirmUser.ShowPopup(Libraries.Utils.lg("title_popup_change_favorite"), Libraries.Utils.lg(_code) + " (" + _error + ")", 1, "");
                            LogInInfor.isProcessATask = false;
                            return;
                        }

                        // The shared list is updated only after the server accepted the change; it
                        // is replaced with the list returned by Models.UpdateRoomByHashString.
                        Dictionary<string, object> dataUpdate = new Dictionary<string, object>();
                        dataUpdate["isFavorite"] = favoriteValue;
                        LogInInfor.listRooms = Models.UpdateRoomByHashString(hashStringOfRoom, LogInInfor.listRooms, dataUpdate);

                        // The hidden flag cell is updated so that the repaint draws the other star
                        // image before the full reload finishes.
                        this.grv_rooms.Rows[e.RowIndex].Cells[5].Value = favoriteValue.ToString();
                        this.grv_rooms.Refresh();

                        //reload
                        this.mainForm.LoadAllRooms(false, false, true, false);
                        LogInInfor.isProcessATask = false;
                    }
                    catch (Exception)
                    {
                        // Any exception in the request path shows a generic failure popup and
                        // clears the task flag.
                        this.mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        this.mainForm.boxConfirmUser.ShowPopup(Libraries.Utils.lg("title_popup_change_favorite"), Libraries.Utils.lg("") + " (3708)", 1, "");
                        LogInInfor.isProcessATask = false;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex132) => " + ex.Message);
            }
        }

        /// <summary>
        /// Paints the cell's normal background and content, then draws the image centred in the
        /// cell, and marks the event handled so that the grid skips its default painting. For
        /// example, a 66-pixel-wide cell with a 12-pixel image places the image at Left + 27.
        /// </summary>
        private void PaintGrvItem(DataGridView _grv, DataGridViewCellPaintingEventArgs e, Bitmap image)
        {
            try
            {
                if (_grv.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                        int x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
                        int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;
                        e.Graphics.DrawImage(image, new Point(x, y));
                        e.Handled = true;
                    });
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
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex186) => " + ex.Message);
            }
        }

        /// <summary>
        /// Chooses the status text colour: any text containing "%" is dark gray whatever the
        /// status; otherwise 3 is red, 2 and 5 are white, 1 is green and 4 is light blue. Any other
        /// value stays white.
        /// </summary>
        private void SetForceColorCellGrv(DataGridView _grv, DataGridViewCell _cell, int _status, string _statusText)
        {
            Color _forceColor = Color.White;
            if (_statusText.Contains("%"))
            {
                _forceColor = Color.DarkGray;
            }
            else
            {
                //offline
                if (_status == 3)
                {
                    _forceColor = Color.Red;
                }

                //message, network
                else if (_status == 2 || _status == 5)
                {
                    _forceColor = Color.White;
                }

                //active
                else if (_status == 1)
                {
                    _forceColor = Color.Green;
                }

                //connected
                else if (_status == 4)
                {
                    _forceColor = Color.FromArgb(75, 165, 229);
                }
            }

            if (_grv.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    _cell.Style.ForeColor = _forceColor;
                });
            }
            else
            {
                _cell.Style.ForeColor = _forceColor;
            }
        }

        /// <summary>
        /// Draws the icon columns and colours the status column on every paint. It returns at once
        /// while mainForm.IsGettingDataAfterLoggedIn is true, the state in which the grid holds
        /// only the placeholder row.
        /// </summary>
        private void Grv_rooms_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (this.mainForm.IsGettingDataAfterLoggedIn)
                {
                    return;
                }

                if (e.RowIndex < 0 || this.grv_rooms == null)
                    return;


                // The delete or leave icon depends on the live room from listRooms and on the
                // numeric status stored in the row; a row whose room is not found gets default
                // painting, which leaves the cell empty.
                if (e.ColumnIndex == 10 && this.grv_rooms.Rows[e.RowIndex].Cells[4] != null && this.grv_rooms.Rows[e.RowIndex].Cells[3] != null)
                {
                    string hashString = this.grv_rooms.Rows[e.RowIndex].Cells[4].Value.ToString();
                    //status
                    int statusNew;
                    int.TryParse(this.grv_rooms.Rows[e.RowIndex].Cells[3].Value.ToString(), out statusNew);

                    //get Room from hashString
                    RoomEntity roomObj = Models.GetRoomByHashString(hashString, LogInInfor.listRooms);
                    if (roomObj != null)
                    {
                        // The manager sees the delete icon for status 1 or 3.
                        if (((statusNew == 1 || statusNew == 3) && roomObj.managerUserEmail.Equals(LogInInfor.userLogin.userEmail)) == true)
                        {
                            this.PaintGrvItem(this.grv_rooms, e, Resources.delete);
                        }

                        // Other members see the leave icon only for status 1; for any other status
                        // the cell stays empty.
                        if ((statusNew == 1 && !roomObj.managerUserEmail.Equals(LogInInfor.userLogin.userEmail)) == true)
                        {
                            this.PaintGrvItem(this.grv_rooms, e, Resources.leave);
                        }
                    }
                }

                //status statuc
                if (e.ColumnIndex == 2 && this.grv_rooms.Rows[e.RowIndex].Cells[2] != null && this.grv_rooms.Rows[e.RowIndex].Cells[3] != null)
                {
                    //status text
                    string statusText = this.grv_rooms.Rows[e.RowIndex].Cells[2].Value.ToString();

                    //status
                    int statusNew;
                    // The colour is taken again from the stored text and numeric status each time
                    // the cell paints, so status changes written elsewhere show on the next paint.
                    int.TryParse(this.grv_rooms.Rows[e.RowIndex].Cells[3].Value.ToString(), out statusNew);

                    this.SetForceColorCellGrv(this.grv_rooms, this.grv_rooms.Rows[e.RowIndex].Cells[2], statusNew, statusText);
                }

                //favorite
                if (e.ColumnIndex == 9 && this.grv_rooms.Rows[e.RowIndex].Cells[3] != null && this.grv_rooms.Rows[e.RowIndex].Cells[5] != null)
                {
                    //status
                    int statusNew;
                    int.TryParse(this.grv_rooms.Rows[e.RowIndex].Cells[3].Value.ToString(), out statusNew);

                    //favorite
                    int favoriteValue;
                    int.TryParse(this.grv_rooms.Rows[e.RowIndex].Cells[5].Value.ToString(), out favoriteValue);

                    // Stars are drawn only for status 1, with the filled image when the hidden
                    // flag is non-zero.
                    if (statusNew == 1)
                    {
                        if (favoriteValue == 0)
                        {
                            this.PaintGrvItem(this.grv_rooms, e, Resources.favorite_no_12);
                        }
                        else
                        {
                            this.PaintGrvItem(this.grv_rooms, e, Resources.favorite_yes_12);
                        }
                    }
                }
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex133) => " + excE.Message);
            }
        }

        /// <summary>
        /// Having a handler attached stops DataGridView from showing its default error dialog; only
        /// commit-time errors are logged and all others are dropped.
        /// </summary>
        private void Grv_rooms_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex134)");
            }
        }

        /// <summary>
        /// Shows the clear icon only while the search is non-empty and rebuilds the list on every
        /// text change.
        /// </summary>
        private void txb_search__TextChanged(object sender, EventArgs e)
        {
            if (this.GetTextSearch() != string.Empty)
            {
                if (!this.txb_search.UseRightImage)
                {
                    this.txb_search.UseRightImage = true;
                }
            }
            else
            {
                if (this.txb_search.UseRightImage)
                {
                    this.txb_search.UseRightImage = false;
                }
            }

            this.RequiredReloadListRooms();
        }

        /// <summary>
        /// Copies the checkbox state into userSetting at once. Unless isLoading is set, it also
        /// saves the value to the settings file on a background thread and starts or stops
        /// mainForm's room refresh thread to match. With no userSetting it does nothing beyond
        /// setting the wait cursor.
        /// </summary>
        private void ckb_autorefresh__StateChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //check change (auto refresh)
                if (LogInInfor.userSetting == null)
                    return;

                //is checked
                LogInInfor.userSetting.AutoRefreshListLans = (this.ckb_autorefresh.IsChecked ? 1 : 0);

                //is checked or uncheck <=> not is init data of component
                if (isLoading == false)
                {
                    // The file is written off the UI thread; the thread reads AutoRefreshListLans
                    // when it runs, so it saves the value current at that moment.
                    Thread t = new Thread(delegate ()
                    {
                        string fullPathUserSettingFile = Libraries.Utils.currentRealPath + System.IO.Path.DirectorySeparatorChar + Constants.userSettingsFile;
                        UserSettingsIni userSettingsIni = new UserSettingsIni(fullPathUserSettingFile, Constants.passwordCrypto);
                        userSettingsIni.UpdateIniBySectionKey("GENERAL", "AUTO_REFRESH_LISTLANS", LogInInfor.userSetting.AutoRefreshListLans.ToString());
                    });
                    // As a background thread it does not keep the process alive at exit.
                    t.IsBackground = true;
                    t.Start();

                    // The refresh thread follows the in-memory value, not the save, so it changes
                    // even if the file write fails.
                    if (LogInInfor.userSetting.AutoRefreshListLans == 1)
                    {
                        this.mainForm.StartThreadRefreshRooms();
                    }
                    else
                    {
                        this.mainForm.ReleaseThreadRefreshRooms();
                    }
                }
            }
            catch (Exception excE)
            {
                Utils.writeLog(BoxRoomSetting.logger, 0, "(0ex187) => " + excE.Message);
            }
        }

        private void txb_search_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// The clear icon empties the search box and hides itself.
        /// </summary>
        private void txb_search__ClickRightImage(object sender, EventArgs e)
        {
            this.txb_search.Texts = "";
            this.txb_search.UseRightImage = false;
        }

        #region Component Designer Built
        /// <summary>
        /// Disposes the components container when it exists; the child controls are released by the
        /// base UserControl disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the two top panels and their controls at 96-dpi sizes and wires their events.
        /// The grid is not created here; InitializeGridView adds it, and
        /// ResizeScaleCustomComponents later replaces many of these sizes and positions with scaled
        /// ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.pn_action = new System.Windows.Forms.Panel();
            this.lbl_title_global = new System.Windows.Forms.Label();
            this.btn_join = new QuavoVia.Components.CustomButton();
            this.btn_refresh = new QuavoVia.Components.CustomButton();
            this.btn_create = new QuavoVia.Components.CustomButton();
            this.pn_search = new System.Windows.Forms.Panel();
            this.lbl_autorefresh = new System.Windows.Forms.Label();
            this.ckb_autorefresh = new QuavoVia.Components.CustomCheckBox();
            this.cbo_protocol = new QuavoVia.Components.CustomComboBox();
            this.cbo_statuses = new QuavoVia.Components.CustomComboBox();
            this.txb_search = new QuavoVia.Components.CustomTextBox();
            this.pn_action.SuspendLayout();
            this.pn_search.SuspendLayout();
            this.SuspendLayout();

            this.pn_action.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_action.Controls.Add(this.lbl_title_global);
            this.pn_action.Controls.Add(this.btn_join);
            this.pn_action.Controls.Add(this.btn_refresh);
            this.pn_action.Controls.Add(this.btn_create);
            this.pn_action.Location = new System.Drawing.Point(12, 5);
            this.pn_action.Name = "pn_action";
            this.pn_action.Size = new System.Drawing.Size(640, 50);
            this.pn_action.TabIndex = 46;

            this.lbl_title_global.Font = new System.Drawing.Font("Segoe UI", 17.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_global.ForeColor = System.Drawing.Color.White;
            this.lbl_title_global.Location = new System.Drawing.Point(0, 12);
            this.lbl_title_global.Name = "lbl_title_global";
            this.lbl_title_global.Size = new System.Drawing.Size(277, 28);
            this.lbl_title_global.TabIndex = 17;
            this.lbl_title_global.Text = "List of LANs";

            this.btn_join.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_join.BackColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_join.BackgroundColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_join.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_join.BorderRadius = 5;
            this.btn_join.BorderSize = 0;
            this.btn_join.FlatAppearance.BorderSize = 0;
            this.btn_join.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_join.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_join.ForeColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_join.Location = new System.Drawing.Point(571, 6);
            this.btn_join.Name = "btn_join";
            this.btn_join.Size = new System.Drawing.Size(64, 34);
            this.btn_join.TabIndex = 18;
            this.btn_join.Text = "Join";
            this.btn_join.TextColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_join.UseVisualStyleBackColor = false;
            this.btn_join.Click += new System.EventHandler(this.btn_join_Click);

            this.btn_refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_refresh.BackColor = System.Drawing.Color.FromArgb(84, 184, 255);
            this.btn_refresh.BackgroundColor = System.Drawing.Color.FromArgb(84, 184, 255);
            this.btn_refresh.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_refresh.BorderRadius = 5;
            this.btn_refresh.BorderSize = 0;
            this.btn_refresh.FlatAppearance.BorderSize = 0;
            this.btn_refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_refresh.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_refresh.ForeColor = System.Drawing.Color.White;
            this.btn_refresh.Location = new System.Drawing.Point(491, 6);
            this.btn_refresh.Name = "btn_refresh";
            this.btn_refresh.Size = new System.Drawing.Size(74, 34);
            this.btn_refresh.TabIndex = 19;
            this.btn_refresh.Text = "Refresh";
            this.btn_refresh.TextColor = System.Drawing.Color.White;
            this.btn_refresh.UseVisualStyleBackColor = false;
            this.btn_refresh.Click += new System.EventHandler(this.btn_refresh_Click);

            this.btn_create.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_create.BackColor = System.Drawing.Color.FromArgb(30, 42, 75);
            this.btn_create.BackgroundColor = System.Drawing.Color.FromArgb(30, 42, 75);
            this.btn_create.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_create.BorderRadius = 5;
            this.btn_create.BorderSize = 0;
            this.btn_create.FlatAppearance.BorderSize = 0;
            this.btn_create.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_create.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_create.ForeColor = System.Drawing.Color.White;
            this.btn_create.Location = new System.Drawing.Point(411, 6);
            this.btn_create.Name = "btn_create";
            this.btn_create.Size = new System.Drawing.Size(74, 34);
            this.btn_create.TabIndex = 19;
            this.btn_create.Text = "Create New";
            this.btn_create.TextColor = System.Drawing.Color.White;
            this.btn_create.UseVisualStyleBackColor = false;
            this.btn_create.Click += new System.EventHandler(this.btn_create_Click);

            this.pn_search.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_search.Controls.Add(this.lbl_autorefresh);
            this.pn_search.Controls.Add(this.ckb_autorefresh);
            this.pn_search.Controls.Add(this.cbo_protocol);
            this.pn_search.Controls.Add(this.cbo_statuses);
            this.pn_search.Controls.Add(this.txb_search);
            this.pn_search.Location = new System.Drawing.Point(12, 57);
            this.pn_search.Name = "pn_search";
            this.pn_search.Size = new System.Drawing.Size(640, 32);
            this.pn_search.TabIndex = 47;

            this.lbl_autorefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_autorefresh.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_autorefresh.ForeColor = System.Drawing.Color.White;
            this.lbl_autorefresh.Location = new System.Drawing.Point(513, 5);
            this.lbl_autorefresh.Name = "lbl_autorefresh";
            this.lbl_autorefresh.Size = new System.Drawing.Size(103, 17);
            this.lbl_autorefresh.TabIndex = 48;
            this.lbl_autorefresh.Text = "Auto refresh";
            this.lbl_autorefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.ckb_autorefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ckb_autorefresh.BgBoxColor = System.Drawing.Color.FromArgb(14, 21, 51);
            this.ckb_autorefresh.BgBoxColorChecked = System.Drawing.Color.FromArgb(238, 155, 0);
            this.ckb_autorefresh.BorderColor = System.Drawing.Color.FromArgb(160, 163, 176);
            this.ckb_autorefresh.BorderFocusColor = System.Drawing.Color.HotPink;
            this.ckb_autorefresh.BorderRadius = 0;
            this.ckb_autorefresh.BorderSize = 2;
            this.ckb_autorefresh.CheckedColor = System.Drawing.Color.Green;
            this.ckb_autorefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_autorefresh.ForceColdor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.ckb_autorefresh.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.ckb_autorefresh.IsChecked = false;
            this.ckb_autorefresh.Location = new System.Drawing.Point(619, 4);
            this.ckb_autorefresh.MySize = new System.Drawing.Size(104, 19);
            this.ckb_autorefresh.Name = "ckb_autorefresh";
            this.ckb_autorefresh.Size = new System.Drawing.Size(19, 19);
            this.ckb_autorefresh.TabIndex = 23;
            this.ckb_autorefresh.TextFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckb_autorefresh.TextLabel = "";
            this.ckb_autorefresh._StateChanged += new System.EventHandler(this.ckb_autorefresh__StateChanged);

            this.cbo_protocol.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.cbo_protocol.BorderColor = System.Drawing.Color.MediumSlateBlue;
            this.cbo_protocol.BorderRadius = 0;
            this.cbo_protocol.BorderSize = 0;
            this.cbo_protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_protocol.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbo_protocol.ForeColor = System.Drawing.Color.DimGray;
            this.cbo_protocol.IconColor = System.Drawing.Color.White;
            this.cbo_protocol.IsEnable = true;
            this.cbo_protocol.ListBackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.cbo_protocol.ListTextColor = System.Drawing.Color.White;
            this.cbo_protocol.Location = new System.Drawing.Point(343, 0);
            this.cbo_protocol.MinimumSize = new System.Drawing.Size(95, 20);
            this.cbo_protocol.MyFont = new System.Drawing.Font("Segoe UI", 10F);
            this.cbo_protocol.Name = "cbo_protocol";
            this.cbo_protocol.SelectedTextColor = System.Drawing.Color.White;
            this.cbo_protocol.Size = new System.Drawing.Size(124, 27);
            this.cbo_protocol.TabIndex = 21;
            this.cbo_protocol.Texts = "";
            this.cbo_protocol.OnSelectedIndexChanged += new System.EventHandler(this.cbo_protocol_OnSelectedIndexChanged);

            this.cbo_statuses.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.cbo_statuses.BorderColor = System.Drawing.Color.MediumSlateBlue;
            this.cbo_statuses.BorderRadius = 0;
            this.cbo_statuses.BorderSize = 0;
            this.cbo_statuses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_statuses.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbo_statuses.ForeColor = System.Drawing.Color.DimGray;
            this.cbo_statuses.IconColor = System.Drawing.Color.White;
            this.cbo_statuses.IsEnable = true;
            this.cbo_statuses.ListBackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.cbo_statuses.ListTextColor = System.Drawing.Color.White;
            this.cbo_statuses.Location = new System.Drawing.Point(210, 0);
            this.cbo_statuses.MinimumSize = new System.Drawing.Size(95, 20);
            this.cbo_statuses.MyFont = new System.Drawing.Font("Segoe UI", 10F);
            this.cbo_statuses.Name = "cbo_statuses";
            this.cbo_statuses.SelectedTextColor = System.Drawing.Color.White;
            this.cbo_statuses.Size = new System.Drawing.Size(127, 27);
            this.cbo_statuses.TabIndex = 21;
            this.cbo_statuses.Texts = "";
            this.cbo_statuses.OnSelectedIndexChanged += new System.EventHandler(this.cbo_statuses_OnSelectedIndexChanged);

            this.txb_search.AppendRightImage = null;
            this.txb_search.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_search.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.txb_search.BorderColor = System.Drawing.Color.FromArgb(150, 156, 170);
            this.txb_search.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_search.BorderRadius = 0;
            this.txb_search.BorderSize = 1;
            this.txb_search.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_search.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.txb_search.IsPasswordChar = false;
            this.txb_search.IsReadOnly = false;
            this.txb_search.LeftImage = global::QuavoVia.Properties.Resources.search_icon;
            this.txb_search.LeftImageCursor = System.Windows.Forms.Cursors.Hand;
            this.txb_search.Location = new System.Drawing.Point(0, 0);
            this.txb_search.Margin = new System.Windows.Forms.Padding(4);
            this.txb_search.Multiline = false;
            this.txb_search.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_search.Name = "txb_search";
            this.txb_search.Padding = new System.Windows.Forms.Padding(7);
            this.txb_search.RightImage = global::QuavoVia.Properties.Resources.icon_clear;
            this.txb_search.RightImageCursor = System.Windows.Forms.Cursors.Hand;
            this.txb_search.Size = new System.Drawing.Size(203, 28);
            this.txb_search.SizeRightImage = new System.Drawing.Size(12, 12);
            this.txb_search.SpaceRightImage = null;
            this.txb_search.TabIndex = 20;
            this.txb_search.Texts = "";
            this.txb_search.UnderlinedStyle = true;
            this.txb_search.UseAppendRightImage = false;
            this.txb_search.UseLeftImage = true;
            this.txb_search.UseRightImage = false;
            this.txb_search.UseSpaceRightImage = false;
            this.txb_search.WithLefImage = 5;
            this.txb_search._TextChanged += new System.EventHandler(this.txb_search__TextChanged);
            this.txb_search._ClickRightImage += new System.EventHandler(this.txb_search__ClickRightImage);
            this.txb_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_search_KeyDown);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(1, 14, 51);
            this.Controls.Add(this.pn_search);
            this.Controls.Add(this.pn_action);
            this.Name = "BoxRoomSetting";
            this.Size = new System.Drawing.Size(655, 473);
            this.pn_action.ResumeLayout(false);
            this.pn_search.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
