using System;
using System.Windows.Forms;

namespace QuavoVia
{
    public partial class FrmMain : Form
    {

        /// <summary>
        /// Designer layout; borderless form, so pn_top's mouse handlers provide window dragging.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.notify_tray = new System.Windows.Forms.NotifyIcon(this.components);
            this.pn_top = new System.Windows.Forms.Panel();
            this.pn_raise_icons = new System.Windows.Forms.Panel();
            this.lbl_notifications = new System.Windows.Forms.Label();
            this.lbl_conn_error = new System.Windows.Forms.Label();
            this.lbl_warning = new System.Windows.Forms.Label();
            this.lbl_back_dashboard = new System.Windows.Forms.Label();
            this.lbl_setting = new System.Windows.Forms.Label();
            this.lbl_minimized = new System.Windows.Forms.Label();
            this.lbl_maximized = new System.Windows.Forms.Label();
            this.lbl_close = new System.Windows.Forms.Label();
            this.pn_bottom = new System.Windows.Forms.Panel();
            this.pn_left_dashboard = new System.Windows.Forms.Panel();
            this.txb_show_ip = new System.Windows.Forms.TextBox();
            this.pn_left_content = new System.Windows.Forms.Panel();
            this.pn_regions = new System.Windows.Forms.Panel();
            this.tabs_regions_servers = new System.Windows.Forms.TabControl();
            this.tab_regions = new System.Windows.Forms.TabPage();
            this.grdview_all_regions = new System.Windows.Forms.DataGridView();
            this.tab_my_servers = new System.Windows.Forms.TabPage();
            this.pn_data_servers = new System.Windows.Forms.Panel();
            this.grdview_my_servers = new System.Windows.Forms.DataGridView();
            this.pn_bottom_tab_servers = new System.Windows.Forms.Panel();
            this.linklbl_quick_connect_mine = new System.Windows.Forms.LinkLabel();
            this.spl_left_content = new System.Windows.Forms.Splitter();
            this.pn_tabs_top = new System.Windows.Forms.Panel();
            this.tabs_rooms_recent_conns = new System.Windows.Forms.TabControl();
            this.tab_rooms = new System.Windows.Forms.TabPage();
            this.pn_data_rooms = new System.Windows.Forms.Panel();
            this.grdview_rooms = new System.Windows.Forms.DataGridView();
            this.pn_tabs_actions = new System.Windows.Forms.Panel();
            this.linklbl_join_room = new System.Windows.Forms.LinkLabel();
            this.linklbl_goto_rooms = new System.Windows.Forms.LinkLabel();
            this.tab_recent_conns = new System.Windows.Forms.TabPage();
            this.grdview_recent_conns = new System.Windows.Forms.DataGridView();
            this.txb_search_location = new System.Windows.Forms.TextBox();
            this.pn_body_board = new System.Windows.Forms.Panel();
            this.pn_between = new System.Windows.Forms.Panel();
            this.btn_change_connection = new System.Windows.Forms.Button();
            this.lbl_status_connection = new System.Windows.Forms.Label();
            this.mapControl = new GMap.NET.WindowsForms.GMapControl();
            this.pn_top.SuspendLayout();
            this.pn_raise_icons.SuspendLayout();
            this.pn_bottom.SuspendLayout();
            this.pn_left_dashboard.SuspendLayout();
            this.pn_left_content.SuspendLayout();
            this.pn_regions.SuspendLayout();
            this.tabs_regions_servers.SuspendLayout();
            this.tab_regions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdview_all_regions)).BeginInit();
            this.tab_my_servers.SuspendLayout();
            this.pn_data_servers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdview_my_servers)).BeginInit();
            this.pn_bottom_tab_servers.SuspendLayout();
            this.pn_tabs_top.SuspendLayout();
            this.tabs_rooms_recent_conns.SuspendLayout();
            this.tab_rooms.SuspendLayout();
            this.pn_data_rooms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdview_rooms)).BeginInit();
            this.pn_tabs_actions.SuspendLayout();
            this.tab_recent_conns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdview_recent_conns)).BeginInit();
            this.pn_body_board.SuspendLayout();
            this.pn_between.SuspendLayout();
            this.SuspendLayout();
            // 
            // notify_tray
            // 
            this.notify_tray.Icon = ((System.Drawing.Icon)(resources.GetObject("notify_tray.Icon")));
            this.notify_tray.Text = "QUAVOVIA";
            this.notify_tray.Visible = true;
            this.notify_tray.DoubleClick += new System.EventHandler(this.Notify_tray_DoubleClick);
            this.notify_tray.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Notify_tray_MouseClick);
            this.notify_tray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Notify_tray_MouseDoubleClick);
            // 
            // pn_top
            // 
            this.pn_top.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_top.BackColor = System.Drawing.Color.SteelBlue;
            this.pn_top.Controls.Add(this.pn_raise_icons);
            this.pn_top.Controls.Add(this.lbl_back_dashboard);
            this.pn_top.Controls.Add(this.lbl_setting);
            this.pn_top.Controls.Add(this.lbl_minimized);
            this.pn_top.Controls.Add(this.lbl_maximized);
            this.pn_top.Controls.Add(this.lbl_close);
            this.pn_top.Location = new System.Drawing.Point(2, 2);
            this.pn_top.Margin = new System.Windows.Forms.Padding(2);
            this.pn_top.Name = "pn_top";
            this.pn_top.Size = new System.Drawing.Size(890, 31);
            this.pn_top.TabIndex = 13;
            this.pn_top.DoubleClick += new System.EventHandler(this.Pn_top_DoubleClick);
            this.pn_top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pn_top_MouseDown);
            this.pn_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Pn_top_MouseMove);
            this.pn_top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pn_top_MouseUp);
            // 
            // pn_raise_icons
            // 
            this.pn_raise_icons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_raise_icons.Controls.Add(this.lbl_notifications);
            this.pn_raise_icons.Controls.Add(this.lbl_conn_error);
            this.pn_raise_icons.Controls.Add(this.lbl_warning);
            this.pn_raise_icons.Location = new System.Drawing.Point(63, 0);
            this.pn_raise_icons.Name = "pn_raise_icons";
            this.pn_raise_icons.Size = new System.Drawing.Size(622, 31);
            this.pn_raise_icons.TabIndex = 11;
            this.pn_raise_icons.DoubleClick += new System.EventHandler(this.Pn_raise_icons_DoubleClick);
            this.pn_raise_icons.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pn_raise_icons_MouseDown);
            this.pn_raise_icons.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Pn_raise_icons_MouseMove);
            this.pn_raise_icons.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pn_raise_icons_MouseUp);
            // 
            // lbl_notifications
            // 
            this.lbl_notifications.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_notifications.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_notifications.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_notifications.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_notifications.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_notifications.Image = ((System.Drawing.Image)(resources.GetObject("lbl_notifications.Image")));
            this.lbl_notifications.Location = new System.Drawing.Point(472, 0);
            this.lbl_notifications.Name = "lbl_notifications";
            this.lbl_notifications.Size = new System.Drawing.Size(50, 31);
            this.lbl_notifications.TabIndex = 8;
            this.lbl_notifications.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_notifications.Click += new System.EventHandler(this.Lbl_notifications_Click);
            this.lbl_notifications.MouseEnter += new System.EventHandler(this.Lbl_notifications_MouseEnter);
            this.lbl_notifications.MouseLeave += new System.EventHandler(this.Lbl_notifications_MouseLeave);
            // 
            // lbl_conn_error
            // 
            this.lbl_conn_error.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_conn_error.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_conn_error.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_conn_error.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conn_error.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_conn_error.Image = global::QuavoVia.Properties.Resources.waring;
            this.lbl_conn_error.Location = new System.Drawing.Point(522, 0);
            this.lbl_conn_error.Name = "lbl_conn_error";
            this.lbl_conn_error.Size = new System.Drawing.Size(50, 31);
            this.lbl_conn_error.TabIndex = 10;
            this.lbl_conn_error.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_conn_error.Click += new System.EventHandler(this.Lbl_conn_error_Click);
            this.lbl_conn_error.MouseEnter += new System.EventHandler(this.Lbl_conn_error_MouseEnter);
            this.lbl_conn_error.MouseLeave += new System.EventHandler(this.Lbl_conn_error_MouseLeave);
            // 
            // lbl_warning
            // 
            this.lbl_warning.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_warning.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_warning.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_warning.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_warning.Image = global::QuavoVia.Properties.Resources.notification_yellow;
            this.lbl_warning.Location = new System.Drawing.Point(572, 0);
            this.lbl_warning.Name = "lbl_warning";
            this.lbl_warning.Size = new System.Drawing.Size(50, 31);
            this.lbl_warning.TabIndex = 9;
            this.lbl_warning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_warning.Click += new System.EventHandler(this.Lbl_warning_Click);
            this.lbl_warning.MouseEnter += new System.EventHandler(this.Lbl_version_noti_MouseEnter);
            this.lbl_warning.MouseLeave += new System.EventHandler(this.Lbl_version_noti_MouseLeave);
            // 
            // lbl_back_dashboard
            // 
            this.lbl_back_dashboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_back_dashboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_back_dashboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_back_dashboard.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_back_dashboard.Image = ((System.Drawing.Image)(resources.GetObject("lbl_back_dashboard.Image")));
            this.lbl_back_dashboard.Location = new System.Drawing.Point(20, 0);
            this.lbl_back_dashboard.Name = "lbl_back_dashboard";
            this.lbl_back_dashboard.Size = new System.Drawing.Size(37, 31);
            this.lbl_back_dashboard.TabIndex = 7;
            this.lbl_back_dashboard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_back_dashboard.Click += new System.EventHandler(this.Lbl_back_dashboard_Click);
            this.lbl_back_dashboard.MouseEnter += new System.EventHandler(this.Lbl_back_dashboard_MouseEnter);
            this.lbl_back_dashboard.MouseLeave += new System.EventHandler(this.Lbl_back_dashboard_MouseLeave);
            // 
            // lbl_setting
            // 
            this.lbl_setting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_setting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_setting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_setting.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_setting.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_setting.Image = ((System.Drawing.Image)(resources.GetObject("lbl_setting.Image")));
            this.lbl_setting.Location = new System.Drawing.Point(690, 0);
            this.lbl_setting.Name = "lbl_setting";
            this.lbl_setting.Size = new System.Drawing.Size(50, 31);
            this.lbl_setting.TabIndex = 6;
            this.lbl_setting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_setting.Click += new System.EventHandler(this.Lbl_setting_Click);
            this.lbl_setting.MouseEnter += new System.EventHandler(this.Lbl_setting_MouseEnter);
            this.lbl_setting.MouseLeave += new System.EventHandler(this.Lbl_setting_MouseLeave);
            // 
            // lbl_minimized
            // 
            this.lbl_minimized.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_minimized.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_minimized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_minimized.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_minimized.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_minimized.Image = ((System.Drawing.Image)(resources.GetObject("lbl_minimized.Image")));
            this.lbl_minimized.Location = new System.Drawing.Point(740, 0);
            this.lbl_minimized.Name = "lbl_minimized";
            this.lbl_minimized.Size = new System.Drawing.Size(50, 31);
            this.lbl_minimized.TabIndex = 5;
            this.lbl_minimized.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_minimized.Click += new System.EventHandler(this.Lbl_minimized_Click);
            this.lbl_minimized.MouseEnter += new System.EventHandler(this.Lbl_minimized_MouseEnter);
            this.lbl_minimized.MouseLeave += new System.EventHandler(this.Lbl_minimized_MouseLeave);
            // 
            // lbl_maximized
            // 
            this.lbl_maximized.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_maximized.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_maximized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_maximized.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_maximized.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_maximized.Image = ((System.Drawing.Image)(resources.GetObject("lbl_maximized.Image")));
            this.lbl_maximized.Location = new System.Drawing.Point(790, 0);
            this.lbl_maximized.Name = "lbl_maximized";
            this.lbl_maximized.Size = new System.Drawing.Size(50, 31);
            this.lbl_maximized.TabIndex = 4;
            this.lbl_maximized.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_maximized.Click += new System.EventHandler(this.Lbl_maximized_Click);
            this.lbl_maximized.MouseEnter += new System.EventHandler(this.Lbl_maximized_MouseEnter);
            this.lbl_maximized.MouseLeave += new System.EventHandler(this.Lbl_maximized_MouseLeave);
            // 
            // lbl_close
            // 
            this.lbl_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_close.Image = ((System.Drawing.Image)(resources.GetObject("lbl_close.Image")));
            this.lbl_close.Location = new System.Drawing.Point(840, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(50, 31);
            this.lbl_close.TabIndex = 3;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.Lbl_close_Click);
            this.lbl_close.MouseEnter += new System.EventHandler(this.Lbl_close_MouseEnter);
            this.lbl_close.MouseLeave += new System.EventHandler(this.Lbl_close_MouseLeave);
            // 
            // pn_bottom
            // 
            this.pn_bottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_bottom.BackColor = System.Drawing.SystemColors.Control;
            this.pn_bottom.Controls.Add(this.pn_left_dashboard);
            this.pn_bottom.Controls.Add(this.pn_body_board);
            this.pn_bottom.Location = new System.Drawing.Point(2, 33);
            this.pn_bottom.Name = "pn_bottom";
            this.pn_bottom.Size = new System.Drawing.Size(892, 555);
            this.pn_bottom.TabIndex = 14;
            // 
            // pn_left_dashboard
            // 
            this.pn_left_dashboard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pn_left_dashboard.BackColor = System.Drawing.SystemColors.Control;
            this.pn_left_dashboard.Controls.Add(this.txb_show_ip);
            this.pn_left_dashboard.Controls.Add(this.pn_left_content);
            this.pn_left_dashboard.Controls.Add(this.txb_search_location);
            this.pn_left_dashboard.Location = new System.Drawing.Point(0, 0);
            this.pn_left_dashboard.Name = "pn_left_dashboard";
            this.pn_left_dashboard.Size = new System.Drawing.Size(339, 555);
            this.pn_left_dashboard.TabIndex = 13;
            // 
            // txb_show_ip
            // 
            this.txb_show_ip.BackColor = System.Drawing.SystemColors.Control;
            this.txb_show_ip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_show_ip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txb_show_ip.Font = new System.Drawing.Font("Times New Roman", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_show_ip.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.txb_show_ip.Location = new System.Drawing.Point(0, 515);
            this.txb_show_ip.Multiline = true;
            this.txb_show_ip.Name = "txb_show_ip";
            this.txb_show_ip.ReadOnly = true;
            this.txb_show_ip.Size = new System.Drawing.Size(339, 40);
            this.txb_show_ip.TabIndex = 57;
            this.txb_show_ip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pn_left_content
            // 
            this.pn_left_content.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pn_left_content.Controls.Add(this.pn_regions);
            this.pn_left_content.Controls.Add(this.spl_left_content);
            this.pn_left_content.Controls.Add(this.pn_tabs_top);
            this.pn_left_content.Location = new System.Drawing.Point(0, 39);
            this.pn_left_content.Name = "pn_left_content";
            this.pn_left_content.Size = new System.Drawing.Size(339, 451);
            this.pn_left_content.TabIndex = 35;
            // 
            // pn_regions
            // 
            this.pn_regions.Controls.Add(this.tabs_regions_servers);
            this.pn_regions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_regions.Location = new System.Drawing.Point(0, 176);
            this.pn_regions.MinimumSize = new System.Drawing.Size(0, 150);
            this.pn_regions.Name = "pn_regions";
            this.pn_regions.Size = new System.Drawing.Size(339, 275);
            this.pn_regions.TabIndex = 2;
            // 
            // tabs_regions_servers
            // 
            this.tabs_regions_servers.Controls.Add(this.tab_regions);
            this.tabs_regions_servers.Controls.Add(this.tab_my_servers);
            this.tabs_regions_servers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs_regions_servers.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabs_regions_servers.Location = new System.Drawing.Point(0, 0);
            this.tabs_regions_servers.Margin = new System.Windows.Forms.Padding(2);
            this.tabs_regions_servers.Name = "tabs_regions_servers";
            this.tabs_regions_servers.Padding = new System.Drawing.Point(0, 0);
            this.tabs_regions_servers.SelectedIndex = 0;
            this.tabs_regions_servers.Size = new System.Drawing.Size(339, 275);
            this.tabs_regions_servers.TabIndex = 12;
            this.tabs_regions_servers.SelectedIndexChanged += new System.EventHandler(this.Tabs_regions_servers_SelectedIndexChanged);
            this.tabs_regions_servers.Click += new System.EventHandler(this.Tabs_regions_servers_Click);
            // 
            // tab_regions
            // 
            this.tab_regions.BackColor = System.Drawing.SystemColors.Control;
            this.tab_regions.Controls.Add(this.grdview_all_regions);
            this.tab_regions.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tab_regions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tab_regions.Location = new System.Drawing.Point(4, 28);
            this.tab_regions.Margin = new System.Windows.Forms.Padding(2);
            this.tab_regions.Name = "tab_regions";
            this.tab_regions.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.tab_regions.Size = new System.Drawing.Size(331, 243);
            this.tab_regions.TabIndex = 1;
            this.tab_regions.Text = "All Regions";
            // 
            // grdview_all_regions
            // 
            this.grdview_all_regions.AllowUserToAddRows = false;
            this.grdview_all_regions.AllowUserToDeleteRows = false;
            this.grdview_all_regions.AllowUserToResizeColumns = false;
            this.grdview_all_regions.AllowUserToResizeRows = false;
            this.grdview_all_regions.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdview_all_regions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdview_all_regions.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdview_all_regions.ColumnHeadersHeight = 34;
            this.grdview_all_regions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdview_all_regions.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdview_all_regions.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdview_all_regions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdview_all_regions.GridColor = System.Drawing.SystemColors.Control;
            this.grdview_all_regions.Location = new System.Drawing.Point(0, 2);
            this.grdview_all_regions.MultiSelect = false;
            this.grdview_all_regions.Name = "grdview_all_regions";
            this.grdview_all_regions.ReadOnly = true;
            this.grdview_all_regions.RowHeadersWidth = 62;
            this.grdview_all_regions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdview_all_regions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdview_all_regions.Size = new System.Drawing.Size(329, 239);
            this.grdview_all_regions.TabIndex = 13;
            this.grdview_all_regions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grdview_all_regions_CellClick);
            this.grdview_all_regions.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grdview_all_regions_CellPainting);
            this.grdview_all_regions.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grdview_all_regions_DataError);
            // 
            // tab_my_servers
            // 
            this.tab_my_servers.BackColor = System.Drawing.SystemColors.Control;
            this.tab_my_servers.Controls.Add(this.pn_data_servers);
            this.tab_my_servers.Controls.Add(this.pn_bottom_tab_servers);
            this.tab_my_servers.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tab_my_servers.Location = new System.Drawing.Point(4, 28);
            this.tab_my_servers.Margin = new System.Windows.Forms.Padding(2);
            this.tab_my_servers.Name = "tab_my_servers";
            this.tab_my_servers.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.tab_my_servers.Size = new System.Drawing.Size(331, 243);
            this.tab_my_servers.TabIndex = 0;
            this.tab_my_servers.Text = "My Private IPs";
            // 
            // pn_data_servers
            // 
            this.pn_data_servers.Controls.Add(this.grdview_my_servers);
            this.pn_data_servers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_data_servers.Location = new System.Drawing.Point(0, 2);
            this.pn_data_servers.Name = "pn_data_servers";
            this.pn_data_servers.Size = new System.Drawing.Size(329, 219);
            this.pn_data_servers.TabIndex = 16;
            // 
            // grdview_my_servers
            // 
            this.grdview_my_servers.AllowUserToAddRows = false;
            this.grdview_my_servers.AllowUserToDeleteRows = false;
            this.grdview_my_servers.AllowUserToResizeColumns = false;
            this.grdview_my_servers.AllowUserToResizeRows = false;
            this.grdview_my_servers.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdview_my_servers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdview_my_servers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdview_my_servers.ColumnHeadersHeight = 34;
            this.grdview_my_servers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdview_my_servers.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdview_my_servers.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdview_my_servers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdview_my_servers.GridColor = System.Drawing.SystemColors.Control;
            this.grdview_my_servers.Location = new System.Drawing.Point(0, 0);
            this.grdview_my_servers.MultiSelect = false;
            this.grdview_my_servers.Name = "grdview_my_servers";
            this.grdview_my_servers.ReadOnly = true;
            this.grdview_my_servers.RowHeadersWidth = 62;
            this.grdview_my_servers.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdview_my_servers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdview_my_servers.Size = new System.Drawing.Size(329, 219);
            this.grdview_my_servers.TabIndex = 15;
            this.grdview_my_servers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grdview_my_servers_CellClick);
            this.grdview_my_servers.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grdview_my_servers_CellPainting);
            this.grdview_my_servers.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grdview_my_servers_DataError);
            // 
            // pn_bottom_tab_servers
            // 
            this.pn_bottom_tab_servers.Controls.Add(this.linklbl_quick_connect_mine);
            this.pn_bottom_tab_servers.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_bottom_tab_servers.Location = new System.Drawing.Point(0, 221);
            this.pn_bottom_tab_servers.Name = "pn_bottom_tab_servers";
            this.pn_bottom_tab_servers.Size = new System.Drawing.Size(329, 20);
            this.pn_bottom_tab_servers.TabIndex = 15;
            // 
            // linklbl_quick_connect_mine
            // 
            this.linklbl_quick_connect_mine.Dock = System.Windows.Forms.DockStyle.Right;
            this.linklbl_quick_connect_mine.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linklbl_quick_connect_mine.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linklbl_quick_connect_mine.Location = new System.Drawing.Point(199, 0);
            this.linklbl_quick_connect_mine.Name = "linklbl_quick_connect_mine";
            this.linklbl_quick_connect_mine.Size = new System.Drawing.Size(130, 20);
            this.linklbl_quick_connect_mine.TabIndex = 3;
            this.linklbl_quick_connect_mine.TabStop = true;
            this.linklbl_quick_connect_mine.Text = "Quick connect";
            this.linklbl_quick_connect_mine.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.linklbl_quick_connect_mine.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linklbl_quick_connect_mine_LinkClicked);
            this.linklbl_quick_connect_mine.MouseEnter += new System.EventHandler(this.Linklbl_quick_connect_mine_MouseEnter);
            this.linklbl_quick_connect_mine.MouseLeave += new System.EventHandler(this.Linklbl_quick_connect_mine_MouseLeave);
            // 
            // spl_left_content
            // 
            this.spl_left_content.Dock = System.Windows.Forms.DockStyle.Top;
            this.spl_left_content.Location = new System.Drawing.Point(0, 173);
            this.spl_left_content.Name = "spl_left_content";
            this.spl_left_content.Size = new System.Drawing.Size(339, 3);
            this.spl_left_content.TabIndex = 1;
            this.spl_left_content.TabStop = false;
            // 
            // pn_tabs_top
            // 
            this.pn_tabs_top.Controls.Add(this.tabs_rooms_recent_conns);
            this.pn_tabs_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pn_tabs_top.Location = new System.Drawing.Point(0, 0);
            this.pn_tabs_top.MinimumSize = new System.Drawing.Size(0, 100);
            this.pn_tabs_top.Name = "pn_tabs_top";
            this.pn_tabs_top.Size = new System.Drawing.Size(339, 173);
            this.pn_tabs_top.TabIndex = 0;
            // 
            // tabs_rooms_recent_conns
            // 
            this.tabs_rooms_recent_conns.Controls.Add(this.tab_rooms);
            this.tabs_rooms_recent_conns.Controls.Add(this.tab_recent_conns);
            this.tabs_rooms_recent_conns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs_rooms_recent_conns.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabs_rooms_recent_conns.Location = new System.Drawing.Point(0, 0);
            this.tabs_rooms_recent_conns.Margin = new System.Windows.Forms.Padding(2);
            this.tabs_rooms_recent_conns.Name = "tabs_rooms_recent_conns";
            this.tabs_rooms_recent_conns.Padding = new System.Drawing.Point(0, 0);
            this.tabs_rooms_recent_conns.SelectedIndex = 0;
            this.tabs_rooms_recent_conns.Size = new System.Drawing.Size(339, 173);
            this.tabs_rooms_recent_conns.TabIndex = 10;
            this.tabs_rooms_recent_conns.SelectedIndexChanged += new System.EventHandler(this.Tabs_rooms_recent_conns_SelectedIndexChanged);
            this.tabs_rooms_recent_conns.Click += new System.EventHandler(this.Tabs_rooms_recent_conns_Click);
            // 
            // tab_rooms
            // 
            this.tab_rooms.BackColor = System.Drawing.SystemColors.Control;
            this.tab_rooms.Controls.Add(this.pn_data_rooms);
            this.tab_rooms.Controls.Add(this.pn_tabs_actions);
            this.tab_rooms.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tab_rooms.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tab_rooms.Location = new System.Drawing.Point(4, 28);
            this.tab_rooms.Margin = new System.Windows.Forms.Padding(2);
            this.tab_rooms.Name = "tab_rooms";
            this.tab_rooms.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.tab_rooms.Size = new System.Drawing.Size(331, 141);
            this.tab_rooms.TabIndex = 1;
            this.tab_rooms.Text = "Rooms";
            // 
            // pn_data_rooms
            // 
            this.pn_data_rooms.Controls.Add(this.grdview_rooms);
            this.pn_data_rooms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_data_rooms.Location = new System.Drawing.Point(0, 2);
            this.pn_data_rooms.Name = "pn_data_rooms";
            this.pn_data_rooms.Size = new System.Drawing.Size(329, 117);
            this.pn_data_rooms.TabIndex = 6;
            // 
            // grdview_rooms
            // 
            this.grdview_rooms.AllowUserToAddRows = false;
            this.grdview_rooms.AllowUserToDeleteRows = false;
            this.grdview_rooms.AllowUserToResizeColumns = false;
            this.grdview_rooms.AllowUserToResizeRows = false;
            this.grdview_rooms.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdview_rooms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdview_rooms.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdview_rooms.ColumnHeadersHeight = 34;
            this.grdview_rooms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdview_rooms.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdview_rooms.DefaultCellStyle = dataGridViewCellStyle3;
            this.grdview_rooms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdview_rooms.GridColor = System.Drawing.SystemColors.Control;
            this.grdview_rooms.Location = new System.Drawing.Point(0, 0);
            this.grdview_rooms.MultiSelect = false;
            this.grdview_rooms.Name = "grdview_rooms";
            this.grdview_rooms.ReadOnly = true;
            this.grdview_rooms.RowHeadersWidth = 62;
            this.grdview_rooms.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdview_rooms.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdview_rooms.Size = new System.Drawing.Size(329, 117);
            this.grdview_rooms.TabIndex = 1;
            this.grdview_rooms.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grdview_rooms_CellClick);
            this.grdview_rooms.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.Grdview_rooms_CellFormatting);
            this.grdview_rooms.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grdview_rooms_CellPainting);
            this.grdview_rooms.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grdview_rooms_DataError);
            // 
            // pn_tabs_actions
            // 
            this.pn_tabs_actions.Controls.Add(this.linklbl_join_room);
            this.pn_tabs_actions.Controls.Add(this.linklbl_goto_rooms);
            this.pn_tabs_actions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_tabs_actions.Location = new System.Drawing.Point(0, 119);
            this.pn_tabs_actions.Name = "pn_tabs_actions";
            this.pn_tabs_actions.Size = new System.Drawing.Size(329, 20);
            this.pn_tabs_actions.TabIndex = 5;
            // 
            // linklbl_join_room
            // 
            this.linklbl_join_room.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linklbl_join_room.Dock = System.Windows.Forms.DockStyle.Left;
            this.linklbl_join_room.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linklbl_join_room.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linklbl_join_room.Location = new System.Drawing.Point(0, 0);
            this.linklbl_join_room.Name = "linklbl_join_room";
            this.linklbl_join_room.Size = new System.Drawing.Size(90, 20);
            this.linklbl_join_room.TabIndex = 4;
            this.linklbl_join_room.TabStop = true;
            this.linklbl_join_room.Text = "Join a room";
            this.linklbl_join_room.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.linklbl_join_room.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linklbl_join_room_LinkClicked);
            this.linklbl_join_room.MouseEnter += new System.EventHandler(this.Linklbl_join_room_MouseEnter);
            this.linklbl_join_room.MouseLeave += new System.EventHandler(this.Linklbl_join_room_MouseLeave);
            // 
            // linklbl_goto_rooms
            // 
            this.linklbl_goto_rooms.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linklbl_goto_rooms.Dock = System.Windows.Forms.DockStyle.Right;
            this.linklbl_goto_rooms.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linklbl_goto_rooms.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linklbl_goto_rooms.Location = new System.Drawing.Point(236, 0);
            this.linklbl_goto_rooms.Name = "linklbl_goto_rooms";
            this.linklbl_goto_rooms.Size = new System.Drawing.Size(93, 20);
            this.linklbl_goto_rooms.TabIndex = 3;
            this.linklbl_goto_rooms.TabStop = true;
            this.linklbl_goto_rooms.Text = "Goto list";
            this.linklbl_goto_rooms.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.linklbl_goto_rooms.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linklbl_goto_rooms_LinkClicked);
            this.linklbl_goto_rooms.MouseEnter += new System.EventHandler(this.Linklbl_goto_rooms_MouseEnter);
            this.linklbl_goto_rooms.MouseLeave += new System.EventHandler(this.Linklbl_goto_rooms_MouseLeave);
            // 
            // tab_recent_conns
            // 
            this.tab_recent_conns.BackColor = System.Drawing.SystemColors.Control;
            this.tab_recent_conns.Controls.Add(this.grdview_recent_conns);
            this.tab_recent_conns.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tab_recent_conns.Location = new System.Drawing.Point(4, 28);
            this.tab_recent_conns.Margin = new System.Windows.Forms.Padding(2);
            this.tab_recent_conns.Name = "tab_recent_conns";
            this.tab_recent_conns.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.tab_recent_conns.Size = new System.Drawing.Size(331, 141);
            this.tab_recent_conns.TabIndex = 0;
            this.tab_recent_conns.Text = "Recent access";
            // 
            // grdview_recent_conns
            // 
            this.grdview_recent_conns.AllowUserToAddRows = false;
            this.grdview_recent_conns.AllowUserToDeleteRows = false;
            this.grdview_recent_conns.AllowUserToResizeColumns = false;
            this.grdview_recent_conns.AllowUserToResizeRows = false;
            this.grdview_recent_conns.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grdview_recent_conns.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdview_recent_conns.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdview_recent_conns.ColumnHeadersHeight = 34;
            this.grdview_recent_conns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdview_recent_conns.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdview_recent_conns.DefaultCellStyle = dataGridViewCellStyle4;
            this.grdview_recent_conns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdview_recent_conns.GridColor = System.Drawing.SystemColors.Control;
            this.grdview_recent_conns.Location = new System.Drawing.Point(0, 2);
            this.grdview_recent_conns.MultiSelect = false;
            this.grdview_recent_conns.Name = "grdview_recent_conns";
            this.grdview_recent_conns.ReadOnly = true;
            this.grdview_recent_conns.RowHeadersWidth = 62;
            this.grdview_recent_conns.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdview_recent_conns.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdview_recent_conns.Size = new System.Drawing.Size(329, 137);
            this.grdview_recent_conns.TabIndex = 0;
            this.grdview_recent_conns.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grdview_recent_conns_CellClick);
            this.grdview_recent_conns.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grdview_recent_conns_CellPainting);
            this.grdview_recent_conns.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grdview_recent_conns_DataError);
            // 
            // txb_search_location
            // 
            this.txb_search_location.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txb_search_location.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txb_search_location.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_search_location.Location = new System.Drawing.Point(3, 3);
            this.txb_search_location.Margin = new System.Windows.Forms.Padding(2);
            this.txb_search_location.Name = "txb_search_location";
            this.txb_search_location.Size = new System.Drawing.Size(332, 26);
            this.txb_search_location.TabIndex = 33;
            this.txb_search_location.TextChanged += new System.EventHandler(this.Txb_search_location_TextChanged);
            this.txb_search_location.GotFocus += new System.EventHandler(this.FocusTxbSearch);
            this.txb_search_location.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txb_search_location_KeyDown);
            this.txb_search_location.LostFocus += new System.EventHandler(this.LostForcusTxtSearch);
            // 
            // pn_body_board
            // 
            this.pn_body_board.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_body_board.BackColor = System.Drawing.SystemColors.Control;
            this.pn_body_board.Controls.Add(this.pn_between);
            this.pn_body_board.Controls.Add(this.mapControl);
            this.pn_body_board.Location = new System.Drawing.Point(339, 0);
            this.pn_body_board.Margin = new System.Windows.Forms.Padding(2);
            this.pn_body_board.Name = "pn_body_board";
            this.pn_body_board.Size = new System.Drawing.Size(553, 555);
            this.pn_body_board.TabIndex = 14;
            // 
            // pn_between
            // 
            this.pn_between.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_between.Controls.Add(this.btn_change_connection);
            this.pn_between.Controls.Add(this.lbl_status_connection);
            this.pn_between.Location = new System.Drawing.Point(0, 0);
            this.pn_between.Name = "pn_between";
            this.pn_between.Size = new System.Drawing.Size(555, 39);
            this.pn_between.TabIndex = 3;
            // 
            // btn_change_connection
            // 
            this.btn_change_connection.BackColor = System.Drawing.Color.DodgerBlue;
            this.btn_change_connection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_change_connection.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_change_connection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_change_connection.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_change_connection.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_change_connection.Location = new System.Drawing.Point(421, 0);
            this.btn_change_connection.Name = "btn_change_connection";
            this.btn_change_connection.Size = new System.Drawing.Size(134, 39);
            this.btn_change_connection.TabIndex = 11;
            this.btn_change_connection.Text = "Quick connect";
            this.btn_change_connection.UseVisualStyleBackColor = false;
            this.btn_change_connection.Click += new System.EventHandler(this.Btn_change_connection_Click);
            // 
            // lbl_status_connection
            // 
            this.lbl_status_connection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_status_connection.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_status_connection.Location = new System.Drawing.Point(0, 0);
            this.lbl_status_connection.Name = "lbl_status_connection";
            this.lbl_status_connection.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lbl_status_connection.Size = new System.Drawing.Size(399, 36);
            this.lbl_status_connection.TabIndex = 10;
            this.lbl_status_connection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mapControl
            // 
            this.mapControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mapControl.AutoScroll = true;
            this.mapControl.AutoSize = true;
            this.mapControl.Bearing = 0F;
            this.mapControl.CanDragMap = true;
            this.mapControl.EmptyTileColor = System.Drawing.Color.Navy;
            this.mapControl.GrayScaleMode = false;
            this.mapControl.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.mapControl.LevelsKeepInMemmory = 5;
            this.mapControl.Location = new System.Drawing.Point(0, 39);
            this.mapControl.Margin = new System.Windows.Forms.Padding(2);
            this.mapControl.MarkersEnabled = true;
            this.mapControl.MaxZoom = 2;
            this.mapControl.MinZoom = 2;
            this.mapControl.MouseWheelZoomEnabled = true;
            this.mapControl.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.mapControl.Name = "mapControl";
            this.mapControl.NegativeMode = false;
            this.mapControl.PolygonsEnabled = true;
            this.mapControl.RetryLoadTile = 0;
            this.mapControl.RoutesEnabled = true;
            this.mapControl.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.mapControl.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.mapControl.ShowTileGridLines = false;
            this.mapControl.Size = new System.Drawing.Size(553, 516);
            this.mapControl.TabIndex = 2;
            this.mapControl.Zoom = 0D;
            this.mapControl.OnMarkerClick += new GMap.NET.WindowsForms.MarkerClick(this.MapControl_OnMarkerClick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(896, 590);
            this.Controls.Add(this.pn_bottom);
            this.Controls.Add(this.pn_top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QUAVOVIA.net";
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.pn_top.ResumeLayout(false);
            this.pn_raise_icons.ResumeLayout(false);
            this.pn_bottom.ResumeLayout(false);
            this.pn_left_dashboard.ResumeLayout(false);
            this.pn_left_dashboard.PerformLayout();
            this.pn_left_content.ResumeLayout(false);
            this.pn_regions.ResumeLayout(false);
            this.tabs_regions_servers.ResumeLayout(false);
            this.tab_regions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdview_all_regions)).EndInit();
            this.tab_my_servers.ResumeLayout(false);
            this.pn_data_servers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdview_my_servers)).EndInit();
            this.pn_bottom_tab_servers.ResumeLayout(false);
            this.pn_tabs_top.ResumeLayout(false);
            this.tabs_rooms_recent_conns.ResumeLayout(false);
            this.tab_rooms.ResumeLayout(false);
            this.pn_data_rooms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdview_rooms)).EndInit();
            this.pn_tabs_actions.ResumeLayout(false);
            this.tab_recent_conns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdview_recent_conns)).EndInit();
            this.pn_body_board.ResumeLayout(false);
            this.pn_body_board.PerformLayout();
            this.pn_between.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
