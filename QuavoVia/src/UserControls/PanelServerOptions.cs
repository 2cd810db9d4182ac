/*
 * A popup of options for one server: connect to it, create a LAN room on it, or make it the
 * auto-connect server. LoadCurrentData must run before use; it sets the parent form, the server
 * code and the initial checkbox state, while isLoading keeps the change handler from writing
 * settings. Connect looks the server up in the user's server list, moves the map to its region
 * marker and, unless a connection is already under way, fills in the connection info and starts a
 * new connection. Toggling auto-connect updates PRIVATE_SERVER_CODE in the OTHERS section of the
 * settings file and asks the main form to refresh the server list.
 */
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using System;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public partial class PanelServerOptions : UserControl
    {
        #region Declare variables
        private FrmMain mainParent;
        private string serverCode;

        private int xMainForm = 0;
        private int yMainForm = 0;
        /// <summary>
        /// Starts as true, so checkbox changes made before LoadCurrentData never reach the settings
        /// file.
        /// </summary>
        private bool isLoading = true;
        #endregion

        public PanelServerOptions()
        {
            InitializeComponent();
            LoadLangText();
        }

        public void LoadLangText()
        {
            btn_goto_create_lan.Text = Utils.lg("create_room_title");
            ckb_auto_connect.Text = Utils.lg("radio_on_title");
            lbl_auto_connect.Text = Utils.lg("pn_server_select_auto");
            btn_connect.Text = Utils.lg("btn_connet_title");
        }

        public void LoadCurrentData(FrmMain _mainParent, string _serverCode, int _xMainForm, int _yMainForm)
        {
            // Setting Checked below can raise CheckStateChanged; the flag stops the handler from
            // treating this display update as a user choice.
            isLoading = true;
            xMainForm = _xMainForm;
            yMainForm = _yMainForm;
            mainParent = _mainParent;
            serverCode = _serverCode;

            // The box is checked only when this server is the saved auto-connect server.
            if (LogInInfor.userSetting != null && LogInInfor.userSetting.PrivateServerCode == serverCode)
            {
                ckb_auto_connect.Checked = true;
            }
            else
            {
                ckb_auto_connect.Checked = false;
            }
            isLoading = false;
        }

        private void PanelServerOptions_Load(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private void Lbl_close_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void Btn_connect_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                ServerEntity server = Models.GetServerByCode(serverCode, LogInInfor.listMyServers);
                // If the server or its region marker is not found, nothing happens and the popup
                // stays open.
                if (server != null)
                {
                    MarkerEntity marker = MapUtils.GetMarkerByRegionCode(server.regionCode);
                    if (marker != null)
                    {
                        mainParent.MoveToMarkerEntity(marker);

                        this.Hide();
                        // The map moves and the popup hides even while a connection is in
                        // progress; only starting a new connection is skipped.
                        if (mainParent.GetIsConnectingValue()) { return; }

                        LogInInfor.connectionInfosTemp.connectViaRoom = false;
                        bool validInfor = APIConnection.SettingConnInforsByServer(server, LogInInfor.listMyVpnServers, Constants.exceptProtos, null);
                        // False means no usable connection info was found, so an error popup names
                        // the server code and the region instead.
                        if (!validInfor)
                        {
                            string msg_connect_to = server.serverCode + " (" + server.regionName + ")" + Utils.lg("msg_has_no_data");
                            string msg_title = Utils.lg("");
                            Utils.Popup(mainParent, msg_connect_to, msg_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            mainParent.EstablishNewConnection(false, false);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private void Btn_goto_create_lan_Click(object sender, EventArgs e)
        {
            this.Hide();
            mainParent.GotoCreateRoom(serverCode);
        }

        private void Ckb_auto_connect_CheckStateChanged(object sender, EventArgs e)
        {
            if (LogInInfor.userSetting == null || isLoading)
            {
                return;
            }

            // The earlier code is captured first, so the main form can refresh the status of both
            // the old server and the new one.
            string preSavedCode = LogInInfor.userSetting.PrivateServerCode;
            if (ckb_auto_connect.Checked)
            {
                // Checking replaces any previous auto-connect server, both in memory and in the
                // settings file.
                LogInInfor.userSetting.PrivateServerCode = serverCode;
                LogInInfor.userSettingIni.UpdateBySectionKey("OTHERS", "PRIVATE_SERVER_CODE", serverCode);
            }
            else
            {
                // Unchecking clears the setting only if this server is the saved one, and the
                // in-memory value is cleared only when the file removal succeeds, so the two stay
                // in step.
                if (LogInInfor.userSetting.PrivateServerCode == serverCode)
                {
                    bool updateOK = LogInInfor.userSettingIni.RemoveBySectionKeyValue("OTHERS", "PRIVATE_SERVER_CODE", serverCode);
                    if (updateOK)
                    {
                        LogInInfor.userSetting.PrivateServerCode = string.Empty;
                    }
                }
            }

            // Update status in list my server
            mainParent.UpdateStatusMyserverByCode(preSavedCode, serverCode);
        }
    }
}
