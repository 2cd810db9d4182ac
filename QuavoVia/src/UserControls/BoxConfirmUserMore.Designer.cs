namespace QuavoVia.UserControls
{
    partial class BoxConfirmUserMore
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoxConfirmUserMore));
            this.panel_top = new System.Windows.Forms.Panel();
            this.pic_close = new System.Windows.Forms.PictureBox();
            this.lbl_title_logo = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pn_between = new System.Windows.Forms.Panel();
            this.lbl_content_1 = new System.Windows.Forms.Label();
            this.lbl_content_2 = new System.Windows.Forms.Label();
            this.lbl_title = new System.Windows.Forms.Label();
            this.pic_alert = new System.Windows.Forms.PictureBox();
            this.btn_ok = new QuavoVia.Components.CustomButton();
            this.lbl_content_3 = new System.Windows.Forms.Label();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pn_between.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_alert)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top.Controls.Add(this.pic_close);
            this.panel_top.Controls.Add(this.lbl_title_logo);
            this.panel_top.Controls.Add(this.pictureBox2);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(300, 16);
            this.panel_top.TabIndex = 1;
            this.panel_top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseDown);
            this.panel_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseMove);
            this.panel_top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseUp);
            // 
            // pic_close
            // 
            this.pic_close.Image = global::QuavoVia.Properties.Resources.close_small;
            this.pic_close.Location = new System.Drawing.Point(288, 3);
            this.pic_close.Name = "pic_close";
            this.pic_close.Size = new System.Drawing.Size(9, 9);
            this.pic_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_close.TabIndex = 11;
            this.pic_close.TabStop = false;
            this.pic_close.Click += new System.EventHandler(this.pic_close_Click);
            // 
            // lbl_title_logo
            // 
            this.lbl_title_logo.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_logo.ForeColor = System.Drawing.Color.White;
            this.lbl_title_logo.Location = new System.Drawing.Point(16, 1);
            this.lbl_title_logo.Name = "lbl_title_logo";
            this.lbl_title_logo.Size = new System.Drawing.Size(55, 13);
            this.lbl_title_logo.TabIndex = 10;
            this.lbl_title_logo.Text = "QuavoVia";
            this.lbl_title_logo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(3, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(9, 9);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // pn_between
            // 
            this.pn_between.BackColor = System.Drawing.Color.FromArgb(20, 38, 82);
            this.pn_between.Controls.Add(this.lbl_content_3);
            this.pn_between.Controls.Add(this.lbl_content_1);
            this.pn_between.Controls.Add(this.lbl_content_2);
            this.pn_between.Controls.Add(this.lbl_title);
            this.pn_between.Controls.Add(this.pic_alert);
            this.pn_between.Location = new System.Drawing.Point(0, 20);
            this.pn_between.Name = "pn_between";
            this.pn_between.Size = new System.Drawing.Size(300, 117);
            this.pn_between.TabIndex = 3;
            // 
            // lbl_content_1
            // 
            this.lbl_content_1.AutoEllipsis = true;
            this.lbl_content_1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_content_1.ForeColor = System.Drawing.Color.White;
            this.lbl_content_1.Location = new System.Drawing.Point(16, 50);
            this.lbl_content_1.Name = "lbl_content_1";
            this.lbl_content_1.Size = new System.Drawing.Size(281, 17);
            this.lbl_content_1.TabIndex = 4;
            this.lbl_content_1.Text = "Content error";
            this.lbl_content_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_content_2
            // 
            this.lbl_content_2.AutoEllipsis = true;
            this.lbl_content_2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_content_2.ForeColor = System.Drawing.Color.White;
            this.lbl_content_2.Location = new System.Drawing.Point(16, 70);
            this.lbl_content_2.Name = "lbl_content_2";
            this.lbl_content_2.Size = new System.Drawing.Size(281, 17);
            this.lbl_content_2.TabIndex = 3;
            this.lbl_content_2.Text = "Content Error 2";
            this.lbl_content_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_title
            // 
            this.lbl_title.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title.ForeColor = System.Drawing.Color.White;
            this.lbl_title.Location = new System.Drawing.Point(42, 18);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(255, 19);
            this.lbl_title.TabIndex = 2;
            this.lbl_title.Text = "Title error";
            this.lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pic_alert
            // 
            this.pic_alert.Image = global::QuavoVia.Properties.Resources.error_popup;
            this.pic_alert.Location = new System.Drawing.Point(16, 18);
            this.pic_alert.Name = "pic_alert";
            this.pic_alert.Size = new System.Drawing.Size(20, 20);
            this.pic_alert.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_alert.TabIndex = 0;
            this.pic_alert.TabStop = false;
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_ok.BackgroundColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_ok.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_ok.BorderRadius = 5;
            this.btn_ok.BorderSize = 0;
            this.btn_ok.FlatAppearance.BorderSize = 0;
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_ok.ForeColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_ok.Location = new System.Drawing.Point(16, 145);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(88, 30);
            this.btn_ok.TabIndex = 4;
            this.btn_ok.Text = "OK";
            this.btn_ok.TextColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // lbl_content_3
            // 
            this.lbl_content_3.AutoEllipsis = true;
            this.lbl_content_3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_content_3.ForeColor = System.Drawing.Color.White;
            this.lbl_content_3.Location = new System.Drawing.Point(16, 91);
            this.lbl_content_3.Name = "lbl_content_3";
            this.lbl_content_3.Size = new System.Drawing.Size(281, 17);
            this.lbl_content_3.TabIndex = 5;
            this.lbl_content_3.Text = "Content Error 3";
            this.lbl_content_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BoxConfirmUserMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(17, 33, 71);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.pn_between);
            this.Controls.Add(this.panel_top);
            this.Name = "BoxConfirmConnection";
            this.Size = new System.Drawing.Size(300, 185);
            this.Load += new System.EventHandler(this.BoxPopup_Load);
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pn_between.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_alert)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.Panel pn_between;
        private QuavoVia.Components.CustomButton btn_ok;
        private System.Windows.Forms.PictureBox pic_alert;
        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.Label lbl_title_logo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pic_close;
        private System.Windows.Forms.Label lbl_content_2;
        private System.Windows.Forms.Label lbl_content_1;
        private System.Windows.Forms.Label lbl_content_3;
    }
}
