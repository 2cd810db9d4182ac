using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    /// <summary>
    /// Short row of the tray menu: an icon and a name. While IsConnected is true the row shows
    /// MyConnectedImage and its name in the accent colour.
    /// </summary>
    [DefaultEvent("_ClickMeEvent")]
    public class ItemListShort : UserControl
    {
        /// <summary>
        /// Raised with this control as sender when the row, its icon or its name is clicked.
        /// </summary>
        [Category("Drarebex - Actions")]
        public event EventHandler _ClickMeEvent;

        private static readonly Color connectedTextColor = Color.FromArgb(238, 155, 0);

        private PictureBox pic_icon;
        private Label lbl_text;

        private Image myImage;
        private Image myConnectedImage;
        private string myCode;
        private bool isConnected = false;

        public ItemListShort()
        {
            this.lbl_text = new Label();
            this.lbl_text.Dock = DockStyle.Fill;
            this.lbl_text.AutoSize = false;
            this.lbl_text.AutoEllipsis = true;
            this.lbl_text.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl_text.BackColor = Color.Transparent;
            this.lbl_text.ForeColor = Color.White;
            this.lbl_text.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl_text.Click += new EventHandler(this.Item_Click);

            this.pic_icon = new PictureBox();
            this.pic_icon.Dock = DockStyle.Left;
            this.pic_icon.Width = 22;
            this.pic_icon.SizeMode = PictureBoxSizeMode.Zoom;
            this.pic_icon.BackColor = Color.Transparent;
            this.pic_icon.Click += new EventHandler(this.Item_Click);

            // The name, added first, fills what the icon leaves.
            this.Controls.Add(this.lbl_text);
            this.Controls.Add(this.pic_icon);
            this.Click += new EventHandler(this.Item_Click);
            this.Size = new Size(176, 22);
            this.Cursor = Cursors.Hand;
        }

        [Category("Drarebex Custom")]
        public Image MyImage
        {
            get { return myImage; }
            set
            {
                myImage = value;
                ApplyConnected();
            }
        }

        [Category("Drarebex Custom")]
        public Image MyConnectedImage
        {
            get { return myConnectedImage; }
            set
            {
                myConnectedImage = value;
                ApplyConnected();
            }
        }

        [Category("Drarebex Custom")]
        public string MyText
        {
            get { return lbl_text.Text; }
            set { lbl_text.Text = value; }
        }

        /// <summary>
        /// Room hash or region code of the row. Only stored, for the click handler.
        /// </summary>
        [Category("Drarebex Custom")]
        public string MyCode
        {
            get { return myCode; }
            set { myCode = value; }
        }

        [Category("Drarebex Custom")]
        public bool IsConnected
        {
            get { return isConnected; }
            set
            {
                isConnected = value;
                ApplyConnected();
            }
        }

        private void ApplyConnected()
        {
            this.pic_icon.Image = isConnected ? myConnectedImage : myImage;
            this.lbl_text.ForeColor = isConnected ? connectedTextColor : Color.White;
        }

        private void Item_Click(object sender, EventArgs e)
        {
            if (_ClickMeEvent != null) _ClickMeEvent(this, e);
        }
    }
}
