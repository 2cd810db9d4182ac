namespace QuavoVia.Components
{
    partial class BoxIP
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
            this.lbl_realip = new System.Windows.Forms.Label();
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
            // lbl_realip
            // 
            this.lbl_realip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_realip.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lbl_realip.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_realip.Location = new System.Drawing.Point(0, 10);
            this.lbl_realip.Name = "lbl_realip";
            this.lbl_realip.Size = new System.Drawing.Size(200, 41);
            this.lbl_realip.TabIndex = 1;
            this.lbl_realip.Text = "Your real IP: 192.168.123.111";
            this.lbl_realip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BoxIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(16, 28, 63);
            this.Controls.Add(this.lbl_realip);
            this.Controls.Add(this.label1);
            this.Name = "BoxIP";
            this.Size = new System.Drawing.Size(200, 51);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_realip;
    }
}
