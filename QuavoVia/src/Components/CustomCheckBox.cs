/*
 * Draws a clickable check box by hand: a square box as tall as the control at the left, a V-shaped
 * check mark inside it when checked, and the label in the remaining width to the right. Every
 * property setter stores its value and calls Invalidate, so a change shows on the next OnPaint. A
 * click flips isChecked, repaints and raises _StateChanged. Hovering sets isFocused, which
 * switches the border to BorderFocusColor until the mouse leaves. OnPaint draws a rounded box
 * built from GetFigurePath when BorderRadius is above 1, and a flat square otherwise.
 */
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    public class CustomCheckBox : System.Windows.Forms.Control
    {
        private Size mySize;
        private string textLabel;

        /// <summary>
        /// forceColor is the label text color, exposed as ForceColdor; borderColor outlines the box
        /// except while the pointer hovers.
        /// </summary>
        private Color borderColor, forceColor;
        /// <summary>
        /// In the rounded style this is both the inset and the pen width of the inner outline. In
        /// the square style it only shrinks the box, whose outline stays 1 pixel wide.
        /// </summary>
        private int borderSize;

        private Color bgBoxColor;
        /// <summary>
        /// Used instead of bgBoxColor while checked, but only by the square style.
        /// </summary>
        private Color bgBoxColorChecked;
        private Color borderFocusColor;
        /// <summary>
        /// Stays 0 unless set, so the square style is the default. Any value above 1 switches to
        /// the rounded style.
        /// </summary>
        private int borderRadius;

        /// <summary>
        /// Set by mouse hover, not by keyboard focus, and only changes the border color.
        /// </summary>
        private bool isFocused;
        private Font textFont;

        private bool isChecked;
        private Color checkedColor;

        private static readonly Logger logger = LogManager.GetLogger("Custom-checkbox");

        #region Event-actions

        [Category("Drarebex - Actions")]
        public event EventHandler _StateChanged;

        #endregion

        #region Properties
        /// <summary>
        /// Setting this repaints but does not raise _StateChanged; only a click does.
        /// </summary>
        public bool IsChecked
        {
            set
            {
                isChecked = value;
                this.Invalidate();
            }
            get
            {
                return isChecked;
            }
        }

        [Category("Drarebex Custom")]
        public Color CheckedColor
        {
            set
            {
                checkedColor = value;
                this.Invalidate();
            }
            get
            {
                return checkedColor;
            }
        }

        [Category("Drarebex Custom")]
        public int BorderRadius
        {
            set
            {
                borderRadius = value;
                this.Invalidate();
            }
            get
            {
                return borderRadius;
            }
        }

        [Category("Drarebex Custom")]
        public Font TextFont
        {
            set
            {
                textFont = value;
                this.Invalidate();
            }
            get
            {
                return textFont;
            }
        }

        [Category("Drarebex Custom")]
        public Color ForceColdor
        {
            set
            {
                forceColor = value;
                this.Invalidate();
            }
            get
            {
                return forceColor;
            }
        }

        [Category("Drarebex Custom")]
        public Color BorderColor
        {
            set
            {
                borderColor = value;
                this.Invalidate();
            }
            get
            {
                return borderColor;
            }
        }

        [Category("Drarebex Custom")]
        public int BorderSize
        {
            set
            {
                borderSize = value;
                this.Invalidate();
            }
            get
            {
                return borderSize;
            }
        }

        [Category("Drarebex Custom")]
        public Color BgBoxColor
        {
            set
            {
                bgBoxColor = value;
                this.Invalidate();
            }
            get
            {
                return bgBoxColor;
            }
        }

        [Category("Drarebex Custom")]
        public Color BgBoxColorChecked
        {
            set
            {
                bgBoxColorChecked = value;
                this.Invalidate();
            }
            get
            {
                return bgBoxColorChecked;
            }
        }

        [Category("Drarebex Custom")]
        public Color BorderFocusColor
        {
            set
            {
                borderFocusColor = value;
                this.Invalidate();
            }
            get
            {
                return borderFocusColor;
            }
        }

        [Category("Drarebex Custom")]
        public string TextLabel
        {
            set
            {
                textLabel = value;
                this.Invalidate();
            }
            get
            {
                return textLabel;
            }
        }

        [Category("Drarebex Custom")]
        public Size MySize
        {
            set
            {
                mySize = value;
                this.Invalidate();
            }
            get
            {
                return mySize;
            }
        }
        #endregion

        public CustomCheckBox()
        {
            this.BgBoxColor = Color.White;
            this.BorderColor = Color.Black;
            this.BorderSize = 2;
            this.BorderFocusColor = Color.HotPink;
            this.textLabel = "My CheckBox";
            this.forceColor = Color.Black;
            this.checkedColor = Color.Green;
            isChecked = false;
            this.Cursor = Cursors.Hand;
            this.textFont = new Font("Segoe UI", 10, FontStyle.Regular);
            this.isFocused = false;
            // MouseHover fires only after the pointer rests over the control, so the focus color
            // appears after that delay, while MouseLeave clears it at once.
            this.MouseHover += new EventHandler(combo_MouseHover);
            this.MouseLeave += new EventHandler(combo_MouseLeave);
            this.Click += new EventHandler(combo_Click);
        }

        private void combo_MouseHover(object sender, EventArgs e)
        {
            this.isFocused = true;
            this.Invalidate();
        }

        private void combo_MouseLeave(object sender, EventArgs e)
        {
            this.isFocused = false;
            this.Invalidate();
        }

        private void combo_Click(object sender, EventArgs e)
        {
            isChecked = !isChecked;
            this.Invalidate();
            // Raised after the state flips, so a handler reading IsChecked sees the new value. The
            // click's EventArgs are passed through unchanged.
            if (_StateChanged != null) _StateChanged(this, e);
        }

        /// <summary>
        /// Builds a closed rounded rectangle from four corner arcs of diameter 2×radius, going
        /// clockwise from the top-left corner at 180°; the path joins the arc ends with straight
        /// edges. For rect 0,0,20,20 and radius 6, each arc sits in a 12×12 square at its corner.
        /// On an exception the message is logged and the path built so far is returned. The caller
        /// owns and disposes the path.
        /// </summary>
        private GraphicsPath GetFigurePath(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            try
            {
                float curveSize = radius * 2F;
                path.StartFigure();
                path.AddArc(rect.X, rect.Y, curveSize, curveSize, 180, 90);
                path.AddArc(rect.Right - curveSize, rect.Y, curveSize, curveSize, 270, 90);
                path.AddArc(rect.Right - curveSize, rect.Bottom - curveSize, curveSize, curveSize, 0, 90);
                path.AddArc(rect.X, rect.Bottom - curveSize, curveSize, curveSize, 90, 90);
                path.CloseFigure();
                return path;
            }
            catch (Exception ex)
            {
                Libraries.Utils.writeLog(logger, 0, String.Format("(0ex235) => {0}", ex.Message));
                return path;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                Graphics graph = e.Graphics;
                // Side of the square-style box, e.g. Height 20 and border 2 give 20 - 2 - 1 = 17.
                // The rounded style does not use it.
                int heightFinal = this.Height - this.borderSize - 1;
                if (borderRadius > 1)//Rounded Button box
                {
                    var rectBorderSmooth = new Rectangle(0, 0, this.Height, this.Height);
                    // The inner outline is inset by borderSize on every side, and its radius is
                    // reduced by the same amount. For example, Height 20, border 2 and radius 6
                    // give an inner rectangle of 2,2,16,16 with radius 4.
                    var rectBorder = Rectangle.Inflate(rectBorderSmooth, -borderSize, -borderSize);
                    // Keeps the outer pen at least 1 pixel wide when BorderSize is 0.
                    int smoothSize = borderSize > 0 ? borderSize : 1;
                    using (GraphicsPath pathBorderSmooth = GetFigurePath(rectBorderSmooth, borderRadius))
                    using (GraphicsPath pathBorder = GetFigurePath(rectBorder, borderRadius - borderSize))
                    using (Pen penBorderSmooth = new Pen(bgBoxColor, smoothSize))
                    using (Pen penBorder = new Pen(borderColor, borderSize))
                    {
                        // Limits the control's visible area to the outer rounded square. It is
                        // reassigned on every paint.
                        this.Region = new Region(pathBorderSmooth);
                        graph.SmoothingMode = SmoothingMode.AntiAlias;
                        penBorder.Alignment = PenAlignment.Center;
                        if (isFocused)
                        {
                            penBorder.Color = this.borderFocusColor;
                        }
                        // The outer path is drawn in the box background color first, and the inner
                        // border is drawn over it.
                        graph.DrawPath(penBorderSmooth, pathBorderSmooth);
                        graph.DrawPath(penBorder, pathBorder);
                    }
                }
                else//Normal Button Box
                {

                    // The fills are drawn before the outline so the outline stays on top. The
                    // outline pen is 1 pixel wide whatever BorderSize is.
                    using (var brush3 = new SolidBrush(Color.DarkGray))
                    using (var brush2 = new SolidBrush(this.bgBoxColor))
                    using (var penBorder = new Pen(borderColor, 1))
                    {
                        if (isFocused)
                        {
                            penBorder.Color = this.borderFocusColor;
                        }
                        if (isChecked)
                        {
                            brush2.Color = this.bgBoxColorChecked;
                        }
                        graph.FillRectangle(brush3, 0, 1, heightFinal, heightFinal);
                        graph.FillRectangle(brush2, 0, 1, heightFinal - 1, heightFinal - 1);
                        graph.DrawRectangle(penBorder, 0, 1, heightFinal - 1, heightFinal - 1);
                    }
                }
                // Drawn after either box style, so the mark sits above the fill.
                if (isChecked)
                {
                    DrawArrowChecked(graph, this.Height, this.Height);
                }
                using (var textBrush = new SolidBrush(forceColor))
                {
                    // The label starts right after the box at x = Height and is centred vertically
                    // with integer division, e.g. Height 24 and a 19-pixel font give y = 2.
                    graph.DrawString(
                        textLabel,
                        textFont,
                        textBrush,
                        new RectangleF(
                            (float)this.Height,
                            (float)((this.Height - textFont.Height) / 2),
                            (float)(this.Width - this.Height),
                            (float)this.Height
                        )
                    );
                }
            }
            catch (Exception ex)
            {
                // Any failure while painting is logged, and the rest of that frame is skipped.
                Libraries.Utils.writeLog(logger, 0, String.Format("(0ex236) => {0}", ex.Message));
            }
        }

        /// <summary>
        /// Draws a fixed 8×6 V that does not scale with the box. It is centred in a
        /// parentWith×parentHeight area and then moved 2 pixels left. For 20×20 the rectangle
        /// starts at 4,7, so the lines run from 4,7 to 8,13 to 12,7.
        /// </summary>
        private void DrawArrowChecked(Graphics graph, int parentWith, int parentHeight)
        {
            try
            {
                int with = 8;
                int height = 6;
                var rectanglePath = new Rectangle((parentWith - with) / 2 - 2, (parentHeight - height) / 2, with, height);
                using (var graphicsPath = new GraphicsPath())
                using (var pen = new Pen(checkedColor, 2))
                {
                    graph.SmoothingMode = SmoothingMode.AntiAlias;
                    graphicsPath.AddLine(rectanglePath.X, rectanglePath.Y, rectanglePath.X + with / 2, rectanglePath.Bottom);
                    graphicsPath.AddLine(rectanglePath.X + with / 2, rectanglePath.Bottom, rectanglePath.Right, rectanglePath.Y);
                    graph.DrawPath(pen, graphicsPath);
                }

            }
            catch (Exception ex)
            {
                Libraries.Utils.writeLog(logger, 0, String.Format("(0ex237) => {0}", ex.Message));
            }
        }
    }
}
