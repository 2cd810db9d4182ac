/*
 * A fixed 555×555 control that only shows a background image from its resource file; the image is
 * anchored on all four sides so it stretches with the control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QuavoVia.Properties;
using QuavoVia.Libraries;

namespace QuavoVia.UserControls
{
    public class PanelLeftLogin : UserControl
    {
        private PictureBox pic_left;
        private IContainer components = null;

        public PanelLeftLogin()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PanelLeftLogin));
            this.pic_left = new PictureBox();
            ((ISupportInitialize)(this.pic_left)).BeginInit();
            this.SuspendLayout();
            // 
            // pic_left
            // 
            this.pic_left.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pic_left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pic_left.BackgroundImage")));
            this.pic_left.Location = new System.Drawing.Point(0, 0);
            this.pic_left.Margin = new Padding(2);
            this.pic_left.Name = "pic_left";
            this.pic_left.Size = new System.Drawing.Size(555, 555);
            this.pic_left.TabIndex = 2;
            this.pic_left.TabStop = false;

            // 
            // PanelLeftLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.pic_left);
            this.Margin = new Padding(2);
            this.Name = "PanelLeftLogin";
            this.Size = new System.Drawing.Size(555, 555);
            ((ISupportInitialize)(this.pic_left)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
