namespace QuavoVia.UserControls
{
    partial class BoxConnectionSetting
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
            this.lbl_title_global = new System.Windows.Forms.Label();
            this.lbl_sub_global = new System.Windows.Forms.Label();
            this.lbl_connect_by = new System.Windows.Forms.Label();
            this.lbl_protocol = new System.Windows.Forms.Label();
            this.lbl_server = new System.Windows.Forms.Label();
            this.txb_server = new QuavoVia.Components.CustomTextBox();
            this.cbo_protocol = new QuavoVia.Components.CustomComboBox();
            this.ckb_laugh = new QuavoVia.Components.CustomCheckBox();
            this.SuspendLayout();
            // 
            // lbl_title_global
            // 
            this.lbl_title_global.Font = new System.Drawing.Font("Segoe UI", 17.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_global.ForeColor = System.Drawing.Color.White;
            this.lbl_title_global.Location = new System.Drawing.Point(12, 20);
            this.lbl_title_global.Name = "lbl_title_global";
            this.lbl_title_global.Size = new System.Drawing.Size(625, 28);
            this.lbl_title_global.TabIndex = 1;
            this.lbl_title_global.Text = "Connection";
            // 
            // lbl_sub_global
            // 
            this.lbl_sub_global.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_sub_global.ForeColor = System.Drawing.Color.White;
            this.lbl_sub_global.Location = new System.Drawing.Point(12, 48);
            this.lbl_sub_global.Name = "lbl_sub_global";
            this.lbl_sub_global.Size = new System.Drawing.Size(625, 17);
            this.lbl_sub_global.TabIndex = 2;
            this.lbl_sub_global.Text = "Setting your vpn connection";
            // 
            // lbl_connect_by
            // 
            this.lbl_connect_by.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_connect_by.ForeColor = System.Drawing.Color.White;
            this.lbl_connect_by.Location = new System.Drawing.Point(9, 118);
            this.lbl_connect_by.Name = "lbl_connect_by";
            this.lbl_connect_by.Size = new System.Drawing.Size(625, 22);
            this.lbl_connect_by.TabIndex = 3;
            this.lbl_connect_by.Text = "Auto connect by";
            // 
            // lbl_protocol
            // 
            this.lbl_protocol.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_protocol.ForeColor = System.Drawing.Color.White;
            this.lbl_protocol.Location = new System.Drawing.Point(23, 160);
            this.lbl_protocol.Name = "lbl_protocol";
            this.lbl_protocol.Size = new System.Drawing.Size(91, 25);
            this.lbl_protocol.TabIndex = 2;
            this.lbl_protocol.Text = "Protocol";
            this.lbl_protocol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_server
            // 
            this.lbl_server.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_server.ForeColor = System.Drawing.Color.White;
            this.lbl_server.Location = new System.Drawing.Point(23, 192);
            this.lbl_server.Name = "lbl_server";
            this.lbl_server.Size = new System.Drawing.Size(91, 30);
            this.lbl_server.TabIndex = 2;
            this.lbl_server.Text = "Server";
            this.lbl_server.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txb_server
            // 
            this.txb_server.AppendRightImage = global::QuavoVia.Properties.Resources.icon_clear;
            this.txb_server.AppendRightImageCursor = System.Windows.Forms.Cursors.Hand;
            this.txb_server.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(41)))), ((int)(((byte)(72)))));
            this.txb_server.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(156)))), ((int)(((byte)(170)))));
            this.txb_server.BorderFocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.txb_server.BorderRadius = 0;
            this.txb_server.BorderSize = 1;
            this.txb_server.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_server.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.txb_server.IsPasswordChar = false;
            this.txb_server.IsReadOnly = true;
            this.txb_server.LeftImage = null;
            this.txb_server.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_server.Location = new System.Drawing.Point(95, 192);
            this.txb_server.Margin = new System.Windows.Forms.Padding(4);
            this.txb_server.Multiline = false;
            this.txb_server.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_server.Name = "txb_server";
            this.txb_server.Padding = new System.Windows.Forms.Padding(7);
            this.txb_server.RightImage = global::QuavoVia.Properties.Resources.search_icon;
            this.txb_server.RightImageCursor = System.Windows.Forms.Cursors.Hand;
            this.txb_server.Size = new System.Drawing.Size(311, 28);
            this.txb_server.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_server.SpaceRightImage = global::QuavoVia.Properties.Resources.space;
            this.txb_server.TabIndex = 26;
            this.txb_server.Texts = "Your selected server";
            this.txb_server.UnderlinedStyle = true;
            this.txb_server.UseAppendRightImage = true;
            this.txb_server.UseLeftImage = false;
            this.txb_server.UseRightImage = true;
            this.txb_server.UseSpaceRightImage = true;
            this.txb_server.WithLefImage = 0;
            this.txb_server._ClickRightImage += new System.EventHandler(this.txb_server__ClickRightImage);
            this.txb_server._ClickAppendRightImage += new System.EventHandler(this.txb_server__ClickAppendRightImage);
            // 
            // cbo_protocol
            // 
            this.cbo_protocol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
            this.cbo_protocol.BorderColor = System.Drawing.Color.MediumSlateBlue;
            this.cbo_protocol.BorderRadius = 3;
            this.cbo_protocol.BorderSize = 0;
            this.cbo_protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_protocol.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbo_protocol.ForeColor = System.Drawing.Color.White;
            this.cbo_protocol.IconColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.cbo_protocol.IsEnable = true;
            this.cbo_protocol.ListBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
            this.cbo_protocol.ListTextColor = System.Drawing.Color.White;
            this.cbo_protocol.Location = new System.Drawing.Point(95, 157);
            this.cbo_protocol.MinimumSize = new System.Drawing.Size(95, 20);
            this.cbo_protocol.MyFont = new System.Drawing.Font("Segoe UI", 10F);
            this.cbo_protocol.Name = "cbo_protocol";
            this.cbo_protocol.SelectedTextColor = System.Drawing.Color.White;
            this.cbo_protocol.Size = new System.Drawing.Size(194, 28);
            this.cbo_protocol.TabIndex = 25;
            this.cbo_protocol.Texts = "";
            this.cbo_protocol.OnSelectedIndexChanged += new System.EventHandler(this.cbo_protocol_OnSelectedIndexChanged);
            // 
            // ckb_laugh
            // 
            this.ckb_laugh.BgBoxColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(21)))), ((int)(((byte)(51)))));
            this.ckb_laugh.BgBoxColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.ckb_laugh.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(163)))), ((int)(((byte)(176)))));
            this.ckb_laugh.BorderFocusColor = System.Drawing.Color.HotPink;
            this.ckb_laugh.BorderRadius = 0;
            this.ckb_laugh.BorderSize = 2;
            this.ckb_laugh.CheckedColor = System.Drawing.Color.Green;
            this.ckb_laugh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_laugh.ForceColdor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_laugh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_laugh.IsChecked = false;
            this.ckb_laugh.Location = new System.Drawing.Point(12, 81);
            this.ckb_laugh.MySize = new System.Drawing.Size(104, 19);
            this.ckb_laugh.Name = "ckb_laugh";
            this.ckb_laugh.Size = new System.Drawing.Size(622, 19);
            this.ckb_laugh.TabIndex = 22;
            this.ckb_laugh.TextFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckb_laugh.TextLabel = "Laught at Window startup";
            this.ckb_laugh._StateChanged += new System.EventHandler(this.ckb_laugh__StateChanged);
            // 
            // BoxConnectionSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(14)))), ((int)(((byte)(51)))));
            this.Controls.Add(this.txb_server);
            this.Controls.Add(this.cbo_protocol);
            this.Controls.Add(this.ckb_laugh);
            this.Controls.Add(this.lbl_connect_by);
            this.Controls.Add(this.lbl_server);
            this.Controls.Add(this.lbl_protocol);
            this.Controls.Add(this.lbl_sub_global);
            this.Controls.Add(this.lbl_title_global);
            this.Name = "BoxConnectionSetting";
            this.Size = new System.Drawing.Size(655, 473);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_title_global;
        private System.Windows.Forms.Label lbl_sub_global;
        private QuavoVia.Components.CustomCheckBox ckb_laugh;
        private System.Windows.Forms.Label lbl_connect_by;
        private System.Windows.Forms.Label lbl_protocol;
        private System.Windows.Forms.Label lbl_server;
        private QuavoVia.Components.CustomComboBox cbo_protocol;
        private QuavoVia.Components.CustomTextBox txb_server;
    }
}
