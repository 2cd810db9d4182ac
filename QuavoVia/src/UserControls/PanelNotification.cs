/*
 * Pop-up panel that shows up to three entries from LogInInfor.listNotifications in three fixed
 * slots, with line panels between them, and then resizes itself to fit. The constructor hides
 * every slot; ViewData reveals them in list order and adds up their heights. If the list is null
 * or empty, only the first slot is shown, holding a message text. The close label hides the panel,
 * and the Load event brings it in front of its siblings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuavoVia.EntityModels;
using QuavoVia.Properties;
using QuavoVia.Libraries;

namespace QuavoVia.UserControls
{
    public class PanelNotification : UserControl
    {
        private Label lbl_close;
        private Label lbl_title;
        private Panel pn_top;
        private Panel pn_notification_3;
        private Label lbl_notify_title_3;
        private Label lbl_notify_time_3;
        private Panel pn_line_2_3;
        private Label lbl_between_2_3;
        private Panel pn_notification_2;
        private Label lbl_notify_title_2;
        private Label lbl_notify_time_2;
        private Panel pn_line_1_2;
        private Label lbl_between_1_2;
        private Panel pn_notification_1;
        private Label lbl_notify_title_1;
        private Label lbl_notify_time_1;
        private RichTextBox txb_notify_content_3;
        private RichTextBox txb_notify_content_2;
        private RichTextBox txb_notify_content_1;
        private IContainer components = null;

        public PanelNotification()
        {
            this.InitializeComponent();
            // Everything starts hidden so that ViewData alone decides which slots appear.
            this.pn_notification_1.Visible = false;
            this.pn_notification_2.Visible = false;
            this.pn_notification_3.Visible = false;
            this.pn_line_1_2.Visible = false;
            this.pn_line_2_3.Visible = false;

            this.LoadLangText();
        }

        public void LoadLangText()
        {
            this.lbl_title.Text = Utils.lg("pn_notification_title");
        }

        private void PanelNotification_Load(object sender, EventArgs e)
        {
            // Raised on Load so the panel draws above the controls it overlaps.
            this.BringToFront();
        }

        private void Lbl_close_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Entries beyond the third are not shown. Heights, with a top bar of 33, slots of 91 and
        /// lines of 10: one entry gives 33+91+20 = 144; two give 33+91+10+91+20 = 245; three give
        /// 346.
        /// </summary>
        public void ViewData()
        {
            try
            {
                int currHeight = pn_top.Height;
                if (LogInInfor.listNotifications != null && LogInInfor.listNotifications.Count > 0)
                {
                    // The time and content of slot 1 are made visible again here because the
                    // empty-list branch hides them.
                    this.pn_notification_1.Visible = true;
                    this.lbl_notify_time_1.Visible = true;
                    this.txb_notify_content_1.Visible = true;
                    // Index 0 goes into the top slot, so the list order is the display order.
                    NotificationEntity entityFirst = LogInInfor.listNotifications[0];
                    this.lbl_notify_title_1.Text = entityFirst.title;
                    this.lbl_notify_time_1.Text = entityFirst.pushedTime.ToString();
                    this.txb_notify_content_1.Text = entityFirst.content;
                    currHeight += pn_notification_1.Height;

                    if (LogInInfor.listNotifications.Count >= 2)
                    {
                        this.pn_line_1_2.Visible = true;
                        this.pn_notification_2.Visible = true;
                        NotificationEntity entityTwo = LogInInfor.listNotifications[1];
                        this.lbl_notify_title_2.Text = entityTwo.title;
                        this.lbl_notify_time_2.Text = entityTwo.pushedTime.ToString();
                        this.txb_notify_content_2.Text = entityTwo.content;
                        currHeight += pn_line_1_2.Height + pn_notification_2.Height;

                        if (LogInInfor.listNotifications.Count >= 3)
                        {
                            this.pn_line_2_3.Visible = true;
                            this.pn_notification_3.Visible = true;
                            NotificationEntity entityThird = LogInInfor.listNotifications[2];
                            this.lbl_notify_title_3.Text = entityThird.title;
                            this.lbl_notify_time_3.Text = entityThird.pushedTime.ToString();
                            this.txb_notify_content_3.Text = entityThird.content;
                            currHeight += pn_line_2_3.Height + pn_notification_3.Height;
                        }
                    }
                }
                else
                {
                    // With no notifications, slot 1 still takes its height, but its title shows
                    // the alert text and its time and content are hidden.
                    currHeight += pn_notification_1.Height;
                    this.pn_notification_1.Visible = true;
                    this.lbl_notify_time_1.Visible = false;
                    this.txb_notify_content_1.Visible = false;
                    this.lbl_notify_title_1.Text = Utils.lg("pn_notification_alert");
                }

                // Nếu có hiển thị thì phải cộng lại các margin --> bỏ trực tiếp vào height
                currHeight += 20;
                // The 20 px added above covers margins; for example, with an empty list the height
                // is 33+91+20 = 144.
                this.Height = currHeight;
            }
            catch (Exception ex)
            {

            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the slots sit at y=36, 138 and 241 with separator lines at y=127 and
        /// 230. Each content box sits at (2,32) inside its slot, and the designer size is 562×344.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_close = new System.Windows.Forms.Label();
            this.lbl_title = new System.Windows.Forms.Label();
            this.pn_top = new System.Windows.Forms.Panel();
            this.pn_notification_3 = new System.Windows.Forms.Panel();
            this.lbl_notify_title_3 = new System.Windows.Forms.Label();
            this.lbl_notify_time_3 = new System.Windows.Forms.Label();
            this.pn_line_2_3 = new System.Windows.Forms.Panel();
            this.lbl_between_2_3 = new System.Windows.Forms.Label();
            this.pn_notification_2 = new System.Windows.Forms.Panel();
            this.lbl_notify_title_2 = new System.Windows.Forms.Label();
            this.lbl_notify_time_2 = new System.Windows.Forms.Label();
            this.pn_line_1_2 = new System.Windows.Forms.Panel();
            this.lbl_between_1_2 = new System.Windows.Forms.Label();
            this.pn_notification_1 = new System.Windows.Forms.Panel();
            this.lbl_notify_title_1 = new System.Windows.Forms.Label();
            this.lbl_notify_time_1 = new System.Windows.Forms.Label();
            this.txb_notify_content_1 = new System.Windows.Forms.RichTextBox();
            this.txb_notify_content_2 = new System.Windows.Forms.RichTextBox();
            this.txb_notify_content_3 = new System.Windows.Forms.RichTextBox();
            this.pn_top.SuspendLayout();
            this.pn_notification_3.SuspendLayout();
            this.pn_line_2_3.SuspendLayout();
            this.pn_notification_2.SuspendLayout();
            this.pn_line_1_2.SuspendLayout();
            this.pn_notification_1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_close
            // 
            this.lbl_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close_white;
            this.lbl_close.Location = new System.Drawing.Point(529, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(33, 33);
            this.lbl_close.TabIndex = 0;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.Lbl_close_Click);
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
            this.lbl_title.Size = new System.Drawing.Size(448, 33);
            this.lbl_title.TabIndex = 1;
            this.lbl_title.Text = "Notifications";
            this.lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pn_top
            // 
            this.pn_top.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pn_top.Controls.Add(this.lbl_title);
            this.pn_top.Controls.Add(this.lbl_close);
            this.pn_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pn_top.Location = new System.Drawing.Point(0, 0);
            this.pn_top.Name = "pn_top";
            this.pn_top.Size = new System.Drawing.Size(562, 33);
            this.pn_top.TabIndex = 1;
            // 
            // pn_notification_3
            // 
            this.pn_notification_3.Controls.Add(this.txb_notify_content_3);
            this.pn_notification_3.Controls.Add(this.lbl_notify_title_3);
            this.pn_notification_3.Controls.Add(this.lbl_notify_time_3);
            this.pn_notification_3.Location = new System.Drawing.Point(2, 241);
            this.pn_notification_3.Name = "pn_notification_3";
            this.pn_notification_3.Size = new System.Drawing.Size(555, 91);
            this.pn_notification_3.TabIndex = 54;
            // 
            // lbl_notify_title_3
            // 
            this.lbl_notify_title_3.Font = new System.Drawing.Font("Times New Roman", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_notify_title_3.Location = new System.Drawing.Point(0, 0);
            this.lbl_notify_title_3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_notify_title_3.Name = "lbl_notify_title_3";
            this.lbl_notify_title_3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_notify_title_3.Size = new System.Drawing.Size(448, 32);
            this.lbl_notify_title_3.TabIndex = 36;
            this.lbl_notify_title_3.Text = "Title 3";
            // 
            // lbl_notify_time_3
            // 
            this.lbl_notify_time_3.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_notify_time_3.Location = new System.Drawing.Point(450, 0);
            this.lbl_notify_time_3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_notify_time_3.Name = "lbl_notify_time_3";
            this.lbl_notify_time_3.Size = new System.Drawing.Size(103, 32);
            this.lbl_notify_time_3.TabIndex = 37;
            this.lbl_notify_time_3.Text = "Pushed time 3";
            this.lbl_notify_time_3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pn_line_2_3
            // 
            this.pn_line_2_3.Controls.Add(this.lbl_between_2_3);
            this.pn_line_2_3.Location = new System.Drawing.Point(2, 230);
            this.pn_line_2_3.Name = "pn_line_2_3";
            this.pn_line_2_3.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pn_line_2_3.Size = new System.Drawing.Size(555, 10);
            this.pn_line_2_3.TabIndex = 53;
            // 
            // lbl_between_2_3
            // 
            this.lbl_between_2_3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_between_2_3.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_between_2_3.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_between_2_3.Location = new System.Drawing.Point(0, 5);
            this.lbl_between_2_3.Name = "lbl_between_2_3";
            this.lbl_between_2_3.Size = new System.Drawing.Size(555, 2);
            this.lbl_between_2_3.TabIndex = 39;
            // 
            // pn_notification_2
            // 
            this.pn_notification_2.Controls.Add(this.txb_notify_content_2);
            this.pn_notification_2.Controls.Add(this.lbl_notify_title_2);
            this.pn_notification_2.Controls.Add(this.lbl_notify_time_2);
            this.pn_notification_2.Location = new System.Drawing.Point(2, 138);
            this.pn_notification_2.Name = "pn_notification_2";
            this.pn_notification_2.Size = new System.Drawing.Size(555, 91);
            this.pn_notification_2.TabIndex = 51;
            // 
            // lbl_notify_title_2
            // 
            this.lbl_notify_title_2.Font = new System.Drawing.Font("Times New Roman", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_notify_title_2.Location = new System.Drawing.Point(0, 0);
            this.lbl_notify_title_2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_notify_title_2.Name = "lbl_notify_title_2";
            this.lbl_notify_title_2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_notify_title_2.Size = new System.Drawing.Size(448, 32);
            this.lbl_notify_title_2.TabIndex = 36;
            this.lbl_notify_title_2.Text = "Title 2";
            // 
            // lbl_notify_time_2
            // 
            this.lbl_notify_time_2.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_notify_time_2.Location = new System.Drawing.Point(450, 0);
            this.lbl_notify_time_2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_notify_time_2.Name = "lbl_notify_time_2";
            this.lbl_notify_time_2.Size = new System.Drawing.Size(103, 32);
            this.lbl_notify_time_2.TabIndex = 37;
            this.lbl_notify_time_2.Text = "Pushed time 2";
            this.lbl_notify_time_2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pn_line_1_2
            // 
            this.pn_line_1_2.Controls.Add(this.lbl_between_1_2);
            this.pn_line_1_2.Location = new System.Drawing.Point(2, 127);
            this.pn_line_1_2.Name = "pn_line_1_2";
            this.pn_line_1_2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.pn_line_1_2.Size = new System.Drawing.Size(555, 10);
            this.pn_line_1_2.TabIndex = 50;
            // 
            // lbl_between_1_2
            // 
            this.lbl_between_1_2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_between_1_2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_between_1_2.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_between_1_2.Location = new System.Drawing.Point(0, 5);
            this.lbl_between_1_2.Name = "lbl_between_1_2";
            this.lbl_between_1_2.Size = new System.Drawing.Size(555, 2);
            this.lbl_between_1_2.TabIndex = 39;
            // 
            // pn_notification_1
            // 
            this.pn_notification_1.Controls.Add(this.txb_notify_content_1);
            this.pn_notification_1.Controls.Add(this.lbl_notify_title_1);
            this.pn_notification_1.Controls.Add(this.lbl_notify_time_1);
            this.pn_notification_1.Location = new System.Drawing.Point(2, 36);
            this.pn_notification_1.Name = "pn_notification_1";
            this.pn_notification_1.Size = new System.Drawing.Size(555, 91);
            this.pn_notification_1.TabIndex = 48;
            // 
            // lbl_notify_title_1
            // 
            this.lbl_notify_title_1.Font = new System.Drawing.Font("Times New Roman", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_notify_title_1.Location = new System.Drawing.Point(0, 0);
            this.lbl_notify_title_1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_notify_title_1.Name = "lbl_notify_title_1";
            this.lbl_notify_title_1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_notify_title_1.Size = new System.Drawing.Size(448, 32);
            this.lbl_notify_title_1.TabIndex = 33;
            this.lbl_notify_title_1.Text = "Title 1";
            // 
            // lbl_notify_time_1
            // 
            this.lbl_notify_time_1.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_notify_time_1.Location = new System.Drawing.Point(450, 0);
            this.lbl_notify_time_1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_notify_time_1.Name = "lbl_notify_time_1";
            this.lbl_notify_time_1.Size = new System.Drawing.Size(103, 32);
            this.lbl_notify_time_1.TabIndex = 34;
            this.lbl_notify_time_1.Text = "Pushed time 1";
            this.lbl_notify_time_1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txb_notify_content_1
            // 
            this.txb_notify_content_1.BackColor = System.Drawing.SystemColors.Control;
            this.txb_notify_content_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_notify_content_1.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_notify_content_1.Location = new System.Drawing.Point(2, 32);
            this.txb_notify_content_1.Name = "txb_notify_content_1";
            this.txb_notify_content_1.Size = new System.Drawing.Size(548, 54);
            this.txb_notify_content_1.TabIndex = 35;
            this.txb_notify_content_1.Text = "";
            // 
            // txb_notify_content_2
            // 
            this.txb_notify_content_2.BackColor = System.Drawing.SystemColors.Control;
            this.txb_notify_content_2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_notify_content_2.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_notify_content_2.Location = new System.Drawing.Point(2, 32);
            this.txb_notify_content_2.Name = "txb_notify_content_2";
            this.txb_notify_content_2.Size = new System.Drawing.Size(548, 54);
            this.txb_notify_content_2.TabIndex = 38;
            this.txb_notify_content_2.Text = "";
            // 
            // txb_notify_content_3
            // 
            this.txb_notify_content_3.BackColor = System.Drawing.SystemColors.Control;
            this.txb_notify_content_3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txb_notify_content_3.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_notify_content_3.Location = new System.Drawing.Point(2, 32);
            this.txb_notify_content_3.Name = "txb_notify_content_3";
            this.txb_notify_content_3.Size = new System.Drawing.Size(548, 54);
            this.txb_notify_content_3.TabIndex = 39;
            this.txb_notify_content_3.Text = "";
            // 
            // PanelNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pn_notification_3);
            this.Controls.Add(this.pn_line_2_3);
            this.Controls.Add(this.pn_notification_2);
            this.Controls.Add(this.pn_line_1_2);
            this.Controls.Add(this.pn_notification_1);
            this.Controls.Add(this.pn_top);
            this.Name = "PanelNotification";
            this.Size = new System.Drawing.Size(562, 344);
            this.Load += new System.EventHandler(this.PanelNotification_Load);
            this.pn_top.ResumeLayout(false);
            this.pn_notification_3.ResumeLayout(false);
            this.pn_line_2_3.ResumeLayout(false);
            this.pn_notification_2.ResumeLayout(false);
            this.pn_line_1_2.ResumeLayout(false);
            this.pn_notification_1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
