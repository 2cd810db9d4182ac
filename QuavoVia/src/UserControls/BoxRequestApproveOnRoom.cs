/*
 * Shows pending join and connect requests from the shared LogInInfor.listRequests in an
 * eight-column grid, filtered by the search box text and by the request type chosen in the combo
 * box. The constructor runs a fixed order: it builds the panels, rescales them with mainForm's
 * scale factor, creates the grid, defines its columns, then sets the texts and fills both the
 * combo box and the grid. RequiredReload rebuilds every row from the list whenever the search
 * text, the type filter or the texts change. Each row keeps the request ID in hidden column 0 and
 * a running number in column 1. Columns 6 and 7 are painted as accept and reject icons, and
 * clicking one opens mainForm.boxConfirmRequest in mode 1 or 2. The fields currentSearchType,
 * countRequest and isLoading are shared across these handlers.
 */
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Extended;
using QuavoVia.Properties;
using NLog;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using static QuavoVia.Libraries.Utils;

namespace QuavoVia.UserControls
{
    public class BoxRequestApproveOnRoom : UserControl
    {
        /// <summary>
        /// Supplies the current scale factor and the sibling boxes this control drives:
        /// boxConnection, boxConfirmRequest and boxRequestApproveOnRoom.
        /// </summary>
        private readonly MainForm mainForm;
        private DataGridView grv_requests;
        private Panel pn_action;
        /// <summary>
        /// Running count of the rows that passed the filter during the last rebuild; each value
        /// becomes the number shown in column 1 of the row just added.
        /// </summary>
        private int countRequest = 0;
        private static readonly Logger logger = LogManager.GetLogger("PN-Request-list");
        private Panel pn_search;
        private CustomButton btn_refresh;
        private CustomTextBox txb_search;
        private Label lbl_title_global;
        private CustomComboBox cbo_types;
        /// <summary>
        /// True while the combo box is being refilled, so cbo_types_OnSelectedIndexChanged ignores
        /// selection changes raised by FetchData rather than by the user.
        /// </summary>
        private bool isLoading = false;
        /// <summary>
        /// Type filter; 0 shows every type, and any other value keeps only requests whose type
        /// equals it. It is also passed to FetchData as the selected value, so a refill keeps the
        /// current choice.
        /// </summary>
        private int currentSearchType = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// mainForm must be assigned before ResizeScaleCustomComponents and InitializeGridView,
        /// since both read its scale. SettingGridView must run before LoadLangText, because
        /// LoadLangText indexes Columns[2] to Columns[5], which exist only after ColumnCount is set
        /// to 8.
        /// </summary>
        public BoxRequestApproveOnRoom(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            ResizeScaleCustomComponents();
            InitializeGridView();
            SettingGridView();
            LoadLangText();
        }
        /// <summary>
        /// Multiplies the layout values from InitializeComponent by the scale factor. Example at
        /// scale 1.25: the control becomes 818 x 591, because (int)818.75 = 818 and (int)591.25 =
        /// 591. The refresh button x becomes (int)703.75 - 15 = 688.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            txb_search.SizeRightImage = new Size((int)(12f * mainForm.GetCurrentScale()), (int)(12f * mainForm.GetCurrentScale()));
            txb_search.WithLefImage = (int)(12f * mainForm.GetCurrentScale());
            txb_search.MyFont = new Font("Segoe UI", 10f * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            cbo_types.MyFont = new Font("Segoe UI", 10f * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            // The 15-pixel left shift of the refresh button applies only when the scale is exactly
            // 1.25; every other scale uses no shift.
            int xpadding = 0;
            if (mainForm.GetCurrentScale() == 1.25f)
            {
                xpadding = 15;
            }
            Size = new Size((int)(655f * mainForm.GetCurrentScale()), (int)(473f * mainForm.GetCurrentScale()));
            btn_refresh.Location = new Point((int)(563f * mainForm.GetCurrentScale())- xpadding, (int)(6 * mainForm.GetCurrentScale()));
            btn_refresh.Size = new Size((int)(74f * mainForm.GetCurrentScale()), (int)(34 * mainForm.GetCurrentScale()));

            cbo_types.Size = new Size((int)(140f * mainForm.GetCurrentScale()), (int)(28f * mainForm.GetCurrentScale()));
            // The y position stays 0 at every scale because the combo box sits at the top edge of
            // pn_search.
            cbo_types.Location = new Point((int)(403f * mainForm.GetCurrentScale()), 0);
            txb_search.Size = new Size((int)(396f * mainForm.GetCurrentScale()), (int)(28f * mainForm.GetCurrentScale()));
        }
        /// <summary>
        /// Builds the grid in code rather than in InitializeComponent, so its location and size can
        /// use the scale factor. The three styles are for column headers, body cells and row
        /// headers, and the row headers are hidden.
        /// </summary>
        private void InitializeGridView()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            grv_requests = new DataGridView();
            grv_requests.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grv_requests.AllowUserToAddRows = false;
            grv_requests.AllowUserToDeleteRows = false;
            grv_requests.BackgroundColor = Color.FromArgb(15, 39, 74);
            grv_requests.BorderStyle = BorderStyle.None;
            grv_requests.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grv_requests.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(15, 34, 68);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(204, 208, 216);
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            grv_requests.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            grv_requests.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.White;
            // The selection background equals the normal background, so a selected row does not
            // look highlighted; the handlers also call ClearSelection.
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            grv_requests.DefaultCellStyle = dataGridViewCellStyle2;
            grv_requests.EnableHeadersVisualStyles = false;
            grv_requests.GridColor = Color.FromArgb(15, 34, 68);
            grv_requests.Location = new Point((int)(12f * mainForm.GetCurrentScale()), (int)(92f * mainForm.GetCurrentScale()));
            grv_requests.Name = "grv_requests";
            // The grid is read-only and users cannot add or delete rows, so rows come only from
            // AddRequestToGridNoRefresh and are removed only by RequiredReload or RemoveRowByID.
            grv_requests.ReadOnly = true;
            grv_requests.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(204, 208, 216);
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            grv_requests.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            grv_requests.RowHeadersVisible = false;
            grv_requests.ScrollBars = ScrollBars.Both;
            grv_requests.Size = new Size((int)(635f * mainForm.GetCurrentScale()), (int)(381f * mainForm.GetCurrentScale()));
            grv_requests.TabIndex = 48;
            // These handlers give the grid its hover colours, its icon painting in columns 6 and
            // 7, and its click actions on those two columns.
            grv_requests.CellClick += new DataGridViewCellEventHandler(Grv_requests_CellClick);
            grv_requests.CellMouseEnter += new DataGridViewCellEventHandler(Grv_requests_CellMouseEnter);
            grv_requests.CellMouseLeave += new DataGridViewCellEventHandler(Grv_requests_CellMouseLeave);
            grv_requests.CellPainting += new DataGridViewCellPaintingEventHandler(Grv_requests_CellPainting);
            grv_requests.DataError += new DataGridViewDataErrorEventHandler(Grv_requests_DataError);

            // Layout is suspended and the grid wrapped in BeginInit and EndInit while it is added,
            // so its settings are applied as one batch.
            SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grv_requests)).BeginInit();
            Controls.Add(grv_requests);
            ((System.ComponentModel.ISupportInitialize)(grv_requests)).EndInit();
            ResumeLayout(false);
        }
        /// <summary>
        /// Defines the eight columns. Column 1 gets Width/31, columns 4 and 5 get 80, and columns 6
        /// and 7 get 40. Column 2 takes half of the remaining width and column 3 takes the rest, so
        /// the widths add up to the grid width. Example with width 635: column 1 is 20, the fixed
        /// columns total 260, column 2 is (635 - 260) / 2 = 187, and column 3 is 635 - 447 = 188.
        /// </summary>
        public void SettingGridView()
        {
            try
            {
                grv_requests.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                grv_requests.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.False;
                grv_requests.RowHeadersVisible = false;
                grv_requests.ColumnHeadersVisible = true;
                // Column meanings: 0 is the ID, 1 the row number, 2 the email with the user name,
                // 3 the hash with the room name, 4 the type, 5 the device, 6 accept and 7 reject.
                // AddRequestToGridNoRefresh must supply its values in this order.
                grv_requests.ColumnCount = 8;

                // Column 0 is hidden, but RemoveRowByID and Grv_requests_CellClick read the
                // request ID back from it.
                grv_requests.Columns[0].Name = string.Empty;
                grv_requests.Columns[0].Visible = false;

                grv_requests.Columns[1].Name = string.Empty;
                grv_requests.Columns[1].Width = grv_requests.Width / 31;
                grv_requests.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

                grv_requests.Columns[2].Name = $"Email ({lg("title_name")})";

                grv_requests.Columns[3].Name = $"ID ({lg("title_name")})";

                grv_requests.Columns[4].Name = lg("title_type_request");
                // The fixed widths of 80 and 40 are not multiplied by the scale, unlike the grid
                // size.
                grv_requests.Columns[4].Width = 80;

                grv_requests.Columns[5].Name = lg("title_device_name");
                grv_requests.Columns[5].Width = 80;

                grv_requests.Columns[6].Name = string.Empty;
                grv_requests.Columns[6].Width = 40;
                grv_requests.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;

                grv_requests.Columns[7].Name = string.Empty;
                grv_requests.Columns[7].Width = 40;
                grv_requests.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;

                grv_requests.Columns[2].Width = (grv_requests.Width - (grv_requests.Columns[1].Width + grv_requests.Columns[4].Width + grv_requests.Columns[5].Width + grv_requests.Columns[6].Width + grv_requests.Columns[7].Width)) / 2;
                grv_requests.Columns[3].Width = grv_requests.Width - (grv_requests.Columns[1].Width + grv_requests.Columns[2].Width + grv_requests.Columns[4].Width + grv_requests.Columns[5].Width + grv_requests.Columns[6].Width + grv_requests.Columns[7].Width);
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed, so the grid may be left with only some
                // columns configured.
                writeLog(logger, 0, "(0ex268) => " + ex.Message);
            }
        }

        /// <summary>
        /// Refills the combo box from Constants.TypesRequest with the current filter preselected.
        /// isLoading is raised around the call so the resulting selection event does not rebuild
        /// the grid.
        /// </summary>
        private void LoadTypesOfRequest()
        {
            try
            {
                isLoading = true;
                cbo_types.FetchData(Constants.TypesRequest, currentSearchType.ToString());
                isLoading = false;
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex178) => " + ex.Message);
            }
        }
        /// <summary>
        /// Reapplies the column header names and the control texts, then refills the combo box and
        /// rebuilds the rows. The rebuild is needed because column 4 holds type names fetched
        /// through lg when each row is created.
        /// </summary>
        public void LoadLangText()
        {
            grv_requests.Columns[3].Name = $"ID ({lg("title_name")})";
            grv_requests.Columns[2].Name = $"Email ({lg("title_name")}) ";
            grv_requests.Columns[4].Name = lg("title_type_request");
            grv_requests.Columns[5].Name = lg("title_device_name");

            SettingBtnText(btn_refresh, lg("btn_title_refresh"));
            SettingLblText(lbl_title_global, lg("title_list_request"));
            txb_search.SetPlaceHolder(lg("p_holder_search_request"), "p_holder_search_request");

            LoadTypesOfRequest();
            RequiredReload();
        }

        /// <summary>
        /// When called from another thread, it marshals the assignment to the UI thread with
        /// this.Invoke, which blocks until the text is set. Otherwise it sets the text directly.
        /// </summary>
        private void SettingBtnText(Button _btn, string _text)
        {
            if (_btn.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    _btn.Text = _text;
                }));
            }
            else
            {
                _btn.Text = _text;
            }
        }
        /// <summary>
        /// Same thread marshalling as SettingBtnText, applied to a label.
        /// </summary>
        private void SettingLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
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
        /// Resets only the counter, the type filter and the loading flag. The rows and the combo
        /// box stay as they are until the next RequiredReload or LoadLangText.
        /// </summary>
        public void ResetOnLogout()
        {
            countRequest = 0;
            currentSearchType = 0;
            isLoading = false;
        }

        /// <summary>
        /// BringToFront is called before Show so the control appears above the other boxes sharing
        /// the form. Both branches do the same thing, one of them marshalled through Invoke.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    if (_visible)
                    {
                        BringToFront();
                        Show();
                    }
                    else
                    {
                        Hide();
                    }
                }));
            }
            else
            {
                if (_visible)
                {
                    BringToFront();
                    Show();
                }
                else
                {
                    Hide();
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch. Rows are cleared before the list is checked, so a null
        /// or empty list leaves an empty grid. Numbers run only over matching requests. Example: in
        /// the list A, B, C, if only A and C match, they are shown as rows 1 and 2.
        /// </summary>
        public void RequiredReload()
        {
            try
            {
                if (grv_requests == null) return;
                string txtSearch = GetTextSearch();
                grv_requests.Rows.Clear();
                if (LogInInfor.listRequests != null && LogInInfor.listRequests.Count > 0)
                {
                    countRequest = 0;
                    foreach (var request in LogInInfor.listRequests)
                    {
                        if (ValidFilterRoom(request, txtSearch, currentSearchType))
                        {
                            countRequest++;
                            // Passing false appends each row, keeping list order; passing true
                            // shows the row number.
                            AddRequestToGridNoRefresh(request, countRequest, false, true);
                        }
                    }
                }
                // Leaves no row selected after the rebuild.
                grv_requests.ClearSelection();
            }
            catch (Exception ex) { writeLog(logger, 0, "(0ex269) => " + ex.Message); }
        }
        /// <summary>
        /// Finds rows whose hidden column 0 text equals _ID, removes them and renumbers column 1.
        /// Any exception is logged and the grid is kept as it is.
        /// </summary>
        public void RemoveRowByID(string _ID)
        {
            try
            {
                if (grv_requests != null && grv_requests.Rows.Count > 0)
                {
                    foreach (DataGridViewRow item in grv_requests.Rows)
                    {
                        // Value.ToString() throws on a row whose ID cell is null; the catch below
                        // logs it.
                        if (item.Cells[0].Value.ToString().Equals(_ID))
                        {
                            grv_requests.Rows.Remove(item);
                            SortByOrderGridViewRooms();
                        }
                    }
                    grv_requests.Refresh();
                }
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex266) => " + ex.Message);
            }
        }
        /// <summary>
        /// Renumbers column 1 from 1 to n in the current row order; no rows are reordered.
        /// </summary>
        private void SortByOrderGridViewRooms()
        {
            try
            {
                int orderCount = 0;
                foreach (DataGridViewRow item in grv_requests.Rows)
                {
                    orderCount++;
                    item.Cells[1].Value = orderCount.ToString();
                }
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex267) => " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the search text trimmed and lower-cased, with the placeholder text removed, so a
        /// box showing only its placeholder counts as an empty search. Because Replace removes
        /// every occurrence, the placeholder phrase inside typed text is also dropped.
        /// </summary>
        private string GetTextSearch()
        {
            string txB = txb_search.Texts.Trim().ToLower();
            txB = txB.Replace($"{lg("p_holder_search_request").Trim().ToLower()}", "");
            if (txB == "")
            {
                txB = string.Empty;
            }
            return txB;
        }
        /// <summary>
        /// A request passes when the search is empty or appears in its lower-cased roomName,
        /// hashString, userName or userEmail, and when _type is 0 or equals its type. Example:
        /// search "lab" with _type 2 rejects a request with roomName "Lab-1" and type 1, since only
        /// the type test fails. A null field throws, and the catch returns false, so that request
        /// is hidden.
        /// </summary>
        private bool ValidFilterRoom(RequestJoinEntity _eachRequestObj, string txtSearch, int _type)
        {
            try
            {
                if (!(txtSearch == string.Empty || (txtSearch != string.Empty && (_eachRequestObj.roomName.ToLower().Contains(txtSearch)
                    || _eachRequestObj.hashString.ToLower().Contains(txtSearch)
                    || _eachRequestObj.userName.ToLower().Contains(txtSearch)
                    || _eachRequestObj.userEmail.ToLower().Contains(txtSearch)))))
                {
                    return false;
                }

                if (_type != 0 && _eachRequestObj.type != _type)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex264) => " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Builds one row. Column 2 reads "email (name)" and column 3 reads "hash (room)".
        /// isFirstRow inserts at the top instead of appending, and _isShowCount false leaves the
        /// number cell blank. A null request adds nothing.
        /// </summary>
        private void AddRequestToGridNoRefresh(RequestJoinEntity _eachRequest, int _currentCount, bool isFirstRow, bool _isShowCount = true)
        {
            try
            {
                if (_eachRequest == null)
                {
                    return;
                }

                string order = _currentCount.ToString();
                if (!_isShowCount)
                {
                    order = string.Empty;
                }

                StringBuilder wrkGrp = new StringBuilder(_eachRequest.hashString);
                wrkGrp.Append(" (");
                wrkGrp.Append(_eachRequest.roomName);
                wrkGrp.Append(")");

                StringBuilder hostName = new StringBuilder(_eachRequest.userEmail);
                hostName.Append(" (");
                hostName.Append(_eachRequest.userName);
                hostName.Append(")");

                // Type 1 and type 2 get their own texts; any other type leaves the type cell
                // empty.
                string typeName = string.Empty;
                if (_eachRequest.type == 1)
                {
                    typeName = lg("type_request_join");
                }
                else if (_eachRequest.type == 2)
                {
                    typeName = lg("type_request_connect");
                }

                string bonusDevice = string.Empty;
                // A device is shown only for type 2. deviceName is used unless it is null or
                // empty; otherwise computerName is used.
                if (_eachRequest.type == 2)
                {
                    bonusDevice = _eachRequest.deviceName != null && _eachRequest.deviceName != "" ? _eachRequest.deviceName : _eachRequest.computerName;
                }
                if (isFirstRow)
                {
                    // Columns 6 and 7 get empty strings because Grv_requests_CellPainting draws
                    // their icons.
                    grv_requests.Rows.Insert(0, _eachRequest.ID, order, hostName.ToString(), wrkGrp.ToString(), typeName, bonusDevice, string.Empty, string.Empty);
                }
                else
                {
                    grv_requests.Rows.Add(_eachRequest.ID, order, hostName.ToString(), wrkGrp.ToString(), typeName, bonusDevice, string.Empty, string.Empty);
                }
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex265) => " + ex.Message);
            }
        }

        /// <summary>
        /// Refuses with the same popup while any resume, reconnect, restore or return flag is set,
        /// or when the user is not authenticated, there is no internet, or boxConnection is busy.
        /// ConfigureAwait(true) resumes on the captured UI context, which the control updates after
        /// the await require.
        /// </summary>
        private async void btn_refresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (LogInInfor.statusResuming || LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusReturning)
                {
                    mainForm.CreateThreadShowPopup(lg("msg_confirm_user"), lg("msg_alert_processing"), 1);
                    return;
                }
                if (UserSuccessfullyAuthenticated && mainForm.IsInternetAvailable() && !mainForm.boxConnection.IsBusy)
                {
                    bool _result = await GetRequests().ConfigureAwait(true);
                    if (_result)
                    {
                        // Hiển thị số lượng yêu cầu chưa xử lý
                        mainForm.ShowHideNewRequest();
                        // The grid held by mainForm.boxRequestApproveOnRoom is reloaded only while
                        // that box is visible.
                        if (mainForm.boxRequestApproveOnRoom.Visible)
                        {
                            mainForm.boxRequestApproveOnRoom.RequiredReload();
                        }
                    }
                    return;
                }
                mainForm.CreateThreadShowPopup(lg("msg_confirm_user"), lg("msg_alert_processing"), 1);
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex279) => " + ex.Message);
            }
        }

        /// <summary>
        /// Highlights every visible cell of the hovered row; column 0 is hidden. It shows a hand
        /// cursor only over the clickable columns 6 and 7. Grv_requests_CellMouseLeave restores the
        /// colour (15, 39, 74), which must match DefaultCellStyle.BackColor.
        /// </summary>
        private void Grv_requests_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is the column header row, which keeps its header style.
                if (e.RowIndex < 0 || grv_requests == null)
                {
                    return;
                }

                grv_requests.Rows[e.RowIndex].Cells[1].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_requests.Rows[e.RowIndex].Cells[2].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_requests.Rows[e.RowIndex].Cells[3].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_requests.Rows[e.RowIndex].Cells[4].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_requests.Rows[e.RowIndex].Cells[5].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_requests.Rows[e.RowIndex].Cells[6].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_requests.Rows[e.RowIndex].Cells[7].Style.BackColor = Color.FromArgb(30, 41, 74);

                if (e.ColumnIndex == 6 || e.ColumnIndex == 7)
                {
                    grv_requests.Cursor = Cursors.Hand;
                }
                else
                {
                    grv_requests.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex270) => " + ex.Message);
            }
        }

        /// <summary>
        /// Restores the body background on every visible cell of the row the mouse leaves, and
        /// resets the cursor.
        /// </summary>
        private void Grv_requests_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grv_requests == null)
                {
                    return;
                }

                grv_requests.Rows[e.RowIndex].Cells[1].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_requests.Rows[e.RowIndex].Cells[2].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_requests.Rows[e.RowIndex].Cells[3].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_requests.Rows[e.RowIndex].Cells[4].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_requests.Rows[e.RowIndex].Cells[5].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_requests.Rows[e.RowIndex].Cells[6].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_requests.Rows[e.RowIndex].Cells[7].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_requests.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex271) => " + ex.Message);
            }
        }

        /// <summary>
        /// Column 6 opens boxConfirmRequest in mode 1 and column 7 opens it in mode 2. The request
        /// is looked up by its ID in LogInInfor.listRequests rather than read from the row text, so
        /// an ID no longer in the list opens nothing.
        /// </summary>
        private void Grv_requests_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (grv_requests == null) return;
                // && binds tighter than ||, so this reads RowIndex < 0 || (column is neither 6 nor
                // 7). Header clicks and clicks on other columns only clear the selection.
                if (e.RowIndex < 0 || e.ColumnIndex != 6 && e.ColumnIndex != 7)
                {
                    grv_requests.ClearSelection();
                    return;
                }

                if (e.ColumnIndex == 6 && grv_requests.Rows[e.RowIndex].Cells[0] != null)
                {
                    string _ID = grv_requests.Rows[e.RowIndex].Cells[0].Value.ToString();
                    grv_requests.ClearSelection();
                    RequestJoinEntity getRequestInfor = Models.GetRequestByID(_ID, LogInInfor.listRequests);
                    if (getRequestInfor != null)
                    {
                        mainForm.boxConfirmRequest.LoadCurrentData(getRequestInfor, 1);
                        mainForm.boxConfirmRequest.ShowHide(true);
                    }
                }
                else if (e.ColumnIndex == 7 && grv_requests.Rows[e.RowIndex].Cells[0] != null)
                {
                    string _ID = grv_requests.Rows[e.RowIndex].Cells[0].Value.ToString();
                    grv_requests.ClearSelection();
                    RequestJoinEntity getRequestInfor = Models.GetRequestByID(_ID, LogInInfor.listRequests);
                    if (getRequestInfor != null)
                    {
                        mainForm.boxConfirmRequest.LoadCurrentData(getRequestInfor, 2);
                        mainForm.boxConfirmRequest.ShowHide(true);
                    }
                }
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex272) => " + ex.Message);
            }
        }

        /// <summary>
        /// Paints the cell's normal parts, then draws the image centred. Example: for a 40 x 30
        /// cell at left 500 with a 16 x 16 image, x = 500 + 12 = 512 and y = top + 7. Setting
        /// e.Handled stops the grid from painting the cell again over the image.
        /// </summary>
        private void PaintGrvItem(DataGridView _grv, DataGridViewCellPaintingEventArgs e, Bitmap image)
        {
            try
            {
                if (_grv.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                        // Calculate the position to draw the image
                        int x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
                        int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;

                        // Draw the image
                        e.Graphics.DrawImage(image, new Point(x, y));

                        // Prevent default painting
                        e.Handled = true;
                    }));
                }
                else
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                    // Calculate the position to draw the image
                    int x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
                    int y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;

                    // Draw the image
                    e.Graphics.DrawImage(image, new Point(x, y));

                    // Prevent default painting
                    e.Handled = true;
                }
            }
            catch (Exception ex) { writeLog(logger, 0, "(0ex186) => " + ex.Message); }
        }
        /// <summary>
        /// The header row is skipped so column headers paint normally. Only columns 6 and 7 are
        /// painted here, with the accept and reject images.
        /// </summary>
        private void Grv_requests_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grv_requests == null) return;
                if (e.ColumnIndex == 6)
                {
                    PaintGrvItem(grv_requests, e, Resources.accept);
                }
                if (e.ColumnIndex == 7)
                {
                    PaintGrvItem(grv_requests, e, Resources.reject);
                }
            }
            catch (Exception ex)
            {
                writeLog(logger, 0, "(0ex273) => " + ex.Message);
            }
        }

        /// <summary>
        /// Only errors raised while committing a value are logged. Having a handler attached keeps
        /// the grid from showing its default error dialog.
        /// </summary>
        private void Grv_requests_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
            {
                writeLog(logger, 0, "(0ex274)");
            }
        }

        /// <summary>
        /// Shows the clear icon only while the search text, placeholder removed, is not empty.
        /// Every text change rebuilds the whole grid.
        /// </summary>
        private void txb_search__TextChanged(object sender, EventArgs e)
        {
            if (GetTextSearch() != string.Empty)
            {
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
            RequiredReload();
        }
        private void txb_search_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Empties the search and hides the clear icon.
        /// </summary>
        private void txb_search__ClickRightImage(object sender, EventArgs e)
        {
            txb_search.Texts = "";
            txb_search.UseRightImage = false;
        }

        /// <summary>
        /// Ignored while isLoading is true. A selected Value that does not parse gives 0, which
        /// shows every type.
        /// </summary>
        private void cbo_types_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!isLoading)
                {
                    ComboBoxItem item = cbo_types.SelectedItem;
                    int.TryParse(item.Value, out int my_type);
                    currentSearchType = my_type;
                    RequiredReload();
                }
            }
            catch (Exception ex) { writeLog(logger, 0, "(0ex291) => " + ex.Message); }
        }

        /// <summary>
        /// Disposes the component container when disposing managed resources. The base Dispose
        /// handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the panels, button, combo box and search box at unscaled sizes;
        /// ResizeScaleCustomComponents later overwrites several of these. The grid is not created
        /// here but in InitializeGridView.
        /// </summary>
        private void InitializeComponent()
        {
            pn_action = new Panel();
            lbl_title_global = new Label();
            btn_refresh = new CustomButton();
            pn_search = new Panel();
            cbo_types = new CustomComboBox();
            txb_search = new CustomTextBox();
            pn_action.SuspendLayout();
            pn_search.SuspendLayout();
            SuspendLayout();

            pn_action.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pn_action.Controls.Add(lbl_title_global);
            pn_action.Controls.Add(btn_refresh);
            pn_action.Location = new Point(12, 5);
            pn_action.Name = "pn_action";
            pn_action.Size = new Size(640, 50);
            pn_action.TabIndex = 46;

            lbl_title_global.Font = new Font("Segoe UI", 17.5f, FontStyle.Regular, GraphicsUnit.Pixel);
            lbl_title_global.ForeColor = Color.White;
            lbl_title_global.Location = new Point(0, 12);
            lbl_title_global.Name = "lbl_title_global";
            lbl_title_global.Size = new Size(320, 28);
            lbl_title_global.TabIndex = 18;
            lbl_title_global.Text = "Danh sách yêu cầu tham gia LAN";

            btn_refresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_refresh.BackColor = Color.FromArgb(84, 184, 255);
            btn_refresh.BackgroundColor = Color.FromArgb(84, 184, 255);
            btn_refresh.BorderColor = Color.PaleVioletRed;
            btn_refresh.BorderRadius = 5;
            btn_refresh.BorderSize = 0;
            btn_refresh.FlatAppearance.BorderSize = 0;
            btn_refresh.FlatStyle = FlatStyle.Flat;
            btn_refresh.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            btn_refresh.ForeColor = Color.White;
            btn_refresh.Location = new Point(563, 6);
            btn_refresh.Name = "btn_refresh";
            btn_refresh.Size = new Size(74, 34);
            btn_refresh.TabIndex = 0;
            btn_refresh.Text = "Refresh";
            btn_refresh.TextColor = Color.White;
            btn_refresh.UseVisualStyleBackColor = false;
            btn_refresh.Click += new EventHandler(btn_refresh_Click);

            pn_search.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pn_search.Controls.Add(cbo_types);
            pn_search.Controls.Add(txb_search);
            pn_search.Location = new Point(12, 57);
            pn_search.Name = "pn_search";
            pn_search.Size = new Size(640, 32);
            pn_search.TabIndex = 47;

            cbo_types.BackColor = Color.FromArgb(15, 39, 74);
            cbo_types.BorderColor = Color.MediumSlateBlue;
            cbo_types.BorderRadius = 0;
            cbo_types.BorderSize = 0;
            cbo_types.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_types.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            cbo_types.ForeColor = Color.DimGray;
            cbo_types.IconColor = Color.White;
            cbo_types.IsEnable = true;
            cbo_types.ListBackColor = Color.FromArgb(15, 39, 74);
            cbo_types.ListTextColor = Color.White;
            cbo_types.Location = new Point(403, 0);
            cbo_types.MinimumSize = new Size(95, 20);
            cbo_types.MyFont = new Font("Segoe UI", 10f);
            cbo_types.Name = "cbo_types";
            cbo_types.SelectedTextColor = Color.White;
            cbo_types.Size = new Size(140, 27);
            cbo_types.TabIndex = 22;
            cbo_types.Texts = "";
            cbo_types.OnSelectedIndexChanged += new EventHandler(cbo_types_OnSelectedIndexChanged);

            txb_search.AppendRightImage = null;
            txb_search.AppendRightImageCursor = Cursors.Default;
            txb_search.BackColor = Color.FromArgb(15, 39, 74);
            txb_search.BorderColor = Color.FromArgb(150, 156, 170);
            txb_search.BorderFocusColor = Color.FromArgb(0, 120, 215);
            txb_search.BorderRadius = 0;
            txb_search.BorderSize = 1;
            txb_search.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            txb_search.ForeColor = Color.FromArgb(196, 196, 206);
            txb_search.IsPasswordChar = false;
            txb_search.IsReadOnly = false;
            txb_search.LeftImage = Resources.search_icon;
            txb_search.LeftImageCursor = Cursors.Hand;
            txb_search.Location = new Point(0, 0);
            txb_search.Margin = new Padding(4);
            txb_search.Multiline = false;
            txb_search.MyFont = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
            txb_search.Name = "txb_search";
            txb_search.Padding = new Padding(7);
            txb_search.RightImage = Resources.icon_clear;
            txb_search.RightImageCursor = Cursors.Hand;
            txb_search.Size = new Size(396, 28);
            txb_search.SizeRightImage = new Size(12, 12);
            txb_search.SpaceRightImage = null;
            txb_search.TabIndex = 0;
            txb_search.Texts = "";
            txb_search.UnderlinedStyle = true;
            txb_search.UseAppendRightImage = false;
            txb_search.UseLeftImage = true;
            txb_search.UseRightImage = false;
            txb_search.UseSpaceRightImage = false;
            txb_search.WithLefImage = 0;
            txb_search._TextChanged += new EventHandler(txb_search__TextChanged);
            txb_search._ClickRightImage += new EventHandler(txb_search__ClickRightImage);

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(1, 14, 51);
            Controls.Add(pn_search);
            Controls.Add(pn_action);
            Name = "BoxRequestApproveOnRoom";
            Size = new Size(655, 473);
            pn_action.ResumeLayout(false);
            pn_search.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
