// Stand-in for the NuGet package Tulpep.NotificationWindow (PopupNotifier toast window), which is not served here: keeps only the members QuavoVia uses and shows a plain window with no fading.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tulpep.NotificationWindow
{
    /// <summary>
    /// Shows an image, a bold title and the content in a small borderless window at the
    /// bottom-right of the working area. The window stays for Delay plus the fade-in and fade-out
    /// time (AnimationDuration each) of the real package, then closes.
    /// </summary>
    public class PopupNotifier
    {
        public PopupNotifier()
        {
            TitleText = string.Empty;
            ContentText = string.Empty;
            ContentColor = SystemColors.ControlText;
            AnimationDuration = 1000;
            Delay = 3000;
        }

        public string TitleText { get; set; }
        public string ContentText { get; set; }
        public Color ContentColor { get; set; }
        public Image Image { get; set; }
        public int AnimationDuration { get; set; }
        public int Delay { get; set; }

        public void Popup()
        {
            NotifierWindow window = new NotifierWindow(this);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            window.Location = new Point(area.Right - window.Width - 10, area.Bottom - window.Height - 10);

            Timer timer = new Timer();
            timer.Interval = Math.Max(1, Delay + 2 * AnimationDuration);
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                timer.Dispose();
                window.Close();
            };
            window.Show();
            timer.Start();
        }

        private class NotifierWindow : Form
        {
            private readonly PopupNotifier notifier;

            public NotifierWindow(PopupNotifier _notifier)
            {
                notifier = _notifier;
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                TopMost = true;
                BackColor = SystemColors.Control;
                Size = new Size(400, 100);
            }

            /// <summary>
            /// The toast does not take the focus from the window in use.
            /// </summary>
            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Graphics graph = e.Graphics;
                int textLeft = 10;
                if (notifier.Image != null)
                {
                    graph.DrawImage(notifier.Image, 10, (Height - 48) / 2, 48, 48);
                    textLeft = 68;
                }
                using (Font titleFont = new Font(Font, FontStyle.Bold))
                {
                    TextRenderer.DrawText(graph, notifier.TitleText, titleFont,
                        new Rectangle(textLeft, 10, Width - textLeft - 10, 20), Color.Gray,
                        TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
                TextRenderer.DrawText(graph, notifier.ContentText, Font,
                    new Rectangle(textLeft, 34, Width - textLeft - 10, Height - 44), notifier.ContentColor,
                    TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                using (Pen pen = new Pen(Color.Gray))
                {
                    graph.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
