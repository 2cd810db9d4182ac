namespace QuavoVia.UserControls
{
    public partial class PanelCreateRoom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pn_basic_infors = new System.Windows.Forms.Panel();
            this.pn_protocol = new System.Windows.Forms.Panel();
            this.lbl_protocol = new System.Windows.Forms.Label();
            this.cbo_protocol = new System.Windows.Forms.ComboBox();
            this.pn_name = new System.Windows.Forms.Panel();
            this.lbl_room_name = new System.Windows.Forms.Label();
            this.txb_room_name = new System.Windows.Forms.TextBox();
            this.pn_password = new System.Windows.Forms.Panel();
            this.lbl_password = new System.Windows.Forms.Label();
            this.lbl_gen_password = new System.Windows.Forms.Label();
            this.txb_room_password = new System.Windows.Forms.TextBox();
            this.pn_location = new System.Windows.Forms.Panel();
            this.lbl_select_server = new System.Windows.Forms.Label();
            this.txb_server = new System.Windows.Forms.TextBox();
            this.lbl_location = new System.Windows.Forms.Label();
            this.lbl_msg_server = new System.Windows.Forms.Label();
            this.lbl_msg_system = new System.Windows.Forms.Label();
            this.lbl_msg_password = new System.Windows.Forms.Label();
            this.lbl_msg_name = new System.Windows.Forms.Label();
            this.lbl_line_basic = new System.Windows.Forms.Label();
            this.lbl_title_basic = new System.Windows.Forms.Label();
            this.pn_features = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_create = new System.Windows.Forms.Button();
            this.btn_close = new System.Windows.Forms.Button();
            this.lbl_line_static = new System.Windows.Forms.Label();
            this.pn_non_hidden_ip = new System.Windows.Forms.Panel();
            this.rdo_not_hidden_ip = new System.Windows.Forms.RadioButton();
            this.pn_static_ip = new System.Windows.Forms.Panel();
            this.rdo_static_ip = new System.Windows.Forms.RadioButton();
            this.lbl_line_hidden = new System.Windows.Forms.Label();
            this.pn_non_static_ip = new System.Windows.Forms.Panel();
            this.rdo_non_static_ip = new System.Windows.Forms.RadioButton();
            this.pn_hidden_ip = new System.Windows.Forms.Panel();
            this.rdo_hidden_ip = new System.Windows.Forms.RadioButton();
            this.pn_basic_infors.SuspendLayout();
            this.pn_protocol.SuspendLayout();
            this.pn_name.SuspendLayout();
            this.pn_password.SuspendLayout();
            this.pn_location.SuspendLayout();
            this.pn_features.SuspendLayout();
            this.pn_non_hidden_ip.SuspendLayout();
            this.pn_static_ip.SuspendLayout();
            this.pn_non_static_ip.SuspendLayout();
            this.pn_hidden_ip.SuspendLayout();
            this.SuspendLayout();

            // pn_basic_infors
            this.pn_basic_infors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_basic_infors.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pn_basic_infors.Controls.Add(this.pn_protocol);
            this.pn_basic_infors.Controls.Add(this.pn_name);
            this.pn_basic_infors.Controls.Add(this.pn_password);
            this.pn_basic_infors.Controls.Add(this.pn_location);
            this.pn_basic_infors.Controls.Add(this.lbl_msg_server);
            this.pn_basic_infors.Controls.Add(this.lbl_msg_system);
            this.pn_basic_infors.Controls.Add(this.lbl_msg_password);
            this.pn_basic_infors.Controls.Add(this.lbl_msg_name);
            this.pn_basic_infors.Controls.Add(this.lbl_line_basic);
            this.pn_basic_infors.Controls.Add(this.lbl_title_basic);
            this.pn_basic_infors.Location = new System.Drawing.Point(18, 3);
            this.pn_basic_infors.Name = "pn_basic_infors";
            this.pn_basic_infors.Size = new System.Drawing.Size(624, 289);
            this.pn_basic_infors.TabIndex = 0;

            // pn_protocol
            this.pn_protocol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_protocol.Controls.Add(this.lbl_protocol);
            this.pn_protocol.Controls.Add(this.cbo_protocol);
            this.pn_protocol.Location = new System.Drawing.Point(14, 178);
            this.pn_protocol.MinimumSize = new System.Drawing.Size(335, 0);
            this.pn_protocol.Name = "pn_protocol";
            this.pn_protocol.Size = new System.Drawing.Size(335, 30);
            this.pn_protocol.TabIndex = 3;

            // lbl_protocol
            this.lbl_protocol.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_protocol.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_protocol.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_protocol.Location = new System.Drawing.Point(0, 0);
            this.lbl_protocol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_protocol.Name = "lbl_protocol";
            this.lbl_protocol.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lbl_protocol.Size = new System.Drawing.Size(105, 30);
            this.lbl_protocol.TabIndex = 67;
            this.lbl_protocol.Text = "Protocol:";
            this.lbl_protocol.TextAlign = System.Drawing.ContentAlignment.TopRight;

            // cbo_protocol
            this.cbo_protocol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbo_protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_protocol.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_protocol.FormattingEnabled = true;
            this.cbo_protocol.Location = new System.Drawing.Point(108, 1);
            this.cbo_protocol.MinimumSize = new System.Drawing.Size(224, 0);
            this.cbo_protocol.Name = "cbo_protocol";
            this.cbo_protocol.Size = new System.Drawing.Size(224, 27);
            this.cbo_protocol.TabIndex = 1;
            this.cbo_protocol.SelectionChangeCommitted += new System.EventHandler(this.Cbo_protocol_SelectionChangeCommitted);

            // pn_name
            this.pn_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_name.Controls.Add(this.lbl_room_name);
            this.pn_name.Controls.Add(this.txb_room_name);
            this.pn_name.Location = new System.Drawing.Point(14, 73);
            this.pn_name.MinimumSize = new System.Drawing.Size(593, 0);
            this.pn_name.Name = "pn_name";
            this.pn_name.Size = new System.Drawing.Size(593, 30);
            this.pn_name.TabIndex = 1;

            // lbl_room_name
            this.lbl_room_name.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_room_name.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_room_name.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_room_name.Location = new System.Drawing.Point(0, 0);
            this.lbl_room_name.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_room_name.Name = "lbl_room_name";
            this.lbl_room_name.Size = new System.Drawing.Size(105, 30);
            this.lbl_room_name.TabIndex = 52;
            this.lbl_room_name.Text = "Name:";
            this.lbl_room_name.TextAlign = System.Drawing.ContentAlignment.TopRight;

            // txb_room_name
            this.txb_room_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txb_room_name.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txb_room_name.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_room_name.Location = new System.Drawing.Point(108, 1);
            this.txb_room_name.Margin = new System.Windows.Forms.Padding(2);
            this.txb_room_name.MinimumSize = new System.Drawing.Size(483, 4);
            this.txb_room_name.Name = "txb_room_name";
            this.txb_room_name.Size = new System.Drawing.Size(483, 26);
            this.txb_room_name.TabIndex = 1;
            this.txb_room_name.Enter += new System.EventHandler(this.EnterTxbRoomName);
            this.txb_room_name.GotFocus += new System.EventHandler(this.FocusTxbRoomName);
            this.txb_room_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txb_room_name_KeyDown);

            // pn_password
            this.pn_password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_password.Controls.Add(this.lbl_password);
            this.pn_password.Controls.Add(this.lbl_gen_password);
            this.pn_password.Controls.Add(this.txb_room_password);
            this.pn_password.Location = new System.Drawing.Point(14, 125);
            this.pn_password.MinimumSize = new System.Drawing.Size(377, 0);
            this.pn_password.Name = "pn_password";
            this.pn_password.Size = new System.Drawing.Size(377, 30);
            this.pn_password.TabIndex = 2;

            // lbl_password
            this.lbl_password.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_password.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_password.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_password.Location = new System.Drawing.Point(0, 0);
            this.lbl_password.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_password.Name = "lbl_password";
            this.lbl_password.Size = new System.Drawing.Size(105, 30);
            this.lbl_password.TabIndex = 53;
            this.lbl_password.Text = "Password:";
            this.lbl_password.TextAlign = System.Drawing.ContentAlignment.TopRight;

            // lbl_gen_password
            this.lbl_gen_password.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_gen_password.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_gen_password.Image = global::QuavoVia.Properties.Resources.refresh;
            this.lbl_gen_password.Location = new System.Drawing.Point(340, 0);
            this.lbl_gen_password.Name = "lbl_gen_password";
            this.lbl_gen_password.Size = new System.Drawing.Size(37, 30);
            this.lbl_gen_password.TabIndex = 69;
            this.lbl_gen_password.Click += new System.EventHandler(this.Lbl_gen_password_Click);
            this.lbl_gen_password.MouseHover += new System.EventHandler(this.Lbl_gen_password_MouseHover);

            // txb_room_password
            this.txb_room_password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txb_room_password.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txb_room_password.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_room_password.Location = new System.Drawing.Point(108, 1);
            this.txb_room_password.Margin = new System.Windows.Forms.Padding(2);
            this.txb_room_password.MinimumSize = new System.Drawing.Size(224, 4);
            this.txb_room_password.Name = "txb_room_password";
            this.txb_room_password.Size = new System.Drawing.Size(224, 26);
            this.txb_room_password.TabIndex = 2;
            this.txb_room_password.Enter += new System.EventHandler(this.EnterTxbRoomPassword);
            this.txb_room_password.GotFocus += new System.EventHandler(this.FocusTxbRoomPassword);
            this.txb_room_password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txb_room_password_KeyDown);

            // pn_location
            this.pn_location.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_location.Controls.Add(this.lbl_select_server);
            this.pn_location.Controls.Add(this.txb_server);
            this.pn_location.Controls.Add(this.lbl_location);
            this.pn_location.Location = new System.Drawing.Point(14, 239);
            this.pn_location.MinimumSize = new System.Drawing.Size(593, 0);
            this.pn_location.Name = "pn_location";
            this.pn_location.Size = new System.Drawing.Size(593, 36);
            this.pn_location.TabIndex = 66;

            // lbl_select_server
            this.lbl_select_server.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_select_server.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_select_server.Image = global::QuavoVia.Properties.Resources.search_24_;
            this.lbl_select_server.Location = new System.Drawing.Point(556, 0);
            this.lbl_select_server.Name = "lbl_select_server";
            this.lbl_select_server.Size = new System.Drawing.Size(37, 36);
            this.lbl_select_server.TabIndex = 18;
            this.lbl_select_server.Click += new System.EventHandler(this.Lbl_select_server_Click);
            this.lbl_select_server.MouseHover += new System.EventHandler(this.Lbl_select_server_MouseHover);

            // txb_server
            this.txb_server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txb_server.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txb_server.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_server.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_server.Location = new System.Drawing.Point(108, 0);
            this.txb_server.Margin = new System.Windows.Forms.Padding(2);
            this.txb_server.MinimumSize = new System.Drawing.Size(443, 0);
            this.txb_server.Multiline = true;
            this.txb_server.Name = "txb_server";
            this.txb_server.ReadOnly = true;
            this.txb_server.Size = new System.Drawing.Size(443, 36);
            this.txb_server.TabIndex = 58;
            this.txb_server.TabStop = false;

            // lbl_location
            this.lbl_location.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_location.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_location.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_location.Location = new System.Drawing.Point(0, 0);
            this.lbl_location.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_location.Name = "lbl_location";
            this.lbl_location.Size = new System.Drawing.Size(105, 36);
            this.lbl_location.TabIndex = 55;
            this.lbl_location.Text = "Location:";
            this.lbl_location.TextAlign = System.Drawing.ContentAlignment.TopRight;

            // lbl_msg_server
            this.lbl_msg_server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_msg_server.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_msg_server.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_msg_server.ForeColor = System.Drawing.Color.Red;
            this.lbl_msg_server.Location = new System.Drawing.Point(122, 210);
            this.lbl_msg_server.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_server.Name = "lbl_msg_server";
            this.lbl_msg_server.Size = new System.Drawing.Size(357, 24);
            this.lbl_msg_server.TabIndex = 62;
            this.lbl_msg_server.Text = "Validating vpnserver";
            this.lbl_msg_server.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            // lbl_msg_system
            this.lbl_msg_system.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_msg_system.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_msg_system.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_msg_system.ForeColor = System.Drawing.Color.Red;
            this.lbl_msg_system.Location = new System.Drawing.Point(188, 19);
            this.lbl_msg_system.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_system.Name = "lbl_msg_system";
            this.lbl_msg_system.Size = new System.Drawing.Size(417, 24);
            this.lbl_msg_system.TabIndex = 61;
            this.lbl_msg_system.Text = "Message system";
            this.lbl_msg_system.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // lbl_msg_password
            this.lbl_msg_password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_msg_password.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_msg_password.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_msg_password.ForeColor = System.Drawing.Color.Red;
            this.lbl_msg_password.Location = new System.Drawing.Point(122, 102);
            this.lbl_msg_password.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_password.Name = "lbl_msg_password";
            this.lbl_msg_password.Size = new System.Drawing.Size(447, 24);
            this.lbl_msg_password.TabIndex = 8;
            this.lbl_msg_password.Text = "Validating password";
            this.lbl_msg_password.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            // lbl_msg_name
            this.lbl_msg_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_msg_name.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_msg_name.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_msg_name.ForeColor = System.Drawing.Color.Red;
            this.lbl_msg_name.Location = new System.Drawing.Point(122, 48);
            this.lbl_msg_name.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_name.Name = "lbl_msg_name";
            this.lbl_msg_name.Size = new System.Drawing.Size(445, 24);
            this.lbl_msg_name.TabIndex = 59;
            this.lbl_msg_name.Text = "Validating name";
            this.lbl_msg_name.TextAlign = System.Drawing.ContentAlignment.BottomLeft;

            // lbl_line_basic
            this.lbl_line_basic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_line_basic.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_line_basic.Location = new System.Drawing.Point(10, 41);
            this.lbl_line_basic.Name = "lbl_line_basic";
            this.lbl_line_basic.Size = new System.Drawing.Size(162, 2);
            this.lbl_line_basic.TabIndex = 51;

            // lbl_title_basic
            this.lbl_title_basic.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title_basic.Location = new System.Drawing.Point(10, 16);
            this.lbl_title_basic.Name = "lbl_title_basic";
            this.lbl_title_basic.Size = new System.Drawing.Size(173, 25);
            this.lbl_title_basic.TabIndex = 50;
            this.lbl_title_basic.Text = "Basic informations";

            // pn_features
            this.pn_features.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_features.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pn_features.Controls.Add(this.label1);
            this.pn_features.Controls.Add(this.btn_create);
            this.pn_features.Controls.Add(this.btn_close);
            this.pn_features.Controls.Add(this.lbl_line_static);
            this.pn_features.Controls.Add(this.pn_non_hidden_ip);
            this.pn_features.Controls.Add(this.pn_static_ip);
            this.pn_features.Controls.Add(this.lbl_line_hidden);
            this.pn_features.Controls.Add(this.pn_non_static_ip);
            this.pn_features.Controls.Add(this.pn_hidden_ip);
            this.pn_features.Location = new System.Drawing.Point(18, 297);
            this.pn_features.Name = "pn_features";
            this.pn_features.Size = new System.Drawing.Size(624, 255);
            this.pn_features.TabIndex = 4;

            // label1
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(566, 2);
            this.label1.TabIndex = 71;

            // btn_create
            this.btn_create.BackColor = System.Drawing.Color.SteelBlue;
            this.btn_create.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_create.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_create.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_create.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_create.Location = new System.Drawing.Point(154, 201);
            this.btn_create.Margin = new System.Windows.Forms.Padding(2);
            this.btn_create.Name = "btn_create";
            this.btn_create.Size = new System.Drawing.Size(130, 33);
            this.btn_create.TabIndex = 79;
            this.btn_create.Text = "Create LAN";
            this.btn_create.UseVisualStyleBackColor = false;
            this.btn_create.Click += new System.EventHandler(this.Btn_create_Click);

            // btn_close
            this.btn_close.BackColor = System.Drawing.Color.SlateGray;
            this.btn_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_close.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_close.Location = new System.Drawing.Point(302, 201);
            this.btn_close.Margin = new System.Windows.Forms.Padding(2);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(156, 33);
            this.btn_close.TabIndex = 80;
            this.btn_close.Text = "Close this window";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.Btn_close_Click);

            // lbl_line_static
            this.lbl_line_static.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_line_static.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_line_static.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_line_static.Location = new System.Drawing.Point(22, 172);
            this.lbl_line_static.Name = "lbl_line_static";
            this.lbl_line_static.Size = new System.Drawing.Size(566, 2);
            this.lbl_line_static.TabIndex = 72;

            // pn_non_hidden_ip
            this.pn_non_hidden_ip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_non_hidden_ip.Controls.Add(this.rdo_not_hidden_ip);
            this.pn_non_hidden_ip.Location = new System.Drawing.Point(22, 46);
            this.pn_non_hidden_ip.MinimumSize = new System.Drawing.Size(581, 0);
            this.pn_non_hidden_ip.Name = "pn_non_hidden_ip";
            this.pn_non_hidden_ip.Size = new System.Drawing.Size(581, 36);
            this.pn_non_hidden_ip.TabIndex = 76;

            // rdo_not_hidden_ip
            this.rdo_not_hidden_ip.Cursor = System.Windows.Forms.Cursors.Default;
            this.rdo_not_hidden_ip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdo_not_hidden_ip.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_not_hidden_ip.Location = new System.Drawing.Point(0, 0);
            this.rdo_not_hidden_ip.Name = "rdo_not_hidden_ip";
            this.rdo_not_hidden_ip.Size = new System.Drawing.Size(581, 36);
            this.rdo_not_hidden_ip.TabIndex = 8;
            this.rdo_not_hidden_ip.TabStop = true;
            this.rdo_not_hidden_ip.Text = "On";
            this.rdo_not_hidden_ip.UseVisualStyleBackColor = true;
            this.rdo_not_hidden_ip.CheckedChanged += new System.EventHandler(this.Rdo_not_hidden_ip_CheckedChanged);

            // pn_static_ip
            this.pn_static_ip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_static_ip.Controls.Add(this.rdo_static_ip);
            this.pn_static_ip.Location = new System.Drawing.Point(22, 91);
            this.pn_static_ip.MinimumSize = new System.Drawing.Size(581, 0);
            this.pn_static_ip.Name = "pn_static_ip";
            this.pn_static_ip.Size = new System.Drawing.Size(581, 36);
            this.pn_static_ip.TabIndex = 77;

            // rdo_static_ip
            this.rdo_static_ip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdo_static_ip.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_static_ip.Location = new System.Drawing.Point(0, 0);
            this.rdo_static_ip.Name = "rdo_static_ip";
            this.rdo_static_ip.Size = new System.Drawing.Size(581, 36);
            this.rdo_static_ip.TabIndex = 10;
            this.rdo_static_ip.TabStop = true;
            this.rdo_static_ip.Text = "On";
            this.rdo_static_ip.UseVisualStyleBackColor = true;
            this.rdo_static_ip.CheckedChanged += new System.EventHandler(this.Rdo_static_ip_CheckedChanged);

            // lbl_line_hidden
            this.lbl_line_hidden.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_line_hidden.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_line_hidden.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_line_hidden.Location = new System.Drawing.Point(22, 86);
            this.lbl_line_hidden.Name = "lbl_line_hidden";
            this.lbl_line_hidden.Size = new System.Drawing.Size(566, 2);
            this.lbl_line_hidden.TabIndex = 69;

            // pn_non_static_ip
            this.pn_non_static_ip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_non_static_ip.Controls.Add(this.rdo_non_static_ip);
            this.pn_non_static_ip.Location = new System.Drawing.Point(22, 130);
            this.pn_non_static_ip.MinimumSize = new System.Drawing.Size(581, 0);
            this.pn_non_static_ip.Name = "pn_non_static_ip";
            this.pn_non_static_ip.Size = new System.Drawing.Size(581, 36);
            this.pn_non_static_ip.TabIndex = 78;

            // rdo_non_static_ip
            this.rdo_non_static_ip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdo_non_static_ip.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_non_static_ip.Location = new System.Drawing.Point(0, 0);
            this.rdo_non_static_ip.MinimumSize = new System.Drawing.Size(581, 0);
            this.rdo_non_static_ip.Name = "rdo_non_static_ip";
            this.rdo_non_static_ip.Size = new System.Drawing.Size(581, 36);
            this.rdo_non_static_ip.TabIndex = 12;
            this.rdo_non_static_ip.TabStop = true;
            this.rdo_non_static_ip.Text = "On";
            this.rdo_non_static_ip.UseVisualStyleBackColor = true;
            this.rdo_non_static_ip.CheckedChanged += new System.EventHandler(this.Rdo_non_static_ip_CheckedChanged);

            // pn_hidden_ip
            this.pn_hidden_ip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_hidden_ip.Controls.Add(this.rdo_hidden_ip);
            this.pn_hidden_ip.Location = new System.Drawing.Point(22, 9);
            this.pn_hidden_ip.MinimumSize = new System.Drawing.Size(581, 0);
            this.pn_hidden_ip.Name = "pn_hidden_ip";
            this.pn_hidden_ip.Size = new System.Drawing.Size(581, 36);
            this.pn_hidden_ip.TabIndex = 75;

            // rdo_hidden_ip
            this.rdo_hidden_ip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdo_hidden_ip.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_hidden_ip.Location = new System.Drawing.Point(0, 0);
            this.rdo_hidden_ip.MinimumSize = new System.Drawing.Size(581, 0);
            this.rdo_hidden_ip.Name = "rdo_hidden_ip";
            this.rdo_hidden_ip.Size = new System.Drawing.Size(581, 36);
            this.rdo_hidden_ip.TabIndex = 75;
            this.rdo_hidden_ip.TabStop = true;
            this.rdo_hidden_ip.Text = "On";
            this.rdo_hidden_ip.UseVisualStyleBackColor = true;
            this.rdo_hidden_ip.CheckedChanged += new System.EventHandler(this.Rdo_hidden_ip_CheckedChanged);

            // PanelCreateRoom
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.pn_features);
            this.Controls.Add(this.pn_basic_infors);
            this.Name = "PanelCreateRoom";
            this.Size = new System.Drawing.Size(661, 555);
            this.pn_basic_infors.ResumeLayout(false);
            this.pn_protocol.ResumeLayout(false);
            this.pn_name.ResumeLayout(false);
            this.pn_name.PerformLayout();
            this.pn_password.ResumeLayout(false);
            this.pn_password.PerformLayout();
            this.pn_location.ResumeLayout(false);
            this.pn_location.PerformLayout();
            this.pn_features.ResumeLayout(false);
            this.pn_non_hidden_ip.ResumeLayout(false);
            this.pn_static_ip.ResumeLayout(false);
            this.pn_non_static_ip.ResumeLayout(false);
            this.pn_hidden_ip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pn_basic_infors;
        private System.Windows.Forms.Panel pn_protocol;
        private System.Windows.Forms.Label lbl_protocol;
        private System.Windows.Forms.ComboBox cbo_protocol;
        private System.Windows.Forms.Panel pn_name;
        private System.Windows.Forms.Label lbl_room_name;
        private System.Windows.Forms.TextBox txb_room_name;
        private System.Windows.Forms.Panel pn_password;
        private System.Windows.Forms.Label lbl_password;
        private System.Windows.Forms.Label lbl_gen_password;
        private System.Windows.Forms.TextBox txb_room_password;
        private System.Windows.Forms.Panel pn_location;
        private System.Windows.Forms.Label lbl_select_server;
        private System.Windows.Forms.TextBox txb_server;
        private System.Windows.Forms.Label lbl_location;
        private System.Windows.Forms.Label lbl_msg_server;
        private System.Windows.Forms.Label lbl_msg_system;
        private System.Windows.Forms.Label lbl_msg_password;
        private System.Windows.Forms.Label lbl_msg_name;
        private System.Windows.Forms.Label lbl_line_basic;
        private System.Windows.Forms.Label lbl_title_basic;
        private System.Windows.Forms.Panel pn_features;
        private System.Windows.Forms.Label lbl_line_static;
        private System.Windows.Forms.Panel pn_non_hidden_ip;
        private System.Windows.Forms.RadioButton rdo_not_hidden_ip;
        private System.Windows.Forms.Panel pn_static_ip;
        private System.Windows.Forms.RadioButton rdo_static_ip;
        private System.Windows.Forms.Label lbl_line_hidden;
        private System.Windows.Forms.Panel pn_non_static_ip;
        private System.Windows.Forms.RadioButton rdo_non_static_ip;
        private System.Windows.Forms.Panel pn_hidden_ip;
        private System.Windows.Forms.RadioButton rdo_hidden_ip;
        private System.Windows.Forms.Button btn_create;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Label label1;
    }
}
