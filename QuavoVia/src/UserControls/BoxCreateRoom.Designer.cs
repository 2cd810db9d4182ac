namespace QuavoVia.UserControls
{
    partial class BoxCreateRoom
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

        private void InitializeComponent()
        {
            this.lbl_title_global = new System.Windows.Forms.Label();
            this.lbl_title_name = new System.Windows.Forms.Label();
            this.lbl_title_password = new System.Windows.Forms.Label();
            this.lbl_title_protocol = new System.Windows.Forms.Label();
            this.lbl_title_location = new System.Windows.Forms.Label();
            this.lbl_title_hidden = new System.Windows.Forms.Label();
            this.rbo_hidden = new QuavoVia.Components.CustomRadio();
            this.txb_location = new QuavoVia.Components.CustomTextBox();
            this.cbo_protocol = new QuavoVia.Components.CustomComboBox();
            this.txb_password = new QuavoVia.Components.CustomTextBox();
            this.txb_name = new QuavoVia.Components.CustomTextBox();
            this.lbl_descp_hidden = new System.Windows.Forms.Label();
            this.rbo_exposed = new QuavoVia.Components.CustomRadio();
            this.lbl_descp_exposed = new System.Windows.Forms.Label();
            this.lbl_descp_dynamicip = new System.Windows.Forms.Label();
            this.rbo_dynamicip = new QuavoVia.Components.CustomRadio();
            this.lbl_descp_static = new System.Windows.Forms.Label();
            this.rbo_staticip = new QuavoVia.Components.CustomRadio();
            this.lbl_title_static = new System.Windows.Forms.Label();
            this.btn_cancel = new QuavoVia.Components.CustomButton();
            this.btn_create = new QuavoVia.Components.CustomButton();
            this.lbl_msg_name = new System.Windows.Forms.Label();
            this.lbl_mg_password = new System.Windows.Forms.Label();
            this.lbl_msg_location = new System.Windows.Forms.Label();
            this.pn_hidden = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pn_error = new System.Windows.Forms.Panel();
            this.btn_retry = new QuavoVia.Components.CustomButton();
            this.lbl_system_error = new System.Windows.Forms.Label();
            this.pic_error = new System.Windows.Forms.PictureBox();
            this.pn_hidden.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pn_error.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_title_global
            // 
            this.lbl_title_global.Font = new System.Drawing.Font("Segoe UI", 17.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_global.ForeColor = System.Drawing.Color.White;
            this.lbl_title_global.Location = new System.Drawing.Point(12, 20);
            this.lbl_title_global.Name = "lbl_title_global";
            this.lbl_title_global.Size = new System.Drawing.Size(185, 28);
            this.lbl_title_global.TabIndex = 18;
            this.lbl_title_global.Text = "Create LAN";
            // 
            // lbl_title_name
            // 
            this.lbl_title_name.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_name.ForeColor = System.Drawing.Color.White;
            this.lbl_title_name.Location = new System.Drawing.Point(12, 60);
            this.lbl_title_name.Name = "lbl_title_name";
            this.lbl_title_name.Size = new System.Drawing.Size(263, 17);
            this.lbl_title_name.TabIndex = 19;
            this.lbl_title_name.Text = "Name of LAN";
            // 
            // lbl_title_password
            // 
            this.lbl_title_password.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_password.ForeColor = System.Drawing.Color.White;
            this.lbl_title_password.Location = new System.Drawing.Point(12, 118);
            this.lbl_title_password.Name = "lbl_title_password";
            this.lbl_title_password.Size = new System.Drawing.Size(263, 17);
            this.lbl_title_password.TabIndex = 19;
            this.lbl_title_password.Text = "Password (Optional)";
            // 
            // lbl_title_protocol
            // 
            this.lbl_title_protocol.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_protocol.ForeColor = System.Drawing.Color.White;
            this.lbl_title_protocol.Location = new System.Drawing.Point(12, 178);
            this.lbl_title_protocol.Name = "lbl_title_protocol";
            this.lbl_title_protocol.Size = new System.Drawing.Size(263, 17);
            this.lbl_title_protocol.TabIndex = 21;
            this.lbl_title_protocol.Text = "Protocol";
            // 
            // lbl_title_location
            // 
            this.lbl_title_location.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_location.ForeColor = System.Drawing.Color.White;
            this.lbl_title_location.Location = new System.Drawing.Point(12, 228);
            this.lbl_title_location.Name = "lbl_title_location";
            this.lbl_title_location.Size = new System.Drawing.Size(263, 17);
            this.lbl_title_location.TabIndex = 23;
            this.lbl_title_location.Text = "Location";
            // 
            // lbl_title_hidden
            // 
            this.lbl_title_hidden.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_hidden.ForeColor = System.Drawing.Color.White;
            this.lbl_title_hidden.Location = new System.Drawing.Point(12, 287);
            this.lbl_title_hidden.Name = "lbl_title_hidden";
            this.lbl_title_hidden.Size = new System.Drawing.Size(263, 17);
            this.lbl_title_hidden.TabIndex = 25;
            this.lbl_title_hidden.Text = "Hidden feature";
            // 
            // rbo_hidden
            // 
            this.rbo_hidden.BorderSize = 12;
            this.rbo_hidden.CheckedColor = System.Drawing.Color.FromArgb(96, 205, 255);
            this.rbo_hidden.Location = new System.Drawing.Point(7, 25);
            this.rbo_hidden.MinimumSize = new System.Drawing.Size(13, 13);
            this.rbo_hidden.Name = "rbo_hidden";
            this.rbo_hidden.Size = new System.Drawing.Size(15, 15);
            this.rbo_hidden.TabIndex = 26;
            this.rbo_hidden.TabStop = true;
            this.rbo_hidden.UnCheckColor = System.Drawing.Color.FromArgb(155, 160, 174);
            this.rbo_hidden.UseVisualStyleBackColor = true;
            // 
            // txb_location
            // 
            this.txb_location.AppendRightImage = null;
            this.txb_location.AppendRightImageCursor = System.Windows.Forms.Cursors.Hand;
            this.txb_location.BackColor = System.Drawing.Color.FromArgb(29, 41, 72);
            this.txb_location.BorderColor = System.Drawing.Color.FromArgb(150, 156, 170);
            this.txb_location.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_location.BorderRadius = 8;
            this.txb_location.BorderSize = 1;
            this.txb_location.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_location.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.txb_location.IsPasswordChar = false;
            this.txb_location.IsReadOnly = true;
            this.txb_location.LeftImage = null;
            this.txb_location.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_location.Location = new System.Drawing.Point(12, 246);
            this.txb_location.Margin = new System.Windows.Forms.Padding(4);
            this.txb_location.Multiline = false;
            this.txb_location.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_location.Name = "txb_location";
            this.txb_location.Padding = new System.Windows.Forms.Padding(7);
            this.txb_location.RightImage = QuavoVia.Properties.Resources.search_icon;
            this.txb_location.RightImageCursor = System.Windows.Forms.Cursors.Hand;
            this.txb_location.Size = new System.Drawing.Size(307, 28);
            this.txb_location.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_location.TabIndex = 24;
            this.txb_location.Texts = "Search location";
            this.txb_location.UnderlinedStyle = true;
            this.txb_location.UseAppendRightImage = false;
            this.txb_location.UseLeftImage = false;
            this.txb_location.UseRightImage = true;
            this.txb_location.WithLefImage = 0;
            this.txb_location._ClickRightImage += new System.EventHandler(this.txb_location__ClickRightImage);
            // 
            // cbo_protocol
            // 
            this.cbo_protocol.BackColor = System.Drawing.Color.FromArgb(29, 42, 72);
            this.cbo_protocol.BorderColor = System.Drawing.Color.MediumSlateBlue;
            this.cbo_protocol.BorderRadius = 3;
            this.cbo_protocol.BorderSize = 0;
            this.cbo_protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_protocol.Font = new System.Drawing.Font("Segoe UI", 7.5F);
            this.cbo_protocol.ForeColor = System.Drawing.Color.White;
            this.cbo_protocol.IconColor = System.Drawing.Color.FromArgb(205, 208, 215);
            this.cbo_protocol.IsEnable = true;
            this.cbo_protocol.ListBackColor = System.Drawing.Color.FromArgb(29, 42, 72);
            this.cbo_protocol.ListTextColor = System.Drawing.Color.White;
            this.cbo_protocol.Location = new System.Drawing.Point(15, 198);
            this.cbo_protocol.MinimumSize = new System.Drawing.Size(95, 20);
            this.cbo_protocol.MyFont = new System.Drawing.Font("Segoe UI", 10F);
            this.cbo_protocol.Name = "cbo_protocol";
            this.cbo_protocol.SelectedTextColor = System.Drawing.Color.White;
            this.cbo_protocol.Size = new System.Drawing.Size(182, 20);
            this.cbo_protocol.TabIndex = 22;
            this.cbo_protocol.Texts = "";
            this.cbo_protocol.OnSelectedIndexChanged += new System.EventHandler(this.cbo_protocol_OnSelectedIndexChanged);
            // 
            // txb_password
            // 
            this.txb_password.AppendRightImage = null;
            this.txb_password.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_password.BackColor = System.Drawing.Color.FromArgb(29, 41, 72);
            this.txb_password.BorderColor = System.Drawing.Color.FromArgb(150, 156, 170);
            this.txb_password.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_password.BorderRadius = 8;
            this.txb_password.BorderSize = 1;
            this.txb_password.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_password.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.txb_password.IsPasswordChar = false;
            this.txb_password.IsReadOnly = false;
            this.txb_password.LeftImage = null;
            this.txb_password.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_password.Location = new System.Drawing.Point(12, 136);
            this.txb_password.Margin = new System.Windows.Forms.Padding(4);
            this.txb_password.Multiline = false;
            this.txb_password.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_password.Name = "txb_password";
            this.txb_password.Padding = new System.Windows.Forms.Padding(7);
            this.txb_password.RightImage = QuavoVia.Properties.Resources.refresh;
            this.txb_password.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_password.Size = new System.Drawing.Size(307, 28);
            this.txb_password.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_password.TabIndex = 20;
            this.txb_password.Texts = "Your password";
            this.txb_password.UnderlinedStyle = true;
            this.txb_password.UseAppendRightImage = false;
            this.txb_password.UseLeftImage = false;
            this.txb_password.UseRightImage = true;
            this.txb_password.WithLefImage = 0;
            this.txb_password._KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_password__KeyDown);
            this.txb_password._ClickRightImage += new System.EventHandler(this.txb_password__ClickRightImage);
            // 
            // txb_name
            // 
            this.txb_name.AppendRightImage = null;
            this.txb_name.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_name.BackColor = System.Drawing.Color.FromArgb(29, 41, 72);
            this.txb_name.BorderColor = System.Drawing.Color.FromArgb(150, 156, 170);
            this.txb_name.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_name.BorderRadius = 8;
            this.txb_name.BorderSize = 1;
            this.txb_name.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_name.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.txb_name.IsPasswordChar = false;
            this.txb_name.IsReadOnly = false;
            this.txb_name.LeftImage = null;
            this.txb_name.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_name.Location = new System.Drawing.Point(12, 78);
            this.txb_name.Margin = new System.Windows.Forms.Padding(4);
            this.txb_name.Multiline = false;
            this.txb_name.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_name.Name = "txb_name";
            this.txb_name.Padding = new System.Windows.Forms.Padding(7);
            this.txb_name.RightImage = null;
            this.txb_name.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_name.Size = new System.Drawing.Size(307, 28);
            this.txb_name.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_name.TabIndex = 20;
            this.txb_name.Texts = "Type Name";
            this.txb_name.UnderlinedStyle = true;
            this.txb_name.UseAppendRightImage = false;
            this.txb_name.UseLeftImage = false;
            this.txb_name.UseRightImage = false;
            this.txb_name.WithLefImage = 0;
            this.txb_name._KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_name__KeyDown);
            // 
            // lbl_descp_hidden
            // 
            this.lbl_descp_hidden.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_descp_hidden.ForeColor = System.Drawing.Color.White;
            this.lbl_descp_hidden.Location = new System.Drawing.Point(27, 26);
            this.lbl_descp_hidden.Name = "lbl_descp_hidden";
            this.lbl_descp_hidden.Size = new System.Drawing.Size(263, 17);
            this.lbl_descp_hidden.TabIndex = 27;
            this.lbl_descp_hidden.Text = "Your real IP is hidden";
            this.lbl_descp_hidden.Click += new System.EventHandler(this.lbl_descp_hidden_Click);
            // 
            // rbo_exposed
            // 
            this.rbo_exposed.BorderSize = 12;
            this.rbo_exposed.CheckedColor = System.Drawing.Color.FromArgb(96, 205, 255);
            this.rbo_exposed.Location = new System.Drawing.Point(7, 6);
            this.rbo_exposed.MinimumSize = new System.Drawing.Size(13, 13);
            this.rbo_exposed.Name = "rbo_exposed";
            this.rbo_exposed.Size = new System.Drawing.Size(15, 15);
            this.rbo_exposed.TabIndex = 26;
            this.rbo_exposed.TabStop = true;
            this.rbo_exposed.UnCheckColor = System.Drawing.Color.FromArgb(155, 160, 174);
            this.rbo_exposed.UseVisualStyleBackColor = true;
            // 
            // lbl_descp_exposed
            // 
            this.lbl_descp_exposed.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_descp_exposed.ForeColor = System.Drawing.Color.White;
            this.lbl_descp_exposed.Location = new System.Drawing.Point(27, 7);
            this.lbl_descp_exposed.Name = "lbl_descp_exposed";
            this.lbl_descp_exposed.Size = new System.Drawing.Size(263, 17);
            this.lbl_descp_exposed.TabIndex = 27;
            this.lbl_descp_exposed.Text = "Your real IP is exposed";
            this.lbl_descp_exposed.Click += new System.EventHandler(this.lbl_descp_exposed_Click);
            // 
            // lbl_descp_dynamicip
            // 
            this.lbl_descp_dynamicip.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_descp_dynamicip.ForeColor = System.Drawing.Color.White;
            this.lbl_descp_dynamicip.Location = new System.Drawing.Point(27, 23);
            this.lbl_descp_dynamicip.Name = "lbl_descp_dynamicip";
            this.lbl_descp_dynamicip.Size = new System.Drawing.Size(263, 17);
            this.lbl_descp_dynamicip.TabIndex = 31;
            this.lbl_descp_dynamicip.Text = "Your VPN IP is dynamic";
            this.lbl_descp_dynamicip.Click += new System.EventHandler(this.lbl_descp_dynamicip_Click);
            // 
            // rbo_dynamicip
            // 
            this.rbo_dynamicip.BorderSize = 12;
            this.rbo_dynamicip.CheckedColor = System.Drawing.Color.FromArgb(96, 205, 255);
            this.rbo_dynamicip.Location = new System.Drawing.Point(7, 22);
            this.rbo_dynamicip.MinimumSize = new System.Drawing.Size(13, 13);
            this.rbo_dynamicip.Name = "rbo_dynamicip";
            this.rbo_dynamicip.Size = new System.Drawing.Size(15, 15);
            this.rbo_dynamicip.TabIndex = 29;
            this.rbo_dynamicip.TabStop = true;
            this.rbo_dynamicip.UnCheckColor = System.Drawing.Color.FromArgb(155, 160, 174);
            this.rbo_dynamicip.UseVisualStyleBackColor = true;
            // 
            // lbl_descp_static
            // 
            this.lbl_descp_static.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_descp_static.ForeColor = System.Drawing.Color.White;
            this.lbl_descp_static.Location = new System.Drawing.Point(27, 4);
            this.lbl_descp_static.Name = "lbl_descp_static";
            this.lbl_descp_static.Size = new System.Drawing.Size(263, 17);
            this.lbl_descp_static.TabIndex = 32;
            this.lbl_descp_static.Text = "Your VPN IP is static";
            this.lbl_descp_static.Click += new System.EventHandler(this.lbl_descp_static_Click);
            // 
            // rbo_staticip
            // 
            this.rbo_staticip.BorderSize = 12;
            this.rbo_staticip.CheckedColor = System.Drawing.Color.FromArgb(96, 205, 255);
            this.rbo_staticip.Location = new System.Drawing.Point(7, 3);
            this.rbo_staticip.MinimumSize = new System.Drawing.Size(13, 13);
            this.rbo_staticip.Name = "rbo_staticip";
            this.rbo_staticip.Size = new System.Drawing.Size(15, 15);
            this.rbo_staticip.TabIndex = 30;
            this.rbo_staticip.TabStop = true;
            this.rbo_staticip.UnCheckColor = System.Drawing.Color.FromArgb(155, 160, 174);
            this.rbo_staticip.UseVisualStyleBackColor = true;
            // 
            // lbl_title_static
            // 
            this.lbl_title_static.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_static.ForeColor = System.Drawing.Color.White;
            this.lbl_title_static.Location = new System.Drawing.Point(12, 355);
            this.lbl_title_static.Name = "lbl_title_static";
            this.lbl_title_static.Size = new System.Drawing.Size(263, 17);
            this.lbl_title_static.TabIndex = 28;
            this.lbl_title_static.Text = "Static IP";
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.Color.FromArgb(15, 38, 73);
            this.btn_cancel.BackgroundColor = System.Drawing.Color.FromArgb(15, 38, 73);
            this.btn_cancel.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_cancel.BorderRadius = 5;
            this.btn_cancel.BorderSize = 0;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Location = new System.Drawing.Point(150, 422);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(132, 32);
            this.btn_cancel.TabIndex = 33;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.TextColor = System.Drawing.Color.White;
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_create
            // 
            this.btn_create.BackColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_create.BackgroundColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_create.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_create.BorderRadius = 5;
            this.btn_create.BorderSize = 0;
            this.btn_create.FlatAppearance.BorderSize = 0;
            this.btn_create.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_create.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_create.ForeColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_create.Location = new System.Drawing.Point(12, 422);
            this.btn_create.Name = "btn_create";
            this.btn_create.Size = new System.Drawing.Size(132, 32);
            this.btn_create.TabIndex = 34;
            this.btn_create.Text = "Create LAN";
            this.btn_create.TextColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_create.UseVisualStyleBackColor = false;
            this.btn_create.Click += new System.EventHandler(this.btn_create_Click);
            // 
            // lbl_msg_name
            // 
            this.lbl_msg_name.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_name.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_msg_name.Location = new System.Drawing.Point(12, 106);
            this.lbl_msg_name.Name = "lbl_msg_name";
            this.lbl_msg_name.Size = new System.Drawing.Size(307, 12);
            this.lbl_msg_name.TabIndex = 35;
            this.lbl_msg_name.Text = "Message password";
            // 
            // lbl_mg_password
            // 
            this.lbl_mg_password.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_mg_password.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_mg_password.Location = new System.Drawing.Point(12, 165);
            this.lbl_mg_password.Name = "lbl_mg_password";
            this.lbl_mg_password.Size = new System.Drawing.Size(307, 12);
            this.lbl_mg_password.TabIndex = 35;
            this.lbl_mg_password.Text = "Message password";
            // 
            // lbl_msg_location
            // 
            this.lbl_msg_location.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_location.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_msg_location.Location = new System.Drawing.Point(12, 275);
            this.lbl_msg_location.Name = "lbl_msg_location";
            this.lbl_msg_location.Size = new System.Drawing.Size(307, 12);
            this.lbl_msg_location.TabIndex = 36;
            this.lbl_msg_location.Text = "Message password";
            // 
            // pn_hidden
            // 
            this.pn_hidden.Controls.Add(this.lbl_descp_exposed);
            this.pn_hidden.Controls.Add(this.rbo_hidden);
            this.pn_hidden.Controls.Add(this.lbl_descp_hidden);
            this.pn_hidden.Controls.Add(this.rbo_exposed);
            this.pn_hidden.Location = new System.Drawing.Point(7, 303);
            this.pn_hidden.Name = "pn_hidden";
            this.pn_hidden.Size = new System.Drawing.Size(372, 45);
            this.pn_hidden.TabIndex = 38;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_descp_static);
            this.panel1.Controls.Add(this.rbo_staticip);
            this.panel1.Controls.Add(this.rbo_dynamicip);
            this.panel1.Controls.Add(this.lbl_descp_dynamicip);
            this.panel1.Location = new System.Drawing.Point(7, 372);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(372, 45);
            this.panel1.TabIndex = 39;
            // 
            // pn_error
            // 
            this.pn_error.Controls.Add(this.btn_retry);
            this.pn_error.Controls.Add(this.lbl_system_error);
            this.pn_error.Controls.Add(this.pic_error);
            this.pn_error.Location = new System.Drawing.Point(245, 28);
            this.pn_error.Name = "pn_error";
            this.pn_error.Size = new System.Drawing.Size(237, 20);
            this.pn_error.TabIndex = 40;
            // 
            // btn_retry
            // 
            this.btn_retry.BackColor = System.Drawing.Color.FromArgb(29, 49, 82);
            this.btn_retry.BackgroundColor = System.Drawing.Color.FromArgb(29, 49, 82);
            this.btn_retry.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_retry.BorderRadius = 5;
            this.btn_retry.BorderSize = 0;
            this.btn_retry.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_retry.FlatAppearance.BorderSize = 0;
            this.btn_retry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_retry.Font = new System.Drawing.Font("Segoe UI", 6.6F);
            this.btn_retry.ForeColor = System.Drawing.Color.White;
            this.btn_retry.Location = new System.Drawing.Point(196, 0);
            this.btn_retry.Name = "btn_retry";
            this.btn_retry.Size = new System.Drawing.Size(41, 20);
            this.btn_retry.TabIndex = 31;
            this.btn_retry.Text = "Thử lại";
            this.btn_retry.TextColor = System.Drawing.Color.White;
            this.btn_retry.UseVisualStyleBackColor = false;
            this.btn_retry.Click += new System.EventHandler(this.btn_retry_Click);
            // 
            // lbl_system_error
            // 
            this.lbl_system_error.AutoEllipsis = true;
            this.lbl_system_error.BackColor = System.Drawing.Color.Transparent;
            this.lbl_system_error.Font = new System.Drawing.Font("Segoe UI", 6.6F);
            this.lbl_system_error.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_system_error.Location = new System.Drawing.Point(23, 0);
            this.lbl_system_error.Name = "lbl_system_error";
            this.lbl_system_error.Size = new System.Drawing.Size(166, 20);
            this.lbl_system_error.TabIndex = 30;
            this.lbl_system_error.Text = "You do not connect to the Internet";
            this.lbl_system_error.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pic_error
            // 
            this.pic_error.Image = QuavoVia.Properties.Resources.error_system;
            this.pic_error.Location = new System.Drawing.Point(0, 3);
            this.pic_error.Name = "pic_error";
            this.pic_error.Size = new System.Drawing.Size(13, 13);
            this.pic_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_error.TabIndex = 0;
            this.pic_error.TabStop = false;
            // 
            // BoxCreateRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(1, 14, 51);
            this.Controls.Add(this.pn_error);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pn_hidden);
            this.Controls.Add(this.lbl_msg_location);
            this.Controls.Add(this.lbl_mg_password);
            this.Controls.Add(this.lbl_msg_name);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_create);
            this.Controls.Add(this.lbl_title_static);
            this.Controls.Add(this.lbl_title_hidden);
            this.Controls.Add(this.txb_location);
            this.Controls.Add(this.lbl_title_location);
            this.Controls.Add(this.cbo_protocol);
            this.Controls.Add(this.lbl_title_protocol);
            this.Controls.Add(this.txb_password);
            this.Controls.Add(this.txb_name);
            this.Controls.Add(this.lbl_title_password);
            this.Controls.Add(this.lbl_title_name);
            this.Controls.Add(this.lbl_title_global);
            this.Name = "BoxCreateRoom";
            this.Size = new System.Drawing.Size(655, 473);
            this.pn_hidden.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pn_error.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_title_global;
        private System.Windows.Forms.Label lbl_title_name;
        private QuavoVia.Components.CustomTextBox txb_name;
        private System.Windows.Forms.Label lbl_title_password;
        private QuavoVia.Components.CustomTextBox txb_password;
        private System.Windows.Forms.Label lbl_title_protocol;
        private QuavoVia.Components.CustomComboBox cbo_protocol;
        private QuavoVia.Components.CustomTextBox txb_location;
        private System.Windows.Forms.Label lbl_title_location;
        private System.Windows.Forms.Label lbl_title_hidden;
        private QuavoVia.Components.CustomRadio rbo_hidden;
        private System.Windows.Forms.Label lbl_descp_hidden;
        private QuavoVia.Components.CustomRadio rbo_exposed;
        private System.Windows.Forms.Label lbl_descp_exposed;
        private System.Windows.Forms.Label lbl_descp_dynamicip;
        private QuavoVia.Components.CustomRadio rbo_dynamicip;
        private System.Windows.Forms.Label lbl_descp_static;
        private QuavoVia.Components.CustomRadio rbo_staticip;
        private System.Windows.Forms.Label lbl_title_static;
        private QuavoVia.Components.CustomButton btn_cancel;
        private QuavoVia.Components.CustomButton btn_create;
        private System.Windows.Forms.Label lbl_msg_name;
        private System.Windows.Forms.Label lbl_mg_password;
        private System.Windows.Forms.Label lbl_msg_location;
        private System.Windows.Forms.Panel pn_hidden;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pn_error;
        private QuavoVia.Components.CustomButton btn_retry;
        private System.Windows.Forms.Label lbl_system_error;
        private System.Windows.Forms.PictureBox pic_error;
    }
}
