/*
 * Vertical strip of three icon buttons (regions, connections, settings) that switches the main
 * window between its views. Each click handler ignores a click on the item that is already
 * selected. Otherwise it calls SetActivedItem so that exactly one item is selected, then asks the
 * MainForm given to the constructor to show the matching view. The settings click also resets the
 * settings side menu to its first entry before the settings panels appear. ShowHide can be called
 * from any thread and runs on the UI thread.
 */
using QuavoVia.Components;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public class BoxMainMenu : UserControl
    {
        private readonly static Logger logger = LogManager.GetLogger("Menu-menu");
        /// <summary>
        /// Owning form, set in the constructor; every click handler calls into it.
        /// </summary>
        private MainForm mainForm;
        
        private ItemMenu itemMenuSetting;
        private ItemMenu itemMenuConn;
        private ItemMenu itemMenuRegion;
        private System.ComponentModel.IContainer components = null;

        public BoxMainMenu(MainForm _mainForm)
        {
            // InitializeComponent must run first because it creates the three items and wires
            // their click events.
            InitializeComponent();
            mainForm = _mainForm;
        }

        public void ShowHide(bool _visible)
        {
            // Invoke blocks the caller until the UI thread has run the lambda, and the return
            // stops the show or hide from running a second time on the wrong thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (_visible)
                        this.Show();
                    else
                        this.Hide();
                }));
                return;
            }
            if (_visible)
                this.Show();
            else
                this.Hide();
        }

        /// <summary>
        /// Index 1 selects connections and 2 selects settings; any other value, 0 and negatives
        /// included, selects regions. Each case writes all three flags, so exactly one item stays
        /// selected.
        /// </summary>
        public void SetActivedItem(int _indexItem)
        {
            try
            {
                switch (_indexItem)
                {
                    case 1:
                        itemMenuConn.IsSelected = true;
                        itemMenuRegion.IsSelected = false;
                        itemMenuSetting.IsSelected = false;
                        break;
                    case 2:
                        itemMenuSetting.IsSelected = true;
                        itemMenuRegion.IsSelected = false;
                        itemMenuConn.IsSelected = false;
                        break;
                    default:
                        itemMenuRegion.IsSelected = true;
                        itemMenuConn.IsSelected = false;
                        itemMenuSetting.IsSelected = false;
                        break;
                }
            }
            catch (Exception e)
            {
                Utils.writeLog(logger, LogLevel.Error, "(0ex197) => " + e.Message);
            }
        }

        private void itemMenuConn_Click(object sender, EventArgs e)
        {
            // A click on the view already shown does nothing, so that view is not rebuilt.
            if (!itemMenuConn.IsSelected)
            {
                SetActivedItem(1);
                mainForm.GotoDashboardConnections();
            }
        }

        private void itemMenuRegion_Click(object sender, EventArgs e)
        {
            if (!itemMenuRegion.IsSelected)
            {
                SetActivedItem(0);
                mainForm.GotoDashboardRegions();
            }
        }

        private void itemMenuSetting_Click(object sender, EventArgs e)
        {
            if (!itemMenuSetting.IsSelected)
            {
                SetActivedItem(2);

                // The settings side menu is set back to entry 0 before its panels are shown, so
                // settings always reopen on that entry.
                mainForm.boxMenuSetting.SetActivedItem(0);
                mainForm.ShowSettingPanels();
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemMenuSetting = new ItemMenu();
            this.itemMenuConn = new ItemMenu();
            this.itemMenuRegion = new ItemMenu();
            this.SuspendLayout();
            // 
            // itemMenuSetting
            // 
            this.itemMenuSetting.BackColor = System.Drawing.Color.Transparent;
            this.itemMenuSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.itemMenuSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemMenuSetting.ImageDefault = global::QuavoVia.Properties.Resources.menu_setting;
            this.itemMenuSetting.ImageSelected = global::QuavoVia.Properties.Resources.menu_setting_selected;
            this.itemMenuSetting.IsSelected = false;
            this.itemMenuSetting.Location = new System.Drawing.Point(0, 72);
            this.itemMenuSetting.Name = "itemMenuSetting";
            this.itemMenuSetting.Size = new System.Drawing.Size(45, 36);
            this.itemMenuSetting.TabIndex = 5;
            this.itemMenuSetting._OnClick += itemMenuSetting_Click;
            // 
            // itemMenuConn
            // 
            this.itemMenuConn.BackColor = System.Drawing.Color.Transparent;
            this.itemMenuConn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.itemMenuConn.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemMenuConn.ImageDefault = global::QuavoVia.Properties.Resources.menu_conn;
            this.itemMenuConn.ImageSelected = global::QuavoVia.Properties.Resources.menu_conn_selected;
            this.itemMenuConn.IsSelected = false;
            this.itemMenuConn.Location = new System.Drawing.Point(0, 36);
            this.itemMenuConn.Name = "itemMenuConn";
            this.itemMenuConn.Size = new System.Drawing.Size(45, 36);
            this.itemMenuConn.TabIndex = 4;
            this.itemMenuConn._OnClick += itemMenuConn_Click;
            // 
            // itemMenuRegion
            // 
            this.itemMenuRegion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(28)))), ((int)(((byte)(63)))));
            this.itemMenuRegion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.itemMenuRegion.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemMenuRegion.ImageDefault = global::QuavoVia.Properties.Resources.menu_region;
            this.itemMenuRegion.ImageSelected = global::QuavoVia.Properties.Resources.menu_region_selected;
            this.itemMenuRegion.IsSelected = true;
            this.itemMenuRegion.Location = new System.Drawing.Point(0, 0);
            this.itemMenuRegion.Name = "itemMenuRegion";
            this.itemMenuRegion.Size = new System.Drawing.Size(45, 36);
            this.itemMenuRegion.TabIndex = 3;
            this.itemMenuRegion._OnClick += itemMenuRegion_Click;
            // 
            // BoxMainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.itemMenuSetting);
            this.Controls.Add(this.itemMenuConn);
            this.Controls.Add(this.itemMenuRegion);
            this.Name = "BoxMainMenu";
            this.Size = new System.Drawing.Size(45, 476);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
