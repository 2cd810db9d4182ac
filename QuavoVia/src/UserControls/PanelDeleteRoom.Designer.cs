using System.ComponentModel;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    partial class PanelDeleteRoom
    {
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            btn_close_delete_frm = new Button();
            btn_delete_frm = new Button();
            lbl_alert_delete_room = new Label();
            lbl_room_name = new Label();
            SuspendLayout();
            // 
            // btn_close_delete_frm
            // 
            btn_close_delete_frm.BackColor = System.Drawing.Color.SlateGray;
            btn_close_delete_frm.Cursor = Cursors.Hand;
            btn_close_delete_frm.FlatStyle = FlatStyle.Flat;
            btn_close_delete_frm.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btn_close_delete_frm.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            btn_close_delete_frm.Location = new System.Drawing.Point(331, 139);
            btn_close_delete_frm.Margin = new Padding(2);
            btn_close_delete_frm.Name = "btn_close_delete_frm";
            btn_close_delete_frm.Size = new System.Drawing.Size(173, 33);
            btn_close_delete_frm.TabIndex = 23;
            btn_close_delete_frm.Text = "No, close this window";
            btn_close_delete_frm.UseVisualStyleBackColor = false;
            btn_close_delete_frm.Click += new System.EventHandler( Btn_close_delete_frm_Click );
            // 
            // btn_delete_frm
            // 
            btn_delete_frm.BackColor = System.Drawing.Color.LightCoral;
            btn_delete_frm.Cursor = Cursors.Hand;
            btn_delete_frm.FlatStyle = FlatStyle.Flat;
            btn_delete_frm.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btn_delete_frm.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            btn_delete_frm.Location = new System.Drawing.Point(149, 139);
            btn_delete_frm.Margin = new Padding(2);
            btn_delete_frm.Name = "btn_delete_frm";
            btn_delete_frm.Size = new System.Drawing.Size(173, 33);
            btn_delete_frm.TabIndex = 22;
            btn_delete_frm.Text = "OK, delete this LAN";
            btn_delete_frm.UseVisualStyleBackColor = false;
            btn_delete_frm.Click += new System.EventHandler( Btn_delete_frm_Click );
            // 
            // lbl_alert_delete_room
            // 
            lbl_alert_delete_room.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbl_alert_delete_room.ForeColor = System.Drawing.Color.Red;
            lbl_alert_delete_room.Location = new System.Drawing.Point(0, 56);
            lbl_alert_delete_room.Margin = new Padding(2, 0, 2, 0);
            lbl_alert_delete_room.Name = "lbl_alert_delete_room";
            lbl_alert_delete_room.Size = new System.Drawing.Size(661, 23);
            lbl_alert_delete_room.TabIndex = 20;
            lbl_alert_delete_room.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_room_name
            // 
            lbl_room_name.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lbl_room_name.ForeColor = System.Drawing.Color.Black;
            lbl_room_name.Location = new System.Drawing.Point(0, 92);
            lbl_room_name.Margin = new Padding(2, 0, 2, 0);
            lbl_room_name.Name = "lbl_room_name";
            lbl_room_name.Size = new System.Drawing.Size(661, 29);
            lbl_room_name.TabIndex = 24;
            lbl_room_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelDeleteRoom
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.ControlLightLight;
            Controls.Add( lbl_room_name );
            Controls.Add( btn_close_delete_frm );
            Controls.Add( btn_delete_frm );
            Controls.Add( lbl_alert_delete_room );
            Name = "PanelDeleteRoom";
            Size = new System.Drawing.Size(661, 555);
            ResumeLayout( false );
        }

        #endregion
    }
}
