using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    /// <summary>
    /// Icon entry of the main menu. The selected entry shows ImageSelected on the dark menu
    /// colour; the others show ImageDefault on a transparent background.
    /// </summary>
    [DefaultEvent("_OnClick")]
    public class ItemMenu : UserControl
    {
        /// <summary>
        /// Raised with this control as sender when the entry or its icon is clicked.
        /// </summary>
        [Category("Drarebex - Actions")]
        public event EventHandler _OnClick;

        private static readonly Color selectedBackColor = Color.FromArgb(15, 28, 63);

        private PictureBox pic_icon;
        private Image imageDefault;
        private Image imageSelected;
        private bool isSelected = false;

        public ItemMenu()
        {
            this.pic_icon = new PictureBox();
            this.pic_icon.Dock = DockStyle.Fill;
            this.pic_icon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pic_icon.BackColor = Color.Transparent;
            this.pic_icon.Click += new EventHandler(this.Item_Click);
            this.Controls.Add(this.pic_icon);
            this.Click += new EventHandler(this.Item_Click);
            this.Size = new Size(45, 36);
        }

        [Category("Drarebex Custom")]
        public Image ImageDefault
        {
            get { return imageDefault; }
            set
            {
                imageDefault = value;
                ApplySelected();
            }
        }

        [Category("Drarebex Custom")]
        public Image ImageSelected
        {
            get { return imageSelected; }
            set
            {
                imageSelected = value;
                ApplySelected();
            }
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
                ApplySelected();
            }
        }

        private void ApplySelected()
        {
            this.pic_icon.Image = isSelected ? imageSelected : imageDefault;
            this.BackColor = isSelected ? selectedBackColor : Color.Transparent;
        }

        private void Item_Click(object sender, EventArgs e)
        {
            if (_OnClick != null) _OnClick(this, e);
        }
    }
}
