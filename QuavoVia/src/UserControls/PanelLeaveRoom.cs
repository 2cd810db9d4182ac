/*
 * Confirmation panel for leaving a room: it posts the room hash and the logged-in user's email to
 * the leave-room endpoint. LoadCurrentData has to run before the leave button is pressed, because
 * it stores the hash and name that both the request and the disconnect check read. Each failure
 * stops the handler after writing a red message into the alert label: no internet, an error key in
 * the response, a missing or empty body, or error_server in the JSON. On success, if the active
 * VPN connection goes through this same room, a popup is shown and the main form disconnects.
 * Rooms are then reloaded and the left panel goes back to the room list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using QuavoVia.Core;

namespace QuavoVia.UserControls
{
    public class PanelLeaveRoom : UserControl
    {
        /// <summary>
        /// Both start empty and are set only by LoadCurrentData, so a leave click before that call
        /// posts an empty hash.
        /// </summary>
        private string hashString = "", roomName = "";
        /// <summary>
        /// Assigned after InitializeComponent and LoadLangText, which is safe because neither of
        /// them reads it.
        /// </summary>
        private readonly FrmMain mainParent;
        private Button btn_close_leave_frm;
        private Button btn_leave_frm;
        private Label lbl_alert_leave_room;
        private Label lbl_room_name;
        private IContainer components = null;
        private static readonly Logger logger = LogManager.GetLogger("PN-ROOM");

        public PanelLeaveRoom(FrmMain _frmMain)
        {
            // Must come before LoadLangText, which writes to the buttons created here.
            this.InitializeComponent();
            this.LoadLangText();
            this.mainParent = _frmMain;
        }

        public void LoadLangText()
        {
            this.btn_close_leave_frm.Text = Utils.lg("btn_no_title");
            this.btn_leave_frm.Text = Utils.lg("btn_leave_room_title");
        }

        /// <summary>
        /// The label texts are rebuilt on every call, so reusing the panel for another room
        /// overwrites any earlier error shown in the alert label.
        /// </summary>
        public void LoadCurrentData(string _hashString, string _roomName, bool _isUsable = false)
        {
            this.roomName = _roomName;
            this.hashString = _hashString;
            // Load data phòng đang chọn
            this.lbl_room_name.Text = Utils.lg("name_room_title") + ": " + this.roomName;
            this.lbl_alert_leave_room.Text = Utils.lg("pn_leave_room_alert");
        }

        private void Btn_close_leave_frm_Click(object sender, EventArgs e)
        {
            // Settings() is called only when GetIsSetting() is false, so it is not repeated; the
            // list is then reloaded and the left panel switched to "Room-list" without any server
            // call.
            if (!mainParent.panelListRoom.GetIsSetting())
            {
                mainParent.panelListRoom.Settings();
            }
            mainParent.panelListRoom.ReloadListRoom();
            mainParent.panelLeftSett.SetWhatIsActive("Room-list");
            mainParent.panelLeftSett.ShowAllComponent();
        }

        /// <summary>
        /// Sets text, colour and visibility in one call; every error path of the leave handler uses
        /// it on the alert label.
        /// </summary>
        private void ChangeUxLabel(Label _label, string _text, Color _color, bool _isVisiable)
        {
            _label.Text = _text;
            _label.ForeColor = _color;
            _label.Visible = _isVisiable;
        }

        private void Btn_leave_frm_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Check if connect internet successfull
                bool isConnectedInternet = BaseUtils.IsInternetAvailable(Constants.addressCheckInternet);
                // Checked first so that no request is sent while offline.
                if (!isConnectedInternet)
                {
                    this.ChangeUxLabel(lbl_alert_leave_room, Utils.lg("msg_not_internet_content"), Color.Red, true);
                    return;
                }

                TempEntity temp = new TempEntity() { hashString = this.hashString, userEmail = LogInInfor.userLogin.userEmail };

                // The response is a string dictionary; the checks below run in order: an
                // error_content key, then a jsonResponseString key, then an empty body, and only
                // then JSON parsing.
                System.Collections.Generic.Dictionary<string, string> response = Libraries.APIConnectionBase.PostData(null, null, temp, null, Constants.leaveRoomByHashLink, false, "");
                if (response.ContainsKey("error_content"))
                {
                    // "Server error: ";
                    this.ChangeUxLabel(lbl_alert_leave_room, Utils.lg("server_error_msg"), Color.Red, true);
                    return;
                }

                if (!response.ContainsKey("jsonResponseString"))
                {
                    // "Server error: ";
                    this.ChangeUxLabel(lbl_alert_leave_room, Utils.lg("server_error_msg"), Color.Red, true);
                    return;
                }

                if (response["jsonResponseString"] == "")
                {
                    // "Server error: ";
                    this.ChangeUxLabel(lbl_alert_leave_room, Utils.lg("server_error_msg"), Color.Red, true);
                    return;
                }

                string content = response["jsonResponseString"];
                // A body that is not a JSON object makes JObject.Parse throw, which sends control
                // to the catch block with no message shown.
                JObject json = JObject.Parse(content);
                if (json.ContainsKey("error_server"))
                {
                    // "Server error: ";
                    this.ChangeUxLabel(lbl_alert_leave_room, Utils.lg("server_error_msg"), Color.Red, true);
                    return;
                }

                // Nếu hiện tại đang join và connected thì sẽ phải ngắt kết nối
                if (LogInInfor.connVPN.isConnected && LogInInfor.connectionInfosUsing.connectViaRoom && LogInInfor.connectionInfosUsing.roomObj != null)
                {
                    // Only a live connection made through the room being left triggers the
                    // disconnect; other connections are left alone. The popup offers only OK, so
                    // the disconnect always follows it.
                    if (LogInInfor.connectionInfosUsing.roomObj.hashString == this.hashString)
                    {
                        string content_required = Utils.lg("pn_leave_room_msg_conn");
                        string content_confirm = Utils.lg("msg_confirm_user");
                        Utils.Popup(this.mainParent, content_required, content_confirm, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Luôn phải ngắt kết nối và cập nhật lại trạng thái của điểm kết nối
                        this.mainParent.ProcessDisconnect(false, true, true, true);
                    }
                }

                // Load lại danh sách phòng
                this.mainParent.LoadAllRooms(false, true, true, true, false);
                // Re-enables the main form before the left panel is switched back to the room
                // list.
                this.mainParent.Enabled = true;
                this.mainParent.panelLeftSett.SetWhatIsActive("Room-list");
                this.mainParent.panelLeftSett.ShowAllComponent();
            }
            catch (Exception ex)
            {

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: the leave button sits at x=148 and the close button at x=330, both at y=139; the
        /// two labels span the full 661 px width, with the alert label above the room name.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_close_leave_frm = new Button();
            this.btn_leave_frm = new Button();
            this.lbl_alert_leave_room = new Label();
            this.lbl_room_name = new Label();
            this.SuspendLayout();
            // 
            // btn_close_leave_frm
            // 
            this.btn_close_leave_frm.BackColor = Color.SlateGray;
            this.btn_close_leave_frm.Cursor = Cursors.Hand;
            this.btn_close_leave_frm.FlatStyle = FlatStyle.Flat;
            this.btn_close_leave_frm.Font = new Font("Times New Roman", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_close_leave_frm.ForeColor = SystemColors.ControlLightLight;
            this.btn_close_leave_frm.Location = new Point(330, 139);
            this.btn_close_leave_frm.Margin = new Padding(2);
            this.btn_close_leave_frm.Name = "btn_close_leave_frm";
            this.btn_close_leave_frm.Size = new Size(168, 33);
            this.btn_close_leave_frm.TabIndex = 25;
            this.btn_close_leave_frm.Text = "No, close this window";
            this.btn_close_leave_frm.UseVisualStyleBackColor = false;
            this.btn_close_leave_frm.Click += new EventHandler(this.Btn_close_leave_frm_Click);
            // 
            // btn_leave_frm
            // 
            this.btn_leave_frm.BackColor = Color.LightCoral;
            this.btn_leave_frm.Cursor = Cursors.Hand;
            this.btn_leave_frm.FlatStyle = FlatStyle.Flat;
            this.btn_leave_frm.Font = new Font("Times New Roman", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_leave_frm.ForeColor = SystemColors.ControlLightLight;
            this.btn_leave_frm.Location = new Point(148, 139);
            this.btn_leave_frm.Margin = new Padding(2);
            this.btn_leave_frm.Name = "btn_leave_frm";
            this.btn_leave_frm.Size = new Size(173, 33);
            this.btn_leave_frm.TabIndex = 24;
            this.btn_leave_frm.Text = "OK, leave from LAN";
            this.btn_leave_frm.UseVisualStyleBackColor = false;
            this.btn_leave_frm.Click += new EventHandler(this.Btn_leave_frm_Click);
            // 
            // lbl_alert_leave_room
            // 
            this.lbl_alert_leave_room.Font = new Font("Times New Roman", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_alert_leave_room.ForeColor = Color.Red;
            this.lbl_alert_leave_room.Location = new Point(0, 56);
            this.lbl_alert_leave_room.Margin = new Padding(2, 0, 2, 0);
            this.lbl_alert_leave_room.Name = "lbl_alert_leave_room";
            this.lbl_alert_leave_room.Size = new Size(661, 23);
            this.lbl_alert_leave_room.TabIndex = 23;
            this.lbl_alert_leave_room.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbl_room_name
            // 
            this.lbl_room_name.Font = new Font("Times New Roman", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_room_name.ForeColor = Color.Black;
            this.lbl_room_name.Location = new Point(0, 92);
            this.lbl_room_name.Margin = new Padding(2, 0, 2, 0);
            this.lbl_room_name.Name = "lbl_room_name";
            this.lbl_room_name.Size = new Size(661, 29);
            this.lbl_room_name.TabIndex = 26;
            this.lbl_room_name.TextAlign = ContentAlignment.TopCenter;
            // 
            // PanelLeaveRoom
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.Controls.Add(this.lbl_room_name);
            this.Controls.Add(this.btn_close_leave_frm);
            this.Controls.Add(this.btn_leave_frm);
            this.Controls.Add(this.lbl_alert_leave_room);
            this.Name = "PanelLeaveRoom";
            this.Size = new Size(661, 555);
            this.ResumeLayout(false);
        }
    }
}
