namespace QuavoVia.UserControls
{
    partial class PanelRemoveDeviceOnRoom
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
            this.btn_close_leave_frm = new System.Windows.Forms.Button();
            this.btn_remove_frm = new System.Windows.Forms.Button();
            this.pn_disconnect_device = new System.Windows.Forms.Panel();
            this.rdo_disconnect_device = new System.Windows.Forms.RadioButton();
            this.pn_remove_account = new System.Windows.Forms.Panel();
            this.rdo_remove_account = new System.Windows.Forms.RadioButton();
            this.lbl_infor_email = new System.Windows.Forms.Label();
            this.lbl_this_device = new System.Windows.Forms.Label();
            this.pn_disconnect_device.SuspendLayout();
            this.pn_remove_account.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_close_leave_frm
            // 
            this.btn_close_leave_frm.BackColor = System.Drawing.Color.SlateGray;
            this.btn_close_leave_frm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_close_leave_frm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_close_leave_frm.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_close_leave_frm.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_close_leave_frm.Location = new System.Drawing.Point(326, 186);
            this.btn_close_leave_frm.Margin = new System.Windows.Forms.Padding(2);
            this.btn_close_leave_frm.Name = "btn_close_leave_frm";
            this.btn_close_leave_frm.Size = new System.Drawing.Size(173, 33);
            this.btn_close_leave_frm.TabIndex = 41;
            this.btn_close_leave_frm.Text = "No, close this window";
            this.btn_close_leave_frm.UseVisualStyleBackColor = false;
            this.btn_close_leave_frm.Click += new System.EventHandler(this.Btn_close_leave_frm_Click);
            // 
            // btn_remove_frm
            // 
            this.btn_remove_frm.BackColor = System.Drawing.Color.LightCoral;
            this.btn_remove_frm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_remove_frm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_remove_frm.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_remove_frm.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_remove_frm.Location = new System.Drawing.Point(155, 186);
            this.btn_remove_frm.Margin = new System.Windows.Forms.Padding(2);
            this.btn_remove_frm.Name = "btn_remove_frm";
            this.btn_remove_frm.Size = new System.Drawing.Size(162, 33);
            this.btn_remove_frm.TabIndex = 40;
            this.btn_remove_frm.Text = "Đồng ý, thực hiện";
            this.btn_remove_frm.UseVisualStyleBackColor = false;
            this.btn_remove_frm.Click += new System.EventHandler(this.Btn_remove_frm_Click);
            // 
            // pn_disconnect_device
            // 
            this.pn_disconnect_device.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_disconnect_device.Controls.Add(this.rdo_disconnect_device);
            this.pn_disconnect_device.Location = new System.Drawing.Point(45, 24);
            this.pn_disconnect_device.Name = "pn_disconnect_device";
            this.pn_disconnect_device.Size = new System.Drawing.Size(581, 36);
            this.pn_disconnect_device.TabIndex = 38;
            // 
            // rdo_disconnect_device
            // 
            this.rdo_disconnect_device.Cursor = System.Windows.Forms.Cursors.Default;
            this.rdo_disconnect_device.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdo_disconnect_device.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_disconnect_device.Location = new System.Drawing.Point(0, 0);
            this.rdo_disconnect_device.Name = "rdo_disconnect_device";
            this.rdo_disconnect_device.Size = new System.Drawing.Size(581, 36);
            this.rdo_disconnect_device.TabIndex = 14;
            this.rdo_disconnect_device.TabStop = true;
            this.rdo_disconnect_device.Text = "On";
            this.rdo_disconnect_device.UseVisualStyleBackColor = true;
            this.rdo_disconnect_device.CheckedChanged += new System.EventHandler(this.Rdo_disconnect_device_CheckedChanged);
            // 
            // pn_remove_account
            // 
            this.pn_remove_account.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_remove_account.Controls.Add(this.rdo_remove_account);
            this.pn_remove_account.Location = new System.Drawing.Point(45, 60);
            this.pn_remove_account.Name = "pn_remove_account";
            this.pn_remove_account.Size = new System.Drawing.Size(581, 36);
            this.pn_remove_account.TabIndex = 39;
            // 
            // rdo_remove_account
            // 
            this.rdo_remove_account.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rdo_remove_account.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_remove_account.Location = new System.Drawing.Point(0, 0);
            this.rdo_remove_account.Name = "rdo_remove_account";
            this.rdo_remove_account.Size = new System.Drawing.Size(581, 36);
            this.rdo_remove_account.TabIndex = 14;
            this.rdo_remove_account.TabStop = true;
            this.rdo_remove_account.Text = "On";
            this.rdo_remove_account.UseVisualStyleBackColor = true;
            this.rdo_remove_account.CheckedChanged += new System.EventHandler(this.Rdo_remove_account_CheckedChanged);
            // 
            // lbl_infor_email
            // 
            this.lbl_infor_email.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_infor_email.ForeColor = System.Drawing.Color.Black;
            this.lbl_infor_email.Location = new System.Drawing.Point(85, 101);
            this.lbl_infor_email.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_infor_email.Name = "lbl_infor_email";
            this.lbl_infor_email.Size = new System.Drawing.Size(574, 29);
            this.lbl_infor_email.TabIndex = 40;
            this.lbl_infor_email.Text = "user@mail.example";
            this.lbl_infor_email.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_this_device
            // 
            this.lbl_this_device.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_this_device.ForeColor = System.Drawing.Color.Black;
            this.lbl_this_device.Location = new System.Drawing.Point(85, 135);
            this.lbl_this_device.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_this_device.Name = "lbl_this_device";
            this.lbl_this_device.Size = new System.Drawing.Size(570, 29);
            this.lbl_this_device.TabIndex = 41;
            this.lbl_this_device.Text = "Mac address";
            this.lbl_this_device.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PanelRemoveDeviceOnRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.lbl_this_device);
            this.Controls.Add(this.lbl_infor_email);
            this.Controls.Add(this.pn_remove_account);
            this.Controls.Add(this.pn_disconnect_device);
            this.Controls.Add(this.btn_close_leave_frm);
            this.Controls.Add(this.btn_remove_frm);
            this.Name = "PanelRemoveDeviceOnRoom";
            this.Size = new System.Drawing.Size(661, 555);
            this.pn_disconnect_device.ResumeLayout(false);
            this.pn_remove_account.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btn_close_leave_frm;
        private System.Windows.Forms.Button btn_remove_frm;
        private System.Windows.Forms.Panel pn_disconnect_device;
        private System.Windows.Forms.RadioButton rdo_disconnect_device;
        private System.Windows.Forms.Panel pn_remove_account;
        private System.Windows.Forms.RadioButton rdo_remove_account;
        private System.Windows.Forms.Label lbl_infor_email;
        private System.Windows.Forms.Label lbl_this_device;
    }
}
