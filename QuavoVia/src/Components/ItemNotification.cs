using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    /// <summary>
    /// One row of the notifications list: title, start of the content and the pushed time, with a
    /// dot and a bold title while the notification is unread.
    /// </summary>
    [DefaultEvent("_ClickMeEvent")]
    public class ItemNotification : UserControl
    {
        /// <summary>
        /// Raised with this control as sender when the row or any part of it is clicked, unless
        /// MyEnable is false.
        /// </summary>
        [Category("Drarebex - Actions")]
        public event EventHandler _ClickMeEvent;

        private PictureBox pic_unread;
        private Label lbl_title;
        private Label lbl_content;
        private Label lbl_time;

        private string myCode;
        private bool isRead = false;
        private bool isNotifyBank = false;
        private bool myEnable = true;

        public ItemNotification()
        {
            this.pic_unread = new PictureBox();
            this.pic_unread.Location = new Point(6, 9);
            this.pic_unread.Size = new Size(8, 8);
            this.pic_unread.SizeMode = PictureBoxSizeMode.Zoom;
            this.pic_unread.Image = global::QuavoVia.Properties.Resources.icon_unread;

            this.lbl_title = new Label();
            this.lbl_title.Location = new Point(18, 4);
            this.lbl_title.Size = new Size(200, 18);
            this.lbl_title.AutoEllipsis = true;
            this.lbl_title.ForeColor = Color.White;
            this.lbl_title.Font = new Font("Segoe UI", 9F, FontStyle.Bold);

            this.lbl_content = new Label();
            this.lbl_content.Location = new Point(18, 22);
            this.lbl_content.Size = new Size(200, 30);
            this.lbl_content.AutoEllipsis = true;
            this.lbl_content.ForeColor = Color.White;
            this.lbl_content.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular);

            this.lbl_time = new Label();
            this.lbl_time.Location = new Point(18, 53);
            this.lbl_time.Size = new Size(200, 14);
            this.lbl_time.ForeColor = Color.FromArgb(196, 196, 206);
            this.lbl_time.Font = new Font("Segoe UI", 7.5F, FontStyle.Regular);

            this.Controls.Add(this.pic_unread);
            this.Controls.Add(this.lbl_title);
            this.Controls.Add(this.lbl_content);
            this.Controls.Add(this.lbl_time);
            foreach (Control child in this.Controls)
            {
                child.Click += new EventHandler(this.Item_Click);
            }
            this.Click += new EventHandler(this.Item_Click);
            this.Size = new Size(225, 70);
            this.Cursor = Cursors.Hand;
        }

        [Category("Drarebex Custom")]
        public Color BgColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        /// <summary>
        /// Code of the shown notification. Only stored, for the click handler.
        /// </summary>
        [Category("Drarebex Custom")]
        public string MyCode
        {
            get { return myCode; }
            set { myCode = value; }
        }

        [Category("Drarebex Custom")]
        public string TitleText
        {
            get { return lbl_title.Text; }
            set { lbl_title.Text = value; }
        }

        [Category("Drarebex Custom")]
        public string ContentText
        {
            get { return lbl_content.Text; }
            set { lbl_content.Text = value; }
        }

        [Category("Drarebex Custom")]
        public string TimeText
        {
            get { return lbl_time.Text; }
            set { lbl_time.Text = value; }
        }

        /// <summary>
        /// An unread notification shows the dot and a bold title.
        /// </summary>
        [Category("Drarebex Custom")]
        public bool IsRead
        {
            get { return isRead; }
            set
            {
                isRead = value;
                ApplyLook();
            }
        }

        /// <summary>
        /// The blank row shown when there is no notification: only the title (the message) is
        /// shown, in regular weight.
        /// </summary>
        [Category("Drarebex Custom")]
        public bool IsNotifyBank
        {
            get { return isNotifyBank; }
            set
            {
                isNotifyBank = value;
                ApplyLook();
            }
        }

        /// <summary>
        /// When false, clicks raise nothing and the cursor stays the arrow.
        /// </summary>
        [Category("Drarebex Custom")]
        public bool MyEnable
        {
            get { return myEnable; }
            set
            {
                myEnable = value;
                this.Cursor = value ? Cursors.Hand : Cursors.Default;
            }
        }

        private void ApplyLook()
        {
            this.lbl_content.Visible = !isNotifyBank;
            this.lbl_time.Visible = !isNotifyBank;
            this.pic_unread.Visible = !isNotifyBank && !isRead;
            bool bold = !isNotifyBank && !isRead;
            this.lbl_title.Font = new Font(this.lbl_title.Font, bold ? FontStyle.Bold : FontStyle.Regular);
        }

        private void Item_Click(object sender, EventArgs e)
        {
            if (myEnable && _ClickMeEvent != null) _ClickMeEvent(this, e);
        }
    }
}
