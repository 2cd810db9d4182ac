using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NLog;

namespace QuavoVia.UserControls
{
    public partial class PanelConnectionsSetting
    {
        private static readonly Logger logger = LogManager.GetLogger("Conn-Settings");
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.ckb_internet_kill_switch = new System.Windows.Forms.CheckBox();
            this.lbl_kill_witch = new System.Windows.Forms.Label();
            this.lbl_process_killsw = new System.Windows.Forms.Label();
            this.pn_kill_switch = new System.Windows.Forms.Panel();
            this.cbo_protocol = new System.Windows.Forms.ComboBox();
            this.lbl_protocol_title = new System.Windows.Forms.Label();
            this.pn_auto_protocol = new System.Windows.Forms.Panel();
            this.lbl_auto_server = new System.Windows.Forms.Label();
            this.pn_auto_server = new System.Windows.Forms.Panel();
            this.lbl_clear_server = new System.Windows.Forms.Label();
            this.lbl_server_title = new System.Windows.Forms.Label();
            this.lbl_select_server = new System.Windows.Forms.Label();
            this.ckb_always_on_launches = new System.Windows.Forms.CheckBox();
            this.lbl_sett_laugh = new System.Windows.Forms.Label();
            this.pn_sett_laugh = new System.Windows.Forms.Panel();
            this.pn_auto_connect = new System.Windows.Forms.Panel();
            this.lbl_line_basic = new System.Windows.Forms.Label();
            this.lbl_title_auto_connect = new System.Windows.Forms.Label();
            this.pn_kill_switch.SuspendLayout();
            this.pn_auto_protocol.SuspendLayout();
            this.pn_auto_server.SuspendLayout();
            this.pn_sett_laugh.SuspendLayout();
            this.pn_auto_connect.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(64, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(536, 2);
            this.label1.TabIndex = 15;
            // 
            // ckb_internet_kill_switch
            // 
            this.ckb_internet_kill_switch.Dock = System.Windows.Forms.DockStyle.Left;
            this.ckb_internet_kill_switch.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_internet_kill_switch.Location = new System.Drawing.Point(0, 0);
            this.ckb_internet_kill_switch.Name = "ckb_internet_kill_switch";
            this.ckb_internet_kill_switch.Size = new System.Drawing.Size(24, 36);
            this.ckb_internet_kill_switch.TabIndex = 36;
            this.ckb_internet_kill_switch.UseVisualStyleBackColor = true;
            this.ckb_internet_kill_switch.CheckedChanged += new System.EventHandler(this.Ckb_internet_kill_switch_CheckStateChanged);
            // 
            // lbl_kill_witch
            // 
            this.lbl_kill_witch.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_kill_witch.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_kill_witch.Location = new System.Drawing.Point(24, 0);
            this.lbl_kill_witch.Name = "lbl_kill_witch";
            this.lbl_kill_witch.Size = new System.Drawing.Size(500, 36);
            this.lbl_kill_witch.TabIndex = 20;
            this.lbl_kill_witch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_kill_witch.Click += new System.EventHandler(this.Lbl_kill_witch_Click);
            // 
            // lbl_process_killsw
            // 
            this.lbl_process_killsw.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_process_killsw.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_process_killsw.Location = new System.Drawing.Point(530, 0);
            this.lbl_process_killsw.Name = "lbl_process_killsw";
            this.lbl_process_killsw.Size = new System.Drawing.Size(45, 36);
            this.lbl_process_killsw.TabIndex = 41;
            // 
            // pn_kill_switch
            // 
            this.pn_kill_switch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_kill_switch.Controls.Add(this.lbl_process_killsw);
            this.pn_kill_switch.Controls.Add(this.lbl_kill_witch);
            this.pn_kill_switch.Controls.Add(this.ckb_internet_kill_switch);
            this.pn_kill_switch.Location = new System.Drawing.Point(64, 229);
            this.pn_kill_switch.Name = "pn_kill_switch";
            this.pn_kill_switch.Size = new System.Drawing.Size(575, 36);
            this.pn_kill_switch.TabIndex = 41;
            // 
            // cbo_protocol
            // 
            this.cbo_protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_protocol.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_protocol.FormattingEnabled = true;
            this.cbo_protocol.Location = new System.Drawing.Point(97, 5);
            this.cbo_protocol.Name = "cbo_protocol";
            this.cbo_protocol.Size = new System.Drawing.Size(192, 27);
            this.cbo_protocol.TabIndex = 19;
            this.cbo_protocol.SelectionChangeCommitted += new System.EventHandler(this.Cbo_protocol_SelectionChangeCommitted);
            // 
            // lbl_protocol_title
            // 
            this.lbl_protocol_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_protocol_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_protocol_title.Location = new System.Drawing.Point(0, 0);
            this.lbl_protocol_title.Name = "lbl_protocol_title";
            this.lbl_protocol_title.Size = new System.Drawing.Size(94, 36);
            this.lbl_protocol_title.TabIndex = 20;
            this.lbl_protocol_title.Text = "Giao thức";
            this.lbl_protocol_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pn_auto_protocol
            // 
            this.pn_auto_protocol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_auto_protocol.Controls.Add(this.lbl_protocol_title);
            this.pn_auto_protocol.Controls.Add(this.cbo_protocol);
            this.pn_auto_protocol.Location = new System.Drawing.Point(20, 40);
            this.pn_auto_protocol.Name = "pn_auto_protocol";
            this.pn_auto_protocol.Size = new System.Drawing.Size(555, 36);
            this.pn_auto_protocol.TabIndex = 39;
            // 
            // lbl_auto_server
            // 
            this.lbl_auto_server.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_auto_server.Location = new System.Drawing.Point(97, 0);
            this.lbl_auto_server.Name = "lbl_auto_server";
            this.lbl_auto_server.Size = new System.Drawing.Size(378, 36);
            this.lbl_auto_server.TabIndex = 60;
            this.lbl_auto_server.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pn_auto_server
            // 
            this.pn_auto_server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_auto_server.Controls.Add(this.lbl_clear_server);
            this.pn_auto_server.Controls.Add(this.lbl_server_title);
            this.pn_auto_server.Controls.Add(this.lbl_select_server);
            this.pn_auto_server.Controls.Add(this.lbl_auto_server);
            this.pn_auto_server.Location = new System.Drawing.Point(20, 80);
            this.pn_auto_server.MinimumSize = new System.Drawing.Size(555, 0);
            this.pn_auto_server.Name = "pn_auto_server";
            this.pn_auto_server.Size = new System.Drawing.Size(555, 36);
            this.pn_auto_server.TabIndex = 40;
            // 
            // lbl_clear_server
            // 
            this.lbl_clear_server.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_clear_server.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_clear_server.Image = global::QuavoVia.Properties.Resources.remove;
            this.lbl_clear_server.Location = new System.Drawing.Point(481, 0);
            this.lbl_clear_server.Name = "lbl_clear_server";
            this.lbl_clear_server.Size = new System.Drawing.Size(37, 36);
            this.lbl_clear_server.TabIndex = 64;
            this.lbl_clear_server.Click += new System.EventHandler(this.Lbl_clear_server_Click);
            // 
            // lbl_server_title
            // 
            this.lbl_server_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_server_title.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_server_title.Location = new System.Drawing.Point(0, 0);
            this.lbl_server_title.Name = "lbl_server_title";
            this.lbl_server_title.Size = new System.Drawing.Size(94, 36);
            this.lbl_server_title.TabIndex = 63;
            this.lbl_server_title.Text = "Máy chủ";
            this.lbl_server_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_select_server
            // 
            this.lbl_select_server.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_select_server.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_select_server.Image = global::QuavoVia.Properties.Resources.search_24_;
            this.lbl_select_server.Location = new System.Drawing.Point(518, 0);
            this.lbl_select_server.Name = "lbl_select_server";
            this.lbl_select_server.Size = new System.Drawing.Size(37, 36);
            this.lbl_select_server.TabIndex = 61;
            this.lbl_select_server.Click += new System.EventHandler(this.Lbl_select_server_Click);
            // 
            // ckb_always_on_launches
            // 
            this.ckb_always_on_launches.Dock = System.Windows.Forms.DockStyle.Left;
            this.ckb_always_on_launches.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_always_on_launches.Location = new System.Drawing.Point(0, 0);
            this.ckb_always_on_launches.Name = "ckb_always_on_launches";
            this.ckb_always_on_launches.Size = new System.Drawing.Size(24, 36);
            this.ckb_always_on_launches.TabIndex = 35;
            this.ckb_always_on_launches.UseVisualStyleBackColor = true;
            this.ckb_always_on_launches.CheckedChanged += new System.EventHandler(this.Ckb_always_on_launches_CheckStateChanged);
            // 
            // lbl_sett_laugh
            // 
            this.lbl_sett_laugh.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_sett_laugh.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_sett_laugh.Location = new System.Drawing.Point(24, 0);
            this.lbl_sett_laugh.Name = "lbl_sett_laugh";
            this.lbl_sett_laugh.Size = new System.Drawing.Size(546, 36);
            this.lbl_sett_laugh.TabIndex = 20;
            this.lbl_sett_laugh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_sett_laugh.Click += new System.EventHandler(this.Lbl_sett_laugh_Click);
            // 
            // pn_sett_laugh
            // 
            this.pn_sett_laugh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_sett_laugh.Controls.Add(this.lbl_sett_laugh);
            this.pn_sett_laugh.Controls.Add(this.ckb_always_on_launches);
            this.pn_sett_laugh.Location = new System.Drawing.Point(64, 27);
            this.pn_sett_laugh.Name = "pn_sett_laugh";
            this.pn_sett_laugh.Size = new System.Drawing.Size(575, 36);
            this.pn_sett_laugh.TabIndex = 38;
            // 
            // pn_auto_connect
            // 
            this.pn_auto_connect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_auto_connect.Controls.Add(this.lbl_line_basic);
            this.pn_auto_connect.Controls.Add(this.lbl_title_auto_connect);
            this.pn_auto_connect.Controls.Add(this.pn_auto_protocol);
            this.pn_auto_connect.Controls.Add(this.pn_auto_server);
            this.pn_auto_connect.Location = new System.Drawing.Point(64, 75);
            this.pn_auto_connect.Name = "pn_auto_connect";
            this.pn_auto_connect.Size = new System.Drawing.Size(575, 125);
            this.pn_auto_connect.TabIndex = 42;
            // 
            // lbl_line_basic
            // 
            this.lbl_line_basic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbl_line_basic.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_line_basic.Location = new System.Drawing.Point(0, 25);
            this.lbl_line_basic.Name = "lbl_line_basic";
            this.lbl_line_basic.Size = new System.Drawing.Size(162, 2);
            this.lbl_line_basic.TabIndex = 53;
            // 
            // lbl_title_auto_connect
            // 
            this.lbl_title_auto_connect.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title_auto_connect.Location = new System.Drawing.Point(0, 0);
            this.lbl_title_auto_connect.Name = "lbl_title_auto_connect";
            this.lbl_title_auto_connect.Size = new System.Drawing.Size(567, 25);
            this.lbl_title_auto_connect.TabIndex = 52;
            this.lbl_title_auto_connect.Text = "Auto connect by";
            // 
            // PanelConnectionsSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.pn_auto_connect);
            this.Controls.Add(this.pn_kill_switch);
            this.Controls.Add(this.pn_sett_laugh);
            this.Controls.Add(this.label1);
            this.Name = "PanelConnectionsSetting";
            this.Size = new System.Drawing.Size(661, 555);
            this.pn_kill_switch.ResumeLayout(false);
            this.pn_auto_protocol.ResumeLayout(false);
            this.pn_auto_server.ResumeLayout(false);
            this.pn_sett_laugh.ResumeLayout(false);
            this.pn_auto_connect.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private Label lbl_sett_laugh;
        private CheckBox ckb_always_on_launches;
        private ComboBox cbo_protocol;
        private Label lbl_protocol_title;
        private Panel pn_sett_laugh;
        private Panel pn_auto_protocol;
        private Panel pn_auto_server;
        private Label lbl_select_server;
        private Label lbl_auto_server;
        private Label lbl_server_title;
        private Label lbl_clear_server;
        private Panel pn_auto_connect;
        private Label lbl_line_basic;
        private Label lbl_title_auto_connect;
    }
}
