/*
 * A drop-down-only ComboBox whose items are drawn by hand, each as a square image followed by its
 * Display text. Items hides the base collection behind an Extended.ComboCollection whose ItemsBase
 * is the base list. The draw handler reads items through the wrapper, and the measure handler
 * reads ItemsBase to widen the drop-down to the longest entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    /// <summary>
    /// Combo box with image
    /// </summary>
    public class ImagedComboBox : ComboBox
    {
        private Extended.ComboCollection<Extended.ComboBoxItem> _items;
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Box-left-dashboard");

        public ImagedComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawVariable;

            DrawItem += ComboBoxDrawItemEvent;
            MeasureItem += ComboBox1_MeasureItem;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Extended.ComboCollection<Extended.ComboBoxItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        protected override ControlCollection CreateControlsInstance()
        {
            // The wrapper is created when the base creates its control collection, and ItemsBase
            // links it to the base item list.
            _items = new Extended.ComboCollection<Extended.ComboBoxItem>
            {
                ItemsBase = base.Items
            };
            _items.UpdateItems += UpdateItems;
            return base.CreateControlsInstance();
        }

        private void UpdateItems(object sender, EventArgs e)
        {
            //To nothing, because inherited property not supports serialization (can't add items in designer)
            //Base Items are serialized
        }

        private int currentSelectedIndex = 0;
        /// <summary>
        /// Only picks which item is drawn in DimGray instead of WhiteSmoke; nothing here ties it to
        /// SelectedIndex.
        /// </summary>
        public int CurrentSelectedIndex
        {
            get { return this.currentSelectedIndex; }
            set { this.currentSelectedIndex = value; }
        }

        private void ComboBox1_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            Graphics g = this.CreateGraphics();

            // The Where filter is evaluated lazily, so it compares against the running maximum;
            // widths 40, 75 and 60 yield 40, then 75, skip 60, and set DropDownWidth to 78.
            int maxWidth = 0;

            //Calculates maximum width of strings and updates drop down width
            foreach (int width in Items.ItemsBase.Cast<object>().Select(element => (int)g.MeasureString(element.ToString(),
                this.Font).Width).Where(width => width > maxWidth))
            {
                maxWidth = width;
            }

            this.DropDownWidth = maxWidth + 3;
        }

        private void ComboBoxDrawItemEvent(object sender, DrawItemEventArgs e)
        {
            try
            {
                e.DrawBackground();

                // Index -1 means there is no item to draw, so only the background and focus
                // rectangle are painted. The image is a square of ItemHeight, and the text starts
                // just to its right.
                if (e.Index != -1)
                {
                    Extended.ComboBoxItem item = Items[e.Index];

                    e.Graphics.DrawImage(item.Image, e.Bounds.X + 2, e.Bounds.Y, ItemHeight, ItemHeight);

                    Font myFont = new Font("Segoe UI", 7.5F, FontStyle.Regular);
                    Brush myBrush = Brushes.WhiteSmoke;
                    if (e.Index == CurrentSelectedIndex)
                    {
                        myBrush = Brushes.DimGray;
                    }

                    e.Graphics.DrawString(Items[e.Index].Display, myFont, myBrush,
                        new RectangleF(e.Bounds.X + ItemHeight + 2, e.Bounds.Y, DropDownWidth, ItemHeight));
                    myFont.Dispose();
                }

                e.DrawFocusRectangle();
            }
            catch(Exception ex)
            {
                Libraries.Utils.writeLog(logger, 0, "(0ex249) => " + ex.Message);
            }
        }
    }
}
