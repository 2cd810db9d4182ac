using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    /// <summary>
    /// Entry of the settings menu: a small icon at the left and a title. The selected entry is
    /// drawn on a lighter band with white text.
    /// </summary>
    [DefaultEvent("_OnClick")]
    public class ItemMenuSetting : UserControl
    {
        /// <summary>
        /// Raised with this control as sender when the entry, its icon or its title is clicked.
        /// </summary>
        [Category("Drarebex - Actions")]
        public event EventHandler _OnClick;

        private static readonly Color selectedBackColor = Color.FromArgb(30, 42, 75);
        private static readonly Color defaultTextColor = Color.FromArgb(196, 196, 206);

        private PictureBox pic_left;
        private Label lbl_title;
        private bool isSelected = false;
        /// <summary>
        /// Position of the entry in the menu. Only stored.
        /// </summary>
        private int keyIndex;

        public ItemMenuSetting()
        {
            this.lbl_title = new Label();
            this.lbl_title.Dock = DockStyle.Fill;
            this.lbl_title.AutoSize = false;
            this.lbl_title.AutoEllipsis = true;
            this.lbl_title.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl_title.BackColor = Color.Transparent;
            this.lbl_title.ForeColor = defaultTextColor;
            this.lbl_title.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl_title.Click += new EventHandler(this.Item_Click);

            this.pic_left = new PictureBox();
            this.pic_left.Dock = DockStyle.Left;
            this.pic_left.Width = 24;
            this.pic_left.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pic_left.BackColor = Color.Transparent;
            this.pic_left.Click += new EventHandler(this.Item_Click);

            // The title, added first, fills what the icon leaves.
            this.Controls.Add(this.lbl_title);
            this.Controls.Add(this.pic_left);
            this.Click += new EventHandler(this.Item_Click);
            this.Size = new Size(169, 21);
        }

        [Category("Drarebex Custom")]
        public Image ImageLeft
        {
            get { return pic_left.Image; }
            set { pic_left.Image = value; }
        }

        [Category("Drarebex Custom")]
        public string TextTitle
        {
            get { return lbl_title.Text; }
            set { lbl_title.Text = value; }
        }

        [Category("Drarebex Custom")]
        public int KeyIndex
        {
            get { return keyIndex; }
            set { keyIndex = value; }
        }

        /// <summary>
        /// Setting IsSelected changes only the look; it does not raise _OnClick.
        /// </summary>
        [Category("Drarebex Custom")]
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                this.BackColor = value ? selectedBackColor : Color.Transparent;
                this.lbl_title.ForeColor = value ? Color.White : defaultTextColor;
            }
        }

        private void Item_Click(object sender, EventArgs e)
        {
            if (_OnClick != null) _OnClick(this, e);
        }
    }
}
