/*
 * A single label filling a small UserControl, used as one selectable item. Its setters copy the
 * image, text and colors into the label, while MyValue is only stored. Clicking the label sets the
 * static isSelected flag, which every instance shares.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.Components
{
    /// <summary>
    /// item in combobox custom
    /// </summary>
    public class ItemSelect : UserControl
    {
        /// <summary>
        /// Image shown beside the text
        /// </summary>
        private Image myImage;
        /// <summary>
        /// The value when click
        /// </summary>
        private string myValue;
        /// <summary>
        /// Display Value
        /// </summary>
        private string myDisplay;

        /// <summary>
        /// Force custom Color for text
        /// </summary>
        private Color myForceColor;
        /// <summary>
        /// Backing value for MyBackColor, which also copies it to the label.
        /// </summary>
        private Color myBackColor;

        public Color MyForceColor
        {
            get { return myForceColor; }

            set
            {
                myForceColor = value; //now it is visible in the Properties window
                this.lbl_component.ForeColor = value;
            }
        }

        public Color MyBackColor
        {
            get { return myBackColor; }

            set
            {
                myBackColor = value; //now it is visible in the Properties window
                this.lbl_component.BackColor = value;
            }
        }

        public Image MyImage
        {
            get { return myImage; }

            set
            {
                myImage = value; //now it is visible in the Properties window
                // The label draws the image middle-left, beneath the padded text.
                this.lbl_component.Image = value;
            }
        }


        public string MyDisplay
        {
            get { return myDisplay; }

            set
            {
                myDisplay = value; //now it is visible in the Properties window
                // Eight leading spaces push the text past the left-aligned image; MyDisplay
                // returns the value without them.
                this.lbl_component.Text = "        " + value;
            }
        }

        public string MyValue
        {
            get { return myValue; }

            set
            {
                myValue = value; //now it is visible in the Properties window
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ItemSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so one click on any instance sets it for all; nothing in this class sets it back
        /// to false.
        /// </summary>
        public static bool isSelected = false;
        
        private void lbl_component_Click(object sender, EventArgs e)
        {
            isSelected = true;
        }

        #region ================= SUPPORT CODE GENERATED =================
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_component = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbl_component
            // 
            this.lbl_component.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_component.Image = global::QuavoVia.Properties.Resources.eng_flag;
            this.lbl_component.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_component.Location = new System.Drawing.Point(0, 0);
            this.lbl_component.Name = "lbl_component";
            this.lbl_component.Size = new System.Drawing.Size(229, 20);
            this.lbl_component.TabIndex = 0;
            this.lbl_component.Text = "        Select Item";
            this.lbl_component.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_component.Click += new System.EventHandler(this.lbl_component_Click);
            // 
            // ItemSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_component);
            this.Name = "ItemSelect";
            this.Size = new System.Drawing.Size(229, 20);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbl_component;
        private System.Windows.Forms.Timer timer1;
        #endregion
    }
}
