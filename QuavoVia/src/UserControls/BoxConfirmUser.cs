/*
 * A popup box drawn over the main form that shows a title, a message, an optional detail line and
 * a type icon. ShowPopup fills the labels, sets TypeError to pick the icon, then calls
 * ShowHide(true). The label setters, TypeError and ShowHide all check InvokeRequired and rerun
 * their work through Invoke, so ShowPopup can be called from a worker thread. Dragging the top
 * strip moves the box, and the close icon or OK button hides it.
 */
using QuavoVia.Libraries;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
	public partial class BoxConfirmUser : UserControl
	{
		/// <summary>
		/// Used for the logout check in ShowPopup, the scale factor and the drag offset.
		/// </summary>
		MainForm mainForm;

		/// <summary>
		/// Set on MouseDown over panel_top and cleared on MouseUp, so MouseMove moves the box only
		/// while the button is held.
		/// </summary>
		bool Dragging = false;

		/// <summary>
		/// The cursor's offset inside panel_top when the drag began.
		/// </summary>
		Point StartPoint = new Point(0, 0);

		private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("POPUP-Confirm");

		public BoxConfirmUser(MainForm _mainForm)
		{
			InitializeComponent();
			mainForm = _mainForm;
			// The handle is made here, on the UI thread: ShowPopup often comes first from a worker
			// (a failed connect), and a control whose handle that thread made can't be hidden later.
			IntPtr temp = this.Handle;

			LoadLangText();
		}

		private void BoxPopup_Load(object sender, EventArgs e)
		{

		}


		private void pic_close_Click(object sender, EventArgs e)
		{
			ShowHide(false);
		}

		/// <summary>
		/// Hiển thị hoặc ẩn popup
		/// </summary>
		/// <param name="_visible"></param>
		public void ShowHide(bool _visible)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate ()
				{
					if (_visible)
					{
						// BringToFront comes before Show so the box appears above sibling controls
						// on the parent.
						this.BringToFront();
						this.Show();
					}
					else
					{
						this.Hide();
					}
				}));
			}
			else
			{
				if (_visible)
				{
					this.BringToFront();
					this.Show();
				}
				else
				{
					this.Hide();
				}
			}
		}

		/// <summary>
		/// Hien thị popup thong tin
		/// </summary>
		/// <param name="_title"></param>
		/// <param name="_content"></param>
		/// <param name="_typeError">
		/// 0: danger
		/// 1: warning
		/// 2: success
		/// </param>
		public void ShowPopup(string _title, string _content, int _typeError, string _detailContent = "")
		{
			// Each of these checks returns without changing or showing the box, so nothing pops up
			// during a logout, while the LogInInfor flags are set, or for a null title or content.
			if (mainForm.HasJustLoggedOut) return;

			if (LogInInfor.requiredCancelReconnectByUser || LogInInfor.requiredConnectionByUser) return;

			if (_title == null || _content == null) return;

			TypeError = _typeError;

			ChangeTextLabel(lbl_title, _title);

			ChangeTextLabel(lbl_content, Utils.GetShortContent(_content, 62, "..."));

			// An empty detail hides its label, so an earlier popup's detail text does not stay
			// visible.
			if (_detailContent != "")
			{
				ChangeTextLabel(lbl_detail_error, Utils.GetShortContent(_detailContent, 62, "..."));
				ChangVisibleLabel(lbl_detail_error, true);
			}
			else
			{
				ChangVisibleLabel(lbl_detail_error, false);
			}

			ShowHide(true);
		}

		void ChangVisibleLabel(Label _label, bool _isVisiable)
		{
			if (_label.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate ()
				{
					_label.Visible = _isVisiable;
				}));
			}
			else
			{
				_label.Visible = _isVisiable;
			}
		}

		void ChangeTextLabel(Label _label, string _text)
		{
			if (_label.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate ()
				{
					_label.Text = _text;
				}));
			}
			else
			{
				_label.Text = _text;
			}
		}

		public bool MaybeCloseAuto { get => maybeCloseAuto; set => maybeCloseAuto = value; }
		public int TypeError
		{
			get
			{
				return typeError;
			}
			set
			{
				// The value is stored before the thread check, so the getter already reads it, and
				// the Invoke call then runs the setter again on the UI thread to swap the image;
				// the return keeps pic_alert from being touched on the worker thread.
				typeError = value;

				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(delegate
					{
						this.TypeError = value;
					}));
					return;
				}

				// A value that matches none of the three branches keeps the previous icon.
				if (value == (int)NormalVariables.ERROR_POPUP_TYPE.ERROR)
				{
					pic_alert.Image = Properties.Resources.error_popup;
				}
				else if (value == (int)NormalVariables.ERROR_POPUP_TYPE.WARNING)
				{
					pic_alert.Image = Properties.Resources.warning_popup;
				}
				else if (value == 2)
				{
					pic_alert.Image = Properties.Resources.success_popup;
				}
			}
		}

		int typeError = 0;

		/// <summary>
		/// Scales the design sizes by GetCurrentScale; at 1.5 the box becomes 450x255 and the
		/// button 132x45 at (24,192).
		/// </summary>
		void ResizeScaleCustomComponents()
		{
			// Box
			Size = new Size((int)(300 * mainForm.GetCurrentScale()), (int)(170 * mainForm.GetCurrentScale()));

			// Button
			btn_ok.Size = new Size((int)(88 * mainForm.GetCurrentScale()), (int)(30 * mainForm.GetCurrentScale()));
			btn_ok.Location = new Point((int)(16 * mainForm.GetCurrentScale()), (int)(128 * mainForm.GetCurrentScale()));
		}

		public void LoadLangText()
		{
			btn_ok.Text = Utils.lg("popup_title_button_confirm");
		}

		private void panel_top_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate ()
				{
					Dragging = true;
					StartPoint = new Point(e.X, e.Y);
				}));
			}
			else
			{
				Dragging = true;
				StartPoint = new Point(e.X, e.Y);
			}

		}

		private void panel_top_MouseMove(object sender, MouseEventArgs e)
		{
			if (Dragging)
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(delegate ()
					{
						Point p = PointToScreen(e.Location);
						// The screen point minus the grab offset minus mainForm's location gives
						// the new Location; with the cursor at (500,300), offset (10,5) and
						// mainForm at (100,50), the box moves to (390,245).
						Location = new Point(p.X - this.StartPoint.X - mainForm.Location.X, p.Y - this.StartPoint.Y - mainForm.Location.Y);
					}));
				}
				else
				{
					Point p = PointToScreen(e.Location);
					Location = new Point(p.X - this.StartPoint.X - mainForm.Location.X, p.Y - this.StartPoint.Y - mainForm.Location.Y);
				}
			}
		}

		private void panel_top_MouseUp(object sender, MouseEventArgs e)
		{
			Dragging = false;
		}

		private void btn_ok_Click(object sender, EventArgs e)
		{
			ShowHide(false);
		}

		bool maybeCloseAuto = false;
	}
}
