/*
 * Wraps a borderless TextBox in a UserControl that paints its own square or rounded border,
 * changes the border color while the inner box has focus, and docks optional clickable images at
 * its sides. The placeholder is kept as the inner box's real text. SettingPlaceHolder gives that
 * text placeholderColor and lifts password masking whenever it equals the placeholder, and the
 * focus handlers clear it on entry and restore it when the box is left blank. OnPaint sets the
 * clipping Region and draws the border, and UpdateControlHeight fits the control to one line of
 * text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QuavoVia.Components
{
	/// <summary>
	/// Text box with placeholder, optional side images and a rounded border that follows focus
	/// </summary>
	[DefaultEvent("_TextChanged")]
	public class CustomTextBox : UserControl
	{
		/// <summary>
		/// Raised with the inner text box as sender on every text change, including the clears and
		/// restores done by the placeholder logic; the DefaultEvent attribute makes it the
		/// designer's default event.
		/// </summary>
		[Browsable(true)]
		[Category("Drarebex - Actions")]
		public event EventHandler _TextChanged;
		public event KeyEventHandler _KeyDown;
		/// <summary>
		/// The image click events pass this control as sender, not the PictureBox that was clicked.
		/// </summary>
		public event EventHandler _ClickRightImage;
		public event EventHandler _ClickLeftImage;
		public event EventHandler _ClickAppendRightImage;

		private PictureBox leftPictureBox;
		private PictureBox rightPictureBox;
		private PictureBox appendRightPictureBox;
		private PictureBox spaceRightPictureBox;

		private Color borderColor = Color.MediumSlateBlue;
		private int borderSize = 2;
		private int withLefImage;
		private Size sizeRightImage;

		private bool underlinedStyle = false;
		private Color borderFocusColor = Color.HotPink;
		private bool isFocused = false;
		/// <summary>
		/// Above 1 OnPaint draws a rounded border; above 15 it also clips the inner text box to
		/// rounded corners.
		/// </summary>
		private int borderRadius = 0;

		private Font myFont = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Pixel);
		private Color placeholderColor = Color.DarkGray;
		/// <summary>
		/// Compared with the inner box's text after trimming both, so user input that matches it is
		/// treated as the placeholder too.
		/// </summary>
		private string placeholderText = "";
		private string keyPlaceHolder = "";

		/// <summary>
		/// The masking the caller wants; the inner box drops masking while the placeholder is shown
		/// and takes it back from this flag.
		/// </summary>
		private bool isPasswordChar = false;
		private bool useSpaceImage = false;
		private bool useRightImage = false;
		private bool useLeftImage = false;
		private bool useAppendRightImage = false;
		private bool isReadOnly = false;

		public CustomTextBox()
		{
			InitializeComponent();

			// The order of these Controls.Add calls decides the order of the images along the
			// right edge; the Fill-docked text box, added first in InitializeComponent, takes the
			// space left over.
			this.appendRightPictureBox = new PictureBox();
			this.appendRightPictureBox.Dock = DockStyle.Right;
			this.appendRightPictureBox.Size = new Size(12, 12);
			this.appendRightPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			this.appendRightPictureBox.TabStop = false;
			this.appendRightPictureBox.Cursor = Cursors.Default;
			this.appendRightPictureBox.Click += new EventHandler(this.appendRightPictureBox_click);
			Controls.Add(this.appendRightPictureBox);
			this.appendRightPictureBox.Visible = useAppendRightImage;

			this.spaceRightPictureBox = new PictureBox();
			this.spaceRightPictureBox.Dock = DockStyle.Right;
			this.spaceRightPictureBox.Size = new Size(4, 12);
			this.spaceRightPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			this.spaceRightPictureBox.TabStop = false;
			this.spaceRightPictureBox.Cursor = Cursors.Default;
			Controls.Add(this.spaceRightPictureBox);
			this.spaceRightPictureBox.Visible = useSpaceImage;

			this.rightPictureBox = new PictureBox();
			this.rightPictureBox.Dock = DockStyle.Right;
			this.rightPictureBox.Size = new Size(12, 12);
			this.rightPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			this.rightPictureBox.TabStop = false;
			this.rightPictureBox.Cursor = Cursors.Default;
			this.rightPictureBox.Click += new EventHandler(this.rightPictureBox_click);
			Controls.Add(this.rightPictureBox);
			this.rightPictureBox.Visible = useRightImage;

			this.leftPictureBox = new PictureBox();
			this.leftPictureBox.Dock = DockStyle.Left;
			this.leftPictureBox.Size = new Size(12, 12);
			this.leftPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			this.leftPictureBox.TabStop = false;
			this.leftPictureBox.Cursor = Cursors.Default;
			this.leftPictureBox.Click += new EventHandler(this.leftPictureBox_click);
			Controls.Add(this.leftPictureBox);
            this.leftPictureBox.Visible = useLeftImage;

            SettingPlaceHolder();
			this.AutoSize = false;
		}

		/// <summary>
		/// Cap nhat placeholder cho truong dang trong
		/// </summary>
		private void SettingPlaceHolder()
		{
            // Blank or whitespace-only text leaves color and masking as they are. Text equal to
            // the placeholder gets placeholderColor and no masking so the hint is readable; other
            // text gets the control's ForeColor and the masking from isPasswordChar. Example:
            // placeholder "Password" with IsPasswordChar true shows that word plainly, while "abc"
            // shows masked.
            try
            {
                if (!string.IsNullOrWhiteSpace(txb_control.Text))
                {
                    if (txb_control.Text.Trim().Equals(placeholderText.Trim()))
                    {
                        this.txb_control.ForeColor = placeholderColor;
                        if (txb_control.UseSystemPasswordChar)
                        {
                            txb_control.UseSystemPasswordChar = false;
                        }
                    }
                    else
                    {
                        txb_control.ForeColor = this.ForeColor;
                        txb_control.UseSystemPasswordChar = isPasswordChar;
                    }
                }
            }
            catch (Exception e)
            {
                Libraries.Utils.writeLog(logger, 0, "(0ex246) => " + e.Message);
            }
		}

		/// <summary>
		/// set place holder dynamic
		/// </summary>
		/// <param name="_value">Input value of place holder</param>
		public void SetPlaceHolder(string _value, string _key)
		{
			// Assigning through Texts replaces whatever the box holds with the placeholder and
			// runs SettingPlaceHolder to color it; the key is kept for ReloadLanguage.
			placeholderText = _value;
			keyPlaceHolder = _key;
			Texts = _value;
		}

		public string GetPlaceHolder()
		{
			return placeholderText;
		}

		/// <summary>
		/// call when -> change language in runtime
		/// </summary>
		public void ReloadLanguage()
		{
			// Only a box showing the placeholder and having a non-empty key is updated, so typed
			// text survives a reload; the value Libraries.Utils.lg returns for the key becomes the
			// new placeholder. It is written straight to the inner box, so color and masking stay
			// as set for the old placeholder.
			if (!string.IsNullOrWhiteSpace(txb_control.Text))
			{
				if (txb_control.Text.Trim().Equals(placeholderText.Trim()))
				{
					if (keyPlaceHolder != "")
					{
						placeholderText = Libraries.Utils.lg(keyPlaceHolder);
						txb_control.Text = placeholderText;
					}
				}
			}
		}

		[Category("Drarebex Custom - Images")]
		public Cursor LeftImageCursor
		{
			get { return this.leftPictureBox.Cursor; }
			set { this.leftPictureBox.Cursor = value; }
		}

		[Category("Drarebex Custom - Images")]
		public Cursor RightImageCursor
		{
			get { return this.rightPictureBox.Cursor; }
			set { this.rightPictureBox.Cursor = value; }
		}

		[Category("Drarebex Custom - Images")]
		public Cursor AppendRightImageCursor
		{
			get { return this.appendRightPictureBox.Cursor; }
			set { this.appendRightPictureBox.Cursor = value; }
		}

		[Category("Drarebex Custom - Images")]
		public bool UseLeftImage
		{
			get { return this.useLeftImage; }
			set
			{
				// Each Use property shows or hides its PictureBox; a hidden docked image takes no
				// space, so the text box widens to fill it.
				this.useLeftImage = value;
				this.leftPictureBox.Visible = value;
				Invalidate();
			}
		}

		[Category("Drarebex Custom - Images")]
		public bool UseRightImage
		{
			get { return this.useRightImage; }
			set
			{
				this.useRightImage = value;
				this.rightPictureBox.Visible = value;
				Invalidate();
			}
		}

		[Category("Drarebex Custom - Images")]
		public bool UseSpaceRightImage
		{
			get { return this.useSpaceImage; }
			set
			{
				this.useSpaceImage = value;
				this.spaceRightPictureBox.Visible = value;
				Invalidate();
			}
		}

		[Category("Drarebex Custom - Images")]
		public bool UseAppendRightImage
		{
			get { return this.useAppendRightImage; }
			set
			{
				this.useAppendRightImage = value;
				this.appendRightPictureBox.Visible = value;
				Invalidate();
			}
		}

		#region Propertys picture box
		[Category("Drarebex Custom - Images")]
		[Browsable(true)]
		public Image SpaceRightImage
		{
			get { return spaceRightPictureBox.Image; }
			set
			{
				spaceRightPictureBox.Image = value;
				Invalidate();
			}
		}

		[Category("Drarebex Custom - Images")]
		[Browsable(true)]
		public Image AppendRightImage
		{
			get { return appendRightPictureBox.Image; }
			set
			{
				appendRightPictureBox.Image = value;
				Invalidate();
			}
		}

		[Category("Drarebex Custom - Images")]
		[Browsable(true)]
		public Image RightImage
		{
			get { return rightPictureBox.Image; }
			set
			{
				rightPictureBox.Image = value;
				Invalidate();
			}
		}

        [Category("Drarebex Custom - Images")]
        [Browsable(true)]
        public Image LeftImage
		{
			get { return leftPictureBox.Image; }
			set
			{
				leftPictureBox.Image = value;
				Invalidate();
			}
		}
		#endregion

		[Category("Drarebex Custom")]
		public bool IsReadOnly
		{
			get { return isReadOnly; }
			set
			{
				isReadOnly = value;
				txb_control.ReadOnly = value;
			}
		}

		[Category("Drarebex Custom")]
		public int WithLefImage
		{
			get { return withLefImage; }
			set
			{
				withLefImage = value;
				leftPictureBox.Width = value;
			}
		}

		[Category("Drarebex Custom")]
		public Size SizeRightImage
		{
			get { return sizeRightImage; }
			set
			{
				sizeRightImage = value;
				// Applied to both right-side images; since they are docked right, only the width
				// takes effect, and the spacer keeps its 4 px.
				this.rightPictureBox.Size = value;
				this.appendRightPictureBox.Size = value;
			}
		}

		[Category("Drarebex Custom")]
		public int BorderRadius
		{
			get { return borderRadius; }
			set
			{
				if (value >= 0)
				{
					borderRadius = value;
					Invalidate();
				}
			}
		}

		[Category("Drarebex Custom")]
		public Color BorderFocusColor
		{
			get { return borderFocusColor; }
			set { borderFocusColor = value; }
		}

		[Category("Drarebex Custom")]
		public bool IsPasswordChar
		{
			get { return isPasswordChar; }
			set
			{
				isPasswordChar = value;
				txb_control.UseSystemPasswordChar = value;
			}
		}

		[Category("Drarebex Custom")]
		public Color BorderColor
		{
			get { return borderColor; }
			set
			{
				borderColor = value;
				Invalidate();
			}
		}

		[Category("Drarebex Custom")]
		public int BorderSize
		{
			get { return borderSize; }
			set
			{
				borderSize = value;
				Invalidate();
			}
		}

		[Category("Drarebex Custom")]
		public bool UnderlinedStyle
		{
			get { return underlinedStyle; }
			set
			{
				underlinedStyle = value;
				Invalidate();
			}
		}

		[Category("Drarebex Custom")]
		public bool Multiline
		{
			get { return txb_control.Multiline; }
			set
			{
				txb_control.Multiline = value;
			}
		}

		[Category("Drarebex Custom")]
		public override Color BackColor
		{
			get => base.BackColor;
			set
			{
				base.BackColor = value;
				txb_control.BackColor = value;
			}
		}

		[Category("Drarebex Custom")]
		public override Color ForeColor
		{
			get => base.ForeColor;
			set
			{
				base.ForeColor = value;
				txb_control.ForeColor = value;
			}
		}

		[Category("Drarebex Custom")]
		public Font MyFont
		{
			get { return myFont; }
			set
			{
				myFont = value;
				txb_control.Font = value;

				if (this.DesignMode) UpdateControlHeight();
			}
		}

		[Category("Drarebex Custom")]
		public string Texts
		{
			// The getter returns the placeholder itself while it is shown, so compare with
			// GetPlaceHolder to detect an empty entry. The setter runs SettingPlaceHolder so color
			// and masking fit the new value.
			get => txb_control.Text;
			set
			{
				txb_control.Text = value;
				SettingPlaceHolder();
			}
		}

		private void SetTextBoxRoundedRegion()
		{
			try
			{
				GraphicsPath pathText;
				// Multiline boxes follow the outer curve less the border width; single-line boxes
				// use a radius of twice the border size, so borderSize 2 gives radius 4 and 8 px
				// corner arcs.
				if (Multiline)
				{
					pathText = GetFigurePath(txb_control.ClientRectangle, borderRadius - borderSize);
				}
				else
				{
					pathText = GetFigurePath(txb_control.ClientRectangle, borderSize * 2);
				}
				txb_control.Region = new Region(pathText);
				pathText.Dispose();
			}
			catch (Exception e)
			{
				Libraries.Utils.writeLog(logger, 0, "(0ex246) => " + e.Message);
			}
		}

		private void UpdateControlHeight()
		{
			// Multiline boxes keep the height they are given. For one line, the sample text's
			// height plus 1 becomes the inner box's minimum height, set while Multiline is briefly
			// on.
			if (txb_control.Multiline == false)
			{
				int txtHeight = TextRenderer.MeasureText("Text", this.Font).Height + 1;
				txb_control.Multiline = true;
				txb_control.MinimumSize = new Size(0, txtHeight);
				txb_control.Multiline = false;
				// Mono drops the system password char when Multiline goes off again, so it is set anew.
				bool masked = txb_control.UseSystemPasswordChar;
				txb_control.UseSystemPasswordChar = !masked;
				txb_control.UseSystemPasswordChar = masked;

				// Wraps the inner box in the vertical padding: a 15 px box with the Padding of 7
				// set in InitializeComponent gives 29.
				this.Height = txb_control.Height + this.Padding.Top + this.Padding.Bottom;
			}
		}

		private GraphicsPath GetFigurePath(Rectangle rect, int radius)
		{
			GraphicsPath path = new GraphicsPath();
			try
			{
				// curveSize is the arc diameter, twice the radius. Four 90 degree arcs run
				// clockwise from the top-left corner, and CloseFigure joins them with straight
				// edges; for a 252 by 30 rectangle at the origin with radius 10, the top-right arc
				// sits in the 20 by 20 square at x 232. The caller disposes the path; if building
				// it throws, the error is logged and the partial path is still returned.
				float curveSize = radius * 2F;

				path.StartFigure();
				path.AddArc(rect.X, rect.Y, curveSize, curveSize, 180, 90);
				path.AddArc(rect.Right - curveSize, rect.Y, curveSize, curveSize, 270, 90);
				path.AddArc(rect.Right - curveSize, rect.Bottom - curveSize, curveSize, curveSize, 0, 90);
				path.AddArc(rect.X, rect.Bottom - curveSize, curveSize, curveSize, 90, 90);
				path.CloseFigure();
			}
			catch (Exception e)
			{
				Libraries.Utils.writeLog(logger, 0, "(0ex247) => " + e.Message);
			}
			return path;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				base.OnPaint(e);

				Graphics graph = e.Graphics;
				if (borderRadius > 1)
				{
					var rectBorderSmooth = this.ClientRectangle;
					// The inner border path is inset by the border size on each side: a 252 by 30
					// control with borderSize 2 gives 248 by 26 at (2, 2), with radius
					// borderRadius minus 2.
					var rectBorder = Rectangle.Inflate(rectBorderSmooth, -borderSize, -borderSize);
					int smoothSize = borderSize > 0 ? borderSize : 1;

					// The outer outline is drawn in the parent's back color, at least 1 px wide,
					// over the edge of the clipped region; with no Parent the pen creation throws
					// and the catch logs it, leaving no border.
					using (GraphicsPath pathBorderSmooth = GetFigurePath(rectBorderSmooth, borderRadius))
					using (GraphicsPath pathBorder = GetFigurePath(rectBorder, borderRadius - borderSize))
					using (Pen penBorderSmooth = new Pen(Parent.BackColor, smoothSize))
					using (Pen penBorder = new Pen(borderColor, borderSize))
					{

						// Clips the whole control, children included, to the outer rounded path;
						// the square branch resets Region to the client rectangle, so lowering
						// BorderRadius restores square corners.
						Region = new Region(pathBorderSmooth);
						if (borderRadius > 15) SetTextBoxRoundedRegion();

						graph.SmoothingMode = SmoothingMode.AntiAlias;
						penBorder.Alignment = PenAlignment.Center;

						if (isFocused) penBorder.Color = borderFocusColor;
						if (underlinedStyle)
						{
							graph.DrawPath(penBorderSmooth, pathBorderSmooth);
							graph.SmoothingMode = SmoothingMode.None;
							graph.DrawLine(penBorder, 0, Height - 1, Width, Height - 1);
						}
						else
						{
							graph.DrawPath(penBorderSmooth, pathBorderSmooth);
							graph.DrawPath(penBorder, pathBorder);
						}
					}
				}
				else
				{
					using (Pen penBorder = new Pen(borderColor, borderSize))
					{
						Region = new Region(ClientRectangle);
						penBorder.Alignment = PenAlignment.Inset;
						if (isFocused) penBorder.Color = borderFocusColor;

						if (underlinedStyle)
							graph.DrawLine(penBorder, 0, Height - 1, Width, Height - 1);
						else
							graph.DrawRectangle(penBorder, 0, 0, Width - 0.5F, Height - 0.5F);
					}
				}
			}
			catch (Exception ex)
			{
				Libraries.Utils.writeLog(logger, 0, "(0ex248) => " + ex.Message);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.DesignMode) UpdateControlHeight();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			UpdateControlHeight();
		}

		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			if (_TextChanged != null) _TextChanged(sender, e);
		}

		private void textBox1_Click(object sender, EventArgs e)
		{
			OnClick(e);
		}

		private void textBox1_MouseEnter(object sender, EventArgs e)
		{
			OnMouseEnter(e);
		}

		private void textBox1_MouseLeave(object sender, EventArgs e)
		{
			OnMouseLeave(e);
		}

		private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		private void textBox1_Enter(object sender, EventArgs e)
		{
			// Masking is restored before the placeholder is cleared so the first typed character
			// is hidden; clearing raises _TextChanged with empty text. Real text is fully selected
			// so typing replaces it.
			isFocused = true;
			if (txb_control.UseSystemPasswordChar != isPasswordChar) txb_control.UseSystemPasswordChar = isPasswordChar;
			if (!string.IsNullOrWhiteSpace(txb_control.Text) && txb_control.Text.Trim().Equals(placeholderText.Trim()))
			{
				txb_control.Text = string.Empty;
			}
			else
			{
				txb_control.SelectionStart = 0;
				txb_control.SelectionLength = txb_control.Text.Length;
			}
			Invalidate();
		}

		private void textBox1_GotFocus(object sender, EventArgs e)
		{
			isFocused = true;
			if (txb_control.UseSystemPasswordChar != isPasswordChar) txb_control.UseSystemPasswordChar = isPasswordChar;
			if (!string.IsNullOrWhiteSpace(txb_control.Text))
			{
				if (txb_control.Text.Trim().Equals(placeholderText.Trim()))
				{
					txb_control.Text = string.Empty;
				}
			}
			Invalidate();
		}

		private void textBox1_Leave(object sender, EventArgs e)
		{
			isFocused = false;

			// Blank or whitespace-only input is replaced by the placeholder through Texts, which
			// recolors it and lifts masking. LostFocus does the same; when both run, the second
			// sees the placeholder as text and skips, unless the placeholder itself is blank.
			if (string.IsNullOrWhiteSpace(txb_control.Text))
			{
				Texts = placeholderText;
			}

			Invalidate();
		}

		private void textBox1_LostFocus(object sender, EventArgs e)
		{
			isFocused = false;

			if (string.IsNullOrWhiteSpace(txb_control.Text))
			{
				Texts = placeholderText;
			}

			Invalidate();
		}

		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			if (_KeyDown != null) _KeyDown(sender, e);
		}

		#region Events Handler click image
		protected void rightPictureBox_click(object sender, EventArgs e)
		{
			if (_ClickRightImage != null) _ClickRightImage(this, e);
		}

		protected void leftPictureBox_click(object sender, EventArgs e)
		{
			if (_ClickLeftImage != null) _ClickLeftImage(this, e);
		}

		protected void appendRightPictureBox_click(object sender, EventArgs e)
		{
			if (_ClickAppendRightImage != null) _ClickAppendRightImage(this, e);
		}
		#endregion

		private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Box-left-dashboard");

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
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The inner borderless text box; it holds both the user's text and the placeholder text.
		/// </summary>
		private System.Windows.Forms.TextBox txb_control;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txb_control = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txb_control
			// 
			this.txb_control.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txb_control.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txb_control.Location = new System.Drawing.Point(7, 7);
			this.txb_control.Name = "txb_control";
			this.txb_control.Size = new System.Drawing.Size(238, 15);
			this.txb_control.TabIndex = 0;
			this.txb_control.Click += new System.EventHandler(this.textBox1_Click);
			this.txb_control.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.txb_control.Enter += new System.EventHandler(this.textBox1_Enter);
			this.txb_control.GotFocus += new System.EventHandler(this.textBox1_GotFocus);
			this.txb_control.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			this.txb_control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			this.txb_control.Leave += new System.EventHandler(this.textBox1_Leave);
			this.txb_control.LostFocus += new System.EventHandler(this.textBox1_LostFocus);
			this.txb_control.MouseEnter += new System.EventHandler(this.textBox1_MouseEnter);
			this.txb_control.MouseLeave += new System.EventHandler(this.textBox1_MouseLeave);
			// 
			// CustomTextBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txb_control);
			this.Font = new System.Drawing.Font("Segoe UI", 8F);
			this.ForeColor = System.Drawing.Color.DimGray;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "CustomTextBox";
			this.Padding = new System.Windows.Forms.Padding(7);
			this.Size = new System.Drawing.Size(252, 30);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
