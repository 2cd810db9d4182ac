/*
 * Builds a scaled promotional panel for the right side of a login screen: a stretched background
 * image, a picture docked at the bottom and two caption lines. The constructor applies base
 * settings, then resizes the control by the main form's scale factor, then builds the children,
 * whose positions and sizes are multiplied by that same factor. ShowHide lets callers on any
 * thread show or hide the whole control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public class BoxRightLogin : UserControl
    {
        private IContainer components = null;
        Panel pn_body;
        PictureBox pic_bottom;
        Label lbl_title_right_login2,lbl_title_right_login1;
        /// <summary>
        /// Must be assigned before LoadComponents runs, because every child measurement calls
        /// GetCurrentScale on it.
        /// </summary>
        MainForm mainForm = null;


        public BoxRightLogin(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            // Replaces the 545 x 419 size set in InitializeComponent; with a scale of 1.5 this
            // gives 982 x 709, since the int casts truncate 982.5 and 709.5.
            this.Size = new System.Drawing.Size((int)(655.0f * mainForm.GetCurrentScale()), (int)(473.0f * mainForm.GetCurrentScale()));
            LoadComponents();
        }


        
        private void LoadComponents()
        {

            this.pn_body = new System.Windows.Forms.Panel();
            this.pn_body.BackColor = System.Drawing.Color.Transparent;
            // Because the panel is docked right, docking decides its position: it keeps its scaled
            // width of 510 and fills the control's height, so the Location set below has no
            // effect.
            this.pn_body.Dock = System.Windows.Forms.DockStyle.Right;
            this.pn_body.Location = new System.Drawing.Point((int)(35.0f * mainForm.GetCurrentScale()), 0);
            this.pn_body.Name = "pn_body";
            this.pn_body.Size = new System.Drawing.Size((int)(510.0f * mainForm.GetCurrentScale()), (int)(419.0f * mainForm.GetCurrentScale()));
            this.pn_body.TabIndex = 0;

            this.SuspendLayout();
            this.Controls.Add(this.pn_body);
            this.ResumeLayout(false);

            this.pic_bottom = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)( this.pic_bottom)).BeginInit();
            this.lbl_title_right_login1 = new System.Windows.Forms.Label();
            this.lbl_title_right_login2 = new System.Windows.Forms.Label();

            // Docked to the bottom of the panel, so it spans the panel's width and keeps its
            // scaled height of 324, leaving an empty band above it for the labels.
            this.pic_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pic_bottom.Image = global::QuavoVia.Properties.Resources.app_right;
            this.pic_bottom.Location = new System.Drawing.Point((int)(0.0f * mainForm.GetCurrentScale()), (int)(95.0f * mainForm.GetCurrentScale()));
            this.pic_bottom.Name = "pic_bottom";
            this.pic_bottom.Size = new System.Drawing.Size((int)(510.0f * mainForm.GetCurrentScale()), (int)(324.0f * mainForm.GetCurrentScale()));
            this.pic_bottom.TabIndex = 0;
            this.pic_bottom.TabStop = false;


            this.lbl_title_right_login1.BackColor = System.Drawing.Color.Transparent;
            // The font is a fixed 12 pixels and is not multiplied by the scale, unlike the label's
            // position and size.
            this.lbl_title_right_login1.Font = new System.Drawing.Font("Segoe UI", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_right_login1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            // Labels are not docked, so their scaled y offsets of 32 and 56 place them one under
            // the other in the band above the picture.
            this.lbl_title_right_login1.Location = new System.Drawing.Point(0, (int)(32.0f * mainForm.GetCurrentScale()));
            this.lbl_title_right_login1.Name = "lbl_title_right_login1";

            this.lbl_title_right_login1.Size = new System.Drawing.Size((int)(457.0f * mainForm.GetCurrentScale()), (int)(18.0f * mainForm.GetCurrentScale()));
            this.lbl_title_right_login1.TabIndex = 0;
            this.lbl_title_right_login1.Text = "Servers in 100+ Countries Worldwide. Access any Website in any Country";

            this.lbl_title_right_login2.BackColor = System.Drawing.Color.Transparent;
            this.lbl_title_right_login2.Font = new System.Drawing.Font("Segoe UI", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_right_login2.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_title_right_login2.Location = new System.Drawing.Point(0, (int)(56.0f * mainForm.GetCurrentScale()));
            this.lbl_title_right_login2.Name = "lbl_title_right_login2";

            this.lbl_title_right_login2.Size = new System.Drawing.Size((int)(457.0f * mainForm.GetCurrentScale()), (int)(18.0f * mainForm.GetCurrentScale()));
            this.lbl_title_right_login2.TabIndex = 1;
            this.lbl_title_right_login2.Text = "Protect Your Data from Hackers";

            this.pn_body.SuspendLayout();
            this.pn_body.Controls.Add(this.lbl_title_right_login2);
            this.pn_body.Controls.Add(this.pic_bottom);
            ((System.ComponentModel.ISupportInitialize)(this.pic_bottom)).EndInit();
            this.pn_body.Controls.Add(this.lbl_title_right_login1);
            this.pn_body.ResumeLayout();
            this.pn_body.PerformLayout();
        }
        /// <summary>
        /// When called off the UI thread, Invoke runs the same branch on the UI thread and waits
        /// for it. BringToFront comes before Show so the control appears above its sibling
        /// controls.
        /// </summary>
        public void ShowHide(Boolean _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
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

                });
                    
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

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; child controls in Controls are
            // disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// These settings are applied first; the Size set here is then overwritten by the scaled
        /// size in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::QuavoVia.Properties.Resources.box_right_login;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.DoubleBuffered = true;
            this.Name = "BoxRightLogin";
            this.Size = new System.Drawing.Size(545, 419);
            
        }
    }
}
