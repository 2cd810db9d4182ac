namespace QuavoVia.Components
{
    partial class BoxErrorLogin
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
            this.pic_sys_error = new System.Windows.Forms.PictureBox();
            this.btn_sys_error = new CustomButton();
            this.lbl_system_error = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic_sys_error)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_sys_error
            // 
            this.pic_sys_error.Image = global::QuavoVia.Properties.Resources.error_system;
            this.pic_sys_error.Location = new System.Drawing.Point(4, 6);
            this.pic_sys_error.Name = "pic_sys_error";
            this.pic_sys_error.Size = new System.Drawing.Size(16, 15);
            this.pic_sys_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_sys_error.TabIndex = 28;
            this.pic_sys_error.TabStop = false;
            // 
            // btn_sys_error
            // 
            this.btn_sys_error.BackColor = System.Drawing.Color.FromArgb(29, 49, 82);
            this.btn_sys_error.BackgroundColor = System.Drawing.Color.FromArgb(29, 49, 82);
            this.btn_sys_error.BorderColor = System.Drawing.Color.FromArgb(47, 66, 97);
            this.btn_sys_error.BorderRadius = 0;
            this.btn_sys_error.BorderSize = 1;
            this.btn_sys_error.FlatAppearance.BorderSize = 0;
            this.btn_sys_error.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_sys_error.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.btn_sys_error.ForeColor = System.Drawing.Color.White;
            this.btn_sys_error.Location = new System.Drawing.Point(173, 3);
            this.btn_sys_error.Name = "btn_sys_error";
            this.btn_sys_error.Size = new System.Drawing.Size(62, 22);
            this.btn_sys_error.TabIndex = 27;
            this.btn_sys_error.Text = "Retry";
            this.btn_sys_error.TextColor = System.Drawing.Color.White;
            this.btn_sys_error.UseVisualStyleBackColor = false;
            // 
            // lbl_system_error
            // 
            this.lbl_system_error.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl_system_error.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_system_error.Location = new System.Drawing.Point(21, 3);
            this.lbl_system_error.Name = "lbl_system_error";
            this.lbl_system_error.Size = new System.Drawing.Size(125, 24);
            this.lbl_system_error.TabIndex = 29;
            this.lbl_system_error.Text = "Message system";
            this.lbl_system_error.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BoxErrorLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lbl_system_error);
            this.Controls.Add(this.pic_sys_error);
            this.Controls.Add(this.btn_sys_error);
            this.Name = "BoxErrorLogin";
            this.Size = new System.Drawing.Size(238, 30);
            ((System.ComponentModel.ISupportInitialize)(this.pic_sys_error)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pic_sys_error;
        private CustomButton btn_sys_error;
        private System.Windows.Forms.Label lbl_system_error;
    }
}
