namespace QuavoVia.UserControls
{
    partial class PanelConnectTo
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
            this.btn_OK = new System.Windows.Forms.Button();
            this.lbl_connect_to = new System.Windows.Forms.Label();
            this.pn_top = new System.Windows.Forms.Panel();
            this.lbl_close = new System.Windows.Forms.Label();
            this.pn_body.SuspendLayout();
            this.pn_top.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_body
            // 
            this.pn_body.BackColor = System.Drawing.SystemColors.Control;
            this.pn_body.Controls.Add(this.btn_OK);
            this.pn_body.Controls.Add(this.lbl_connect_to);
            this.pn_body.Location = new System.Drawing.Point(0, 27);
            this.pn_body.Name = "pn_body";
            this.pn_body.Size = new System.Drawing.Size(266, 110);
            this.pn_body.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.BackColor = System.Drawing.Color.SteelBlue;
            this.btn_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_OK.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_OK.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btn_OK.Location = new System.Drawing.Point(84, 68);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(96, 30);
            this.btn_OK.TabIndex = 40;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = false;
            this.btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // lbl_connect_to
            // 
            this.lbl_connect_to.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_connect_to.Location = new System.Drawing.Point(0, 20);
            this.lbl_connect_to.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_connect_to.Name = "lbl_connect_to";
            this.lbl_connect_to.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_connect_to.Size = new System.Drawing.Size(264, 45);
            this.lbl_connect_to.TabIndex = 33;
            this.lbl_connect_to.Text = "to the fastest server";
            this.lbl_connect_to.Click += new System.EventHandler(this.Lbl_connect_to_Click);
            this.lbl_connect_to.MouseEnter += new System.EventHandler(this.Lbl_connect_to_MouseEnter);
            this.lbl_connect_to.MouseLeave += new System.EventHandler(this.Lbl_connect_to_MouseLeave);
            // 
            // pn_top
            // 
            this.pn_top.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pn_top.Controls.Add(this.lbl_close);
            this.pn_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pn_top.Location = new System.Drawing.Point(0, 0);
            this.pn_top.Name = "pn_top";
            this.pn_top.Size = new System.Drawing.Size(269, 27);
            this.pn_top.TabIndex = 1;
            // 
            // lbl_close
            // 
            this.lbl_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close_white;
            this.lbl_close.Location = new System.Drawing.Point(236, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(33, 27);
            this.lbl_close.TabIndex = 0;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.Lbl_close_Click);
            // 
            // PanelConnectTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pn_top);
            this.Controls.Add(this.pn_body);
            this.Name = "PanelConnectTo";
            this.Size = new System.Drawing.Size(269, 140);
            this.Load += new System.EventHandler(this.PanelConnectTo_Load);
            this.pn_body.ResumeLayout(false);
            this.pn_top.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pn_body;
        private System.Windows.Forms.Panel pn_top;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.Label lbl_connect_to;
        private System.Windows.Forms.Button btn_OK;
    }
}
