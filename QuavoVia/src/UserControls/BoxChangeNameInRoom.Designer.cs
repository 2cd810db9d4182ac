namespace QuavoVia.UserControls
{
    partial class BoxChangeNameInRoom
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoxChangeNameInRoom));
            this.panel_top = new System.Windows.Forms.Panel();
            this.lbl_title_logo = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbl_close = new System.Windows.Forms.Label();
            this.lbl_title = new System.Windows.Forms.Label();
            this.pn_between = new System.Windows.Forms.Panel();
            this.lbl_msg_newname = new System.Windows.Forms.Label();
            this.lbl_emailname = new System.Windows.Forms.Label();
            this.lbl_namelan = new System.Windows.Forms.Label();
            this.lbl_title_newname = new System.Windows.Forms.Label();
            this.txb_name = new QuavoVia.Components.CustomTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn_cancel = new QuavoVia.Components.CustomButton();
            this.btn_change = new QuavoVia.Components.CustomButton();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pn_between.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top.Controls.Add(this.lbl_title_logo);
            this.panel_top.Controls.Add(this.pictureBox2);
            this.panel_top.Controls.Add(this.lbl_close);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(300, 25);
            this.panel_top.TabIndex = 1;
            this.panel_top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseDown);
            this.panel_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseMove);
            this.panel_top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseUp);
            // 
            // lbl_title_logo
            // 
            this.lbl_title_logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title_logo.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_logo.ForeColor = System.Drawing.Color.White;
            this.lbl_title_logo.Location = new System.Drawing.Point(40, 0);
            this.lbl_title_logo.Name = "lbl_title_logo";
            this.lbl_title_logo.Size = new System.Drawing.Size(55, 25);
            this.lbl_title_logo.TabIndex = 10;
            this.lbl_title_logo.Text = "QuavoVia";
            this.lbl_title_logo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(40, 25);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // lbl_close
            // 
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close;
            this.lbl_close.Location = new System.Drawing.Point(271, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(29, 25);
            this.lbl_close.TabIndex = 6;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.lbl_close_Click);
            // 
            // lbl_title
            // 
            this.lbl_title.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title.ForeColor = System.Drawing.Color.White;
            this.lbl_title.Location = new System.Drawing.Point(15, 32);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(257, 18);
            this.lbl_title.TabIndex = 2;
            this.lbl_title.Text = "Thay đổi tên thiết bị";
            // 
            // pn_between
            // 
            this.pn_between.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(38)))), ((int)(((byte)(82)))));
            this.pn_between.Controls.Add(this.lbl_msg_newname);
            this.pn_between.Controls.Add(this.lbl_emailname);
            this.pn_between.Controls.Add(this.lbl_namelan);
            this.pn_between.Controls.Add(this.lbl_title_newname);
            this.pn_between.Controls.Add(this.txb_name);
            this.pn_between.Controls.Add(this.pictureBox1);
            this.pn_between.Location = new System.Drawing.Point(0, 55);
            this.pn_between.Name = "pn_between";
            this.pn_between.Size = new System.Drawing.Size(300, 123);
            this.pn_between.TabIndex = 3;
            // 
            // lbl_msg_newname
            // 
            this.lbl_msg_newname.AutoEllipsis = true;
            this.lbl_msg_newname.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_newname.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(124)))));
            this.lbl_msg_newname.Location = new System.Drawing.Point(16, 101);
            this.lbl_msg_newname.Name = "lbl_msg_newname";
            this.lbl_msg_newname.Size = new System.Drawing.Size(266, 12);
            this.lbl_msg_newname.TabIndex = 22;
            this.lbl_msg_newname.Text = "Message name";
            // 
            // lbl_emailname
            // 
            this.lbl_emailname.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_emailname.ForeColor = System.Drawing.Color.White;
            this.lbl_emailname.Location = new System.Drawing.Point(53, 22);
            this.lbl_emailname.Name = "lbl_emailname";
            this.lbl_emailname.Size = new System.Drawing.Size(232, 17);
            this.lbl_emailname.TabIndex = 2;
            this.lbl_emailname.Text = "ID: 1234567989";
            this.lbl_emailname.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_namelan
            // 
            this.lbl_namelan.AutoEllipsis = true;
            this.lbl_namelan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_namelan.ForeColor = System.Drawing.Color.White;
            this.lbl_namelan.Location = new System.Drawing.Point(53, 8);
            this.lbl_namelan.Name = "lbl_namelan";
            this.lbl_namelan.Size = new System.Drawing.Size(232, 17);
            this.lbl_namelan.TabIndex = 2;
            this.lbl_namelan.Text = "LAN ABC";
            // 
            // lbl_title_newname
            // 
            this.lbl_title_newname.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_newname.ForeColor = System.Drawing.Color.White;
            this.lbl_title_newname.Location = new System.Drawing.Point(16, 50);
            this.lbl_title_newname.Name = "lbl_title_newname";
            this.lbl_title_newname.Size = new System.Drawing.Size(266, 19);
            this.lbl_title_newname.TabIndex = 2;
            this.lbl_title_newname.Text = "New name";
            this.lbl_title_newname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txb_name
            // 
            this.txb_name.AppendRightImage = null;
            this.txb_name.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_name.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(31)))), ((int)(((byte)(66)))));
            this.txb_name.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(163)))), ((int)(((byte)(177)))));
            this.txb_name.BorderFocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.txb_name.BorderRadius = 5;
            this.txb_name.BorderSize = 1;
            this.txb_name.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_name.ForeColor = System.Drawing.Color.White;
            this.txb_name.IsPasswordChar = false;
            this.txb_name.IsReadOnly = false;
            this.txb_name.LeftImage = null;
            this.txb_name.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_name.Location = new System.Drawing.Point(16, 73);
            this.txb_name.Margin = new System.Windows.Forms.Padding(4);
            this.txb_name.Multiline = false;
            this.txb_name.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_name.Name = "txb_name";
            this.txb_name.Padding = new System.Windows.Forms.Padding(7);
            this.txb_name.RightImage = null;
            this.txb_name.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_name.Size = new System.Drawing.Size(266, 28);
            this.txb_name.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_name.SpaceRightImage = null;
            this.txb_name.TabIndex = 1;
            this.txb_name.Texts = "";
            this.txb_name.UnderlinedStyle = true;
            this.txb_name.UseAppendRightImage = false;
            this.txb_name.UseLeftImage = false;
            this.txb_name.UseRightImage = false;
            this.txb_name.UseSpaceRightImage = false;
            this.txb_name.WithLefImage = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::QuavoVia.Properties.Resources.logo_changename;
            this.pictureBox1.Location = new System.Drawing.Point(16, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(30, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(47)))), ((int)(((byte)(92)))));
            this.btn_cancel.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(47)))), ((int)(((byte)(92)))));
            this.btn_cancel.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_cancel.BorderRadius = 5;
            this.btn_cancel.BorderSize = 0;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Location = new System.Drawing.Point(153, 188);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(132, 32);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.TextColor = System.Drawing.Color.White;
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_change
            // 
            this.btn_change.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_change.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_change.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_change.BorderRadius = 5;
            this.btn_change.BorderSize = 0;
            this.btn_change.FlatAppearance.BorderSize = 0;
            this.btn_change.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_change.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_change.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_change.Location = new System.Drawing.Point(17, 188);
            this.btn_change.Name = "btn_change";
            this.btn_change.Size = new System.Drawing.Size(132, 32);
            this.btn_change.TabIndex = 4;
            this.btn_change.Text = "Change name";
            this.btn_change.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_change.UseVisualStyleBackColor = false;
            this.btn_change.Click += new System.EventHandler(this.btn_change_Click);
            // 
            // BoxChangeNameInRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(33)))), ((int)(((byte)(71)))));
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_change);
            this.Controls.Add(this.pn_between);
            this.Controls.Add(this.lbl_title);
            this.Controls.Add(this.panel_top);
            this.Name = "BoxChangeNameInRoom";
            this.Size = new System.Drawing.Size(300, 225);
            this.Load += new System.EventHandler(this.BoxChangeName_Load);
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pn_between.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.Panel pn_between;
        private QuavoVia.Components.CustomButton btn_change;
        private QuavoVia.Components.CustomButton btn_cancel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private QuavoVia.Components.CustomTextBox txb_name;
        private System.Windows.Forms.Label lbl_title_newname;
        private System.Windows.Forms.Label lbl_namelan;
        private System.Windows.Forms.Label lbl_emailname;
        private System.Windows.Forms.Label lbl_title_logo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lbl_msg_newname;
    }
}
