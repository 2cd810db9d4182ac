namespace QuavoVia.UserControls {
    partial class BoxConfirmLeave {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoxConfirmLeave));
            this.panel_top = new System.Windows.Forms.Panel();
            this.lbl_title_logo = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbl_close = new System.Windows.Forms.Label();
            this.lbl_title = new System.Windows.Forms.Label();
            this.pn_between = new System.Windows.Forms.Panel();
            this.pic_error = new System.Windows.Forms.PictureBox();
            this.lbl_msg_error = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lbl_note_2 = new System.Windows.Forms.Label();
            this.lbl_note_1 = new System.Windows.Forms.Label();
            this.lbl_name = new System.Windows.Forms.Label();
            this.lbl_title_name = new System.Windows.Forms.Label();
            this.btn_accept = new QuavoVia.Components.CustomButton();
            this.btn_cancel = new QuavoVia.Components.CustomButton();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pn_between.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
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
            this.lbl_title.Text = "Confirm to leave";
            // 
            // pn_between
            // 
            this.pn_between.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(38)))), ((int)(((byte)(82)))));
            this.pn_between.Controls.Add(this.pic_error);
            this.pn_between.Controls.Add(this.lbl_msg_error);
            this.pn_between.Controls.Add(this.pictureBox1);
            this.pn_between.Controls.Add(this.pictureBox3);
            this.pn_between.Controls.Add(this.lbl_note_2);
            this.pn_between.Controls.Add(this.lbl_note_1);
            this.pn_between.Controls.Add(this.lbl_name);
            this.pn_between.Controls.Add(this.lbl_title_name);
            this.pn_between.Location = new System.Drawing.Point(0, 55);
            this.pn_between.Name = "pn_between";
            this.pn_between.Size = new System.Drawing.Size(300, 123);
            this.pn_between.TabIndex = 3;
            // 
            // pic_error
            // 
            this.pic_error.Image = global::QuavoVia.Properties.Resources.error_system;
            this.pic_error.Location = new System.Drawing.Point(22, 98);
            this.pic_error.Name = "pic_error";
            this.pic_error.Size = new System.Drawing.Size(16, 16);
            this.pic_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_error.TabIndex = 37;
            this.pic_error.TabStop = false;
            // 
            // lbl_msg_error
            // 
            this.lbl_msg_error.AutoEllipsis = true;
            this.lbl_msg_error.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_error.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(124)))));
            this.lbl_msg_error.Location = new System.Drawing.Point(40, 100);
            this.lbl_msg_error.Name = "lbl_msg_error";
            this.lbl_msg_error.Size = new System.Drawing.Size(243, 12);
            this.lbl_msg_error.TabIndex = 36;
            this.lbl_msg_error.Text = "Lỗi xảy ra";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::QuavoVia.Properties.Resources.logo_changename;
            this.pictureBox1.Location = new System.Drawing.Point(22, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 25);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::QuavoVia.Properties.Resources.note;
            this.pictureBox3.Location = new System.Drawing.Point(22, 66);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 23;
            this.pictureBox3.TabStop = false;
            // 
            // lbl_note_2
            // 
            this.lbl_note_2.AutoEllipsis = true;
            this.lbl_note_2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_note_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.lbl_note_2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lbl_note_2.Location = new System.Drawing.Point(40, 74);
            this.lbl_note_2.Name = "lbl_note_2";
            this.lbl_note_2.Size = new System.Drawing.Size(245, 13);
            this.lbl_note_2.TabIndex = 22;
            this.lbl_note_2.Text = "bạn sẽ không còn kết nối với bất kỳ thiết bị nào trong LAN";
            this.lbl_note_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_note_1
            // 
            this.lbl_note_1.AutoEllipsis = true;
            this.lbl_note_1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_note_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.lbl_note_1.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lbl_note_1.Location = new System.Drawing.Point(40, 63);
            this.lbl_note_1.Name = "lbl_note_1";
            this.lbl_note_1.Size = new System.Drawing.Size(245, 12);
            this.lbl_note_1.TabIndex = 22;
            this.lbl_note_1.Text = "Sau khi bạn rời LAN";
            this.lbl_note_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_name
            // 
            this.lbl_name.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_name.ForeColor = System.Drawing.Color.White;
            this.lbl_name.Location = new System.Drawing.Point(53, 20);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(232, 15);
            this.lbl_name.TabIndex = 2;
            this.lbl_name.Text = "sample test 001";
            this.lbl_name.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_title_name
            // 
            this.lbl_title_name.AutoEllipsis = true;
            this.lbl_title_name.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_name.ForeColor = System.Drawing.Color.White;
            this.lbl_title_name.Location = new System.Drawing.Point(53, 6);
            this.lbl_title_name.Name = "lbl_title_name";
            this.lbl_title_name.Size = new System.Drawing.Size(232, 15);
            this.lbl_title_name.TabIndex = 2;
            this.lbl_title_name.Text = "Name of LAN";
            // 
            // btn_accept
            // 
            this.btn_accept.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_accept.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_accept.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_accept.BorderRadius = 5;
            this.btn_accept.BorderSize = 0;
            this.btn_accept.FlatAppearance.BorderSize = 0;
            this.btn_accept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_accept.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_accept.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_accept.Location = new System.Drawing.Point(17, 188);
            this.btn_accept.Name = "btn_accept";
            this.btn_accept.Size = new System.Drawing.Size(132, 32);
            this.btn_accept.TabIndex = 4;
            this.btn_accept.Text = "OK";
            this.btn_accept.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_accept.UseVisualStyleBackColor = false;
            this.btn_accept.Click += new System.EventHandler(this.btn_accept_Click);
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
            // BoxConfirmLeave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(33)))), ((int)(((byte)(71)))));
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_accept);
            this.Controls.Add(this.pn_between);
            this.Controls.Add(this.lbl_title);
            this.Controls.Add(this.panel_top);
            this.Name = "BoxConfirmLeave";
            this.Size = new System.Drawing.Size(300, 225);
            this.Load += new System.EventHandler(this.BoxConfirmLeave_Load);
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pn_between.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.Panel pn_between;
        private QuavoVia.Components.CustomButton btn_accept;
        private QuavoVia.Components.CustomButton btn_cancel;
        private System.Windows.Forms.Label lbl_title_name;
        private System.Windows.Forms.Label lbl_name;
        private System.Windows.Forms.Label lbl_title_logo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lbl_note_1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lbl_note_2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pic_error;
        private System.Windows.Forms.Label lbl_msg_error;
    }
}
