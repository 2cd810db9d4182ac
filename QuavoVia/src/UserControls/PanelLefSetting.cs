/*
 * Left-hand settings menu that decides which settings panel of the main form is visible. A click
 * on a menu label stores a view key in whatIsActive, and ShowAllComponent then closes the main
 * form's popups and runs the four Showing methods. Each Showing method bolds its own label, shows
 * its selection bar and shows its panels when the key matches, and otherwise un-bolds, hides the
 * bar and hides those panels. Room sub-views use keys prefixed with "Room-", and currentRoomTab
 * remembers the last one so the Rooms label can return to it. LoadComponents must run before the
 * Load event, because the first display reads frmMain.
 */
using QuavoVia.Libraries;
using System;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class PanelLefSetting : UserControl
    {
        /// <summary>
        /// Main form whose panels this menu shows and hides. It is set only by LoadComponents and
        /// is read by ShowAllComponent, every Showing method and the logout click, so until it is
        /// set, loading the control or clicking a label throws a NullReferenceException.
        /// </summary>
        FrmMain frmMain;
        /// <summary>
        /// Last room sub-view, without the "Room-" prefix. ShowingRooms and ResetMenuLeft write it,
        /// and Lbl_rooms_Click reads it. For example, after "Room-join" has been shown it holds
        /// "join", so a later Rooms click from General sets whatIsActive to "Room-join".
        /// </summary>
        string currentRoomTab = "list";
        /// <summary>
        /// Key of the selected view: "General", "Connection", "Account" or a "Room-" value. The
        /// Showing methods compare it by exact string, so any other value leaves every panel
        /// handled here hidden.
        /// </summary>
        string whatIsActive = "General";

        public PanelLefSetting()
        {
            // The designer texts are replaced by localized ones right after the controls exist.
            InitializeComponent();
            LoadLangText();
        }

        /// <summary>
        /// Reads each menu text from Utils.lg by key. Because it is public it can run again later,
        /// and then lbl_rooms gets the generic rooms text, overwriting the sub-view title that
        /// ShowingRooms wrote.
        /// </summary>
        public void LoadLangText()
        {
            lbl_sett_general.Text = Utils.lg("pn_left_sett_gen");
            lbl_conntions.Text = Utils.lg("pn_left_sett_conn");
            lbl_account.Text = Utils.lg("pn_left_sett_account");
            lbl_rooms.Text = Utils.lg("pn_left_sett_rooms");
            lbl_help.Text = Utils.lg("pn_left_sett_help");
            lbl_logout.Text = Utils.lg("pn_left_sett_logout");

        }

        /// <summary>
        /// Applies whatIsActive to all four sections after closing popups on the main form. Each
        /// Showing method touches only its own label, bar and panels, and each hides them when its
        /// key does not match, so afterwards at most one section is visible.
        /// </summary>
        public void ShowAllComponent()
        {
            frmMain.ClosePopupsIfVisiable();
            ShowingAccount();
            ShowingConnections();
            ShowingGeneral();
            ShowingRooms();
        }

        /// <summary>
        /// Stores the main form and the starting view key without redrawing anything. The Load
        /// event, or a later click, is what applies the key.
        /// </summary>
        public void LoadComponents(FrmMain _frmMain, string _whatIsActive)
        {
            whatIsActive = _whatIsActive;
            frmMain = _frmMain;
        }

        /// <summary>
        /// Changes only the key. The visible panels stay as they are until ShowAllComponent is
        /// called again, for example from the next menu click.
        /// </summary>
        public void SetWhatIsActive(string _whatIsActive)
        {
            whatIsActive = _whatIsActive;
        }

        public string GetWhatIsActive()
        {
            return whatIsActive;
        }

        /// <summary>
        /// The first display uses the key from LoadComponents, or "General" if that was never
        /// called.
        /// </summary>
        private void PanelLefSetting_Load(object sender, EventArgs e)
        {
            ShowAllComponent();
        }

        private void Lbl_sett_general_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Clicking the item that is already active does nothing, so its panels are not hidden
            // and shown again.
            if (whatIsActive != "General")
            {
                whatIsActive = "General";
                ShowAllComponent();
            }
        }

        private void Lbl_connections_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // The key is "Connection" in the singular, the exact value ShowingConnections tests
            // for.
            if (whatIsActive != "Connection")
            {
                whatIsActive = "Connection";
                ShowAllComponent();
            }
        }

        private void Lbl_account_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (whatIsActive != "Account")
            {
                whatIsActive = "Account";
                ShowAllComponent();
            }
        }

        private void Lbl_rooms_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Contains treats every "Room-" key as already active. So clicking Rooms while on
            // "Room-detail" stays on detail instead of going back to the list. Only a click from
            // another section restores a room view.
            if (whatIsActive.Contains("Room-") == false)
            {
                // Maps the remembered tab to its view key. For example, "changeName" becomes
                // "Room-changeName", and an unrecognized tab falls to the default and opens the
                // list.
                switch (currentRoomTab)
                {
                    case ("list"):
                        whatIsActive = "Room-list";
                        break;
                    case ("detail"):
                        whatIsActive = "Room-detail";
                        break;
                    case ("join"):
                        whatIsActive = "Room-join";
                        break;
                    case ("create"):
                        whatIsActive = "Room-create";
                        break;
                    case ("delete"):
                        whatIsActive = "Room-delete";
                        break;
                    case ("leave"):
                        whatIsActive = "Room-leave";
                        break;
                    case ("changePassword"):
                        whatIsActive = "Room-changePassword";
                        break;
                    case ("changeName"):
                        whatIsActive = "Room-changeName";
                        break;
                    case ("remove-device"):
                        whatIsActive = "Room-remove-device";
                        break;
                    case ("devices"):
                        whatIsActive = "Room-devices";
                        break;
                    default:
                        whatIsActive = "Room-list";
                        break;
                }
                ShowAllComponent();
            }
        }

        private void Lbl_help_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Opens Constants.helpLink through Core.BaseUtils.VisitLink. whatIsActive is not
            // changed, so the current panel stays shown.
            Core.BaseUtils.VisitLink(Constants.helpLink);
        }

        private void Lbl_logout_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Hands logout to the main form. No field of this control is reset here.
            frmMain.LoggedOut();
        }

        private void ShowingGeneral()
        {
            // Exact match only: "Room-" keys and the other sections fall to the else branch.
            if (whatIsActive == "General")
            {
                // Builds a new Font from the current one with only the style changed, so family
                // and size stay as the designer set them.
                lbl_sett_general.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_general.Show();
                frmMain.panelSettGeneral.Show();
            }
            else
            {
                lbl_sett_general.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Regular);
                lbl_selected_general.Hide();
                frmMain.panelSettGeneral.Hide();
            }
        }

        /// <summary>
        /// Sets the rooms label and remembered tab back to the list without touching whatIsActive
        /// or any panel. The next Rooms click from another section therefore opens the list, not
        /// the previous sub-view.
        /// </summary>
        public void ResetMenuLeft()
        {
            lbl_rooms.Text = Utils.lg("pn_left_sett_list_rooms");
            currentRoomTab = "list";
        }

        private void ShowingConnections()
        {
            if (whatIsActive == "Connection")
            {
                // The font is derived from lbl_sett_general's font with its style replaced.
                // Whether that label is bold at the moment does not leak into this label, so the
                // call order in ShowAllComponent does not change the result.
                lbl_conntions.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_connections.Show();
                frmMain.panelSettConnection.Show();
            }
            else
            {
                lbl_conntions.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Regular);
                lbl_selected_connections.Hide();
                frmMain.panelSettConnection.Hide();
            }
        }

        /// <summary>
        /// Same pattern as ShowingGeneral, matched against the exact key "Account".
        /// </summary>
        private void ShowingAccount()
        {
            if (whatIsActive == "Account")
            {
                lbl_account.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_account.Show();
                frmMain.panelSettAccount.Show();
            }
            else
            {
                lbl_account.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Regular);
                lbl_selected_account.Hide();
                frmMain.panelSettAccount.Hide();
            }
        }

        /// <summary>
        /// Each "Room-" branch bolds the label, shows the bar, sets the label title and
        /// currentRoomTab, shows one of ten room panels and hides the other nine. A new room panel
        /// must be added to the hide calls of every branch, including the final else, or it stays
        /// visible when the view changes.
        /// </summary>
        private void ShowingRooms()
        {
            if (whatIsActive == "Room-list")
            {
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("pn_left_sett_list_rooms");
                currentRoomTab = "list";

                // Settings runs on the list panel only while GetIsSetting reports false. The
                // reload and show below run on every entry to the list view.
                if (!frmMain.panelListRoom.GetIsSetting())
                {
                    frmMain.panelListRoom.Settings();
                }

                // The list is reloaded each time this branch runs, including on every
                // ShowAllComponent call while the list view is active.
                frmMain.panelListRoom.ReloadListRoom();
                frmMain.panelListRoom.Show();

                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();
            }
            else if (whatIsActive == "Room-detail")
            {
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("pn_left_sett_detail_room");
                // Remembering "detail" lets a later Rooms click from another section reopen the
                // detail view instead of the list.
                currentRoomTab = "detail";

                frmMain.panelDetailRoom.Show();

                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelListRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();
            }
            else if (whatIsActive == "Room-join")
            {
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("pn_left_sett_join_room");
                currentRoomTab = "join";
                frmMain.panelJoinRoom.Show();

                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelListRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();
            }
            else if (whatIsActive == "Room-create")
            {
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("create_room_title");
                // The title comes from "create_room_title" rather than a "pn_left_sett_" key; the
                // label shows whatever text Utils.lg returns for it.
                currentRoomTab = "create";
                frmMain.panelCreateRoom.Show();

                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelListRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();
            }
            else if (whatIsActive == "Room-delete")
            {
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("btn_delete_room");
                currentRoomTab = "delete";
                frmMain.panelDeleteRoom.Show();

                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelListRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();

            }
            else if (whatIsActive == "Room-leave")
            {
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("action_device_remove");
                // currentRoomTab is set to "leave", which is the string the Rooms click switch
                // maps back to "Room-leave".
                currentRoomTab = "leave";
                frmMain.panelLeaveRoom.Show();

                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelListRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();
            }
            else if (whatIsActive == "Room-changePassword")
            {
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("pn_left_sett_change_pass_room");
                currentRoomTab = "changePassword";
                frmMain.panelChangePasswordRoom.Show();

                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelListRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();
            }
            else if (whatIsActive == "Room-changeName")
            {
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("pn_left_sett_change_name_room");
                currentRoomTab = "changeName";
                frmMain.panelChangeNameRoom.Show();

                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelListRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
            }
            else if (whatIsActive == "Room-devices")
            {
                // The devices and remove-device views follow the same pattern as the others. Their
                // tab values are "devices" and "remove-device", matching the cases in
                // Lbl_rooms_Click.
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("pn_left_sett_devices_room");
                currentRoomTab = "devices";

                frmMain.panelDevicesOnRoom.Show();

                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelListRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();
            }
            else if (whatIsActive == "Room-remove-device")
            {
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Bold);
                lbl_selected_rooms.Show();
                lbl_rooms.Text = Utils.lg("pn_left_sett_remove_device_room");
                currentRoomTab = "remove-device";

                frmMain.panelRemoveDeviceOnRoom.Show();

                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelListRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();
            }
            else
            {
                // Reached for "General", "Connection", "Account" and any unrecognized key: all ten
                // room panels are hidden. currentRoomTab is left untouched, so the next Rooms
                // click restores the last sub-view.
                lbl_rooms.Font = new System.Drawing.Font(lbl_sett_general.Font, System.Drawing.FontStyle.Regular);
                lbl_selected_rooms.Hide();

                frmMain.panelListRoom.Hide();
                frmMain.panelDetailRoom.Hide();
                frmMain.panelJoinRoom.Hide();
                frmMain.panelRemoveDeviceOnRoom.Hide();
                frmMain.panelDevicesOnRoom.Hide();
                frmMain.panelChangePasswordRoom.Hide();
                frmMain.panelLeaveRoom.Hide();
                frmMain.panelDeleteRoom.Hide();
                frmMain.panelCreateRoom.Hide();
                frmMain.panelChangeNameRoom.Hide();
            }
        }

        /// <summary>
        /// Each hover pair sets Constants.enterControlForceColorLabel on enter and sets Black back
        /// on leave, which matches the ForeColor the designer gives these labels.
        /// </summary>
        private void Lbl_sett_general_MouseEnter(object sender, EventArgs e)
        {
            lbl_sett_general.ForeColor = Constants.enterControlForceColorLabel;
        }

        private void Lbl_sett_general_MouseLeave(object sender, EventArgs e)
        {
            lbl_sett_general.ForeColor = System.Drawing.Color.Black;
        }

        private void Lbl_conntions_MouseEnter(object sender, EventArgs e)
        {
            lbl_conntions.ForeColor = Constants.enterControlForceColorLabel;
        }

        private void Lbl_conntions_MouseLeave(object sender, EventArgs e)
        {
            lbl_conntions.ForeColor = System.Drawing.Color.Black;
        }

        private void Lbl_account_MouseEnter(object sender, EventArgs e)
        {
            lbl_account.ForeColor = Constants.enterControlForceColorLabel;
        }

        private void Lbl_account_MouseLeave(object sender, EventArgs e)
        {
            lbl_account.ForeColor = System.Drawing.Color.Black;
        }

        private void Lbl_rooms_MouseEnter(object sender, EventArgs e)
        {
            lbl_rooms.ForeColor = Constants.enterControlForceColorLabel;
        }

        /// <summary>
        /// Only the text color changes on hover; the bold style that marks the active item is left
        /// as it is.
        /// </summary>
        private void Lbl_rooms_MouseLeave(object sender, EventArgs e)
        {
            lbl_rooms.ForeColor = System.Drawing.Color.Black;
        }

        private void Lbl_help_MouseEnter(object sender, EventArgs e)
        {
            lbl_help.ForeColor = Constants.enterControlForceColorLabel;
        }

        private void Lbl_help_MouseLeave(object sender, EventArgs e)
        {
            lbl_help.ForeColor = System.Drawing.Color.Black;
        }

        private void Lbl_logout_MouseEnter(object sender, EventArgs e)
        {
            lbl_logout.ForeColor = Constants.enterControlForceColorLabel;
        }

        private void Lbl_logout_MouseLeave(object sender, EventArgs e)
        {
            lbl_logout.ForeColor = System.Drawing.Color.Black;
        }
    }
}
