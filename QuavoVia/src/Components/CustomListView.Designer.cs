namespace QuavoVia.Components
{
    partial class CustomListView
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grView = new System.Windows.Forms.DataGridView();
            this.lbl_title = new System.Windows.Forms.Label();
            this.pn_top = new System.Windows.Forms.Panel();
            this.lbl_right1 = new System.Windows.Forms.Label();
            this.lbl_right2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grView)).BeginInit();
            this.pn_top.SuspendLayout();
            this.SuspendLayout();
            // 
            // grView
            // 
            this.grView.AllowUserToAddRows = false;
            this.grView.AllowUserToDeleteRows = false;
            this.grView.BackgroundColor = System.Drawing.Color.FromArgb(15, 34, 68);
            this.grView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(15, 34, 68);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(30, 43, 76);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(15, 34, 68);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(30, 43, 76);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grView.DefaultCellStyle = dataGridViewCellStyle2;
            this.grView.GridColor = System.Drawing.Color.FromArgb(15, 34, 68);
            this.grView.Location = new System.Drawing.Point(0, 28);
            this.grView.Name = "grView";
            this.grView.ReadOnly = true;
            this.grView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grView.RowHeadersVisible = false;
            this.grView.Size = new System.Drawing.Size(200, 139);
            this.grView.TabIndex = 1;
            // 
            // lbl_title
            // 
            this.lbl_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title.ForeColor = System.Drawing.Color.White;
            this.lbl_title.Location = new System.Drawing.Point(0, 0);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(143, 28);
            this.lbl_title.TabIndex = 2;
            this.lbl_title.Text = "LANs";
            this.lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pn_top
            // 
            this.pn_top.Controls.Add(this.lbl_right1);
            this.pn_top.Controls.Add(this.lbl_right2);
            this.pn_top.Controls.Add(this.lbl_title);
            this.pn_top.Location = new System.Drawing.Point(0, 0);
            this.pn_top.Name = "pn_top";
            this.pn_top.Size = new System.Drawing.Size(200, 28);
            this.pn_top.TabIndex = 3;
            // 
            // lbl_right1
            // 
            this.lbl_right1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_right1.Image = global::QuavoVia.Properties.Resources.more;
            this.lbl_right1.Location = new System.Drawing.Point(168, 8);
            this.lbl_right1.Name = "lbl_right1";
            this.lbl_right1.Size = new System.Drawing.Size(10, 10);
            this.lbl_right1.TabIndex = 4;
            this.lbl_right1.Click += new System.EventHandler(this.lbl_right1_Click);
            // 
            // lbl_right2
            // 
            this.lbl_right2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_right2.Image = global::QuavoVia.Properties.Resources.plus;
            this.lbl_right2.Location = new System.Drawing.Point(186, 8);
            this.lbl_right2.Name = "lbl_right2";
            this.lbl_right2.Size = new System.Drawing.Size(10, 10);
            this.lbl_right2.TabIndex = 3;
            this.lbl_right2.Click += new System.EventHandler(this.lbl_right2_Click);
            // 
            // CustomListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(15, 34, 68);
            this.Controls.Add(this.pn_top);
            this.Controls.Add(this.grView);
            this.Name = "CustomListView";
            this.Size = new System.Drawing.Size(200, 167);
            ((System.ComponentModel.ISupportInitialize)(this.grView)).EndInit();
            this.pn_top.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.DataGridView grView;
        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.Panel pn_top;
        private System.Windows.Forms.Label lbl_right1;
        private System.Windows.Forms.Label lbl_right2;
    }
}
