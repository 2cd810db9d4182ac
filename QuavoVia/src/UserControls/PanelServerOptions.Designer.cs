namespace QuavoVia.UserControls
{
    partial class PanelServerOptions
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
            this.pn_body = new System.Windows.Forms.Panel();
            this.btn_goto_create_lan = new System.Windows.Forms.Button();
            this.pn_set_auto = new System.Windows.Forms.Panel();
            this.ckb_auto_connect = new System.Windows.Forms.CheckBox();
            this.lbl_auto_connect = new System.Windows.Forms.Label();
            this.lbl_close = new System.Windows.Forms.Label();
            this.btn_connect = new System.Windows.Forms.Button();
            this.pn_body.SuspendLayout();
            this.pn_set_auto.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_body
            // 
            this.pn_body.BackColor = System.Drawing.Color.AliceBlue;
            this.pn_body.Controls.Add(this.btn_goto_create_lan);
            this.pn_body.Controls.Add(this.pn_set_auto);
            this.pn_body.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_body.Location = new System.Drawing.Point(0, 31);
            this.pn_body.Name = "pn_body";
            this.pn_body.Size = new System.Drawing.Size(241, 106);
            this.pn_body.TabIndex = 23;
            // 
            // btn_goto_create_lan
            // 
            this.btn_goto_create_lan.BackColor = System.Drawing.Color.SteelBlue;
            this.btn_goto_create_lan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_goto_create_lan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_goto_create_lan.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_goto_create_lan.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_goto_create_lan.Location = new System.Drawing.Point(61, 62);
            this.btn_goto_create_lan.Margin = new System.Windows.Forms.Padding(2);
            this.btn_goto_create_lan.Name = "btn_goto_create_lan";
            this.btn_goto_create_lan.Size = new System.Drawing.Size(111, 29);
            this.btn_goto_create_lan.TabIndex = 25;
            this.btn_goto_create_lan.Text = "Create LAN";
            this.btn_goto_create_lan.UseVisualStyleBackColor = false;
            this.btn_goto_create_lan.Click += new System.EventHandler(this.Btn_goto_create_lan_Click);
            // 
            // pn_set_auto
            // 
            this.pn_set_auto.Controls.Add(this.ckb_auto_connect);
            this.pn_set_auto.Controls.Add(this.lbl_auto_connect);
            this.pn_set_auto.Location = new System.Drawing.Point(1, 11);
            this.pn_set_auto.Name = "pn_set_auto";
            this.pn_set_auto.Size = new System.Drawing.Size(234, 36);
            this.pn_set_auto.TabIndex = 24;
            // 
            // ckb_auto_connect
            // 
            this.ckb_auto_connect.AutoSize = true;
            this.ckb_auto_connect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_auto_connect.Dock = System.Windows.Forms.DockStyle.Right;
            this.ckb_auto_connect.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_auto_connect.Location = new System.Drawing.Point(187, 0);
            this.ckb_auto_connect.Name = "ckb_auto_connect";
            this.ckb_auto_connect.Size = new System.Drawing.Size(47, 36);
            this.ckb_auto_connect.TabIndex = 25;
            this.ckb_auto_connect.Text = "On";
            this.ckb_auto_connect.UseVisualStyleBackColor = true;
            this.ckb_auto_connect.CheckStateChanged += new System.EventHandler(this.Ckb_auto_connect_CheckStateChanged);
            // 
            // lbl_auto_connect
            // 
            this.lbl_auto_connect.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_auto_connect.Location = new System.Drawing.Point(0, 0);
            this.lbl_auto_connect.Name = "lbl_auto_connect";
            this.lbl_auto_connect.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_auto_connect.Size = new System.Drawing.Size(133, 36);
            this.lbl_auto_connect.TabIndex = 18;
            this.lbl_auto_connect.Text = "Auto connect this";
            this.lbl_auto_connect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_close
            // 
            this.lbl_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close_white;
            this.lbl_close.Location = new System.Drawing.Point(0, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(26, 26);
            this.lbl_close.TabIndex = 21;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.Lbl_close_Click);
            // 
            // btn_connect
            // 
            this.btn_connect.BackColor = System.Drawing.Color.Ivory;
            this.btn_connect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_connect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_connect.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_connect.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btn_connect.Location = new System.Drawing.Point(149, 3);
            this.btn_connect.Name = "btn_connect";
            this.btn_connect.Size = new System.Drawing.Size(88, 26);
            this.btn_connect.TabIndex = 22;
            this.btn_connect.Text = "Connect this";
            this.btn_connect.UseVisualStyleBackColor = false;
            this.btn_connect.Click += new System.EventHandler(this.Btn_connect_Click);
            // 
            // PanelServerOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.Controls.Add(this.btn_connect);
            this.Controls.Add(this.lbl_close);
            this.Controls.Add(this.pn_body);
            this.Name = "PanelServerOptions";
            this.Size = new System.Drawing.Size(241, 137);
            this.Load += new System.EventHandler(this.PanelServerOptions_Load);
            this.pn_body.ResumeLayout(false);
            this.pn_set_auto.ResumeLayout(false);
            this.pn_set_auto.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pn_body;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.Panel pn_set_auto;
        private System.Windows.Forms.Label lbl_auto_connect;
        private System.Windows.Forms.CheckBox ckb_auto_connect;
        private System.Windows.Forms.Button btn_goto_create_lan;
        private System.Windows.Forms.Button btn_connect;
    }
}
