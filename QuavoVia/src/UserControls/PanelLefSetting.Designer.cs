namespace QuavoVia.UserControls
{
    partial class PanelLefSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_selected_general = new System.Windows.Forms.Label();
            this.lbl_selected_connections = new System.Windows.Forms.Label();
            this.lbl_selected_account = new System.Windows.Forms.Label();
            this.lbl_selected_rooms = new System.Windows.Forms.Label();
            this.lbl_sett_general = new System.Windows.Forms.Label();
            this.lbl_conntions = new System.Windows.Forms.Label();
            this.lbl_account = new System.Windows.Forms.Label();
            this.lbl_rooms = new System.Windows.Forms.Label();
            this.lbl_help = new System.Windows.Forms.Label();
            this.lbl_logout = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_selected_general
            // 
            this.lbl_selected_general.BackColor = System.Drawing.Color.SteelBlue;
            this.lbl_selected_general.Location = new System.Drawing.Point(0, 31);
            this.lbl_selected_general.Name = "lbl_selected_general";
            this.lbl_selected_general.Size = new System.Drawing.Size(10, 45);
            this.lbl_selected_general.TabIndex = 18;
            // 
            // lbl_selected_connections
            // 
            this.lbl_selected_connections.BackColor = System.Drawing.Color.SteelBlue;
            this.lbl_selected_connections.Location = new System.Drawing.Point(0, 76);
            this.lbl_selected_connections.Name = "lbl_selected_connections";
            this.lbl_selected_connections.Size = new System.Drawing.Size(10, 45);
            this.lbl_selected_connections.TabIndex = 19;
            // 
            // lbl_selected_account
            // 
            this.lbl_selected_account.BackColor = System.Drawing.Color.SteelBlue;
            this.lbl_selected_account.Location = new System.Drawing.Point(0, 121);
            this.lbl_selected_account.Name = "lbl_selected_account";
            this.lbl_selected_account.Size = new System.Drawing.Size(10, 45);
            this.lbl_selected_account.TabIndex = 21;
            // 
            // lbl_selected_rooms
            // 
            this.lbl_selected_rooms.BackColor = System.Drawing.Color.SteelBlue;
            this.lbl_selected_rooms.Location = new System.Drawing.Point(0, 165);
            this.lbl_selected_rooms.Name = "lbl_selected_rooms";
            this.lbl_selected_rooms.Size = new System.Drawing.Size(10, 45);
            this.lbl_selected_rooms.TabIndex = 22;
            // 
            // lbl_sett_general
            // 
            this.lbl_sett_general.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_sett_general.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_sett_general.ForeColor = System.Drawing.Color.Black;
            this.lbl_sett_general.Location = new System.Drawing.Point(10, 31);
            this.lbl_sett_general.Name = "lbl_sett_general";
            this.lbl_sett_general.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_sett_general.Size = new System.Drawing.Size(221, 45);
            this.lbl_sett_general.TabIndex = 25;
            this.lbl_sett_general.Text = "General";
            this.lbl_sett_general.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_sett_general.Click += new System.EventHandler(this.Lbl_sett_general_Click);
            this.lbl_sett_general.MouseEnter += new System.EventHandler(this.Lbl_sett_general_MouseEnter);
            this.lbl_sett_general.MouseLeave += new System.EventHandler(this.Lbl_sett_general_MouseLeave);
            // 
            // lbl_conntions
            // 
            this.lbl_conntions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_conntions.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conntions.ForeColor = System.Drawing.Color.Black;
            this.lbl_conntions.Location = new System.Drawing.Point(10, 76);
            this.lbl_conntions.Name = "lbl_conntions";
            this.lbl_conntions.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_conntions.Size = new System.Drawing.Size(221, 45);
            this.lbl_conntions.TabIndex = 26;
            this.lbl_conntions.Text = "Connections";
            this.lbl_conntions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_conntions.Click += new System.EventHandler(this.Lbl_connections_Click);
            this.lbl_conntions.MouseEnter += new System.EventHandler(this.Lbl_conntions_MouseEnter);
            this.lbl_conntions.MouseLeave += new System.EventHandler(this.Lbl_conntions_MouseLeave);
            // 
            // lbl_account
            // 
            this.lbl_account.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_account.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_account.ForeColor = System.Drawing.Color.Black;
            this.lbl_account.Location = new System.Drawing.Point(10, 120);
            this.lbl_account.Name = "lbl_account";
            this.lbl_account.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_account.Size = new System.Drawing.Size(221, 45);
            this.lbl_account.TabIndex = 28;
            this.lbl_account.Text = "My Account";
            this.lbl_account.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_account.Click += new System.EventHandler(this.Lbl_account_Click);
            this.lbl_account.MouseEnter += new System.EventHandler(this.Lbl_account_MouseEnter);
            this.lbl_account.MouseLeave += new System.EventHandler(this.Lbl_account_MouseLeave);
            // 
            // lbl_rooms
            // 
            this.lbl_rooms.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_rooms.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_rooms.ForeColor = System.Drawing.Color.Black;
            this.lbl_rooms.Location = new System.Drawing.Point(10, 165);
            this.lbl_rooms.Name = "lbl_rooms";
            this.lbl_rooms.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_rooms.Size = new System.Drawing.Size(221, 45);
            this.lbl_rooms.TabIndex = 29;
            this.lbl_rooms.Text = "List Rooms";
            this.lbl_rooms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_rooms.Click += new System.EventHandler(this.Lbl_rooms_Click);
            this.lbl_rooms.MouseEnter += new System.EventHandler(this.Lbl_rooms_MouseEnter);
            this.lbl_rooms.MouseLeave += new System.EventHandler(this.Lbl_rooms_MouseLeave);
            // 
            // lbl_help
            // 
            this.lbl_help.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_help.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_help.ForeColor = System.Drawing.Color.Black;
            this.lbl_help.Location = new System.Drawing.Point(10, 44);
            this.lbl_help.Name = "lbl_help";
            this.lbl_help.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_help.Size = new System.Drawing.Size(221, 45);
            this.lbl_help.TabIndex = 30;
            this.lbl_help.Text = "Help Center";
            this.lbl_help.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_help.Click += new System.EventHandler(this.Lbl_help_Click);
            this.lbl_help.MouseEnter += new System.EventHandler(this.Lbl_help_MouseEnter);
            this.lbl_help.MouseLeave += new System.EventHandler(this.Lbl_help_MouseLeave);
            // 
            // lbl_logout
            // 
            this.lbl_logout.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_logout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_logout.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_logout.ForeColor = System.Drawing.Color.Black;
            this.lbl_logout.Location = new System.Drawing.Point(10, 89);
            this.lbl_logout.Name = "lbl_logout";
            this.lbl_logout.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_logout.Size = new System.Drawing.Size(221, 45);
            this.lbl_logout.TabIndex = 31;
            this.lbl_logout.Text = "Logout";
            this.lbl_logout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_logout.Click += new System.EventHandler(this.Lbl_logout_Click);
            this.lbl_logout.MouseEnter += new System.EventHandler(this.Lbl_logout_MouseEnter);
            this.lbl_logout.MouseLeave += new System.EventHandler(this.Lbl_logout_MouseLeave);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_logout);
            this.panel1.Controls.Add(this.lbl_help);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 409);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(231, 146);
            this.panel1.TabIndex = 32;
            // 
            // PanelLefSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbl_rooms);
            this.Controls.Add(this.lbl_account);
            this.Controls.Add(this.lbl_conntions);
            this.Controls.Add(this.lbl_sett_general);
            this.Controls.Add(this.lbl_selected_rooms);
            this.Controls.Add(this.lbl_selected_account);
            this.Controls.Add(this.lbl_selected_connections);
            this.Controls.Add(this.lbl_selected_general);
            this.Name = "PanelLefSetting";
            this.Size = new System.Drawing.Size(231, 555);
            this.Load += new System.EventHandler(this.PanelLefSetting_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbl_selected_general;
        private System.Windows.Forms.Label lbl_selected_connections;
        private System.Windows.Forms.Label lbl_selected_account;
        private System.Windows.Forms.Label lbl_selected_rooms;
        private System.Windows.Forms.Label lbl_sett_general;
        private System.Windows.Forms.Label lbl_conntions;
        private System.Windows.Forms.Label lbl_account;
        private System.Windows.Forms.Label lbl_rooms;
        private System.Windows.Forms.Label lbl_help;
        private System.Windows.Forms.Label lbl_logout;
        private System.Windows.Forms.Panel panel1;
    }
}
