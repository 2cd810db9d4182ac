/*
 * Shows the members of one room in a grid that can be filtered, and lets the room's manager toggle
 * each member's approval or open a removal dialog. LoadCurrentData and RefreshListUsers fetch the
 * member list from the server through UpdateUsersInRoom and store it on roomObj.
 * ReloadUsersInThisRoom then rebuilds the rows from that list, applying the search box text
 * locally without a server call. Approval clicks go through UpdateProcess, which posts the change
 * on a worker thread while the shared LogInInfor.isProcessATask flag is set; on success the
 * in-memory list is patched and re-sorted rather than fetched again. Calls that may arrive off the
 * UI thread are marshalled with Invoke before they touch controls.
 */
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public class BoxUsersOnRoom : UserControl
    {
        /// <summary>
        /// Most caught errors are written through Utils.writeLog with a distinct tag such as
        /// (0ex281), so a log line points to the method that failed; UpdateUsersInRoom calls
        /// logger.Error directly instead.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("PN-USERS-LAN");
        private readonly MainForm mainForm;
        /// <summary>
        /// Room currently shown; null until LoadCurrentData runs. Its listUsersIn is the only
        /// source the grid is rebuilt from. It is the caller's own object, so replacing or patching
        /// listUsersIn here is also visible to whoever passed it in, such as the detail box that
        /// btn_back_Click hands it back to.
        /// </summary>
        private RoomEntity roomObj;
        private DataGridView grv_users;
        private Panel pn_action;
        private Label lbl_title_global;
        private Components.CustomButton btn_refresh;
        private Components.CustomButton btn_back;
        private Panel pn_search;
        private Components.CustomTextBox txb_search;
        /// <summary>
        /// Size of the whole fetched list, shown in parentheses in the title; it is not reduced
        /// when the search filter hides rows.
        /// </summary>
        private int countUsers = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: InitializeComponent creates the controls that
        /// ResizeScaleCustomComponents resizes, mainForm must be set before any scale lookup, and
        /// the grid must exist with its columns before LoadLangText renames them. roomObj is still
        /// null here, so the reload triggered by LoadLangText clears the grid and ends in its
        /// catch, leaving the grid empty.
        /// </summary>
        public BoxUsersOnRoom(MainForm _mainForm)
        {
            InitializeComponent();

            lbl_title_global.AutoEllipsis = true;
            mainForm = _mainForm;

            ResizeScaleCustomComponents();

            InitializeGridView();
            SettingGridView();

            LoadLangText(false);
        }

        /// <summary>
        /// Scales the designer's pixel sizes by mainForm.GetCurrentScale(), truncating through the
        /// int casts; for example, at scale 1.5 the control becomes 982 by 712, from 655*1.5=982.5
        /// and 475*1.5=712.5.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            txb_search.SizeRightImage = new Size((int)(12 * mainForm.GetCurrentScale()), (int)(12 * mainForm.GetCurrentScale()));
            txb_search.WithLefImage = (int)(12 * mainForm.GetCurrentScale());
            txb_search.MyFont = new Font("Segoe UI", 10 * mainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);

            this.Size = new Size((int)(655 * mainForm.GetCurrentScale()), (int)(475 * mainForm.GetCurrentScale()));

            int addReduce = 0;
            // Only when the scale is exactly 1.25 is the action panel narrowed by a further 15 px:
            // 640*1.25=800, less 15, gives 785.
            if (mainForm.GetCurrentScale() == 1.25)
            {
                addReduce = 15;
            }
            pn_action.Size = new Size((int)(640 * mainForm.GetCurrentScale()) - addReduce, (int)(50 * mainForm.GetCurrentScale()));
            btn_refresh.Location = new Point((int)(563 * mainForm.GetCurrentScale()), (int)(6 * mainForm.GetCurrentScale()));
            btn_refresh.Size = new Size((int)(74 * mainForm.GetCurrentScale()), (int)(34 * mainForm.GetCurrentScale()));

            btn_back.Location = new Point((int)(483 * mainForm.GetCurrentScale()), (int)(6 * mainForm.GetCurrentScale()));
            btn_back.Size = new Size((int)(74 * mainForm.GetCurrentScale()), (int)(34 * mainForm.GetCurrentScale()));

            txb_search.Size = new Size((int)(333 * mainForm.GetCurrentScale()), (int)(28 * mainForm.GetCurrentScale()));            
        }

        /// <summary>
        /// The grid is built in code rather than in InitializeComponent so its position and size
        /// can be scaled: at scale 1 it sits at (12,101) with size 635 by 381, just under the
        /// search panel at y 58 with height 32. The handlers wired here drive hover colouring, icon
        /// painting and clicks. This must run before SettingGridView, which indexes its columns.
        /// </summary>
        private void InitializeGridView()
        {
            grv_users = new DataGridView();
            grv_users.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            grv_users.AllowUserToAddRows = false;
            grv_users.AllowUserToDeleteRows = false;
            grv_users.BackgroundColor = System.Drawing.Color.FromArgb(15, 39, 74);
            grv_users.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grv_users.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            grv_users.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(15, 34, 68);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(204, 208, 216);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            grv_users.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            grv_users.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            grv_users.DefaultCellStyle = dataGridViewCellStyle2;
            grv_users.EnableHeadersVisualStyles = false;
            grv_users.GridColor = System.Drawing.Color.FromArgb(15, 34, 68);
            grv_users.Location = new System.Drawing.Point((int)(12 * mainForm.GetCurrentScale()), (int)(101 * mainForm.GetCurrentScale()));
            grv_users.Name = "grv_users";
            grv_users.ReadOnly = true;
            grv_users.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(204, 208, 216);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            grv_users.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            grv_users.RowHeadersVisible = false;
            grv_users.Size = new System.Drawing.Size((int)(635 * mainForm.GetCurrentScale()), (int)(381 * mainForm.GetCurrentScale()));
            grv_users.TabIndex = 48;
            grv_users.CellClick += new DataGridViewCellEventHandler(grv_users_CellClick);
            grv_users.CellMouseEnter += new DataGridViewCellEventHandler(grv_users_CellMouseEnter);
            grv_users.CellMouseLeave += new DataGridViewCellEventHandler(grv_users_CellMouseLeave);
            grv_users.CellPainting += new DataGridViewCellPaintingEventHandler(grv_users_CellPainting);
            grv_users.DataError += new DataGridViewDataErrorEventHandler(grv_users_DataError);

            // Layout is suspended around the add so the grid is laid out once, when layout
            // resumes.
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grv_users)).BeginInit();
            this.Controls.Add(grv_users);
            ((System.ComponentModel.ISupportInitialize)(grv_users)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Sets up seven columns: 0 row number, 1 name, 2 email, 3 approval icon, 4 delete icon,
        /// and 5 a hidden approval flag that the painting and click handlers read.
        /// ReloadUsersInThisRoom passes six values per row, so index 6 gets none.
        /// </summary>
        public void SettingGridView()
        {
            try
            {
                grv_users.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                grv_users.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

                grv_users.RowHeadersVisible = false;
                grv_users.ColumnHeadersVisible = true;
                grv_users.ColumnCount = 7;

                grv_users.Columns[0].Name = string.Empty;
                // Column 0 gets one 31st of the grid width: at scale 1 that is 635/31 = 20 px.
                grv_users.Columns[0].Width = grv_users.Width / 31;
                grv_users.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;


                grv_users.Columns[1].Name = Utils.lg("title_name");
                grv_users.Columns[2].Name = Utils.lg("title_user_email");

                grv_users.Columns[3].Name = Utils.lg("title_user_approve");
                grv_users.Columns[3].Width = 66;
                grv_users.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

                grv_users.Columns[4].Name = string.Empty;
                grv_users.Columns[4].Width = 66;
                grv_users.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;

                //hidden column
                grv_users.Columns[5].Name = "isApprovePermission";
                grv_users.Columns[5].Visible = false;

                // Name and email share what the fixed columns leave. At scale 1 the name gets
                // (635-(20+66+66))/2 = 241, and the email is computed from that result as
                // 635-(20+241+66+66) = 242, so the width lost to integer division goes to email.
                grv_users.Columns[1].Width = (grv_users.Width - (grv_users.Columns[0].Width + grv_users.Columns[3].Width + grv_users.Columns[4].Width)) / 2;
                grv_users.Columns[2].Width = (grv_users.Width - (grv_users.Columns[0].Width + grv_users.Columns[1].Width + grv_users.Columns[3].Width + grv_users.Columns[4].Width));
            }
            catch (Exception ex)
            {
                // Any failure leaves whatever columns were configured before it.
                Utils.writeLog(logger, 0, "(0ex280) => " + ex.Message);
            }
        }

        /// <summary>
        /// Normalises the search text for case-insensitive matching: it is trimmed and lower-cased,
        /// and the localised placeholder text is removed, so a box that shows only its placeholder
        /// filters nothing. Replace removes the placeholder wherever it occurs, not just when the
        /// box holds it alone.
        /// </summary>
        private string GetTextSearch()
        {
            string text_search = txb_search.Texts.Trim().ToLower();
            text_search = text_search.Replace(Utils.lg("p_holder_search").Trim().ToLower(), "");
            if (text_search == "")
            {
                text_search = string.Empty;
            }

            return text_search;
        }

        /// <summary>
        /// Before a room is loaded the title is the bare localised caption; afterwards it is
        /// "caption: room (count)". Unlike LoadCurrentData and ChangedRoomName, this method does
        /// not shorten the title.
        /// </summary>
        public void ShowTextGlobal()
        {
            StringBuilder txtDisplay = new StringBuilder();
            txtDisplay.Append(Utils.lg("pn_users_room_title"));
            if (roomObj != null)
            {
                txtDisplay.Append(": ");
                txtDisplay.Append(roomObj.roomName);
                txtDisplay.Append(" (" + countUsers + ")");
            }

            SetLblText(lbl_title_global, txtDisplay.ToString());
        }

        /// <summary>
        /// Re-applies localised strings after a language change: the title, the names of columns 1
        /// to 3, and then a full row rebuild.
        /// </summary>
        public void LoadLangText(bool isReload)
        {
            ShowTextGlobal();

            grv_users.Columns[1].Name = Utils.lg("title_name");
            grv_users.Columns[2].Name = Utils.lg("title_user_email");
            grv_users.Columns[3].Name = Utils.lg("title_user_approve");

            RequiredReloadUsersInThisRoom();
        }

        /// <summary>
        /// Invoke is synchronous, so a caller on another thread waits until the UI thread has shown
        /// or hidden the control. BringToFront comes before Show so the box appears above sibling
        /// panels in the same parent.
        /// </summary>
        public void ShowHide(bool _visible)
        {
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
        /// Checks the label's InvokeRequired but invokes through this control; the label is a child
        /// of this control, so both belong to the same UI thread.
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

        /// <summary>
        /// Entry point for rebuilding the grid from any thread. Invoke blocks until the rebuild has
        /// finished, so the rows are current when this returns.
        /// </summary>
        public void RequiredReloadUsersInThisRoom()
        {
            if (grv_users.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    ReloadUsersInThisRoom();
                }));
            }
            else
            {
                ReloadUsersInThisRoom();
            }
        }

        /// <summary>
        /// An empty search accepts every user. Otherwise a user matches when the lower-cased full
        /// name or email contains the search text; for example, "ann" matches a name containing
        /// "Ann" or an email containing "ann".
        /// </summary>
        private bool ValidFilterUser(UserShortEntity _eachObj, string txtSearch)
        {
            if (txtSearch == string.Empty ||
                (txtSearch != string.Empty && (_eachObj.fullName.ToLower().Contains(txtSearch)
                || _eachObj.userEmail.ToLower().Contains(txtSearch))))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds rows only from roomObj.listUsersIn and never contacts the server. Cells 3 and 4
        /// stay empty because CellPainting draws their icons. Cell 5 stores the approval flag as a
        /// string, so an int 1 becomes "1", which the painting and click handlers compare against.
        /// </summary>
        private void ReloadUsersInThisRoom()
        {
            try
            {
                if (grv_users == null)
                    return;

                string txtSearch = GetTextSearch();

                // Rows are cleared before the list is checked, so a null or empty list, or no room
                // at all, leaves an empty grid.
                grv_users.Rows.Clear();
                if (roomObj.listUsersIn != null && roomObj.listUsersIn.Count > 0)
                {
                    int index = 0;
                    foreach (UserShortEntity _eachObj in roomObj.listUsersIn)
                    {
                        if (ValidFilterUser(_eachObj, txtSearch))
                        {
                            // index advances only for matching users, so the visible rows are
                            // numbered 1..n after filtering; if the second of three users is
                            // filtered out, the shown rows read 1 and 2.
                            index++;
                            grv_users.Rows.Add(new object[] { index + "", _eachObj.fullName, _eachObj.userEmail,
                            string.Empty, string.Empty, _eachObj.isApprovePermission + "" });
                        }
                    }
                    // Clearing the selection keeps the first row from appearing selected after the
                    // refill.
                    grv_users.ClearSelection();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Acts only when the hash matches the room on display. The caption plus the new name is
        /// shortened to 25 characters with "..." before the count is appended, so the count is
        /// never cut off. The new name is used only for this label and is not stored on roomObj.
        /// </summary>
        public void ChangedRoomName(string _hashString, string _newName)
        {
            if (roomObj != null && roomObj.hashString == _hashString)
            {
                string txtDisplay = Utils.lg("pn_users_room_title") + ": " + _newName;
                txtDisplay = Utils.GetShortContent(txtDisplay, 25, "...");
                SetLblText(lbl_title_global, txtDisplay + " (" + countUsers + ")");
            }
        }

        public void RemoveUserByEmail(string _email)
        {
        }

        /// <summary>
        /// async void, so callers are not awaiting it; control returns to them at the first await.
        /// roomObj is assigned before that await because UpdateUsersInRoom reads
        /// roomObj.hashString. Exceptions are caught here because nothing else would observe them.
        /// </summary>
        public async void LoadCurrentData(RoomEntity _roomObj)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                roomObj = _roomObj;
                // Replaces the caller's list with the fresh server result. UpdateUsersInRoom
                // returns an empty list on any failure, so the count then shows 0.
                roomObj.listUsersIn = await UpdateUsersInRoom();
                RequiredReloadUsersInThisRoom();

                if (roomObj.listUsersIn != null)
                {
                    countUsers = roomObj.listUsersIn.Count;
                }
                else
                {
                    countUsers = 0;
                }

                string txtDisplay = Utils.lg("pn_users_room_title") + ": " + roomObj.roomName;
                // Here the caption and room name are shortened to 50 characters before the count
                // is appended.
                txtDisplay = Utils.GetShortContent(txtDisplay, 50, "...");
                SetLblText(lbl_title_global, txtDisplay + " (" + countUsers + ")");

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex281) => " + ex.Message);
            }
        }

        private void btn_join_Click(object sender, EventArgs e)
        {
            mainForm.CloseAllPopups();

            mainForm.boxJoinLan.ClearData();

            mainForm.boxJoinLan.ShowHide(true);
        }

        /// <summary>
        /// Only the text columns 0 to 2 are recoloured for hover; the icon columns keep their
        /// normal background. The hand cursor appears over columns 3 and 4, the only ones CellClick
        /// acts on.
        /// </summary>
        private void grv_users_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if ((e.RowIndex < 0) || grv_users == null)
                {
                    return;
                }

                //hover rows
                grv_users.Rows[e.RowIndex].Cells[0].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_users.Rows[e.RowIndex].Cells[1].Style.BackColor = Color.FromArgb(30, 41, 74);
                grv_users.Rows[e.RowIndex].Cells[2].Style.BackColor = Color.FromArgb(30, 41, 74);

                if (e.ColumnIndex == 3 || e.ColumnIndex == 4)
                {
                    grv_users.Cursor = Cursors.Hand;
                }
                else
                {
                    grv_users.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex282) => " + ex.Message);
            }
        }

        /// <summary>
        /// Restores the colour set as DefaultCellStyle.BackColor in InitializeGridView, so a row
        /// the pointer has left looks untouched.
        /// </summary>
        private void grv_users_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if ((e.RowIndex < 0) || grv_users == null)
                {
                    return;
                }

                //normal
                grv_users.Rows[e.RowIndex].Cells[0].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_users.Rows[e.RowIndex].Cells[1].Style.BackColor = Color.FromArgb(15, 39, 74);
                grv_users.Rows[e.RowIndex].Cells[2].Style.BackColor = Color.FromArgb(15, 39, 74);

                grv_users.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex283) => " + ex.Message);
            }
        }

        /// <summary>
        /// async void click handler. A click on the header row or on any column other than 3 or 4
        /// just clears the selection. The email in cell 2 identifies the target user to the server
        /// and to the list update.
        /// </summary>
        private async void grv_users_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if ((grv_users == null))
                    return;

                if ((e.RowIndex < 0) || (e.ColumnIndex != 3 && e.ColumnIndex != 4))
                {
                    grv_users.ClearSelection();
                    return;
                }

                string userEmail = grv_users.Rows[e.RowIndex].Cells[2].Value.ToString();
                grv_users.ClearSelection();

                if (e.ColumnIndex == 3)
                {
                    ///approve user
                    if (LogInInfor.userLogin.userEmail.Equals(roomObj.managerUserEmail) && !(userEmail.Equals(roomObj.managerUserEmail)))
                    {
                        // While an UpdateProcess request is still running, a second toggle is
                        // refused with a popup instead.
                        if (LogInInfor.isProcessATask)
                        {
                            mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 5);
                            return;
                        }

                        // Toggles the stored flag: "1" becomes "0", and any other value becomes
                        // "1".
                        string isApprovePermission = grv_users.Rows[e.RowIndex].Cells[5].Value.ToString();
                        if (isApprovePermission.Equals("1"))
                        {
                            isApprovePermission = "0";
                        }
                        else
                        {
                            isApprovePermission = "1";
                        }

                        Cursor.Current = Cursors.WaitCursor;
                        // ConfigureAwait(true) resumes on the UI thread, so the list update, the
                        // grid rebuild and the popup below all run there.
                        bool result = await UpdateProcess(userEmail, isApprovePermission).ConfigureAwait(true);
                        if (result == true)
                        {
                            Dictionary<string, string> _dataUpdate = new Dictionary<string, string>();
                            _dataUpdate["isApprovePermission"] = isApprovePermission;

                            roomObj.listUsersIn = Models.UpdateUserInLANByEmail(roomObj.listUsersIn, userEmail, _dataUpdate);
                            // Descending by flag puts approved users (1) ahead of 0.
                            // OrderByDescending is a stable sort, so users keep their relative
                            // order within each group.
                            roomObj.listUsersIn = roomObj.listUsersIn.OrderByDescending(item => item.isApprovePermission).ToList();
                            RequiredReloadUsersInThisRoom();
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_update_success"), 2, "");
                        }
                    }
                }
                else if (e.ColumnIndex == 4)
                {
                    // Opens the removal dialog only for the manager, and never on the manager's
                    // own row. This handler changes neither the list nor the grid itself.
                    if (LogInInfor.userLogin.userEmail.Equals(roomObj.managerUserEmail) && !LogInInfor.userLogin.userEmail.Equals(userEmail))
                    {
                        mainForm.boxConfirmRemoveDevice.LoadCurrentData(roomObj.hashString, roomObj.managerUserEmail, userEmail, "", "", true);
                        mainForm.boxConfirmRemoveDevice.ShowHide(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex284) => " + ex.Message);
            }
        }

        /// <summary>
        /// Paints the cell's normal background and border first, then draws the image centred.
        /// Setting Handled stops the grid from painting the cell again over the image. For a cell
        /// 66 by 30 at (400,50) with a 16 by 16 image: x = 400+(66-16)/2 = 425 and y = 50+(30-16)/2
        /// = 57.
        /// </summary>
        private void PaintGrvItem(DataGridView _grv, DataGridViewCellPaintingEventArgs e, Bitmap image)
        {
            try
            {
                // Both branches do the same steps; the first one runs them on the grid's UI
                // thread.
                if (_grv.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                        var x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
                        var y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;

                        e.Graphics.DrawImage(image, new Point(x, y));
                        e.Handled = true;
                    }));
                }
                else
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                    var x = e.CellBounds.Left + (e.CellBounds.Width - image.Width) / 2;
                    var y = e.CellBounds.Top + (e.CellBounds.Height - image.Height) / 2;

                    e.Graphics.DrawImage(image, new Point(x, y));
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex211) => " + ex.Message);
            }
        }

        /// <summary>
        /// Column 4 gets the delete icon only when the viewer is the manager and the row is not
        /// their own; otherwise the cell is painted by default and stays empty. Column 3 shows
        /// check for "1" and uncheck otherwise for every viewer, even though only the manager's
        /// clicks change it. All other columns paint normally.
        /// </summary>
        private void grv_users_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || grv_users == null)
                    return;

                if (e.ColumnIndex == 4)
                {
                    string userEmail = grv_users.Rows[e.RowIndex].Cells[2].Value.ToString();
                    if (LogInInfor.userLogin.userEmail.Equals(roomObj.managerUserEmail) && !(LogInInfor.userLogin.userEmail.Equals(userEmail)))
                    {
                        PaintGrvItem(grv_users, e, Resources.delete);
                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    string isApprovePermission = grv_users.Rows[e.RowIndex].Cells[5].Value.ToString();
                    if (isApprovePermission.Equals("1"))
                    {
                        PaintGrvItem(grv_users, e, Resources.check);
                    }
                    else
                    {
                        PaintGrvItem(grv_users, e, Resources.uncheck);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex285) => " + ex.Message);
            }
        }

        /// <summary>
        /// Attaching a handler stops the grid from raising its own error dialog. Only commit-time
        /// errors are logged, and then only with a tag and no message.
        /// </summary>
        private void grv_users_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
            {
                Utils.writeLog(logger, 0, "(0ex286)");
            }
        }

        /// <summary>
        /// Runs the request on a thread-pool thread and hands the caller the TaskCompletionSource's
        /// task. Every exit path sets its result exactly once, so the awaiting click handler always
        /// resumes. The result is true only when the server answered without error_server.
        /// LogInInfor.isProcessATask stays true while the request runs and is reset on each path.
        /// </summary>
        private Task<bool> UpdateProcess(string _executeUserEmail, string _isApprovePermission)
        {
            var taskChange = new TaskCompletionSource<bool>();

            Task.Run(async () =>
            {
                try
                {
                    LogInInfor.isProcessATask = true;

                    ////--check access internet
                    if (!mainForm.IsInternetAvailable())
                    {
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_not_internet_content"), 1, "");
                        LogInInfor.isProcessATask = false;
                        taskChange.SetResult(false);
                        return;
                    }
                    ////end check access internet

                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    // The request carries the room hash, the target user's email and the new flag,
                    // plus the session token and the acting user's email and device address.
                    _data["hashString"] = roomObj.hashString;
                    _data["executeUserEmail"] = _executeUserEmail;
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["isApprovePermission"] = _isApprovePermission;

                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;

                    var resultPost = await APIConnectionBase.PostData(Constants.changeApproveLANForUserLink, _data, Constants.timeoutPostRequest);

                    // A transport failure reported by PostData is shown with code 8005.
                    if (resultPost.ContainsKey("has_error"))
                    {
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("") + " (8005)", 1, "");
                        LogInInfor.isProcessATask = false;
                        taskChange.SetResult(false);
                        return;
                    }
                    else if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                    {
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("") + " (8006)", 1, "");
                        LogInInfor.isProcessATask = false;
                        taskChange.SetResult(false);
                        return;
                    }
                    else
                    {
                        string jsonResponseRoom = resultPost["jsonResponseString"];
                        JObject oRoom = JObject.Parse(jsonResponseRoom);
                        if (oRoom.ContainsKey("error_server"))
                        {
                            // error_server is split on '.'; with exactly two parts the first is a
                            // localisation key and the second a display code, so "a.b" shows
                            // Utils.lg("a") + " (b)". Any other number of parts keeps the default
                            // key and code set below.
                            string[] _arrCodes = (oRoom["error_server"]).ToString().Split('.');
                            string _code = "0EX00x4";
                            string _error = "8007";
                            if (_arrCodes.Length == 2)
                            {
                                _code = _arrCodes[0];
                                _error = _arrCodes[1];
                            }

                            mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg(_code) + " (" + _error + ")", 1, "");
                            LogInInfor.isProcessATask = false;
                            taskChange.SetResult(false);
                            return;
                        }
                        else
                        {
                            // Any parsed body without error_server counts as success; the rest of
                            // the body is not read.
                            LogInInfor.isProcessATask = false;
                            taskChange.SetResult(true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions, such as a body that is not valid JSON, are logged and shown with
                    // code 8008, and the result is false.
                    Utils.writeLog(logger, 0, "(0ex287) => " + ex.Message);
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("") + " (8008)", 1, "");
                    LogInInfor.isProcessATask = false;
                    taskChange.SetResult(false);
                }
            }).ConfigureAwait(false);

            // The caller waits on this task, not on the one Task.Run returns.
            return taskChange.Task;
        }

        private void btn_back_Click(object sender, EventArgs e)
        {
            // The detail box receives the same room object, including any list changes made here,
            // before navigation.
            mainForm.boxDetailRoom.LoadCurrentData(roomObj);
            mainForm.GotoDetailRoom();
            return;
        }

        private void btn_refresh_Click(object sender, EventArgs e)
        {
            // Refreshing is refused while an approval request is running.
            if (LogInInfor.isProcessATask)
            {
                mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 5);
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                RefreshListUsers();
            }
        }

        /// <summary>
        /// async void; it does nothing until a room has been loaded. This title is built without
        /// the length shortening that LoadCurrentData applies.
        /// </summary>
        public async void RefreshListUsers()
        {
            if (roomObj == null)
                return;

            roomObj.listUsersIn = await UpdateUsersInRoom();
            RequiredReloadUsersInThisRoom();

            if (roomObj.listUsersIn != null)
            {
                countUsers = roomObj.listUsersIn.Count;
            }
            else
            {
                countUsers = 0;
            }
            SetLblText(lbl_title_global, Utils.lg("pn_users_room_title") + ": " + roomObj.roomName + " (" + countUsers + ")");
        }

        /// <summary>
        /// Never returns null on the shown paths. It returns an empty list when there is no
        /// internet (after a popup), when the body is blank, when listUsersInLAN is missing, or on
        /// any exception. Each array entry maps user_email, full_name and isApprovePermission; a
        /// missing or non-numeric isApprovePermission makes the int cast throw, so the whole fetch
        /// comes back empty. roomObj must already be set, because its hash identifies the room.
        /// </summary>
        public async Task<List<UserShortEntity>> UpdateUsersInRoom()
        {
            List<UserShortEntity> _listResult = new List<UserShortEntity>();
            try
            {
                if (!mainForm.IsInternetAvailable())
                {
                    mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_title_update_user"), Utils.lg("msg_not_internet_content"), 1, "");
                    return _listResult;
                }

                RoomEntity roomTemp = new RoomEntity();

                Dictionary<string, string> _data = new Dictionary<string, string>();
                _data["hashString"] = roomObj.hashString;
                _data["app_token"] = Constants.tokenLoggedIn;

                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;

                var resultPost = await APIConnectionBase.PostData(Constants.getAllUsersByRoomLink, _data, Constants.timeoutPostRequest);
                if (resultPost.ContainsKey("jsonResponseString") && resultPost["jsonResponseString"].Trim() != "")
                {
                    string jsonResponseGetRoom = resultPost["jsonResponseString"];
                    JObject oGetUsersByRoom = JObject.Parse(jsonResponseGetRoom);
                    if (oGetUsersByRoom.ContainsKey("listUsersInLAN"))
                    {
                        JArray aListUsersByRoom = (JArray)oGetUsersByRoom["listUsersInLAN"];

                        //get list users in room
                        List<UserShortEntity> _listUsersInRoom = aListUsersByRoom.Select(p => new UserShortEntity
                        {
                            userEmail = (string)p["user_email"],
                            fullName = (string)p["full_name"],
                            isApprovePermission = (int)p["isApprovePermission"]
                        }).ToList();

                        _listResult = _listUsersInRoom;
                    }
                }

                return _listResult;

            }
            catch (Exception ex)
            {
                logger.Error("Get users in Room, error: " + ex.Message);
                return _listResult;
            }
        }

        /// <summary>
        /// The clear icon shows only while the effective search text, with the placeholder
        /// excluded, is non-empty. Every change rebuilds the grid locally from the stored list.
        /// </summary>
        private void txb_search__TextChanged(object sender, EventArgs e)
        {
            if (GetTextSearch() != string.Empty)
            {
                if (txb_search.UseRightImage == false)
                {
                    txb_search.UseRightImage = true;
                }
            }
            else
            {
                if (txb_search.UseRightImage == true)
                {
                    txb_search.UseRightImage = false;
                }
            }

            RequiredReloadUsersInThisRoom();
        }

        /// <summary>
        /// Clearing resets the text, hides the icon and rebuilds the unfiltered list.
        /// </summary>
        private void txb_search__ClickRightImage(object sender, EventArgs e)
        {
            txb_search.Texts = "";
            txb_search.UseRightImage = false;
            RequiredReloadUsersInThisRoom();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at scale 1: an action panel at the top holds the title and the Back and
        /// Refresh buttons, and the search panel sits below it. ResizeScaleCustomComponents then
        /// overrides several of these sizes, and InitializeGridView adds the grid separately. The
        /// title text set here is replaced by ShowTextGlobal during construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.pn_action = new System.Windows.Forms.Panel();
            this.btn_refresh = new QuavoVia.Components.CustomButton();
            this.btn_back = new QuavoVia.Components.CustomButton();
            this.lbl_title_global = new System.Windows.Forms.Label();
            this.pn_search = new System.Windows.Forms.Panel();
            this.txb_search = new QuavoVia.Components.CustomTextBox();
            this.pn_action.SuspendLayout();
            this.pn_search.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_action
            // 
            this.pn_action.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_action.Controls.Add(this.btn_refresh);
            this.pn_action.Controls.Add(this.btn_back);
            this.pn_action.Controls.Add(this.lbl_title_global);
            this.pn_action.Location = new System.Drawing.Point(12, 5);
            this.pn_action.Name = "pn_action";
            this.pn_action.Size = new System.Drawing.Size(640, 50);
            this.pn_action.TabIndex = 46;
            // 
            // btn_refresh
            // 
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
            this.btn_refresh.Location = new System.Drawing.Point(563, 6);
            this.btn_refresh.Name = "btn_refresh";
            this.btn_refresh.Size = new System.Drawing.Size(74, 34);
            this.btn_refresh.TabIndex = 20;
            this.btn_refresh.Text = "Refresh";
            this.btn_refresh.TextColor = System.Drawing.Color.White;
            this.btn_refresh.UseVisualStyleBackColor = false;
            this.btn_refresh.Click += new System.EventHandler(this.btn_refresh_Click);
            // 
            // btn_back
            // 
            this.btn_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_back.BackColor = System.Drawing.Color.FromArgb(30, 42, 75);
            this.btn_back.BackgroundColor = System.Drawing.Color.FromArgb(30, 42, 75);
            this.btn_back.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_back.BorderRadius = 5;
            this.btn_back.BorderSize = 0;
            this.btn_back.FlatAppearance.BorderSize = 0;
            this.btn_back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_back.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_back.ForeColor = System.Drawing.Color.White;
            this.btn_back.Location = new System.Drawing.Point(483, 6);
            this.btn_back.Name = "btn_back";
            this.btn_back.Size = new System.Drawing.Size(74, 34);
            this.btn_back.TabIndex = 21;
            this.btn_back.Text = "Back";
            this.btn_back.TextColor = System.Drawing.Color.White;
            this.btn_back.UseVisualStyleBackColor = false;
            this.btn_back.Click += new System.EventHandler(this.btn_back_Click);
            // 
            // lbl_title_global
            // 
            this.lbl_title_global.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_title_global.Font = new System.Drawing.Font("Segoe UI", 17.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_global.ForeColor = System.Drawing.Color.White;
            this.lbl_title_global.Location = new System.Drawing.Point(0, 12);
            this.lbl_title_global.Name = "lbl_title_global";
            this.lbl_title_global.Size = new System.Drawing.Size(477, 28);
            this.lbl_title_global.TabIndex = 17;
            this.lbl_title_global.Text = "Devices on LAN";
            // 
            // pn_search
            // 
            this.pn_search.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_search.Controls.Add(this.txb_search);
            this.pn_search.Location = new System.Drawing.Point(12, 58);
            this.pn_search.Name = "pn_search";
            this.pn_search.Size = new System.Drawing.Size(640, 32);
            this.pn_search.TabIndex = 48;
            // 
            // txb_search
            // 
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
            this.txb_search.LeftImage = QuavoVia.Properties.Resources.search_icon;
            this.txb_search.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_search.Location = new System.Drawing.Point(0, 0);
            this.txb_search.Margin = new System.Windows.Forms.Padding(4);
            this.txb_search.Multiline = false;
            this.txb_search.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_search.Name = "txb_search";
            this.txb_search.Padding = new System.Windows.Forms.Padding(7);
            this.txb_search.RightImage = QuavoVia.Properties.Resources.icon_clear;
            this.txb_search.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_search.Size = new System.Drawing.Size(333, 28);
            this.txb_search.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_search.SpaceRightImage = null;
            this.txb_search.TabIndex = 20;
            this.txb_search.Texts = "";
            this.txb_search.UnderlinedStyle = true;
            this.txb_search.UseAppendRightImage = false;
            this.txb_search.UseLeftImage = true;
            this.txb_search.UseRightImage = false;
            this.txb_search.UseSpaceRightImage = false;
            this.txb_search.WithLefImage = 0;
            this.txb_search._TextChanged += new System.EventHandler(this.txb_search__TextChanged);
            this.txb_search._ClickRightImage += new System.EventHandler(this.txb_search__ClickRightImage);
            // 
            // BoxUsersOnRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(1, 14, 51);
            this.Controls.Add(this.pn_search);
            this.Controls.Add(this.pn_action);
            this.Name = "BoxUsersOnRoom";
            this.Size = new System.Drawing.Size(655, 473);
            this.pn_action.ResumeLayout(false);
            this.pn_search.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
