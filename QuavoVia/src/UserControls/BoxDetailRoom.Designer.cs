namespace QuavoVia.UserControls
{
    partial class BoxDetailRoom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lbl_ft_static_ip = new System.Windows.Forms.Label();
            this.lbl_ft_hidden_ip = new System.Windows.Forms.Label();
            this.panel_infors = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_manager = new System.Windows.Forms.Label();
            this.lbl_manager_title = new System.Windows.Forms.Label();
            this.chk_approve = new System.Windows.Forms.CheckBox();
            this.pn_protocol = new System.Windows.Forms.Panel();
            this.lbl_status = new System.Windows.Forms.Label();
            this.lbl_status_title = new System.Windows.Forms.Label();
            this.lbl_protocol = new System.Windows.Forms.Label();
            this.lbl_title_protocol = new System.Windows.Forms.Label();
            this.pn_infors = new System.Windows.Forms.Panel();
            this.pn_status_connection = new System.Windows.Forms.Panel();
            this.lbl_status_conn_detail = new System.Windows.Forms.Label();
            this.lbl_devices = new System.Windows.Forms.Label();
            this.lbl_users = new System.Windows.Forms.Label();
            this.btn_connect = new System.Windows.Forms.Button();
            this.btn_delete = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_infors_title = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lbl_copied_password = new System.Windows.Forms.Label();
            this.lbl_copy_password = new System.Windows.Forms.Label();
            this.lbl_clear_password = new System.Windows.Forms.Label();
            this.lbl_change_password = new System.Windows.Forms.Label();
            this.lbl_password_title = new System.Windows.Forms.Label();
            this.txb_password_room = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lbl_change_name = new System.Windows.Forms.Label();
            this.lbl_name_title = new System.Windows.Forms.Label();
            this.lbl_room_name = new System.Windows.Forms.Label();
            this.lbl_alert_password = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lbl_change_server = new System.Windows.Forms.Label();
            this.lbl_current_location = new System.Windows.Forms.Label();
            this.lbl_location_title = new System.Windows.Forms.Label();
            this.lbl_alert_change_server = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lbl_alert_id = new System.Windows.Forms.Label();
            this.lbl_copy_clipboard = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lbl_ip = new System.Windows.Forms.Label();
            this.lbl_id_title = new System.Windows.Forms.Label();
            this.lbl_copy_id = new System.Windows.Forms.Label();
            this.lbl_ip_title = new System.Windows.Forms.Label();
            this.lbl_hashstring = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel_infors.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pn_protocol.SuspendLayout();
            this.pn_infors.SuspendLayout();
            this.pn_status_connection.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel9.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_ft_static_ip
            // 
            this.lbl_ft_static_ip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_ft_static_ip.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ft_static_ip.Location = new System.Drawing.Point(0, 0);
            this.lbl_ft_static_ip.Name = "lbl_ft_static_ip";
            this.lbl_ft_static_ip.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lbl_ft_static_ip.Size = new System.Drawing.Size(636, 30);
            this.lbl_ft_static_ip.TabIndex = 14;
            this.lbl_ft_static_ip.Text = "LAN IP";
            this.lbl_ft_static_ip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_ft_hidden_ip
            // 
            this.lbl_ft_hidden_ip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_ft_hidden_ip.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ft_hidden_ip.Location = new System.Drawing.Point(0, 0);
            this.lbl_ft_hidden_ip.Name = "lbl_ft_hidden_ip";
            this.lbl_ft_hidden_ip.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lbl_ft_hidden_ip.Size = new System.Drawing.Size(636, 30);
            this.lbl_ft_hidden_ip.TabIndex = 13;
            this.lbl_ft_hidden_ip.Text = "Hidden ip address";
            this.lbl_ft_hidden_ip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel_infors
            // 
            this.panel_infors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_infors.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel_infors.Controls.Add(this.groupBox4);
            this.panel_infors.Controls.Add(this.pn_infors);
            this.panel_infors.Controls.Add(this.btn_connect);
            this.panel_infors.Controls.Add(this.btn_delete);
            this.panel_infors.Controls.Add(this.btn_close);
            this.panel_infors.Controls.Add(this.label3);
            this.panel_infors.Controls.Add(this.lbl_infors_title);
            this.panel_infors.Controls.Add(this.groupBox1);
            this.panel_infors.Controls.Add(this.groupBox2);
            this.panel_infors.Controls.Add(this.groupBox3);
            this.panel_infors.Location = new System.Drawing.Point(11, 85);
            this.panel_infors.Name = "panel_infors";
            this.panel_infors.Size = new System.Drawing.Size(647, 465);
            this.panel_infors.TabIndex = 33;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.panel2);
            this.groupBox4.Controls.Add(this.pn_protocol);
            this.groupBox4.Location = new System.Drawing.Point(14, 239);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox4.Size = new System.Drawing.Size(615, 86);
            this.groupBox4.TabIndex = 57;
            this.groupBox4.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.chk_approve);
            this.panel2.Controls.Add(this.lbl_manager);
            this.panel2.Controls.Add(this.lbl_manager_title);
            this.panel2.Location = new System.Drawing.Point(8, 51);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(602, 27);
            this.panel2.TabIndex = 57;
            // 
            // lbl_manager
            // 
            this.lbl_manager.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_manager.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_manager.Location = new System.Drawing.Point(88, 0);
            this.lbl_manager.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_manager.Name = "lbl_manager";
            this.lbl_manager.Size = new System.Drawing.Size(300, 24);
            this.lbl_manager.TabIndex = 16;
            this.lbl_manager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chk_approve
            // 
            this.chk_approve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chk_approve.AutoCheck = false;
            this.chk_approve.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chk_approve.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_approve.Location = new System.Drawing.Point(400, 0);
            this.chk_approve.Name = "chk_approve";
            this.chk_approve.Size = new System.Drawing.Size(200, 27);
            this.chk_approve.TabIndex = 17;
            this.chk_approve.Text = "Approval";
            this.chk_approve.UseVisualStyleBackColor = true;
            this.chk_approve.Click += new System.EventHandler(this.Chk_approve_Click);
            // 
            // lbl_manager_title
            // 
            this.lbl_manager_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_manager_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_manager_title.Location = new System.Drawing.Point(0, 0);
            this.lbl_manager_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_manager_title.Name = "lbl_manager_title";
            this.lbl_manager_title.Size = new System.Drawing.Size(85, 27);
            this.lbl_manager_title.TabIndex = 9;
            this.lbl_manager_title.Text = "Quản lý";
            this.lbl_manager_title.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pn_protocol
            // 
            this.pn_protocol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_protocol.Controls.Add(this.lbl_status);
            this.pn_protocol.Controls.Add(this.lbl_status_title);
            this.pn_protocol.Controls.Add(this.lbl_protocol);
            this.pn_protocol.Controls.Add(this.lbl_title_protocol);
            this.pn_protocol.Location = new System.Drawing.Point(8, 18);
            this.pn_protocol.Name = "pn_protocol";
            this.pn_protocol.Size = new System.Drawing.Size(602, 27);
            this.pn_protocol.TabIndex = 56;
            // 
            // lbl_status
            // 
            this.lbl_status.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_status.Location = new System.Drawing.Point(400, 1);
            this.lbl_status.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.Size = new System.Drawing.Size(187, 24);
            this.lbl_status.TabIndex = 21;
            this.lbl_status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_status_title
            // 
            this.lbl_status_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_status_title.Location = new System.Drawing.Point(307, 1);
            this.lbl_status_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_status_title.Name = "lbl_status_title";
            this.lbl_status_title.Size = new System.Drawing.Size(93, 24);
            this.lbl_status_title.TabIndex = 20;
            this.lbl_status_title.Text = "Trạng thái";
            this.lbl_status_title.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_protocol
            // 
            this.lbl_protocol.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_protocol.Location = new System.Drawing.Point(88, 0);
            this.lbl_protocol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_protocol.Name = "lbl_protocol";
            this.lbl_protocol.Size = new System.Drawing.Size(212, 24);
            this.lbl_protocol.TabIndex = 16;
            this.lbl_protocol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_title_protocol
            // 
            this.lbl_title_protocol.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title_protocol.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title_protocol.Location = new System.Drawing.Point(0, 0);
            this.lbl_title_protocol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_title_protocol.Name = "lbl_title_protocol";
            this.lbl_title_protocol.Size = new System.Drawing.Size(85, 27);
            this.lbl_title_protocol.TabIndex = 9;
            this.lbl_title_protocol.Text = "Protocol";
            this.lbl_title_protocol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pn_infors
            // 
            this.pn_infors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_infors.Controls.Add(this.pn_status_connection);
            this.pn_infors.Controls.Add(this.lbl_devices);
            this.pn_infors.Controls.Add(this.lbl_users);
            this.pn_infors.Location = new System.Drawing.Point(227, 17);
            this.pn_infors.Name = "pn_infors";
            this.pn_infors.Size = new System.Drawing.Size(397, 27);
            this.pn_infors.TabIndex = 56;
            // 
            // pn_status_connection
            // 
            this.pn_status_connection.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.pn_status_connection.Controls.Add(this.lbl_status_conn_detail);
            this.pn_status_connection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pn_status_connection.Dock = System.Windows.Forms.DockStyle.Left;
            this.pn_status_connection.Location = new System.Drawing.Point(0, 0);
            this.pn_status_connection.Name = "pn_status_connection";
            this.pn_status_connection.Size = new System.Drawing.Size(133, 27);
            this.pn_status_connection.TabIndex = 59;
            // 
            // lbl_status_conn_detail
            // 
            this.lbl_status_conn_detail.BackColor = System.Drawing.Color.Transparent;
            this.lbl_status_conn_detail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_status_conn_detail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_status_conn_detail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_status_conn_detail.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_status_conn_detail.ForeColor = System.Drawing.Color.White;
            this.lbl_status_conn_detail.Location = new System.Drawing.Point(0, 0);
            this.lbl_status_conn_detail.Name = "lbl_status_conn_detail";
            this.lbl_status_conn_detail.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lbl_status_conn_detail.Size = new System.Drawing.Size(133, 27);
            this.lbl_status_conn_detail.TabIndex = 23;
            this.lbl_status_conn_detail.Text = "NGẮT KẾT NỐI";
            this.lbl_status_conn_detail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_devices
            // 
            this.lbl_devices.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_devices.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_devices.Image = global::QuavoVia.Properties.Resources.device_24_;
            this.lbl_devices.Location = new System.Drawing.Point(360, 0);
            this.lbl_devices.Name = "lbl_devices";
            this.lbl_devices.Size = new System.Drawing.Size(37, 27);
            this.lbl_devices.TabIndex = 58;
            this.lbl_devices.Click += new System.EventHandler(this.Lbl_devices_Click);
            this.lbl_devices.MouseHover += new System.EventHandler(this.Lbl_devices_MouseHover);
            // 
            // lbl_users
            // 
            this.lbl_users.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_users.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_users.Image = global::QuavoVia.Properties.Resources.users;
            this.lbl_users.Location = new System.Drawing.Point(323, 0);
            this.lbl_users.Name = "lbl_users";
            this.lbl_users.Size = new System.Drawing.Size(37, 27);
            this.lbl_users.TabIndex = 60;
            this.lbl_users.Click += new System.EventHandler(this.Lbl_users_Click);
            this.lbl_users.MouseHover += new System.EventHandler(this.Lbl_users_MouseHover);
            // 
            // btn_connect
            // 
            this.btn_connect.BackColor = System.Drawing.Color.RoyalBlue;
            this.btn_connect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_connect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_connect.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_connect.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_connect.Location = new System.Drawing.Point(257, 414);
            this.btn_connect.Margin = new System.Windows.Forms.Padding(2);
            this.btn_connect.Name = "btn_connect";
            this.btn_connect.Size = new System.Drawing.Size(113, 33);
            this.btn_connect.TabIndex = 53;
            this.btn_connect.Text = "Connect";
            this.btn_connect.UseVisualStyleBackColor = false;
            this.btn_connect.Click += new System.EventHandler(this.Btn_connect_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.BackColor = System.Drawing.Color.LightCoral;
            this.btn_delete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_delete.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_delete.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_delete.Location = new System.Drawing.Point(379, 414);
            this.btn_delete.Margin = new System.Windows.Forms.Padding(2);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(113, 33);
            this.btn_delete.TabIndex = 59;
            this.btn_delete.Text = "Delete LAN";
            this.btn_delete.UseVisualStyleBackColor = false;
            this.btn_delete.Click += new System.EventHandler(this.Btn_delete_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.SlateGray;
            this.btn_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_close.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_close.Location = new System.Drawing.Point(138, 413);
            this.btn_close.Margin = new System.Windows.Forms.Padding(2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(110, 33);
            this.btn_close.TabIndex = 45;
            this.btn_close.Text = "Close";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.Btn_close_Click);
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(162, 2);
            this.label3.TabIndex = 51;
            // 
            // lbl_infors_title
            // 
            this.lbl_infors_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_infors_title.Location = new System.Drawing.Point(10, 16);
            this.lbl_infors_title.Name = "lbl_infors_title";
            this.lbl_infors_title.Size = new System.Drawing.Size(211, 25);
            this.lbl_infors_title.TabIndex = 50;
            this.lbl_infors_title.Text = "Basic informations";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.lbl_alert_password);
            this.groupBox1.Location = new System.Drawing.Point(14, 50);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(615, 103);
            this.groupBox1.TabIndex = 47;
            this.groupBox1.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.Controls.Add(this.lbl_copied_password);
            this.panel5.Controls.Add(this.lbl_copy_password);
            this.panel5.Controls.Add(this.lbl_clear_password);
            this.panel5.Controls.Add(this.lbl_change_password);
            this.panel5.Controls.Add(this.lbl_password_title);
            this.panel5.Controls.Add(this.txb_password_room);
            this.panel5.Location = new System.Drawing.Point(8, 43);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(602, 24);
            this.panel5.TabIndex = 56;
            // 
            // lbl_copied_password
            // 
            this.lbl_copied_password.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_copied_password.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_copied_password.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_copied_password.Location = new System.Drawing.Point(403, 0);
            this.lbl_copied_password.Name = "lbl_copied_password";
            this.lbl_copied_password.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lbl_copied_password.Size = new System.Drawing.Size(94, 24);
            this.lbl_copied_password.TabIndex = 20;
            this.lbl_copied_password.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_copy_password
            // 
            this.lbl_copy_password.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_copy_password.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_copy_password.Image = global::QuavoVia.Properties.Resources.copy_24_;
            this.lbl_copy_password.Location = new System.Drawing.Point(497, 0);
            this.lbl_copy_password.Name = "lbl_copy_password";
            this.lbl_copy_password.Size = new System.Drawing.Size(37, 24);
            this.lbl_copy_password.TabIndex = 19;
            this.lbl_copy_password.Click += new System.EventHandler(this.Lbl_copy_password_Click);
            this.lbl_copy_password.MouseHover += new System.EventHandler(this.Lbl_copy_password_MouseHover);
            // 
            // lbl_clear_password
            // 
            this.lbl_clear_password.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_clear_password.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_clear_password.Image = global::QuavoVia.Properties.Resources.delete;
            this.lbl_clear_password.Location = new System.Drawing.Point(534, 0);
            this.lbl_clear_password.Name = "lbl_clear_password";
            this.lbl_clear_password.Size = new System.Drawing.Size(31, 24);
            this.lbl_clear_password.TabIndex = 7;
            this.lbl_clear_password.Click += new System.EventHandler(this.Lbl_clear_password_Click);
            this.lbl_clear_password.MouseHover += new System.EventHandler(this.Lbl_clear_password_MouseHover);
            // 
            // lbl_change_password
            // 
            this.lbl_change_password.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_change_password.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_change_password.Image = global::QuavoVia.Properties.Resources.edit_24_;
            this.lbl_change_password.Location = new System.Drawing.Point(565, 0);
            this.lbl_change_password.Name = "lbl_change_password";
            this.lbl_change_password.Size = new System.Drawing.Size(37, 24);
            this.lbl_change_password.TabIndex = 6;
            this.lbl_change_password.Click += new System.EventHandler(this.Lbl_change_password_Click);
            this.lbl_change_password.MouseHover += new System.EventHandler(this.Lbl_change_password_MouseHover);
            // 
            // lbl_password_title
            // 
            this.lbl_password_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_password_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_password_title.Location = new System.Drawing.Point(0, 0);
            this.lbl_password_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_password_title.Name = "lbl_password_title";
            this.lbl_password_title.Size = new System.Drawing.Size(87, 24);
            this.lbl_password_title.TabIndex = 3;
            this.lbl_password_title.Text = "Mật khẩu";
            this.lbl_password_title.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txb_password_room
            // 
            this.txb_password_room.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txb_password_room.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_password_room.Cursor = System.Windows.Forms.Cursors.Default;
            this.txb_password_room.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_password_room.Location = new System.Drawing.Point(88, 1);
            this.txb_password_room.Multiline = true;
            this.txb_password_room.Name = "txb_password_room";
            this.txb_password_room.ReadOnly = true;
            this.txb_password_room.Size = new System.Drawing.Size(296, 24);
            this.txb_password_room.TabIndex = 5;
            this.txb_password_room.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.Controls.Add(this.lbl_change_name);
            this.panel4.Controls.Add(this.lbl_name_title);
            this.panel4.Controls.Add(this.lbl_room_name);
            this.panel4.Location = new System.Drawing.Point(8, 18);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(602, 24);
            this.panel4.TabIndex = 14;
            // 
            // lbl_change_name
            // 
            this.lbl_change_name.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_change_name.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_change_name.Image = global::QuavoVia.Properties.Resources.edit_24_;
            this.lbl_change_name.Location = new System.Drawing.Point(565, 0);
            this.lbl_change_name.Name = "lbl_change_name";
            this.lbl_change_name.Size = new System.Drawing.Size(37, 24);
            this.lbl_change_name.TabIndex = 2;
            this.lbl_change_name.Click += new System.EventHandler(this.Lbl_change_name_Click);
            this.lbl_change_name.MouseHover += new System.EventHandler(this.Lbl_change_name_MouseHover);
            // 
            // lbl_name_title
            // 
            this.lbl_name_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_name_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_name_title.Location = new System.Drawing.Point(0, 0);
            this.lbl_name_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_name_title.Name = "lbl_name_title";
            this.lbl_name_title.Size = new System.Drawing.Size(87, 24);
            this.lbl_name_title.TabIndex = 1;
            this.lbl_name_title.Text = "Name";
            this.lbl_name_title.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_room_name
            // 
            this.lbl_room_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_room_name.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_room_name.Location = new System.Drawing.Point(88, 1);
            this.lbl_room_name.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_room_name.Name = "lbl_room_name";
            this.lbl_room_name.Size = new System.Drawing.Size(469, 24);
            this.lbl_room_name.TabIndex = 0;
            this.lbl_room_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_alert_password
            // 
            this.lbl_alert_password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_alert_password.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_alert_password.ForeColor = System.Drawing.Color.Maroon;
            this.lbl_alert_password.Location = new System.Drawing.Point(96, 73);
            this.lbl_alert_password.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_alert_password.Name = "lbl_alert_password";
            this.lbl_alert_password.Size = new System.Drawing.Size(506, 24);
            this.lbl_alert_password.TabIndex = 4;
            this.lbl_alert_password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.panel9);
            this.groupBox2.Controls.Add(this.lbl_alert_change_server);
            this.groupBox2.Location = new System.Drawing.Point(14, 329);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(615, 78);
            this.groupBox2.TabIndex = 49;
            this.groupBox2.TabStop = false;
            // 
            // panel9
            // 
            this.panel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel9.Controls.Add(this.lbl_change_server);
            this.panel9.Controls.Add(this.lbl_current_location);
            this.panel9.Controls.Add(this.lbl_location_title);
            this.panel9.Location = new System.Drawing.Point(8, 18);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(602, 27);
            this.panel9.TabIndex = 56;
            // 
            // lbl_change_server
            // 
            this.lbl_change_server.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_change_server.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_change_server.Image = global::QuavoVia.Properties.Resources.edit_24_;
            this.lbl_change_server.Location = new System.Drawing.Point(565, 0);
            this.lbl_change_server.Name = "lbl_change_server";
            this.lbl_change_server.Size = new System.Drawing.Size(37, 27);
            this.lbl_change_server.TabIndex = 17;
            this.lbl_change_server.Click += new System.EventHandler(this.Lbl_change_server_Click);
            this.lbl_change_server.MouseHover += new System.EventHandler(this.Lbl_change_server_MouseHover);
            // 
            // lbl_current_location
            // 
            this.lbl_current_location.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_current_location.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_current_location.Location = new System.Drawing.Point(88, 0);
            this.lbl_current_location.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_current_location.Name = "lbl_current_location";
            this.lbl_current_location.Size = new System.Drawing.Size(469, 24);
            this.lbl_current_location.TabIndex = 16;
            this.lbl_current_location.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_location_title
            // 
            this.lbl_location_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_location_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_location_title.Location = new System.Drawing.Point(0, 0);
            this.lbl_location_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_location_title.Name = "lbl_location_title";
            this.lbl_location_title.Size = new System.Drawing.Size(87, 27);
            this.lbl_location_title.TabIndex = 9;
            this.lbl_location_title.Text = "Location";
            this.lbl_location_title.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_alert_change_server
            // 
            this.lbl_alert_change_server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_alert_change_server.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_alert_change_server.ForeColor = System.Drawing.Color.Maroon;
            this.lbl_alert_change_server.Location = new System.Drawing.Point(96, 48);
            this.lbl_alert_change_server.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_alert_change_server.Name = "lbl_alert_change_server";
            this.lbl_alert_change_server.Size = new System.Drawing.Size(506, 24);
            this.lbl_alert_change_server.TabIndex = 10;
            this.lbl_alert_change_server.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.panel7);
            this.groupBox3.Controls.Add(this.panel6);
            this.groupBox3.Location = new System.Drawing.Point(14, 155);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox3.Size = new System.Drawing.Size(615, 81);
            this.groupBox3.TabIndex = 48;
            this.groupBox3.TabStop = false;
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.Controls.Add(this.lbl_alert_id);
            this.panel7.Controls.Add(this.lbl_copy_clipboard);
            this.panel7.Location = new System.Drawing.Point(8, 48);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(602, 24);
            this.panel7.TabIndex = 56;
            // 
            // lbl_alert_id
            // 
            this.lbl_alert_id.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_alert_id.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_alert_id.ForeColor = System.Drawing.Color.Maroon;
            this.lbl_alert_id.Location = new System.Drawing.Point(88, 0);
            this.lbl_alert_id.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_alert_id.Name = "lbl_alert_id";
            this.lbl_alert_id.Size = new System.Drawing.Size(410, 24);
            this.lbl_alert_id.TabIndex = 7;
            this.lbl_alert_id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_copy_clipboard
            // 
            this.lbl_copy_clipboard.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_copy_clipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_copy_clipboard.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_copy_clipboard.Location = new System.Drawing.Point(521, 0);
            this.lbl_copy_clipboard.Name = "lbl_copy_clipboard";
            this.lbl_copy_clipboard.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lbl_copy_clipboard.Size = new System.Drawing.Size(81, 24);
            this.lbl_copy_clipboard.TabIndex = 16;
            this.lbl_copy_clipboard.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.Controls.Add(this.lbl_ip);
            this.panel6.Controls.Add(this.lbl_id_title);
            this.panel6.Controls.Add(this.lbl_copy_id);
            this.panel6.Controls.Add(this.lbl_ip_title);
            this.panel6.Controls.Add(this.lbl_hashstring);
            this.panel6.Location = new System.Drawing.Point(8, 18);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(602, 27);
            this.panel6.TabIndex = 56;
            // 
            // lbl_ip
            // 
            this.lbl_ip.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ip.Location = new System.Drawing.Point(88, 0);
            this.lbl_ip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_ip.Name = "lbl_ip";
            this.lbl_ip.Size = new System.Drawing.Size(212, 24);
            this.lbl_ip.TabIndex = 20;
            this.lbl_ip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_id_title
            // 
            this.lbl_id_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_id_title.Location = new System.Drawing.Point(307, 1);
            this.lbl_id_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_id_title.Name = "lbl_id_title";
            this.lbl_id_title.Size = new System.Drawing.Size(93, 24);
            this.lbl_id_title.TabIndex = 19;
            this.lbl_id_title.Text = "ID:";
            this.lbl_id_title.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_copy_id
            // 
            this.lbl_copy_id.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_copy_id.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_copy_id.Image = global::QuavoVia.Properties.Resources.copy_24_;
            this.lbl_copy_id.Location = new System.Drawing.Point(565, 0);
            this.lbl_copy_id.Name = "lbl_copy_id";
            this.lbl_copy_id.Size = new System.Drawing.Size(37, 27);
            this.lbl_copy_id.TabIndex = 18;
            this.lbl_copy_id.Click += new System.EventHandler(this.Lbl_copy_id_Click);
            this.lbl_copy_id.MouseHover += new System.EventHandler(this.Lbl_copy_id_MouseHover);
            // 
            // lbl_ip_title
            // 
            this.lbl_ip_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_ip_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ip_title.Location = new System.Drawing.Point(0, 0);
            this.lbl_ip_title.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_ip_title.Name = "lbl_ip_title";
            this.lbl_ip_title.Size = new System.Drawing.Size(87, 27);
            this.lbl_ip_title.TabIndex = 6;
            this.lbl_ip_title.Text = "IP:";
            this.lbl_ip_title.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_hashstring
            // 
            this.lbl_hashstring.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_hashstring.Location = new System.Drawing.Point(400, 1);
            this.lbl_hashstring.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_hashstring.Name = "lbl_hashstring";
            this.lbl_hashstring.Size = new System.Drawing.Size(159, 24);
            this.lbl_hashstring.TabIndex = 5;
            this.lbl_hashstring.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lbl_ft_static_ip);
            this.panel1.Location = new System.Drawing.Point(10, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(648, 30);
            this.panel1.TabIndex = 34;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(21, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(619, 2);
            this.label1.TabIndex = 35;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.lbl_ft_hidden_ip);
            this.panel3.Location = new System.Drawing.Point(10, 40);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(648, 30);
            this.panel3.TabIndex = 36;
            // 
            // BoxDetailRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel_infors);
            this.Name = "BoxDetailRoom";
            this.Size = new System.Drawing.Size(661, 555);
            this.panel_infors.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pn_protocol.ResumeLayout(false);
            this.pn_infors.ResumeLayout(false);
            this.pn_status_connection.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_ft_static_ip;
        private System.Windows.Forms.Label lbl_ft_hidden_ip;
        private System.Windows.Forms.Panel panel_infors;
        private System.Windows.Forms.Button btn_connect;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbl_infors_title;
        private System.Windows.Forms.Button btn_delete;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txb_password_room;
        private System.Windows.Forms.Label lbl_room_name;
        private System.Windows.Forms.Label lbl_name_title;
        private System.Windows.Forms.Label lbl_password_title;
        private System.Windows.Forms.Label lbl_alert_password;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbl_current_location;
        private System.Windows.Forms.Label lbl_location_title;
        private System.Windows.Forms.Label lbl_alert_change_server;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lbl_hashstring;
        private System.Windows.Forms.Label lbl_ip_title;
        private System.Windows.Forms.Label lbl_alert_id;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel pn_infors;
        private System.Windows.Forms.Label lbl_change_name;
        private System.Windows.Forms.Label lbl_change_password;
        private System.Windows.Forms.Label lbl_change_server;
        private System.Windows.Forms.Label lbl_copy_id;
        private System.Windows.Forms.Label lbl_devices;
        private System.Windows.Forms.Label lbl_users;
        private System.Windows.Forms.CheckBox chk_approve;
        private System.Windows.Forms.Label lbl_clear_password;
        private System.Windows.Forms.Label lbl_copy_password;
        private System.Windows.Forms.Label lbl_copied_password;
        private System.Windows.Forms.Panel pn_status_connection;
        private System.Windows.Forms.Label lbl_status_conn_detail;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel pn_protocol;
        private System.Windows.Forms.Label lbl_protocol;
        private System.Windows.Forms.Label lbl_title_protocol;
        private System.Windows.Forms.Label lbl_id_title;
        private System.Windows.Forms.Label lbl_ip;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.Label lbl_status_title;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbl_manager;
        private System.Windows.Forms.Label lbl_manager_title;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lbl_copy_clipboard;
    }
}
