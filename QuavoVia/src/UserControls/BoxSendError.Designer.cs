namespace QuavoVia.UserControls
{
    partial class BoxSendError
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
            this.lbl_close = new System.Windows.Forms.Label();
            this.pn_top = new System.Windows.Forms.Panel();
            this.lbl_title = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_message = new System.Windows.Forms.Label();
            this.btn_send = new System.Windows.Forms.Button();
            this.rtxt_content = new System.Windows.Forms.RichTextBox();
            this.lbl_header = new System.Windows.Forms.Label();
            this.lbl_ico_warning = new System.Windows.Forms.Label();
            this.pn_top.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_close
            // 
            this.lbl_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close_white;
            this.lbl_close.Location = new System.Drawing.Point(406, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(33, 33);
            this.lbl_close.TabIndex = 0;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.Lbl_close_Click);
            // 
            // pn_top
            // 
            this.pn_top.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pn_top.Controls.Add(this.lbl_title);
            this.pn_top.Controls.Add(this.lbl_close);
            this.pn_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pn_top.Location = new System.Drawing.Point(0, 0);
            this.pn_top.Name = "pn_top";
            this.pn_top.Size = new System.Drawing.Size(439, 33);
            this.pn_top.TabIndex = 1;
            // 
            // lbl_title
            // 
            this.lbl_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_title.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_title.Location = new System.Drawing.Point(0, 0);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_title.Size = new System.Drawing.Size(255, 33);
            this.lbl_title.TabIndex = 2;
            this.lbl_title.Text = "VPN connection error";
            this.lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.lbl_message);
            this.panel1.Controls.Add(this.btn_send);
            this.panel1.Controls.Add(this.rtxt_content);
            this.panel1.Controls.Add(this.lbl_header);
            this.panel1.Controls.Add(this.lbl_ico_warning);
            this.panel1.Location = new System.Drawing.Point(3, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(433, 498);
            this.panel1.TabIndex = 2;
            // 
            // lbl_message
            // 
            this.lbl_message.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_message.Location = new System.Drawing.Point(0, 411);
            this.lbl_message.Name = "lbl_message";
            this.lbl_message.Size = new System.Drawing.Size(427, 23);
            this.lbl_message.TabIndex = 25;
            this.lbl_message.Text = "VPN connection error";
            this.lbl_message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_send
            // 
            this.btn_send.BackColor = System.Drawing.Color.SteelBlue;
            this.btn_send.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_send.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_send.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_send.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_send.Location = new System.Drawing.Point(128, 447);
            this.btn_send.Margin = new System.Windows.Forms.Padding(2);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new System.Drawing.Size(167, 33);
            this.btn_send.TabIndex = 24;
            this.btn_send.Text = "Send diagnostics";
            this.btn_send.UseVisualStyleBackColor = false;
            this.btn_send.Click += new System.EventHandler(this.Btn_send_Click);
            // 
            // rtxt_content
            // 
            this.rtxt_content.BackColor = System.Drawing.SystemColors.Control;
            this.rtxt_content.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxt_content.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtxt_content.Location = new System.Drawing.Point(17, 126);
            this.rtxt_content.Name = "rtxt_content";
            this.rtxt_content.Size = new System.Drawing.Size(398, 256);
            this.rtxt_content.TabIndex = 23;
            this.rtxt_content.Text = "";
            // 
            // lbl_header
            // 
            this.lbl_header.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_header.Location = new System.Drawing.Point(3, 74);
            this.lbl_header.Name = "lbl_header";
            this.lbl_header.Size = new System.Drawing.Size(427, 23);
            this.lbl_header.TabIndex = 22;
            this.lbl_header.Text = "VPN connection error";
            this.lbl_header.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ico_warning
            // 
            this.lbl_ico_warning.Image = global::QuavoVia.Properties.Resources.waring;
            this.lbl_ico_warning.Location = new System.Drawing.Point(3, 32);
            this.lbl_ico_warning.Name = "lbl_ico_warning";
            this.lbl_ico_warning.Size = new System.Drawing.Size(427, 23);
            this.lbl_ico_warning.TabIndex = 21;
            // 
            // BoxSendError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pn_top);
            this.Name = "BoxSendError";
            this.Size = new System.Drawing.Size(439, 537);
            this.Load += new System.EventHandler(this.PanelNotification_Load);
            this.pn_top.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.Panel pn_top;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_send;
        private System.Windows.Forms.RichTextBox rtxt_content;
        private System.Windows.Forms.Label lbl_header;
        private System.Windows.Forms.Label lbl_ico_warning;
        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.Label lbl_message;
    }
}
