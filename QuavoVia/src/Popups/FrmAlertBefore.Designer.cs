namespace QuavoVia.Popups
{
partial class FrmAlertBefore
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

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlertBefore));
            this.pn_left = new System.Windows.Forms.Panel();
            this.pic_slide = new System.Windows.Forms.PictureBox();
            this.lbl_dot_0 = new System.Windows.Forms.Label();
            this.panel_top = new System.Windows.Forms.Panel();
            this.lbl_title_logo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_close = new System.Windows.Forms.Label();
            this.pn_right = new System.Windows.Forms.Panel();
            this.richTxb_content = new System.Windows.Forms.RichTextBox();
            this.btn_agree = new QuavoVia.Components.CustomButton();
            this.ckb_showagain = new QuavoVia.Components.CustomCheckBox();
            this.lbl_title = new System.Windows.Forms.Label();
            this.pn_slide_control = new System.Windows.Forms.Panel();
            this.lbl_dot_4 = new System.Windows.Forms.Label();
            this.lbl_dot_3 = new System.Windows.Forms.Label();
            this.lbl_dot_2 = new System.Windows.Forms.Label();
            this.lbl_dot_1 = new System.Windows.Forms.Label();
            this.pn_left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_slide)).BeginInit();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pn_right.SuspendLayout();
            this.pn_slide_control.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_left
            // 
            this.pn_left.BackColor = System.Drawing.Color.Transparent;
            this.pn_left.Controls.Add(this.pic_slide);
            this.pn_left.Location = new System.Drawing.Point(15, 39);
            this.pn_left.Name = "pn_left";
            this.pn_left.Size = new System.Drawing.Size(314, 268);
            this.pn_left.TabIndex = 10;
            // 
            // pic_slide
            // 
            this.pic_slide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_slide.Location = new System.Drawing.Point(0, 0);
            this.pic_slide.Name = "pic_slide";
            this.pic_slide.Size = new System.Drawing.Size(314, 268);
            this.pic_slide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_slide.TabIndex = 0;
            this.pic_slide.TabStop = false;
            // 
            // lbl_dot_0
            // 
            this.lbl_dot_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_dot_0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_dot_0.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_dot_0.Image = global::QuavoVia.Properties.Resources.dot_yellow;
            this.lbl_dot_0.Location = new System.Drawing.Point(116, 6);
            this.lbl_dot_0.Name = "lbl_dot_0";
            this.lbl_dot_0.Size = new System.Drawing.Size(10, 10);
            this.lbl_dot_0.TabIndex = 1;
            this.lbl_dot_0.Click += new System.EventHandler(this.lbl_dot_0_Click);
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top.Controls.Add(this.lbl_title_logo);
            this.panel_top.Controls.Add(this.pictureBox1);
            this.panel_top.Controls.Add(this.lbl_close);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(687, 22);
            this.panel_top.TabIndex = 9;
            this.panel_top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseDown);
            this.panel_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseMove);
            this.panel_top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseUp);
            // 
            // lbl_title_logo
            // 
            this.lbl_title_logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title_logo.Font = new System.Drawing.Font("Segoe UI", 7.5F);
            this.lbl_title_logo.ForeColor = System.Drawing.Color.White;
            this.lbl_title_logo.Location = new System.Drawing.Point(25, 0);
            this.lbl_title_logo.Name = "lbl_title_logo";
            this.lbl_title_logo.Size = new System.Drawing.Size(55, 22);
            this.lbl_title_logo.TabIndex = 8;
            this.lbl_title_logo.Text = "QuavoVia";
            this.lbl_title_logo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_close
            // 
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_close.Image = ((System.Drawing.Image)(resources.GetObject("lbl_close.Image")));
            this.lbl_close.Location = new System.Drawing.Point(658, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(29, 22);
            this.lbl_close.TabIndex = 6;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.Lbl_close_Click);
            // 
            // pn_right
            // 
            this.pn_right.BackColor = System.Drawing.Color.Transparent;
            this.pn_right.Controls.Add(this.richTxb_content);
            this.pn_right.Controls.Add(this.btn_agree);
            this.pn_right.Controls.Add(this.ckb_showagain);
            this.pn_right.Controls.Add(this.lbl_title);
            this.pn_right.Location = new System.Drawing.Point(331, 39);
            this.pn_right.Name = "pn_right";
            this.pn_right.Size = new System.Drawing.Size(341, 292);
            this.pn_right.TabIndex = 11;
            // 
            // richTxb_content
            // 
            this.richTxb_content.BackColor = System.Drawing.Color.FromArgb(12, 26, 55);
            this.richTxb_content.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTxb_content.Cursor = System.Windows.Forms.Cursors.Default;
            this.richTxb_content.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.richTxb_content.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.richTxb_content.Location = new System.Drawing.Point(13, 43);
            this.richTxb_content.Name = "richTxb_content";
            this.richTxb_content.Size = new System.Drawing.Size(320, 202);
            this.richTxb_content.TabIndex = 27;
            this.richTxb_content.Text = "";
            // 
            // btn_agree
            // 
            this.btn_agree.BackColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_agree.BackgroundColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_agree.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_agree.BorderRadius = 5;
            this.btn_agree.BorderSize = 0;
            this.btn_agree.FlatAppearance.BorderSize = 0;
            this.btn_agree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_agree.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_agree.ForeColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_agree.Location = new System.Drawing.Point(243, 253);
            this.btn_agree.Name = "btn_agree";
            this.btn_agree.Size = new System.Drawing.Size(90, 32);
            this.btn_agree.TabIndex = 26;
            this.btn_agree.Text = "Agree";
            this.btn_agree.TextColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_agree.UseVisualStyleBackColor = false;
            this.btn_agree.Click += new System.EventHandler(this.Btn_agree_Click);
            // 
            // ckb_showagain
            // 
            this.ckb_showagain.BackColor = System.Drawing.Color.FromArgb(1, 11, 47);
            this.ckb_showagain.BgBoxColor = System.Drawing.Color.FromArgb(1, 22, 59);
            this.ckb_showagain.BgBoxColorChecked = System.Drawing.Color.Empty;
            this.ckb_showagain.BorderColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.ckb_showagain.BorderFocusColor = System.Drawing.Color.HotPink;
            this.ckb_showagain.BorderRadius = 0;
            this.ckb_showagain.BorderSize = 2;
            this.ckb_showagain.CheckedColor = System.Drawing.Color.Green;
            this.ckb_showagain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_showagain.ForceColdor = System.Drawing.Color.White;
            this.ckb_showagain.IsChecked = false;
            this.ckb_showagain.Location = new System.Drawing.Point(13, 261);
            this.ckb_showagain.MySize = new System.Drawing.Size(0, 0);
            this.ckb_showagain.Name = "ckb_showagain";
            this.ckb_showagain.Size = new System.Drawing.Size(215, 18);
            this.ckb_showagain.TabIndex = 25;
            this.ckb_showagain.Text = "ckb_showagain";
            this.ckb_showagain.TextFont = new System.Drawing.Font("Segoe UI", 10F);
            this.ckb_showagain.TextLabel = "Do not show again";
            this.ckb_showagain._StateChanged += new System.EventHandler(this.ckb_showagain__StateChanged);
            // 
            // lbl_title
            // 
            this.lbl_title.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title.ForeColor = System.Drawing.Color.White;
            this.lbl_title.Location = new System.Drawing.Point(15, 9);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(213, 30);
            this.lbl_title.TabIndex = 0;
            this.lbl_title.Text = "Before you connect";
            // 
            // pn_slide_control
            // 
            this.pn_slide_control.Controls.Add(this.lbl_dot_4);
            this.pn_slide_control.Controls.Add(this.lbl_dot_3);
            this.pn_slide_control.Controls.Add(this.lbl_dot_2);
            this.pn_slide_control.Controls.Add(this.lbl_dot_1);
            this.pn_slide_control.Controls.Add(this.lbl_dot_0);
            this.pn_slide_control.Location = new System.Drawing.Point(15, 308);
            this.pn_slide_control.Name = "pn_slide_control";
            this.pn_slide_control.Size = new System.Drawing.Size(314, 23);
            this.pn_slide_control.TabIndex = 12;
            // 
            // lbl_dot_4
            // 
            this.lbl_dot_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_dot_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_dot_4.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_dot_4.Image = global::QuavoVia.Properties.Resources.dot_white;
            this.lbl_dot_4.Location = new System.Drawing.Point(180, 6);
            this.lbl_dot_4.Name = "lbl_dot_4";
            this.lbl_dot_4.Size = new System.Drawing.Size(10, 10);
            this.lbl_dot_4.TabIndex = 5;
            this.lbl_dot_4.Click += new System.EventHandler(this.lbl_dot_4_Click);
            // 
            // lbl_dot_3
            // 
            this.lbl_dot_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_dot_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_dot_3.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_dot_3.Image = global::QuavoVia.Properties.Resources.dot_white;
            this.lbl_dot_3.Location = new System.Drawing.Point(164, 6);
            this.lbl_dot_3.Name = "lbl_dot_3";
            this.lbl_dot_3.Size = new System.Drawing.Size(10, 10);
            this.lbl_dot_3.TabIndex = 4;
            this.lbl_dot_3.Click += new System.EventHandler(this.lbl_dot_3_Click);
            // 
            // lbl_dot_2
            // 
            this.lbl_dot_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_dot_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_dot_2.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_dot_2.Image = global::QuavoVia.Properties.Resources.dot_white;
            this.lbl_dot_2.Location = new System.Drawing.Point(148, 6);
            this.lbl_dot_2.Name = "lbl_dot_2";
            this.lbl_dot_2.Size = new System.Drawing.Size(10, 10);
            this.lbl_dot_2.TabIndex = 3;
            this.lbl_dot_2.Click += new System.EventHandler(this.lbl_dot_2_Click);
            // 
            // lbl_dot_1
            // 
            this.lbl_dot_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_dot_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_dot_1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_dot_1.Image = global::QuavoVia.Properties.Resources.dot_white;
            this.lbl_dot_1.Location = new System.Drawing.Point(131, 6);
            this.lbl_dot_1.Name = "lbl_dot_1";
            this.lbl_dot_1.Size = new System.Drawing.Size(10, 10);
            this.lbl_dot_1.TabIndex = 2;
            this.lbl_dot_1.Click += new System.EventHandler(this.lbl_dot_1_Click);
            // 
            // FrmAlertBefore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(1, 11, 47);
            this.ClientSize = new System.Drawing.Size(687, 339);
            this.Controls.Add(this.pn_slide_control);
            this.Controls.Add(this.pn_left);
            this.Controls.Add(this.panel_top);
            this.Controls.Add(this.pn_right);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmAlertBefore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAlertBefore_KeyDown);
            this.pn_left.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_slide)).EndInit();
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pn_right.ResumeLayout(false);
            this.pn_slide_control.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion
    private System.Windows.Forms.Panel pn_left;
    private System.Windows.Forms.Panel panel_top;
    private System.Windows.Forms.Label lbl_title_logo;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label lbl_close;
    private System.Windows.Forms.Panel pn_right;
    private System.Windows.Forms.RichTextBox richTxb_content;
    private Components.CustomButton btn_agree;
    private Components.CustomCheckBox ckb_showagain;
    private System.Windows.Forms.Label lbl_title;
    private System.Windows.Forms.Label lbl_dot_0;
    private System.Windows.Forms.Panel pn_slide_control;
    private System.Windows.Forms.Label lbl_dot_4;
    private System.Windows.Forms.Label lbl_dot_3;
    private System.Windows.Forms.Label lbl_dot_2;
    private System.Windows.Forms.Label lbl_dot_1;
    private System.Windows.Forms.PictureBox pic_slide;
    }
}
