/*
 * Side menu of the settings screen: four entries (General, Connection, Account, LAN list) and a
 * logout/support box at the bottom. SetActivedItem is the single path for changing the page. It
 * records the index, highlights one entry, stores the matching Constants.keyMenus key in
 * WhatIsActive and calls UpdateMenuActive. UpdateMenuActive shows the one MainForm panel whose key
 * equals WhatIsActive and hides the others. Indexes 4 to 8 are sub-pages of the LAN list and keep
 * that entry highlighted. Logout first clears connection state and dashboard grids through
 * MainForm, then hands off to MainForm.TaskProcessLogout.
 */
using QuavoVia.Components;
using QuavoVia.Core;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public class BoxMenuSetting : UserControl
    {
        private readonly static Logger logger = LogManager.GetLogger("Menu-setting");
        private MainForm mainForm;

        private Label lbl_title_setting;
        private ItemMenuSetting menu_general;
        private ItemMenuSetting menu_connection;
        private ItemMenuSetting menu_account;
        private ItemMenuSetting menu_lan;
        private System.ComponentModel.IContainer components = null;
        private BoxLogout box_logout;
        /// <summary>
        /// UpdateMenuActive compares this key against the Constants.keyMenus values to decide which
        /// panel is visible. It changes through SetActivedItem or the WhatIsActive setter.
        /// </summary>
        private string whatIsActive = "General";
        /// <summary>
        /// Holds the last index passed to SetActivedItem, including sub-page indexes 4 to 8.
        /// GetMenuActiveItem can therefore tell those pages apart even though they share the LAN
        /// highlight.
        /// </summary>
        private int menuActiveItem = 0;

        public BoxMenuSetting(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            LoadLangText();
            // For a user whose asGuest is not 0, only the cursor of the LAN entry changes here.
            // The click itself is refused in menu_lan_Click.
            SetEnableItemMenuSetting(menu_lan, LogInInfor.userLogin.asGuest == 0);
        }

        public string WhatIsActive { get => whatIsActive; set => whatIsActive = value; }

        #region Event DOM
        /// <summary>
        /// Changes only the cursor: Default when enabled, the No sign when disabled. The item still
        /// raises its click event either way.
        /// </summary>
        private void SetEnableItemMenuSetting(ItemMenuSetting _itemSetting, bool _enable)
        {
            if (_enable)
                _itemSetting.Cursor = Cursors.Default;
            else
                _itemSetting.Cursor = Cursors.No;
        }

        private void SetLblText(Label _lbl, string _text)
        {
            // Off the UI thread, the text is set inside a blocking Invoke, and the return keeps it
            // from being set a second time on the calling thread.
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _lbl.Text = _text;
                }));
                return;
            }
            _lbl.Text = _text;
        }

        /// <summary>
        /// Replaces the designer captions with texts from Utils.lg. Because it is public, it can be
        /// run again to refresh every caption of this menu and the logout box.
        /// </summary>
        public void LoadLangText()
        {
            //Setting
            SetLblText(lbl_title_setting, Utils.lg("title_menu_setting"));
            menu_general.TextTitle = Utils.lg("pn_left_sett_gen");
            menu_connection.TextTitle = Utils.lg("pn_left_sett_conn");
            menu_account.TextTitle = Utils.lg("pn_left_sett_account");
            menu_lan.TextTitle = Utils.lg("pn_left_sett_rooms");
            box_logout.TextLogout = Utils.lg("pn_left_sett_logout");
            box_logout.TextSupport = Utils.lg("pn_left_sett_help");
        }

        /// <summary>
        /// BringToFront puts this panel above its siblings before it is shown.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (_visible)
                    {
                        this.BringToFront();
                        this.Show();
                    }
                    else
                        this.Hide();
                }));
                return;
            }
            if (_visible)
            {
                this.BringToFront();
                this.Show();
            }
            else
                this.Hide();
        }
        #endregion

        #region
        //Public functions
        public void UpdateMenuActive()
        {
            try
            {
                // Each panel's visibility comes from a string comparison with WhatIsActive, so at
                // most one of the nine is shown, and none if WhatIsActive matches no key. An
                // exception on any line skips the remaining lines, which leaves those panels in
                // their earlier state.
                mainForm.boxAccountSetting.ShowHide(WhatIsActive.Equals(Constants.keyMenus["ACCOUNT"]));
                mainForm.boxConnectionSetting.ShowHide(WhatIsActive.Equals(Constants.keyMenus["CONNECTION"]));
                mainForm.boxCreateRoom.ShowHide(WhatIsActive.Equals(Constants.keyMenus["CREATE_ROOM"]));
                mainForm.boxDetailRoom.ShowHide(WhatIsActive.Equals(Constants.keyMenus["DETAIL_ROOM"]));
                mainForm.boxRoomSetting.ShowHide(WhatIsActive.Equals(Constants.keyMenus["LIST_ROOM"]));
                mainForm.boxGeneralSetting.ShowHide(WhatIsActive.Equals(Constants.keyMenus["GENERAL"]));
                mainForm.boxDevicesOnRoom.ShowHide(WhatIsActive.Equals(Constants.keyMenus["DEVICES_ROOM"]));
                mainForm.boxRequestApproveOnRoom.ShowHide(WhatIsActive.Equals(Constants.keyMenus["REQUESTS_ROOM"]));
                mainForm.boxUsersOnRoom.ShowHide(WhatIsActive.Equals(Constants.keyMenus["USERS_ROOM"]));
            }
            catch (Exception e)
            {
                Utils.writeLog(logger, LogLevel.Error, "(0ex116) => " + e.Message);
            }
        }

        /// <summary>
        /// Returns the raw index, so a sub-page such as 6 (devices of a room) is reported as 6, not
        /// as the LAN entry's 3.
        /// </summary>
        public int GetMenuActiveItem()
        {
            return menuActiveItem;
        }

        public void SetActivedItem(int _indexItem)
        {
            try
            {
                // The index is stored before the switch. An unlisted index such as 9 is therefore
                // kept here even though the menu falls back to General.
                menuActiveItem = _indexItem;
                switch (_indexItem)
                {
                    case 1://connection
                        menu_connection.IsSelected = true;
                        menu_general.IsSelected = false;
                        menu_account.IsSelected = false;
                        menu_lan.IsSelected = false;

                        WhatIsActive = Constants.keyMenus["CONNECTION"];
                        UpdateMenuActive();
                        break;
                    case 2://Account
                        menu_account.IsSelected = true;
                        menu_connection.IsSelected = false;
                        menu_general.IsSelected = false;
                        menu_lan.IsSelected = false;

                        WhatIsActive = Constants.keyMenus["ACCOUNT"];
                        UpdateMenuActive();
                        break;
                    // Case 3 shows the room list itself. Cases 4 to 8 keep the same LAN highlight
                    // and differ only in the panel key they store.
                    case 3://LANs list
                        menu_lan.IsSelected = true;
                        menu_account.IsSelected = false;
                        menu_connection.IsSelected = false;
                        menu_general.IsSelected = false;
                        WhatIsActive = Constants.keyMenus["LIST_ROOM"];

                        UpdateMenuActive();
                        break;
                    case 4://Detail room 
                        menu_lan.IsSelected = true;
                        menu_account.IsSelected = false;
                        menu_connection.IsSelected = false;
                        menu_general.IsSelected = false;
                        WhatIsActive = Constants.keyMenus["DETAIL_ROOM"];

                        UpdateMenuActive();
                        break;
                    case 5://Create room 
                        menu_lan.IsSelected = true;
                        menu_account.IsSelected = false;
                        menu_connection.IsSelected = false;
                        menu_general.IsSelected = false;
                        WhatIsActive = Constants.keyMenus["CREATE_ROOM"];

                        UpdateMenuActive();
                        break;
                    case 6://Devices of room 
                        menu_lan.IsSelected = true;
                        menu_account.IsSelected = false;
                        menu_connection.IsSelected = false;
                        menu_general.IsSelected = false;
                        WhatIsActive = Constants.keyMenus["DEVICES_ROOM"];

                        UpdateMenuActive();
                        break;
                    case 7://Request approval room 
                        menu_lan.IsSelected = true;
                        menu_account.IsSelected = false;
                        menu_connection.IsSelected = false;
                        menu_general.IsSelected = false;
                        WhatIsActive = Constants.keyMenus["REQUESTS_ROOM"];

                        UpdateMenuActive();
                        break;
                    case 8://Users of room 
                        menu_lan.IsSelected = true;
                        menu_account.IsSelected = false;
                        menu_connection.IsSelected = false;
                        menu_general.IsSelected = false;
                        WhatIsActive = Constants.keyMenus["USERS_ROOM"];

                        UpdateMenuActive();
                        break;
                    // Covers 0 and every unlisted index, so the General page is shown by default.
                    default:
                        menu_general.IsSelected = true;
                        menu_account.IsSelected = false;
                        menu_connection.IsSelected = false;
                        menu_lan.IsSelected = false;

                        WhatIsActive = Constants.keyMenus["GENERAL"];
                        UpdateMenuActive();
                        break;
                }
            }
            catch(Exception e)
            {
                Utils.writeLog(logger, LogLevel.Error, "(0ex194) => " + e.Message);
            }
        }

        private void menu_general_Click(object sender, EventArgs e)
        {
            // As with the Connection and Account entries, a click on the highlighted entry is
            // ignored.
            if (!menu_general.IsSelected)
                SetActivedItem(0);
        }

        private void menu_connection_Click(object sender, EventArgs e)
        {
            if (!menu_connection.IsSelected)
                SetActivedItem(1);
        }

        private void menu_account_Click(object sender, EventArgs e)
        {
            if (!menu_account.IsSelected)
                SetActivedItem(2);
        }

        private void menu_lan_Click(object sender, EventArgs e)
        {
            try
            {
                // Guests (asGuest equal to 1) cannot open the LAN list; their click returns at
                // once.
                if (LogInInfor.userLogin.asGuest == 1)
                    return;
                // Unlike the other entries, this click is acted on while the LAN entry is
                // highlighted whenever a sub-page (indexes 4 to 8) is open. It returns the user to
                // the list itself.
                if (!menu_lan.IsSelected || !WhatIsActive.Equals(Constants.keyMenus["LIST_ROOM"]))
                {
                    WhatIsActive = Constants.keyMenus["LIST_ROOM"];
                    SetActivedItem(3);
                    // The settings panels are shown first, and then the room list is asked to
                    // reload its rooms.
                    mainForm.ShowSettingPanels();
                    mainForm.boxRoomSetting.RequiredReloadListRooms();
                }
            }
            catch(Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "(0ex195) => " + ex.Message);
            }
        }

        /// <summary>
        /// Resets the client in order: it closes popups, clears the connection box statuses, zeroes
        /// the retry time and count, and empties the three dashboard grids. An exception is logged
        /// and skips the steps after it.
        /// </summary>
        public void PrepareToLogout()
        {
            try
            {
                mainForm.CloseAllPopups();

                mainForm.boxConnection.ResetStatusesConnection();
                mainForm.boxConnection.ResetStatuesReconnect();
                mainForm.boxConnection.ResetStatusesRestore();
                mainForm.boxConnection.ResetStatusesRetrurn();
                mainForm.TotalTimeRetry = 0;
                mainForm.CountRetryReconnect = 0;

                mainForm.boxLeftDashboard.ResetGrvLans();
                mainForm.boxLeftDashboard.ResetGrvRegions();
                mainForm.boxLeftDashboard.ResetGrvVisisted();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "(0ex260) => " + ex.Message);
            }
        }
        #endregion

        private void box_logout__OnClickLogout(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor covers the synchronous work that follows on the UI thread.
                Cursor.Current = Cursors.WaitCursor;

                //Apply local
                PrepareToLogout();
                // Local state and the busy flag are cleared before TaskProcessLogout is called
                // with true and an empty string.
                LogInInfor.isProcessATask = false;
                mainForm.TaskProcessLogout(true, "");
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "(0ex196) => " + ex.Message);
            }
        }

        private void box_logout__OnClickSupport(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Opens Constants.helpLink through BaseUtils.VisitLink.
            BaseUtils.VisitLink(Constants.helpLink);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_title_setting = new System.Windows.Forms.Label();
            this.box_logout = new QuavoVia.Components.BoxLogout();
            this.menu_lan = new ItemMenuSetting();
            this.menu_account = new ItemMenuSetting();
            this.menu_connection = new ItemMenuSetting();
            this.menu_general = new ItemMenuSetting();
            this.SuspendLayout();
            // 
            // lbl_title_setting
            // 
            this.lbl_title_setting.BackColor = System.Drawing.Color.Transparent;
            this.lbl_title_setting.Font = new System.Drawing.Font("Segoe UI", 17.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_title_setting.ForeColor = System.Drawing.Color.White;
            this.lbl_title_setting.Location = new System.Drawing.Point(13, 12);
            this.lbl_title_setting.Name = "lbl_title_setting";
            this.lbl_title_setting.Size = new System.Drawing.Size(184, 34);
            this.lbl_title_setting.TabIndex = 1;
            this.lbl_title_setting.Text = "Settings";
            // 
            // box_logout
            // 
            this.box_logout.BackColor = System.Drawing.Color.Transparent;
            this.box_logout.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.box_logout.Location = new System.Drawing.Point(0, 422);
            this.box_logout.Name = "box_logout";
            this.box_logout.Size = new System.Drawing.Size(200, 51);
            this.box_logout.TabIndex = 6;
            this.box_logout._OnClickLogout += new System.EventHandler(this.box_logout__OnClickLogout);
            this.box_logout._OnClickSupport += new System.EventHandler(this.box_logout__OnClickSupport);
            // 
            // menu_lan
            // 
            this.menu_lan.BackColor = System.Drawing.Color.Transparent;
            this.menu_lan.Cursor = System.Windows.Forms.Cursors.Default;
            this.menu_lan.ImageLeft = global::QuavoVia.Properties.Resources.setting_lan;
            this.menu_lan.IsSelected = false;
            this.menu_lan.KeyIndex = 4;
            this.menu_lan.Location = new System.Drawing.Point(17, 127);
            this.menu_lan.Name = "menu_lan";
            this.menu_lan.Size = new System.Drawing.Size(169, 21);
            this.menu_lan.TabIndex = 5;
            this.menu_lan.TextTitle = "List of LANs";
            this.menu_lan._OnClick += new System.EventHandler(this.menu_lan_Click);
            // 
            // menu_account
            // 
            this.menu_account.BackColor = System.Drawing.Color.Transparent;
            this.menu_account.Cursor = System.Windows.Forms.Cursors.Default;
            this.menu_account.ImageLeft = global::QuavoVia.Properties.Resources.setting_account;
            this.menu_account.IsSelected = false;
            this.menu_account.KeyIndex = 3;
            this.menu_account.Location = new System.Drawing.Point(17, 101);
            this.menu_account.Name = "menu_account";
            this.menu_account.Size = new System.Drawing.Size(169, 21);
            this.menu_account.TabIndex = 4;
            this.menu_account.TextTitle = "Your account";
            this.menu_account._OnClick += new System.EventHandler(this.menu_account_Click);
            // 
            // menu_connection
            // 
            this.menu_connection.BackColor = System.Drawing.Color.Transparent;
            this.menu_connection.Cursor = System.Windows.Forms.Cursors.Default;
            this.menu_connection.ImageLeft = global::QuavoVia.Properties.Resources.setting_conn;
            this.menu_connection.IsSelected = false;
            this.menu_connection.KeyIndex = 2;
            this.menu_connection.Location = new System.Drawing.Point(17, 76);
            this.menu_connection.Name = "menu_connection";
            this.menu_connection.Size = new System.Drawing.Size(169, 21);
            this.menu_connection.TabIndex = 3;
            this.menu_connection.TextTitle = "Connection";
            this.menu_connection._OnClick += new System.EventHandler(this.menu_connection_Click);
            // 
            // menu_general
            // 
            this.menu_general.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(42)))), ((int)(((byte)(75)))));
            this.menu_general.Cursor = System.Windows.Forms.Cursors.Default;
            this.menu_general.ImageLeft = global::QuavoVia.Properties.Resources.setting_general;
            this.menu_general.IsSelected = true;
            this.menu_general.KeyIndex = 1;
            this.menu_general.Location = new System.Drawing.Point(17, 49);
            this.menu_general.Name = "menu_general";
            this.menu_general.Size = new System.Drawing.Size(169, 21);
            this.menu_general.TabIndex = 2;
            this.menu_general.TextTitle = "General";
            this.menu_general._OnClick += new System.EventHandler(this.menu_general_Click);
            // 
            // BoxMenuSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(28)))), ((int)(((byte)(63)))));
            this.Controls.Add(this.box_logout);
            this.Controls.Add(this.menu_lan);
            this.Controls.Add(this.menu_account);
            this.Controls.Add(this.menu_connection);
            this.Controls.Add(this.menu_general);
            this.Controls.Add(this.lbl_title_setting);
            this.Name = "BoxMenuSetting";
            this.Size = new System.Drawing.Size(200, 473);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
