/*
 * Lets the user either disconnect a device from a room or remove the user's account from it, then
 * sends the matching request to the server and refreshes the main form's room panels.
 * LoadCurrentData must run before the action button is used, because every request field comes
 * from the values it stores. The click handler sets the popup caption, then calls one of two
 * process methods. Each process method checks internet access, posts its request and tests the
 * reply in four steps, and any exception inside it ends the method with no message.
 */
using QuavoVia.Core;
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class PanelRemoveDeviceOnRoom : UserControl
    {
        /// <summary>
        /// Owner form whose room and sidebar panels are refreshed after each action; it is assigned
        /// after LoadLangText, so nothing in the constructor's earlier steps may use it.
        /// </summary>
        private readonly FrmMain mainParent;
        private static readonly Logger logger = LogManager.GetLogger("PN-ROOM");
        /// <summary>
        /// These keep their empty defaults until LoadCurrentData runs, and they feed the request
        /// bodies.
        /// </summary>
        private string hashString = ""; private string userEmailDevice = ""; private string managerEmailLAN = ""; private string macAddress = "";
        /// <summary>
        /// Caption for error popups, set by Btn_remove_frm_Click just before either process method
        /// runs.
        /// </summary>
        private string clientInLan = ""; private string thisTitleAction = "";

        public PanelRemoveDeviceOnRoom(FrmMain _mainParent)
        {
            // InitializeComponent has to come first because LoadLangText writes to the buttons it
            // creates.
            InitializeComponent();
            LoadLangText();
            mainParent = _mainParent;
        }

        public void LoadLangText()
        {
            this.btn_close_leave_frm.Text = Utils.lg("btn_no_title");
            this.btn_remove_frm.Text = Utils.lg("btn_remove_device_title");
        }

        /// <summary>
        /// Besides storing the values, it resets the choice to disconnect each time. It disables
        /// remove-account when the manager email equals the user email, for example manager "a@x"
        /// and user "a@x", so that option cannot be picked in the UI.
        /// </summary>
        public void LoadCurrentData(string _hashString, string _managerEmailLan, string _userEmail, string _macAddress, string _clientInLan)
        {
            this.hashString = _hashString;
            this.userEmailDevice = _userEmail;
            this.managerEmailLAN = _managerEmailLan;
            this.macAddress = _macAddress;
            this.clientInLan = _clientInLan;
            this.rdo_disconnect_device.Text = Utils.lg("title_disconnect_device");
            this.rdo_remove_account.Text = Utils.lg("title_remove_user_lan");
            this.lbl_infor_email.Text = Utils.lg("title_your_email") + ": " + _userEmail;
            this.lbl_this_device.Text = Utils.lg("title_this_device") + ": " + _macAddress;
            // Checking disconnect fires its CheckedChanged handler, which already clears
            // remove-account; the next line sets the same value again.
            this.rdo_disconnect_device.Checked = true;
            this.rdo_remove_account.Checked = false;
            if (this.managerEmailLAN == _userEmail)
            {
                this.rdo_remove_account.Enabled = false;
            }
            else
            {
                this.rdo_remove_account.Enabled = true;
            }
        }

        /// <summary>
        /// Sends a RoomEntity with hash, user email, MAC address and client value to the
        /// remove-device endpoint.
        /// </summary>
        private void ProcessDisConnAndRemoveDevice()
        {
            try
            {
                if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
                {
                    Utils.Popup(mainParent, Utils.lg("msg_not_internet_content"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                RoomEntity roomEntity = new RoomEntity();
                roomEntity.hashString = this.hashString;
                roomEntity.currentUserEmail = this.userEmailDevice;
                roomEntity.macAddress = this.macAddress;
                roomEntity.clientInLan = this.clientInLan;
                // The checks follow a set order: error_content first, then a missing key, then an
                // empty reply. Testing for the key before indexing prevents a KeyNotFoundException
                // on the lookup below.
                Dictionary<string, string> dataDic = APIConnectionBase.PostData(null, roomEntity, null, null, Constants.removeDeviceFromRoomLink);
                if (dataDic.ContainsKey("error_content"))
                {
                    Utils.Popup(mainParent, Utils.lg("server_error_msg"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!dataDic.ContainsKey("jsonResponseString"))
                {
                    Utils.Popup(mainParent, Utils.lg("server_error_msg"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (dataDic["jsonResponseString"] == "")
                {
                    Utils.Popup(mainParent, Utils.lg("server_error_msg"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string jsonResponse = dataDic["jsonResponseString"];
                // Malformed JSON makes JObject.Parse throw, which the outer catch swallows without
                // showing a popup.
                JObject responseObj = JObject.Parse(jsonResponse);
                if (responseObj.ContainsKey("error_server"))
                {
                    Utils.Popup(mainParent, Utils.lg("server_error_msg"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //Click vào giao diện room
                this.mainParent.panelDevicesOnRoom.UpdateDevicesInRoom();
                // Runs only after every check passed; the room list is reloaded and the sidebar is
                // switched back to the room-devices view.
                this.mainParent.panelDevicesOnRoom.ReloadDevicesInThisRoom();
                this.mainParent.panelLeftSett.SetWhatIsActive("Room-devices");
                this.mainParent.panelLeftSett.ShowAllComponent();

                // The email and MAC are joined inside angle brackets; for user a@x and MAC m1 this
                // part reads " <a@x, m1>" followed by a newline.
                string msgRep = Utils.lg("") + " <" + userEmailDevice + ", " + macAddress + ">\n" + Utils.lg("");
                string strTitle = Utils.lg("msg_confirm_user");
                Utils.Popup(mainParent, msgRep, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Posts only the hash and user email as extra parameters to the leave-room endpoint; the
        /// MAC and client values are not sent.
        /// </summary>
        private void ProcessRemoveAccount()
        {
            try
            {
                if (!BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
                {
                    Utils.Popup(mainParent, Utils.lg("msg_not_internet_content"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                TempEntity otherParamsData = new TempEntity
                {
                    hashString = hashString,
                    userEmail = userEmailDevice
                };
                // The entity goes in the third argument here, unlike the RoomEntity in the second
                // argument of the disconnect call.
                Dictionary<string, string> dataDic = APIConnectionBase.PostData(null, null, otherParamsData, null, Constants.leaveRoomByHashLink);

                if (dataDic.ContainsKey("error_content"))
                {
                    Utils.Popup(mainParent, Utils.lg("server_error_msg"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!dataDic.ContainsKey("jsonResponseString"))
                {
                    Utils.Popup(mainParent, Utils.lg("server_error_msg"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (dataDic["jsonResponseString"] == "")
                {
                    Utils.Popup(mainParent, Utils.lg("server_error_msg"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string jsonResponse = dataDic["jsonResponseString"];
                JObject responseObj = JObject.Parse(jsonResponse);
                if (responseObj.ContainsKey("error_server"))
                {
                    Utils.Popup(mainParent, Utils.lg("server_error_msg"), thisTitleAction, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //Click vào giao diện room
                this.mainParent.panelDevicesOnRoom.RefreshListDevices();
                // This path refreshes the list with RefreshListDevices instead of the
                // update-and-reload pair used after a disconnect.
                this.mainParent.panelLeftSett.SetWhatIsActive("Room-devices");
                this.mainParent.panelLeftSett.ShowAllComponent();

                string msgRep = Utils.lg("pn_remove_room_msg_all") + ": " + userEmailDevice + "\n" + Utils.lg("");
                string strTitle = Utils.lg("msg_confirm_user");
                Utils.Popup(mainParent, msgRep, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            } catch (Exception)
            {
            }
        }

        private void Btn_remove_frm_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Remove-account is tested first; the CheckedChanged handlers keep exactly one option
            // checked, so only one branch runs.
            if (this.rdo_remove_account.Checked)
            {
                this.thisTitleAction = Utils.lg("title_action_remove_account");
                ProcessRemoveAccount();
            }
            else if (this.rdo_disconnect_device.Checked)
            {
                this.thisTitleAction = Utils.lg("title_action_remove_disconnect");
                ProcessDisConnAndRemoveDevice();
            }

        }

        /// <summary>
        /// Returns to the room-devices view without any server call.
        /// </summary>
        private void Btn_close_leave_frm_Click(object sender, EventArgs e)
        {
            this.mainParent.panelDevicesOnRoom.ReloadDevicesInThisRoom();
            this.mainParent.panelLeftSett.SetWhatIsActive("Room-devices");
            this.mainParent.panelLeftSett.ShowAllComponent();
        }

        /// <summary>
        /// The two radios sit in separate panels, so WinForms does not group them; these handlers
        /// keep them exclusive. When one handler writes the other radio, the second handler writes
        /// a value that is already set, so no further event fires and the chain stops.
        /// </summary>
        private void Rdo_disconnect_device_CheckedChanged(object sender, EventArgs e)
        {
            this.rdo_remove_account.Checked = !this.rdo_disconnect_device.Checked;
        }

        private void Rdo_remove_account_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the handler above, so the radios stay exclusive whichever one the user
            // clicks.
            this.rdo_disconnect_device.Checked = !this.rdo_remove_account.Checked;
        }
    }
}
