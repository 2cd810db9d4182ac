using QuavoVia.Components;
using QuavoVia.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
	public partial class BoxSelectServer
	{
		private IContainer components = null;

		private Label lbl_title;

		private CustomTextBox txb_search;

		private CustomComboBox cb_type_server;

		private DataGridView grv_servers;

		private Panel panel_top;

		private Label lbl_title_logo;

		private PictureBox pictureBox2;

		private Label lbl_close;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(BoxSelectServer));
			lbl_title = new Label();
			txb_search = new CustomTextBox();
			cb_type_server = new CustomComboBox();
			grv_servers = new DataGridView();
			panel_top = new Panel();
			lbl_title_logo = new Label();
			pictureBox2 = new PictureBox();
			lbl_close = new Label();
			((ISupportInitialize)grv_servers).BeginInit();
			panel_top.SuspendLayout();
			((ISupportInitialize)pictureBox2).BeginInit();
			SuspendLayout();
			lbl_title.Font = new Font("Segoe UI", 12.5f, FontStyle.Regular, GraphicsUnit.Pixel);
			lbl_title.ForeColor = Color.White;
			lbl_title.Location = new Point(19, 32);
			lbl_title.Name = "lbl_title";
			lbl_title.Size = new Size(267, 21);
			lbl_title.TabIndex = 2;
			lbl_title.Text = "Change your server";
			txb_search.AppendRightImage = null;
			txb_search.AppendRightImageCursor = Cursors.Default;
			txb_search.BackColor = Color.FromArgb(15, 39, 74);
			txb_search.BorderColor = Color.FromArgb(150, 156, 170);
			txb_search.BorderFocusColor = Color.FromArgb(0, 120, 215);
			txb_search.BorderRadius = 0;
			txb_search.BorderSize = 1;
			txb_search.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
			txb_search.ForeColor = Color.DimGray;
			txb_search.IsPasswordChar = false;
			txb_search.IsReadOnly = false;
			txb_search.LeftImage = Resources.search_icon;
			txb_search.LeftImageCursor = Cursors.Default;
			txb_search.Location = new Point(19, 57);
			txb_search.Margin = new Padding(4);
			txb_search.Multiline = false;
			txb_search.MyFont = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
			txb_search.Name = "txb_search";
			txb_search.Padding = new Padding(7);
			txb_search.RightImage = null;
			txb_search.RightImageCursor = Cursors.Default;
			txb_search.Size = new Size(136, 28);
			txb_search.SizeRightImage = new Size(0, 0);
			txb_search.TabIndex = 3;
			txb_search.Texts = "";
			txb_search.UnderlinedStyle = true;
			txb_search.UseAppendRightImage = false;
			txb_search.UseLeftImage = true;
			txb_search.UseRightImage = false;
			txb_search.WithLefImage = 0;
			txb_search._TextChanged += txb_search__TextChanged;
			txb_search._KeyDown += txb_search__KeyDown;
			cb_type_server.BackColor = Color.FromArgb(15, 39, 74);
			cb_type_server.BorderColor = Color.MediumSlateBlue;
			cb_type_server.BorderRadius = 0;
			cb_type_server.BorderSize = 0;
			cb_type_server.DropDownStyle = ComboBoxStyle.DropDownList;
			cb_type_server.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
			cb_type_server.ForeColor = Color.DimGray;
			cb_type_server.IconColor = Color.White;
			cb_type_server.IsEnable = true;
			cb_type_server.ListBackColor = Color.FromArgb(15, 39, 74);
			cb_type_server.ListTextColor = Color.White;
			cb_type_server.Location = new Point(162, 57);
			cb_type_server.MinimumSize = new Size(95, 20);
			cb_type_server.MyFont = new Font("Segoe UI", 10f);
			cb_type_server.Name = "cb_type_server";
			cb_type_server.SelectedTextColor = Color.White;
			cb_type_server.Size = new Size(124, 28);
			cb_type_server.TabIndex = 4;
			cb_type_server.Texts = "";
			cb_type_server.OnSelectedIndexChanged += cb_type_server_OnSelectedIndexChanged;
			grv_servers.AllowUserToAddRows = false;
			grv_servers.AllowUserToDeleteRows = false;
			grv_servers.BackgroundColor = Color.FromArgb(15, 39, 74);
			grv_servers.BorderStyle = BorderStyle.None;
			grv_servers.CellBorderStyle = DataGridViewCellBorderStyle.None;
			grv_servers.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			columnHeadersCellStyle.BackColor = Color.FromArgb(15, 34, 68);
			columnHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
			columnHeadersCellStyle.ForeColor = Color.FromArgb(204, 208, 216);
			columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
			columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
			columnHeadersCellStyle.WrapMode = DataGridViewTriState.False;
			grv_servers.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
			grv_servers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			defaultCellStyle.BackColor = Color.FromArgb(15, 39, 74);
			defaultCellStyle.Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
			defaultCellStyle.ForeColor = Color.FromArgb(196, 196, 206);
			defaultCellStyle.SelectionBackColor = Color.FromArgb(15, 39, 74);
			defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
			defaultCellStyle.WrapMode = DataGridViewTriState.False;
			grv_servers.DefaultCellStyle = defaultCellStyle;
			grv_servers.EnableHeadersVisualStyles = false;
			grv_servers.GridColor = Color.FromArgb(15, 34, 68);
			grv_servers.Location = new Point(19, 95);
			grv_servers.Name = "grv_servers";
			grv_servers.ReadOnly = true;
			grv_servers.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			rowHeadersCellStyle.BackColor = Color.FromArgb(15, 39, 74);
			rowHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
			rowHeadersCellStyle.ForeColor = Color.FromArgb(204, 208, 216);
			rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
			rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
			rowHeadersCellStyle.WrapMode = DataGridViewTriState.False;
			grv_servers.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
			grv_servers.RowHeadersVisible = false;
			grv_servers.Size = new Size(267, 118);
			grv_servers.TabIndex = 5;
			grv_servers.CellClick += grv_servers_CellClick;
			grv_servers.DataError += grv_servers_DataError;
			panel_top.BackColor = Color.Transparent;
			panel_top.Controls.Add(lbl_title_logo);
			panel_top.Controls.Add(pictureBox2);
			panel_top.Controls.Add(lbl_close);
			panel_top.Dock = DockStyle.Top;
			panel_top.Location = new Point(0, 0);
			panel_top.Name = "panel_top";
			panel_top.Size = new Size(300, 25);
			panel_top.TabIndex = 6;
			panel_top.MouseDown += panel_top_MouseDown;
			panel_top.MouseMove += panel_top_MouseMove;
			panel_top.MouseUp += panel_top_MouseUp;
			lbl_title_logo.Dock = DockStyle.Left;
			lbl_title_logo.Font = new Font("Segoe UI", 7.5f, FontStyle.Regular, GraphicsUnit.Pixel);
			lbl_title_logo.ForeColor = Color.White;
			lbl_title_logo.Location = new Point(40, 0);
			lbl_title_logo.Name = "lbl_title_logo";
			lbl_title_logo.Size = new Size(55, 25);
			lbl_title_logo.TabIndex = 10;
			lbl_title_logo.Text = "QuavoVia";
			lbl_title_logo.TextAlign = ContentAlignment.MiddleLeft;
			pictureBox2.Dock = DockStyle.Left;
			pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
			pictureBox2.Location = new Point(0, 0);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new Size(40, 25);
			pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
			pictureBox2.TabIndex = 9;
			pictureBox2.TabStop = false;
			lbl_close.Dock = DockStyle.Right;
			lbl_close.FlatStyle = FlatStyle.Flat;
			lbl_close.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lbl_close.ForeColor = SystemColors.Control;
			lbl_close.Image = Resources.close;
			lbl_close.Location = new Point(271, 0);
			lbl_close.Name = "lbl_close";
			lbl_close.Size = new Size(29, 25);
			lbl_close.TabIndex = 6;
			lbl_close.TextAlign = ContentAlignment.MiddleCenter;
			lbl_close.Click += lbl_close_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(17, 33, 71);
			Controls.Add(panel_top);
			Controls.Add(grv_servers);
			Controls.Add(cb_type_server);
			Controls.Add(txb_search);
			Controls.Add(lbl_title);
			Name = "BoxSelectServer";
			Size = new Size(300, 225);
			Load += BoxSelectServer_Load;
			((ISupportInitialize)grv_servers).EndInit();
			panel_top.ResumeLayout(false);
			((ISupportInitialize)pictureBox2).EndInit();
			ResumeLayout(false);
		}
	}
}
