/*
 * Repaints a RadioButton as a flat circle. The surface is cleared to BackColor, then a ring of
 * diameter BorderSize is drawn vertically centred at the left. When checked, the ring is drawn in
 * CheckedColor with a filled dot inside; when unchecked, it is drawn in UnCheckColor. base.OnPaint
 * is not called, so only this circle is painted.
 */
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    public class CustomRadio : RadioButton
    {
        private static readonly Logger logger = LogManager.GetLogger("Box-left-dashboard");
        //properties
        private Color unCheckColor;
        private Color checkedColor;
        private int borderSize;
        /// <summary>
        /// Always kept 4 smaller than borderSize, e.g. 12 gives an 8-pixel dot.
        /// </summary>
        private int checkSize;

        public CustomRadio()
        {
            this.unCheckColor = Color.Gray;
            this.checkedColor = Color.MediumSlateBlue;
            this.borderSize = 12;
            this.checkSize = borderSize - 4;
            this.MinimumSize = new Size(borderSize + 1, borderSize + 1);
        }

        [Category("Drarebex Custom")]
        public int BorderSize
        {
            get { return this.borderSize; }
            set
            {
                this.borderSize = value;
                // The minimum size stays one pixel larger than the ring so the ring fits.
                this.MinimumSize = new Size(value + 1, value + 1);
                this.checkSize = value - 4;
                this.Invalidate();
            }
        }

        [Category("Drarebex Custom")]
        public Color CheckedColor
        {
            get { return this.checkedColor; }
            set { this.checkedColor = value; this.Invalidate(); }
        }

        [Category("Drarebex Custom")]
        public Color UnCheckColor
        {
            get { return this.unCheckColor; }
            set { this.unCheckColor = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            try
            {
                Graphics graph = pevent.Graphics;
                graph.SmoothingMode = SmoothingMode.AntiAlias;

                // Y uses integer division before conversion, e.g. Height 20 and size 12 put the
                // ring at y 4.
                RectangleF rectBorder = new RectangleF
                {
                    X = 0.5f,
                    Y = (this.Height - this.borderSize) / 2,
                    Width = this.borderSize,
                    Height = this.borderSize
                };

                // Centres the dot in the ring: X = 0.5 + (12 - 8) / 2 = 2.5, and Height 20 gives Y
                // = 6.
                RectangleF rectBorder2 = new RectangleF
                {
                    X = rectBorder.X + (rectBorder.Width - checkSize) / 2,
                    Y = (this.Height - checkSize) / 2,
                    Width = checkSize,
                    Height = checkSize
                };

                using (Pen penBorder = new Pen(checkedColor, 1.6f))
                using (SolidBrush Backcolor = new SolidBrush(checkedColor))
                using (SolidBrush foreColor = new SolidBrush(this.ForeColor))
                {
                    // Clears first, since the base painting is skipped and nothing else fills the
                    // background here.
                    graph.Clear(this.BackColor);

                    if (this.Checked)
                    {
                        graph.DrawEllipse(penBorder, rectBorder);
                        graph.FillEllipse(Backcolor, rectBorder2);
                    }
                    else
                    {
                        penBorder.Color = unCheckColor;
                        graph.DrawEllipse(penBorder, rectBorder);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the frame stays as far as it was drawn.
                Libraries.Utils.writeLog(logger, 0, String.Format("(0ex245) => {0}", ex.Message));
            }
        }
    }
}
