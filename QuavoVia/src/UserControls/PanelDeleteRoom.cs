/*
 * Shows a confirmation panel for deleting one room, which the button and messages call a LAN, and
 * sends the delete request to the server. LoadCurrentData stores the room's hash, name and usable
 * flag in fields, and Btn_delete_frm_Click reads them later, so it must be called before deletion.
 * A delete first checks the internet connection, then posts the hash and checks the response step
 * by step, stopping at the first error it finds. On success it reloads the rooms and switches the
 * main form back to the room list, which is also where the close button returns.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class PanelDeleteRoom : UserControl
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger( "PN-ROOM" );

        /// <summary>
        /// Parent form, used to reach the room list, the left settings panel, disconnection and
        /// room reloading.
        /// </summary>
        private readonly FrmMain mainParent;

        /// <summary>
        /// Hash sent in the delete request and shown in the popup; it stays empty until
        /// LoadCurrentData supplies one.
        /// </summary>
        private string hashString = "";
        private string roomName = "";
        /// <summary>
        /// Selects the alert text and decides whether a successful delete may disconnect the VPN
        /// and show a popup.
        /// </summary>
        private bool isUsable = true;
        private Button btn_close_delete_frm;
        private Button btn_delete_frm;
        private Label lbl_alert_delete_room;
        private Label lbl_room_name;
        private IContainer components = null;

        public PanelDeleteRoom( FrmMain _frmMain )
        {
            InitializeComponent();
            // LoadLangText only sets label and button text, so it runs safely before mainParent is
            // assigned.
            LoadLangText();

            mainParent = _frmMain;
        }

        public void LoadLangText()
        {
            btn_close_delete_frm.Text = Libraries.Utils.lg( "btn_no_title" );
            btn_delete_frm.Text = Libraries.Utils.lg( "btn_delete_room_title" );
            LoadCurrentData();
        }

        /// <summary>
        /// A null hash or name keeps the stored value, but _isUsable has no keep option, so a call
        /// without it resets the flag to false. LoadLangText makes such a call.
        /// </summary>
        public void LoadCurrentData( string _hashString = null, string _roomName = null, bool _isUsable = false )
        {
            isUsable = _isUsable;
            if( isUsable )
            {
                lbl_alert_delete_room.Text = Libraries.Utils.lg( "pn_delete_room_note" );
            }
            else
            {
                lbl_alert_delete_room.Text = Libraries.Utils.lg( "pn_delete_room_configm" );
            }

            if( _hashString != null )
            {
                hashString = _hashString;
            }
            if( _roomName != null )
            {
                roomName = _roomName;
            }

            // With no name stored yet, the label ends in ": " and nothing follows.
            lbl_room_name.Text = Libraries.Utils.lg( "pn_changename_room_name" ) + ": " + roomName;
        }

        /// <summary>
        /// Cancelling puts the room list into settings mode if it is not already, reloads it, and
        /// marks it active in the left panel.
        /// </summary>
        private void Btn_close_delete_frm_Click( object sender, EventArgs e )
        {
            if( !mainParent.panelListRoom.GetIsSetting() )
            {
                mainParent.panelListRoom.Settings();
            }
            mainParent.panelListRoom.ReloadListRoom();
            mainParent.panelLeftSett.SetWhatIsActive( "Room-list" );
            mainParent.panelLeftSett.ShowAllComponent();
        }

        /// <summary>
        /// Shared by every error path to show a message in the alert label.
        /// </summary>
        private void ChangeUxLabel( Label _label, string _text, Color _color, bool _isVisiable )
        {
            _label.Text = _text;
            _label.ForeColor = _color;
            _label.Visible = _isVisiable;
        }

        private void Btn_delete_frm_Click( object sender, EventArgs e )
        {
            try
            {
                // A wait cursor is shown while the blocking connectivity check and the POST run.
                Cursor.Current = Cursors.WaitCursor;

                // Check internet
                if( !Core.BaseUtils.IsInternetAvailable( Constants.addressCheckInternet ) )
                {
                    // When there is no internet the request is never sent, and the panel stays
                    // open with the message.
                    ChangeUxLabel( lbl_alert_delete_room, Libraries.Utils.lg( "msg_not_internet_content" ), Color.Red, true );
                    return;
                }

                // Send request
                EntityModels.RoomEntity roomInfo = new EntityModels.RoomEntity
                {
                    hashString = hashString
                };
                Dictionary<string, string> respond = Libraries.APIConnectionBase.PostData( null, roomInfo, null, null, Constants.deleteRoomByHashLink, false, "" );
                // PostData reports transport failures through the "error_content" key and returns
                // the response body under "jsonResponseString".
                if( respond.ContainsKey( "error_content" ) )
                {
                    ChangeUxLabel( lbl_alert_delete_room, Libraries.Utils.lg( "server_error_msg" ), Color.Red, true );
                    return;
                }
                // finish request
                if( !respond.ContainsKey( "jsonResponseString" ) )
                {
                    ChangeUxLabel( lbl_alert_delete_room, Libraries.Utils.lg( "server_error_msg" ), Color.Red, true );
                    return;
                }
                if( respond[ "jsonResponseString" ] == "" )
                {
                    ChangeUxLabel( lbl_alert_delete_room, Libraries.Utils.lg( "server_error_msg" ), Color.Red, true );
                    return;
                }
                string jsonResponseString = respond[ "jsonResponseString" ];
                // Invalid JSON makes Parse throw, and the catch block below handles it.
                JObject jsonResponse = JObject.Parse( jsonResponseString );
                // An error text from the server is shown to the user unchanged.
                if( jsonResponse.ContainsKey( "error_server" ) )
                {
                    ChangeUxLabel( lbl_alert_delete_room, jsonResponse[ "error_server" ].ToString(), Color.Red, true );
                    return;
                }

                if( isUsable )
                {
                    string popupMsg = "";
                    // When the active VPN connection was made through the room just deleted, it is
                    // disconnected first, and the popup then begins with a note that the LAN was
                    // left.
                    if( LogInInfor.connVPN.isConnected
                        && LogInInfor.connectionInfosUsing.connectViaRoom
                        && roomInfo.hashString == LogInInfor.connectionInfosUsing.roomObj.hashString )
                    {
                        mainParent.ProcessDisconnect( false, true, true, true );
                        popupMsg += Libraries.Utils.lg( "pn_delete_room_left_alert" ) + " LAN <" + hashString + ">.";
                    }
                    popupMsg += Libraries.Utils.lg( "pn_delete_room_msg_return" ) + " LAN <" + hashString + ">\n" +
                                Libraries.Utils.lg( "pn_delete_room_msg_return1" );
                    string popupMsgTitle = Libraries.Utils.lg( "msg_confirm_user" );
                    Libraries.Utils.Popup( mainParent, popupMsg, popupMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                }
                // Reached on every successful response, whether or not the room was usable.
                mainParent.LoadAllRooms( false, true, true, true, false );
                mainParent.panelLeftSett.SetWhatIsActive( "Room-list" );
                mainParent.panelLeftSett.ShowAllComponent();
            }

            catch( Exception ex )
            {
                // Any exception is logged and then shown to the user as the generic server error.
                logger.Error( ex, "Delete room request failed" );
                ChangeUxLabel( lbl_alert_delete_room, Libraries.Utils.lg( "server_error_msg" ), Color.Red, true );
            }
        }
    }
}
