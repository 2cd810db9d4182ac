namespace QuavoVia.Components
{
    partial class BoxLogout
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
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_support = new System.Windows.Forms.Label();
            this.btn_logout = new CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Image = global::QuavoVia.Properties.Resources.line_left_dash;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 10);
            this.label1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::QuavoVia.Properties.Resources.support;
            this.pictureBox1.Location = new System.Drawing.Point(13, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(13, 11);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lbl_support
            // 
            this.lbl_support.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl_support.ForeColor = System.Drawing.Color.FromArgb(76, 173, 255);
            this.lbl_support.Location = new System.Drawing.Point(28, 18);
            this.lbl_support.Name = "lbl_support";
            this.lbl_support.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lbl_support.Size = new System.Drawing.Size(62, 21);
            this.lbl_support.TabIndex = 2;
            this.lbl_support.Text = "Support";
            this.lbl_support.Click += new System.EventHandler(this.lbl_support_Click);
            // 
            // btn_logout
            // 
            this.btn_logout.BackColor = System.Drawing.Color.FromArgb(30, 42, 75);
            this.btn_logout.BackgroundColor = System.Drawing.Color.FromArgb(30, 42, 75);
            this.btn_logout.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_logout.BorderRadius = 8;
            this.btn_logout.BorderSize = 0;
            this.btn_logout.FlatAppearance.BorderSize = 0;
            this.btn_logout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_logout.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btn_logout.ForeColor = System.Drawing.Color.White;
            this.btn_logout.Location = new System.Drawing.Point(118, 14);
            this.btn_logout.Name = "btn_logout";
            this.btn_logout.Size = new System.Drawing.Size(68, 25);
            this.btn_logout.TabIndex = 3;
            this.btn_logout.Text = "Đăng xuất";
            this.btn_logout.TextColor = System.Drawing.Color.White;
            this.btn_logout.UseVisualStyleBackColor = false;
            this.btn_logout.Click += new System.EventHandler(this.btn_logout_Click);
            // 
            // BoxLogout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btn_logout);
            this.Controls.Add(this.lbl_support);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Name = "BoxLogout";
            this.Size = new System.Drawing.Size(200, 51);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbl_support;
        private CustomButton btn_logout;
    }
}
