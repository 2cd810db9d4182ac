using QuavoVia.Core;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    public class BoxConnection : UserControl
    {
        /// <summary>
        /// Shared by every instance. Utils.writeLog is called with level 0 for caught exceptions
        /// and level 1 for progress messages throughout the connect, disconnect and restore flows.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetLogger("Box-connection");

        /// <summary>
        /// These child controls are created and positioned by LoadComponents, not by
        /// InitializeComponent, so that every coordinate can be multiplied by the main form's
        /// display scale.
        /// </summary>
        private System.Windows.Forms.Panel pn_region;
        private System.Windows.Forms.Panel pn_ip;
        private System.Windows.Forms.PictureBox pic_button_connection;
        private System.Windows.Forms.Label lbl_status_connection;
        private System.Windows.Forms.PictureBox pic_location;
        private System.Windows.Forms.Label lbl_type_connected;
        private System.Windows.Forms.Label lbl_location_connected;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_publicip;
        private System.Windows.Forms.Label lbl_title_publicip;
        private System.Windows.Forms.Label lbl_local_ip;
        private System.Windows.Forms.Label lbl_title_local;
        private System.Windows.Forms.PictureBox pic_copy_ip_local;
        private System.Windows.Forms.PictureBox pic_copy_publicip;
        private System.Windows.Forms.Label lbl_server_connected;

        /// <summary>
        /// Maps a label's name to the localization key it currently shows. LoadLangText uses it to
        /// translate the labels again after a language change, and pic_button_connection_Click
        /// reads the "lbl_status_connection" entry to decide whether a click connects, disconnects
        /// or cancels.
        /// </summary>
        private Dictionary<string, string> keyTexts = new Dictionary<string, string>();
        /// <summary>
        /// Backing fields for the busy flags. isKilledPreConnection and isUpdatedPreConnectedStatus
        /// are "done" flags: true means idle, and their negation counts as busy.
        /// isUpdatedPreConnectedStatus starts false, so a flag setter called before
        /// ResetStatusesConnection would compute IsBusy as true.
        /// </summary>
        private bool isDisconnecting = false;
        private bool isPostingDisConnection = false;
        private bool isPostingConnected = false;
        private bool isKilledPreConnection = true;
        private bool isUpdatedPreConnectedStatus = false;
        private bool isGettingLocalIp = false;
        /// <summary>
        /// Hold the displayed addresses. LocalIP has a plain setter, so callers follow it with
        /// UpdateOnlyLocalIP, while the PublicIP setter refreshes its own label.
        /// </summary>
        private string localIP;
        private string publicIP;
        private bool isBusy;
        private bool isConnecting;
        /// <summary>
        /// Set true at the start of each attempt, and set false when posting the connected status
        /// or finding the VPN address fails.
        /// </summary>
        private bool isCompletedConnection = true;
        private MainForm mainForm;
        /// <summary>
        /// While true, ProcessQuickConnect refuses with a popup. It is raised just before the VPN
        /// process starts and during the restore checks.
        /// </summary>
        private bool isPrevent = false;
        /// <summary>
        /// Set when quick connect is pressed while an attempt is running. TaskConnectToVPN checks
        /// it after fetching data, drops that attempt and clears the flag.
        /// </summary>
        private bool isRequiredAnother = false;
        /// <summary>
        /// Room hash of the connection being torn down. DisPreConnection and DisConnectToVPN set
        /// it, and DisConnectToVPN clears it to an empty string once the disconnect finishes.
        /// </summary>
        private string preConnectedHashString = "";

        /// <summary>
        /// A new instance is created at the start of each connect attempt. Its Elapsed seconds are
        /// compared with Constants.TimeoutConnecting in every phase, including the background
        /// threads that post the status and poll the VPN address, which read this same field.
        /// </summary>
        private Stopwatch _stopWathch = new Stopwatch();

        /// <summary>
        /// Trail of connect steps. It is recreated at the start of a user-initiated connect,
        /// appended with one note per step, and written to the error ini by
        /// ProcessConnectionFailed.
        /// </summary>
        private StringBuilder logConnection = new StringBuilder();

        /// <summary>
        /// The active connection. On success, and on some server-connection failures, it is
        /// replaced by a new object built by ApplyConnectionInforsToOther; the disconnect and
        /// status threads read whichever object it holds when they run.
        /// </summary>
        public ConnectionInfors connectionInfosUsing = new ConnectionInfors();
        public ConnectionInfors dynamicInfosRequiredRestore = new ConnectionInfors();

        /// <summary>
        /// Shows localIP in its label and shows the copy icon only for a real address. Example:
        /// DefaultLocalIP, or the "waiting_updated_local_ip" placeholder set for a room connection,
        /// hides the icon; an address found by the polling thread shows it.
        /// </summary>
        public void UpdateOnlyLocalIP()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateOnlyLocalIP)); // from the connect's threads: the copy icon is shown on the UI thread
                return;
            }
            SetLblText(lbl_local_ip, localIP);
            if (localIP != Constants.DefaultLocalIP && localIP != Utils.lg("waiting_updated_local_ip"))
            {
                pic_copy_ip_local.Visible = true;
            }
            else
            {
                pic_copy_ip_local.Visible = false;
            }
        }
        /// <summary>
        /// The same show or hide logic is run either directly or through Invoke. BringToFront comes
        /// before Show so the control appears above its siblings.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    if (_visible)
                    {
                        this.BringToFront();
                        this.Show();
                    }
                    else
                    {
                        this.Hide();
                    }
                }));
            }
            else
            {
                if (_visible)
                {
                    this.BringToFront();
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }

        public Dictionary<string, string> KeyTexts { get => keyTexts; set => keyTexts = value; }
        public string LastestConnectedServerCode { get => lastestConnectedServerCode; set => lastestConnectedServerCode = value; }
        public string PreConnectedHashString { get => preConnectedHashString; set => preConnectedHashString = value; }
        public bool IsRequiredAnother { get => isRequiredAnother; set => isRequiredAnother = value; }
        public bool IsPrevent { get => isPrevent; set => isPrevent = value; }
        public bool IsBusy { get => isBusy; set => isBusy = value; }
        /// <summary>
        /// Each flag setter stores its value and then recomputes IsBusy from all seven flags.
        /// Example: with nothing running and both done flags true, IsBusy is false; setting
        /// IsKilledPreConnection to false makes it true until the flag is set back.
        /// </summary>
        public bool IsConnecting
        {
            get
            {
                return isConnecting;
            }
            set
            {
                isConnecting = value;
                IsBusy = ((this.isConnecting || this.isDisconnecting || this.isPostingDisConnection || this.IsPostingConnected || !this.IsKilledPreConnection || !this.IsUpdatedPreConnectedStatus) || this.isGettingLocalIp);
            }
        }
        /// <summary>
        /// Read by the VPN address polling loop, which stops early while a disconnect is in
        /// progress.
        /// </summary>
        public bool IsDisconnecting
        {
            get
            {
                return isDisconnecting;
            }
            set
            {
                isDisconnecting = value;
                IsBusy = ((this.isConnecting || this.isDisconnecting || this.isPostingDisConnection || this.IsPostingConnected || !this.IsKilledPreConnection || !this.IsUpdatedPreConnectedStatus) || this.isGettingLocalIp);
            }
        }
        /// <summary>
        /// True while OnTimedEventPostDisconnect runs its retry loop.
        /// </summary>
        public bool IsPostingDisConnection
        {
            get
            {
                return isPostingDisConnection;
            }
            set
            {
                isPostingDisConnection = value;
                IsBusy = ((this.isConnecting || this.isDisconnecting || this.isPostingDisConnection || this.IsPostingConnected || !this.IsKilledPreConnection || !this.IsUpdatedPreConnectedStatus) || this.isGettingLocalIp);
            }
        }
        /// <summary>
        /// True while OnTimedEventPostConnected runs its retry loop.
        /// OnTimedEventCheckLocalIPAfterConn skips its own reset while it is set.
        /// </summary>
        public bool IsPostingConnected
        {
            get
            {
                return isPostingConnected;
            }
            set
            {
                isPostingConnected = value;
                IsBusy = ((this.isConnecting || this.isDisconnecting || this.isPostingDisConnection || this.IsPostingConnected || !this.IsKilledPreConnection || !this.IsUpdatedPreConnectedStatus) || this.isGettingLocalIp);
            }
        }
        /// <summary>
        /// Set false while DisPreConnection kills the previous connection. TaskConnectToVPN waits
        /// up to about ten seconds for it to become true again before starting the new process.
        /// </summary>
        public bool IsKilledPreConnection
        {
            get
            {
                return isKilledPreConnection;
            }
            set
            {
                isKilledPreConnection = value;
                IsBusy = ((this.isConnecting || this.isDisconnecting || this.isPostingDisConnection || this.IsPostingConnected || !this.IsKilledPreConnection || !this.IsUpdatedPreConnectedStatus) || this.isGettingLocalIp);
            }
        }
        /// <summary>
        /// Set false while DisPreConnection runs. OnTimedEventCheckLocalIPAfterConn waits up to
        /// about ten seconds for it before posting the connected status.
        /// </summary>
        public bool IsUpdatedPreConnectedStatus
        {
            get
            {
                return isUpdatedPreConnectedStatus;
            }
            set
            {
                isUpdatedPreConnectedStatus = value;
                IsBusy = ((this.isConnecting || this.isDisconnecting || this.isPostingDisConnection || this.IsPostingConnected || !this.IsKilledPreConnection || !this.IsUpdatedPreConnectedStatus) || this.isGettingLocalIp);
            }
        }
        /// <summary>
        /// True while OnTimedEventCheckLocalIPAfterConn polls. Several completion paths skip
        /// ResetStatusesConnection while it is set, so they do not clear the flags in the middle of
        /// the poll.
        /// </summary>
        public bool IsGettingLocalIp
        {
            get
            {
                return isGettingLocalIp;
            }
            set
            {
                isGettingLocalIp = value;
                IsBusy = ((this.isConnecting || this.isDisconnecting || this.isPostingDisConnection || this.IsPostingConnected || !this.IsKilledPreConnection || !this.IsUpdatedPreConnectedStatus) || this.isGettingLocalIp);
            }
        }
        public StringBuilder LogConnection { get => logConnection; set => logConnection = value; }
        public string LocalIP { get => localIP; set => localIP = value; }
        public bool IsCompletedConnection { get => isCompletedConnection; set => isCompletedConnection = value; }
        /// <summary>
        /// Setting the value also writes the label, through SetLblText, and shows the copy icon
        /// only when the value differs from Constants.DefaultPublicIP.
        /// </summary>
        public string PublicIP
        {
            get
            {
                return publicIP;
            }
            set
            {
                publicIP = value;
                SetLblText(lbl_publicip, value);
                if (value != Constants.DefaultPublicIP)
                {
                    pic_copy_publicip.Visible = true;
                }
                else
                {
                    pic_copy_publicip.Visible = false;
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The steps run in order: InitializeComponent sets a fixed 400x104 size; the size is then
        /// replaced by a scaled one, for example 600x156 at scale 1.5; LoadComponents needs
        /// mainForm already assigned because it calls GetCurrentScale; and LoadLangText needs the
        /// labels to exist.
        /// </summary>
        public BoxConnection(MainForm _mainForm)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            this.Size = new Size((int)(400 * mainForm.GetCurrentScale()), (int)(104 * mainForm.GetCurrentScale()));
            LoadComponents();
            LoadLangText();
        }
        /// <summary>
        /// Builds the child controls by hand. Each position and size is the design value multiplied
        /// by the scale and truncated by the int cast; for example, the button at (43,22) with size
        /// 50 becomes (53,27) with size 62 at scale 1.25. An exception is only logged, which leaves
        /// the control partly built.
        /// </summary>
        private void LoadComponents()
        {
            try
            {
                this.pn_region = new System.Windows.Forms.Panel();
                this.pic_location = new System.Windows.Forms.PictureBox();
                this.lbl_server_connected = new System.Windows.Forms.Label();
                this.lbl_location_connected = new System.Windows.Forms.Label();
                this.lbl_type_connected = new System.Windows.Forms.Label();
                this.pn_ip = new System.Windows.Forms.Panel();
                this.pic_copy_publicip = new System.Windows.Forms.PictureBox();
                this.pic_copy_ip_local = new System.Windows.Forms.PictureBox();
                this.lbl_publicip = new System.Windows.Forms.Label();
                this.lbl_title_publicip = new System.Windows.Forms.Label();
                this.lbl_local_ip = new System.Windows.Forms.Label();
                this.lbl_title_local = new System.Windows.Forms.Label();
                this.label1 = new System.Windows.Forms.Label();
                this.pic_button_connection = new System.Windows.Forms.PictureBox();
                this.lbl_status_connection = new System.Windows.Forms.Label();
                ((System.ComponentModel.ISupportInitialize)(this.pic_location)).BeginInit();
                this.pic_location.BackColor = System.Drawing.Color.Transparent;
                this.pic_location.Location = new System.Drawing.Point((int)(52 * mainForm.GetCurrentScale()), (int)(24 * mainForm.GetCurrentScale()));
                this.pic_location.Name = "pic_location";
                this.pic_location.Size = new System.Drawing.Size((int)(20 * mainForm.GetCurrentScale()), (int)(20 * mainForm.GetCurrentScale()));
                this.pic_location.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                this.pic_location.TabIndex = 4;
                this.pic_location.TabStop = false;
                // 
                // lbl_server_connected
                // 
                this.lbl_server_connected.BackColor = System.Drawing.Color.Transparent;
                // Fonts are sized in pixels and are not scaled, unlike positions and sizes, so
                // text keeps the same pixel height at every display scale.
                this.lbl_server_connected.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                this.lbl_server_connected.ForeColor = System.Drawing.Color.White;
                this.lbl_server_connected.Location = new System.Drawing.Point(0, (int)(67 * mainForm.GetCurrentScale()));
                this.lbl_server_connected.Name = "lbl_server_connected";
                this.lbl_server_connected.Size = new System.Drawing.Size((int)(121 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));
                this.lbl_server_connected.TabIndex = 3;
                this.lbl_server_connected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.lbl_server_connected.AutoEllipsis = true;
                // 
                // lbl_location_connected
                // 
                this.lbl_location_connected.BackColor = System.Drawing.Color.Transparent;
                this.lbl_location_connected.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                this.lbl_location_connected.ForeColor = System.Drawing.Color.White;
                this.lbl_location_connected.Location = new System.Drawing.Point(0, (int)(48 * mainForm.GetCurrentScale()));
                this.lbl_location_connected.Name = "lbl_location_connected";
                this.lbl_location_connected.Size = new System.Drawing.Size((int)(121 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));
                this.lbl_location_connected.TabIndex = 3;
                this.lbl_location_connected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.lbl_location_connected.AutoEllipsis = true;
                // 
                // lbl_type_connected
                // 
                this.lbl_type_connected.BackColor = System.Drawing.Color.Transparent;
                this.lbl_type_connected.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                this.lbl_type_connected.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
                this.lbl_type_connected.Location = new System.Drawing.Point(0, (int)(4 * mainForm.GetCurrentScale()));
                this.lbl_type_connected.Name = "lbl_type_connected";
                this.lbl_type_connected.Size = new System.Drawing.Size((int)(121 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));
                this.lbl_type_connected.TabIndex = 3;
                this.lbl_type_connected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.lbl_type_connected.AutoEllipsis = true;
                // 
                // pn_region
                // 
                this.pn_region.SuspendLayout();
                // Panel for the connected target: the location icon at the top, then the type
                // label, the location or room name, and the server code.
                this.pn_region.BackColor = System.Drawing.Color.FromArgb(15, 36, 71);
                this.pn_region.Controls.Add(this.pic_location);
                this.pn_region.Controls.Add(this.lbl_server_connected);
                this.pn_region.Controls.Add(this.lbl_location_connected);
                this.pn_region.Controls.Add(this.lbl_type_connected);
                this.pn_region.Location = new System.Drawing.Point((int)(137 * mainForm.GetCurrentScale()), (int)(10 * mainForm.GetCurrentScale()));
                this.pn_region.Name = "pn_region";
                this.pn_region.Size = new System.Drawing.Size((int)(121 * mainForm.GetCurrentScale()), (int)(85 * mainForm.GetCurrentScale()));
                this.pn_region.TabIndex = 0;
                // ResumeLayout(false) skips an immediate layout pass; the whole control is laid
                // out when it is shown.
                this.pn_region.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.pic_location)).EndInit();
                // 
                // pn_ip
                // 
                this.pn_ip.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.pic_copy_publicip)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.pic_copy_ip_local)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.pic_button_connection)).BeginInit();
                this.pic_copy_publicip.Cursor = System.Windows.Forms.Cursors.Hand;
                this.pic_copy_publicip.Image = global::QuavoVia.Properties.Resources.copy1;
                this.pic_copy_publicip.Location = new System.Drawing.Point((int)(108 * mainForm.GetCurrentScale()), (int)(62 * mainForm.GetCurrentScale()));
                this.pic_copy_publicip.Name = "pic_copy_publicip";
                this.pic_copy_publicip.Size = new System.Drawing.Size((int)(7 * mainForm.GetCurrentScale()), (int)(9 * mainForm.GetCurrentScale()));
                this.pic_copy_publicip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                this.pic_copy_publicip.TabIndex = 6;
                this.pic_copy_publicip.TabStop = false;
                // The copy icons start visible here but are hidden by Initializing,
                // UpdateOnlyLocalIP and the PublicIP setter until a real address is shown.
                this.pic_copy_publicip.Click += new System.EventHandler(this.pic_copy_publicip_Click);
                // 
                // pic_copy_ip_local
                // 
                this.pic_copy_ip_local.Cursor = System.Windows.Forms.Cursors.Hand;
                this.pic_copy_ip_local.Image = global::QuavoVia.Properties.Resources.copy1;
                this.pic_copy_ip_local.Location = new System.Drawing.Point((int)(108 * mainForm.GetCurrentScale()), (int)(23 * mainForm.GetCurrentScale()));
                this.pic_copy_ip_local.Name = "pic_copy_ip_local";
                this.pic_copy_ip_local.Size = new System.Drawing.Size((int)(7 * mainForm.GetCurrentScale()), (int)(9 * mainForm.GetCurrentScale()));
                this.pic_copy_ip_local.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                this.pic_copy_ip_local.TabIndex = 5;
                this.pic_copy_ip_local.TabStop = false;
                this.pic_copy_ip_local.Click += new System.EventHandler(this.pic_copy_ip_local_Click);
                // 
                // lbl_publicip
                // 
                this.lbl_publicip.BackColor = System.Drawing.Color.Transparent;
                this.lbl_publicip.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                this.lbl_publicip.ForeColor = System.Drawing.Color.White;
                this.lbl_publicip.Location = new System.Drawing.Point(0, (int)(59 * mainForm.GetCurrentScale()));
                this.lbl_publicip.Name = "lbl_publicip";
                // The 10-pixel left padding keeps the IP text clear of the panel edge and lines it
                // up with its title label.
                this.lbl_publicip.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
                this.lbl_publicip.Size = new System.Drawing.Size((int)(104 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));
                this.lbl_publicip.TabIndex = 4;
                this.lbl_publicip.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
                this.lbl_publicip.AutoEllipsis = true;
                // 
                // lbl_title_publicip
                // 
                this.lbl_title_publicip.BackColor = System.Drawing.Color.Transparent;
                this.lbl_title_publicip.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                this.lbl_title_publicip.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
                this.lbl_title_publicip.Location = new System.Drawing.Point(0, (int)(42 * mainForm.GetCurrentScale()));
                this.lbl_title_publicip.Name = "lbl_title_publicip";
                this.lbl_title_publicip.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
                this.lbl_title_publicip.Size = new System.Drawing.Size((int)(118 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));
                this.lbl_title_publicip.TabIndex = 4;
                this.lbl_title_publicip.AutoEllipsis = true;
                // 
                // lbl_local_ip
                // 
                this.lbl_local_ip.BackColor = System.Drawing.Color.Transparent;
                this.lbl_local_ip.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                this.lbl_local_ip.ForeColor = System.Drawing.Color.White;
                this.lbl_local_ip.Location = new System.Drawing.Point(0, (int)(18 * mainForm.GetCurrentScale()));
                this.lbl_local_ip.Name = "lbl_local_ip";
                this.lbl_local_ip.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
                this.lbl_local_ip.Size = new System.Drawing.Size((int)(104 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));
                this.lbl_local_ip.TabIndex = 4;
                this.lbl_local_ip.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
                this.lbl_local_ip.AutoEllipsis = true;
                // 
                // lbl_title_local
                // 
                this.lbl_title_local.BackColor = System.Drawing.Color.Transparent;
                this.lbl_title_local.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                this.lbl_title_local.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
                this.lbl_title_local.Location = new System.Drawing.Point(0, (int)(3 * mainForm.GetCurrentScale()));
                this.lbl_title_local.Name = "lbl_title_local";
                this.lbl_title_local.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
                this.lbl_title_local.Size = new System.Drawing.Size((int)(118 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));
                this.lbl_title_local.TabIndex = 4;
                this.lbl_title_local.AutoEllipsis = true;
                // 
                // label1
                // 
                this.label1.Image = global::QuavoVia.Properties.Resources.line_connection;
                this.label1.Location = new System.Drawing.Point((int)(7 * mainForm.GetCurrentScale()), (int)(39 * mainForm.GetCurrentScale()));
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size((int)(107 * mainForm.GetCurrentScale()), (int)(1 * mainForm.GetCurrentScale()));
                this.label1.TabIndex = 0;
                this.label1.AutoEllipsis = true;
                // 
                // pic_button_connection
                // 
                this.pic_button_connection.BackColor = System.Drawing.Color.Transparent;
                this.pic_button_connection.Cursor = System.Windows.Forms.Cursors.Hand;
                this.pic_button_connection.Image = QuavoVia.Properties.Resources.button_connect;
                this.pic_button_connection.Location = new System.Drawing.Point((int)(43 * mainForm.GetCurrentScale()), (int)(22 * mainForm.GetCurrentScale()));
                this.pic_button_connection.Name = "pic_button_connection";
                this.pic_button_connection.Size = new System.Drawing.Size((int)(50 * mainForm.GetCurrentScale()), (int)(50 * mainForm.GetCurrentScale()));
                this.pic_button_connection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                this.pic_button_connection.TabIndex = 1;
                this.pic_button_connection.TabStop = false;
                // This click handler is the only entry point through which the user connects,
                // disconnects or cancels. The action it takes depends on the current status key,
                // not on the button image.
                this.pic_button_connection.Click += new System.EventHandler(this.pic_button_connection_Click);
                // 
                // lbl_status_connection
                // 
                this.lbl_status_connection.BackColor = System.Drawing.Color.Transparent;
                this.lbl_status_connection.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                this.lbl_status_connection.ForeColor = System.Drawing.Color.White;
                this.lbl_status_connection.Location = new System.Drawing.Point((int)(3 * mainForm.GetCurrentScale()), (int)(80 * mainForm.GetCurrentScale()));
                this.lbl_status_connection.Name = "lbl_status_connection";
                this.lbl_status_connection.Size = new System.Drawing.Size((int)(131 * mainForm.GetCurrentScale()), (int)(15 * mainForm.GetCurrentScale()));
                this.lbl_status_connection.TabIndex = 2;
                this.lbl_status_connection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.lbl_status_connection.AutoEllipsis = true;
                // 
                // pn_ip
                // 
                this.pn_ip.BackColor = System.Drawing.Color.FromArgb(16, 47, 83);
                this.pn_ip.Controls.Add(this.pic_copy_publicip);
                this.pn_ip.Controls.Add(this.pic_copy_ip_local);
                this.pn_ip.Controls.Add(this.lbl_publicip);
                this.pn_ip.Controls.Add(this.lbl_title_publicip);
                this.pn_ip.Controls.Add(this.lbl_local_ip);
                this.pn_ip.Controls.Add(this.lbl_title_local);
                this.pn_ip.Controls.Add(this.label1);
                this.pn_ip.Location = new System.Drawing.Point((int)(264 * mainForm.GetCurrentScale()), (int)(10 * mainForm.GetCurrentScale()));
                this.pn_ip.Name = "pn_ip";
                this.pn_ip.Size = new System.Drawing.Size((int)(121 * mainForm.GetCurrentScale()), (int)(85 * mainForm.GetCurrentScale()));
                this.pn_ip.TabIndex = 0;
                this.pn_ip.ResumeLayout(false);
                // 
                // BoxConnection
                // 
                ((System.ComponentModel.ISupportInitialize)(this.pic_copy_publicip)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.pic_copy_ip_local)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.pic_button_connection)).EndInit();
                // Adds the four top-level children, with layout suspended until all of them are in
                // place.
                this.SuspendLayout();
                this.Controls.Add(this.lbl_status_connection);
                this.Controls.Add(this.pic_button_connection);
                this.Controls.Add(this.pn_ip);
                this.Controls.Add(this.pn_region);
                this.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex061) => " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the control to its idle look and clears the flags. keyTexts is rebuilt with only
        /// the status key, so a later LoadLangText leaves the type label empty. The Text and Image
        /// writes without Invoke assume that the caller is on the UI thread.
        /// </summary>
        public void Initializing()
        {
            keyTexts = new Dictionary<string, string>();
            keyTexts["lbl_status_connection"] = "lbl_status_connn_not_connect";
            SetLblText(lbl_status_connection, Utils.lg(keyTexts["lbl_status_connection"]));
            SetLblForceColor(lbl_status_connection, Color.FromArgb(255, 255, 255));
            lbl_location_connected.Text = String.Empty;
            lbl_server_connected.Text = String.Empty;
            lbl_type_connected.Text = String.Empty;
            pic_location.Image = QuavoVia.Properties.Resources.not_connect;
            pic_button_connection.Image = global::QuavoVia.Properties.Resources.button_connect;
            LocalIP = Constants.DefaultLocalIP;
            // LocalIP has a plain setter, so UpdateOnlyLocalIP is needed to push the value into
            // the label and the copy icon.
            UpdateOnlyLocalIP();
            PublicIP = Constants.DefaultPublicIP;
            pic_copy_ip_local.Visible = false;
            pic_copy_publicip.Visible = false;

            // Clears the busy flags and the connVPN counters last, after the view has been reset.
            ResetStatusesConnection();
        }
        /// <summary>
        /// Checks the label's InvokeRequired but invokes through this control, which is on the same
        /// UI thread. Invoke blocks the calling thread until the UI thread has run the assignment.
        /// </summary>
        private void SetLblText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    _lbl.Text = _text;
                }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }
        /// <summary>
        /// Titles use fixed keys; the status and type labels are translated again only when
        /// keyTexts holds a key for them, so labels cleared without a key stay empty.
        /// </summary>
        public void LoadLangText()
        {
            SetLblText(lbl_title_local, Utils.lg("txb_ip_local"));
            SetLblText(lbl_title_publicip, Utils.lg("txb_ip_full_tunnel"));
            if (keyTexts.ContainsKey("lbl_status_connection"))
            {
                SetLblText(lbl_status_connection, Utils.lg(keyTexts["lbl_status_connection"]));
            }
            if (keyTexts.ContainsKey("lbl_type_connected"))
            {
                SetLblText(lbl_type_connected, Utils.lg(keyTexts["lbl_type_connected"]));
            }
        }
        private void SetLblForceColor(Label _lbl, Color _forceColor)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    _lbl.ForeColor = _forceColor;
                }));

            }
            else
            {
                _lbl.ForeColor = _forceColor;
            }
        }
        public void ResetColorConnection()
        {
            SetLblForceColor(lbl_status_connection, Color.FromArgb(255, 255, 255));
        }
        /// <summary>
        /// Writes the backing fields directly, so no setter recomputes IsBusy; isBusy is cleared
        /// explicitly instead. The two done flags are set to true, the idle state. It runs at the
        /// start of each connect and in most exit paths.
        /// </summary>
        public void ResetStatusesConnection()
        {
            isBusy = false;
            isConnecting = false;
            isDisconnecting = false;
            isPostingDisConnection = false;
            isPostingConnected = false;
            isKilledPreConnection = true;
            isUpdatedPreConnectedStatus = true;
            isGettingLocalIp = false;
            isPrevent = false;
            isRequiredAnother = false;
            // The wait after connVPN.start continues while both counters are zero, so they must be
            // cleared before the process starts; otherwise values left from the last attempt would
            // end the wait at once.
            LogInInfor.connVPN.StateInitConnectionVPN = 0;
            LogInInfor.connVPN.CheckingConnectionId = 0;

        }
        /// <summary>
        /// Clears the reconnect flags and starts a fresh retriedServers list, so servers that
        /// failed during an earlier reconnect are no longer recorded.
        /// </summary>
        public void ResetStatuesReconnect()
        {
            LogInInfor.canNotRetryReconnect = false;
            LogInInfor.requiredCancelReconnectByUser = false;
            LogInInfor.requiredConnectionByUser = false;
            LogInInfor.statusReconnecting = false;
            LogInInfor.retriedServers = new List<ServerEntity>();
        }
        /// <summary>
        /// The restore, resume and return resets all follow one pattern: clear the flow's cancel,
        /// running and no-retry flags, plus requiredConnectionByUser.
        /// </summary>
        public void ResetStatusesRestore()
        {
            LogInInfor.requiredCancelRestoringByUser = false;
            LogInInfor.statusRestoring = false;
            LogInInfor.canNotRetryRestore = false;
            LogInInfor.requiredConnectionByUser = false;
        }
        public void ResetStatusesResume()
        {
            LogInInfor.requiredCancelResumingByUser = false;
            LogInInfor.statusResuming = false;
            LogInInfor.canNotRetryResume = false;
            LogInInfor.requiredConnectionByUser = false;
        }
        public void ResetStatusesRetrurn()
        {
            LogInInfor.requiredCancelReturningByUser = false;
            LogInInfor.statusReturning = false;
            LogInInfor.canNotRetryReturn = false;
            LogInInfor.requiredConnectionByUser = false;
        }
        /// <summary>
        /// Records the key before writing the label, so the click handler and LoadLangText see the
        /// new state. Pass false only from the UI thread, because that path sets Text directly.
        /// </summary>
        public void SettingStatusLabelConn(string _key, bool _requiredInvoke = true)
        {
            keyTexts["lbl_status_connection"] = _key;
            if (_requiredInvoke)
            {
                SetLblText(lbl_status_connection, Utils.lg(keyTexts["lbl_status_connection"]));
            }
            else
            {
                lbl_status_connection.Text = Utils.lg(keyTexts["lbl_status_connection"]);
            }
        }
        /// <summary>
        /// Also records the key, so LoadLangText can translate the type label again.
        /// </summary>
        private void SettingTypeLabelConn(string _key)
        {
            keyTexts["lbl_type_connected"] = _key;
            SetLblText(lbl_type_connected, Utils.lg(keyTexts["lbl_type_connected"]));
        }

        /// <summary>
        /// Renames the active room and its label. roomObj on connectionInfosUsing must not be null.
        /// </summary>
        public void UpdateTextConnectionByLAN(string _newName)
        {
            connectionInfosUsing.roomObj.roomName = _newName;
            SetLblText(lbl_location_connected, _newName);
        }
        /// <summary>
        /// Runs only for an active server connection. It looks the server up by code in the current
        /// list, and when its region name or IP address has changed, it adopts the list entry,
        /// refreshes the public IP and redraws. A server missing from the list changes nothing, and
        /// an exception is logged.
        /// </summary>
        public void UpdateTextConnectionByServer()
        {
            if (connectionInfosUsing.isConnected && !connectionInfosUsing.connectViaRoom)
            {
                try
                {
                    ServerEntity _serverEntity = LogInInfor.listServersForConnect.Find(a => a.serverCode.Equals(connectionInfosUsing.serverObj.serverCode));
                    if (_serverEntity != null && (_serverEntity.regionName != connectionInfosUsing.serverObj.regionName || _serverEntity.ipAddressServer != connectionInfosUsing.serverObj.ipAddressServer))
                    {
                        connectionInfosUsing.serverObj = _serverEntity;
                        connectionInfosUsing.UpdatePublicIP();
                        UpdateViewByConnectionInfos(connectionInfosUsing);
                    }
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, 0, "(0ex062) => " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Derives the whole look from one connection object. isConnecting wins over isConnected,
        /// and null counts as not connected. Example: for a connected server, the status is
        /// "status_connection_connected" in green, the local IP stays at the default, the public IP
        /// comes from the infos, and the region code, server code and base64 region image are
        /// shown.
        /// </summary>
        public void UpdateViewByConnectionInfos(ConnectionInfors _connInfos)
        {
            try
            {
                string statusConnected = "lbl_status_connn_not_connect";
                string lblLocalIP = Constants.DefaultLocalIP;
                string lblPublicIP = Constants.DefaultPublicIP;
                if (_connInfos != null)
                {
                    if (_connInfos.isConnecting)
                    {
                        statusConnected = "lbl_status_conn_connecting";
                    }
                    else if (_connInfos.isConnected)
                    {
                        statusConnected = "status_connection_connected";
                        if (_connInfos.connectViaRoom)
                        {
                            // The local address is taken from the infos only for room connections;
                            // a server connection keeps DefaultLocalIP in the label.
                            lblLocalIP = _connInfos.ipAddressVpn;
                        }
                        lblPublicIP = _connInfos.publicIP;
                    }
                }
                SettingStatusLabelConn(statusConnected);
                if (_connInfos != null && _connInfos.isConnected)
                {
                    SetLblForceColor(lbl_status_connection, Color.FromArgb(0, 196, 140));
                }
                else
                {
                    SetLblForceColor(lbl_status_connection, Color.FromArgb(255, 255, 255));
                }
                LocalIP = lblLocalIP;
                UpdateOnlyLocalIP();
                PublicIP = lblPublicIP;
                // While connecting, the target and the disconnect image are already shown, and a
                // click in that state goes to the cancel branch of the click handler.
                if (_connInfos != null && (_connInfos.isConnected || _connInfos.isConnecting))
                {
                    string typeConnected = "lbl_type_connection_location";
                    if (_connInfos.connectViaRoom)
                    {
                        typeConnected = "lbl_type_connection_lan";
                        SetLblText(lbl_location_connected, _connInfos.roomObj.roomName);
                        SetLblText(lbl_server_connected, String.Empty);
                        ChangePictureImage(pic_location, Properties.Resources.icon_lan);
                    }
                    else
                    {
                        SetLblText(lbl_location_connected, _connInfos.serverObj.regionCode);
                        SetLblText(lbl_server_connected, _connInfos.serverObj.serverCode);
                        ChangePictureImage(pic_location, Utils.CreateImageFromBase64(_connInfos.imageBase64Region));
                    }
                    SettingTypeLabelConn(typeConnected);
                    ChangePictureImage(pic_button_connection, Properties.Resources.button_disconnect);
                }
                else
                {
                    SetLblText(lbl_location_connected, String.Empty);
                    SetLblText(lbl_server_connected, String.Empty);
                    SetLblText(lbl_type_connected, String.Empty);
                    ChangePictureImage(pic_button_connection, Properties.Resources.button_connect);
                    ChangePictureImage(pic_location, QuavoVia.Properties.Resources.not_connect);
                }
                // The window icon and the tray icon follow the connected state only, not the
                // connecting state.
                if (_connInfos != null && _connInfos.isConnected)
                {
                    mainForm.ChangeIconMainForm(Properties.Resources.logo_connected);
                    mainForm.ChangeIconTray(Properties.Resources.logo_connected);
                }
                else
                {
                    mainForm.ChangeIconMainForm(Properties.Resources.logo);
                    mainForm.ChangeIconTray(Properties.Resources.logo);
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex215) => " + ex.Message);
            }
        }
        public void ChangePictureImage(PictureBox _pic, Image _image)
        {
            if (_pic.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    _pic.Image = _image;
                }));
            }
            else
            {
                _pic.Image = _image;
            }
        }
        public void SettingEnablePictureConnect(bool _isEnabled)
        {
            if (pic_button_connection.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    pic_button_connection.Enabled = _isEnabled;
                }));
            }
            else
            {
                pic_button_connection.Enabled = _isEnabled;
            }
        }
        /// <summary>
        /// Builds a new object. The flags and error fields are always copied; each other field is
        /// copied only when it is not null, so a null leaves the new object's default in place.
        /// Fields not listed, such as configFileNameFullPath and currentIpAddressServer, are not
        /// carried over. On an exception the original object itself is returned.
        /// </summary>
        public ConnectionInfors ApplyConnectionInforsToOther(ConnectionInfors _orgInfos)
        {
            ConnectionInfors _newInfors = new ConnectionInfors();
            try
            {
                _newInfors.isConnected = _orgInfos.isConnected;
                _newInfors.isConnecting = _orgInfos.isConnecting;
                _newInfors.hasErrorData = _orgInfos.hasErrorData;
                _newInfors.msgErrorData = _orgInfos.msgErrorData;
                _newInfors.connectViaRoom = _orgInfos.connectViaRoom;
                if (_orgInfos.userEmail != null) _newInfors.userEmail = _orgInfos.userEmail;
                if (_orgInfos.macDevice != null) _newInfors.macDevice = _orgInfos.macDevice;
                if (_orgInfos.clientId != null) _newInfors.clientId = _orgInfos.clientId;
                if (_orgInfos.ipGateway != null) _newInfors.ipGateway = _orgInfos.ipGateway;
                if (_orgInfos.contentOvpn != null) _newInfors.contentOvpn = _orgInfos.contentOvpn;
                if (_orgInfos.ipAddressVpn != null) _newInfors.ipAddressVpn = _orgInfos.ipAddressVpn;
                if (_orgInfos.serverObj != null) _newInfors.serverObj = _orgInfos.serverObj;
                if (_orgInfos.roomObj != null) _newInfors.roomObj = _orgInfos.roomObj;
                if (_orgInfos.vpnServerCode != null) _newInfors.vpnServerCode = _orgInfos.vpnServerCode;
                if (_orgInfos.vpnProtocol != null) _newInfors.vpnProtocol = _orgInfos.vpnProtocol;
                if (_orgInfos.networkVPN != null) _newInfors.networkVPN = _orgInfos.networkVPN;
                if (_orgInfos.clientCode != null) _newInfors.clientCode = _orgInfos.clientCode;
                if (_orgInfos.imageNameUsed != null) _newInfors.imageNameUsed = _orgInfos.imageNameUsed;
                if (_orgInfos.adapterNameUsed != null) _newInfors.adapterNameUsed = _orgInfos.adapterNameUsed;
                if (_orgInfos.adapterDescription != null) _newInfors.adapterDescription = _orgInfos.adapterDescription;
                if (_orgInfos.publicIP != null) _newInfors.publicIP = _orgInfos.publicIP;
                if (_orgInfos.imageBase64Region != null) _newInfors.imageBase64Region = _orgInfos.imageBase64Region;
                return _newInfors;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex216) => " + ex.Message);
                return _orgInfos;
            }
        }
        /// <summary>
        /// Deletes the firewall rule with the fixed name Constants.ruleFirewallName. It runs on
        /// background threads before a connect and during a disconnect, and any error is only
        /// logged.
        /// </summary>
        private void OnTimedEventRemoveRulesFW()
        {
            try
            {
                FirewallManagement fm = new FirewallManagement(Constants.GuidFWPolicy2, Constants.GuidRWRule);
                fm.DeleteRuleExists(Constants.ruleFirewallName);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex063) => " + ex.Message);
            }
        }
        /// <summary>
        /// Builds an outbound allow rule for the VPN server. Remote address and local range come
        /// from the room for room connections and from the server and networkVPN otherwise. Any
        /// exception, such as a null vpnProtocol, is caught and logged, and no rule is created.
        /// </summary>
        private void OnTimedEventAddRulesFW(ConnectionInfors _currentConnInfos)
        {
            try
            {
                Dictionary<string, object> _propertiesRule = new Dictionary<string, object>();
                _propertiesRule["RuleName"] = Constants.ruleFirewallName;
                _propertiesRule["RuleDescription"] = Constants.ruleFirewallDescription;

                string remoteIpAddress = "";
                string localIpRanges = "";
                string protocol = "udp";
                if (_currentConnInfos == null)
                {
                    return;
                }
                // A protocol value containing "-tcp", in any case, gives a TCP rule; any other
                // value gives UDP, the default set below.
                if (_currentConnInfos.vpnProtocol.ToLower().Contains("-tcp"))
                {
                    protocol = "tcp";
                }
                if (_currentConnInfos.connectViaRoom)
                {
                    remoteIpAddress = _currentConnInfos.roomObj.ipAddressServer;
                    localIpRanges = BaseUtils.GetLocalRangeByNetworkIp(_currentConnInfos.roomObj.vpnNetwork);
                }
                else
                {
                    remoteIpAddress = _currentConnInfos.serverObj.ipAddressServer;
                    localIpRanges = BaseUtils.GetLocalRangeByNetworkIp(_currentConnInfos.networkVPN);
                }

                _propertiesRule["RemoteIpAddress"] = remoteIpAddress;
                _propertiesRule["LocalIpRanges"] = localIpRanges;
                _propertiesRule["Protocol"] = NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                if (protocol.ToLower() == "tcp")
                {
                    _propertiesRule["Protocol"] = NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                }
                _propertiesRule["Direction"] = NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
                _propertiesRule["Action"] = NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW;

                FirewallManagement fm = new FirewallManagement(Constants.GuidFWPolicy2, Constants.GuidRWRule);
                fm.CreateNewRule(_propertiesRule);
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex064 => " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the address found on the adapter whose description matches, within the prefix
        /// that Utils.Get3BlocksNetworkIP derives from networkVPN. Missing infos or description, no
        /// match, or an exception all give null, which the polling loop treats as "try again".
        /// </summary>
        private string GetIPsWhenConnectedVPN(ConnectionInfors _connUsing)
        {
            try
            {
                if (_connUsing == null)
                {
                    return null;
                }
                if (_connUsing.adapterDescription == null)
                {
                    return null;
                }
                string localIP = "";
                bool _isExist = false;
                NetAdaptersUtils _netUtils = new NetAdaptersUtils();
                _isExist = _netUtils.GetVPNIPLocalByDescription(_connUsing.adapterDescription, Utils.Get3BlocksNetworkIP(_connUsing.networkVPN), out localIP);
                if (!_isExist)
                {
                    return null;
                }
                return localIP;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex065) => " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// The dictionary is built inside the thread, so it reads _connInfos when the thread runs,
        /// not when the method is called. PROCESS_ID and IS_CONNECTED are read back by
        /// OnTimedEventRestorePreSessionVPN after a restart.
        /// </summary>
        private void UpdateConnectionInforsToIni(ConnectionInfors _connInfos, int processConnectionId, int statusConnected)
        {
            Thread t = new Thread(() =>
            {
                try
                {
                    Dictionary<string, string> _data = new Dictionary<string, string>()
                    {
                        ["USER_EMAIL"] = _connInfos.userEmail ?? string.Empty,
                        ["MAC_DEVICE"] = _connInfos.macDevice ?? string.Empty,
                        ["CLIENT_ID"] = _connInfos.clientId ?? string.Empty,
                        ["IP_GATEWAY"] = _connInfos.ipGateway ?? string.Empty,
                        ["VIA_ROOM"] = _connInfos.connectViaRoom ? "1" : "0",
                        ["ROOM_NAME"] = (_connInfos.roomObj != null) ? _connInfos.roomObj.roomName : string.Empty,
                        ["STATIC_IP_ADDRESS"] = (_connInfos.roomObj != null) ? _connInfos.roomObj.static_ip_address.ToString() : string.Empty,
                        ["HASH_STRING"] = (_connInfos.roomObj != null) ? _connInfos.roomObj.hashString : string.Empty
                    };
                    // Server fields win; a room supplies only IP_ADDRESS_SERVER when there is no
                    // serverObj.
                    if (_connInfos.serverObj != null)
                    {
                        _data["REGION_NAME"] = _connInfos.serverObj.regionName;
                        _data["SERVER_CODE"] = _connInfos.serverObj.serverCode;
                        _data["REGION_CODE"] = _connInfos.serverObj.regionCode;
                        _data["IP_ADDRESS_SERVER"] = _connInfos.serverObj.ipAddressServer;
                    }
                    else if (_connInfos.roomObj != null)
                    {
                        _data["IP_ADDRESS_SERVER"] = _connInfos.roomObj.ipAddressServer;
                    }
                    string _vpnServerCode = string.Empty;
                    // The VPN server code comes from the room for room connections and from the
                    // infos otherwise; either falls back to an empty string.
                    if (_connInfos.connectViaRoom)
                    {
                        _vpnServerCode = (_connInfos.roomObj != null) ? _connInfos.roomObj.vpnserverCode : string.Empty;
                    }
                    else
                    {
                        _vpnServerCode = (_connInfos.vpnServerCode != null) ? _connInfos.vpnServerCode : string.Empty;
                    }
                    _data["VPNSERVER_CODE"] = _vpnServerCode;
                    _data["VPN_PROTOCOL"] = _connInfos.vpnProtocol;
                    _data["CLIENT_CODE"] = _connInfos.clientCode;
                    _data["IMAGE_NAME_USED"] = _connInfos.imageNameUsed;
                    _data["ADAPTER_NAME_USED"] = _connInfos.adapterNameUsed;
                    _data["ADAPTER_DESCRIPTION"] = _connInfos.adapterDescription;
                    _data["IMAGEBASE64_REGION"] = (_connInfos.imageBase64Region != null) ? _connInfos.imageBase64Region : string.Empty;
                    _data["PROCESS_ID"] = processConnectionId.ToString();
                    _data["IS_CONNECTED"] = statusConnected.ToString();

                    ConnectionIni _connIni = new ConnectionIni(QuavoVia.Libraries.Utils.currentRealPath + @"\" + Constants.connectionInfosFile, Constants.passwordCrypto);
                    _connIni.UpdateConnectionInfors(_data);
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, 0, "(0ex066) => " + ex.Message);
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        // Quick Connect
        public void ProcessQuickConnect()
        {
            try
            {
                if (IsPrevent)
                {
                    mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                    return;
                }
                // Pressing connect during an attempt does not stop this call; it flags the running
                // attempt, which abandons itself at its post-fetch check while this new one
                // proceeds.
                if (IsConnecting)
                {
                    IsRequiredAnother = true;
                }
                string _vpnProtocol = LogInInfor.userSetting != null ? LogInInfor.userSetting.VpnProtocol : null;

                ServerEntity _serverCodeSetting = null;
                if (LogInInfor.userSetting != null && LogInInfor.userSetting.ServerCode != "" && LogInInfor.userSetting.ServerCode != String.Empty)
                {
                    _serverCodeSetting = Models.GetServerByCode(LogInInfor.userSetting.ServerCode, LogInInfor.listServersForConnect);
                }
                ConnectionInfors _connectInfors = null;
                if (_serverCodeSetting != null)
                {
                    _connectInfors = new ConnectionInfors();
                    _connectInfors.serverObj = _serverCodeSetting;
                }
                else
                {
                    _connectInfors = APIConnection.SettingConnInforsBest(LogInInfor.listServersForConnect, _vpnProtocol, null, -1, LastestConnectedServerCode, null);
                }
                if (_connectInfors == null)
                {
                    mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("1INTOfn219"), 0, "(0d006)");
                }
                else
                {
                    if (_connectInfors.serverObj != null)
                    {
                        // Pans the dashboard map to the chosen region when a marker exists for it.
                        MarkerEntity _currentMarker = MapUtils.GetMarkerByRegionCode(_connectInfors.serverObj.regionCode);
                        if (_currentMarker != null)
                        {
                            mainForm.boxRightDashboard.MoveToMarkerEntity(_currentMarker);
                        }
                    }
                    _connectInfors.connectViaRoom = false;
                    _connectInfors.vpnProtocol = _vpnProtocol;
                    // When a reconnect, restore, resume or return is running, this marks the
                    // connect as user-requested, which the polling loops in TaskConnectToVPN read
                    // as a reason to stop.
                    LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
                    EstablishNewConnection(_connectInfors);
                }
            }
            catch (Exception ex)
            {
                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("1INTOfn219"), 0, "(0d007)");
                Utils.writeLog(logger, 0, "(0ex067) => " + ex.Message);
            }
        }
        /// <summary>
        /// Being async void, it cannot report a failure to its caller; TaskConnectToVPN catches its
        /// own errors. An already connected object returns at once, and no internet shows a popup.
        /// </summary>
        public async void EstablishNewConnection(ConnectionInfors _currentConnInfos)
        {
            if (_currentConnInfos.isConnected) return;

            bool _isAvailableInternet = mainForm.IsInternetAvailable();
            if (!_isAvailableInternet)
            {
                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                mainForm.boxConfirmUser.ShowPopup(Utils.lg("quick_conn_title"), Utils.lg("msg_not_internet_content"), 0, "");
                return;
            }
            // A running process with the same image name while this control has nothing connected
            // means another connection is active, so nothing is started.
            if (LogInInfor.connVPN.CheckExistProcessByIM(_currentConnInfos.imageNameUsed) && !connectionInfosUsing.isConnected)
            {
                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                mainForm.boxConfirmUser.ShowPopup(Utils.lg("quick_conn_title"), Utils.lg("msg_connected_exists_other"), 0, "");
                return;
            }
            await this.TaskConnectToVPN(_currentConnInfos).ConfigureAwait(false);
        }
        /// <summary>
        /// Collects diagnostics for a failed connect: the connection fields plus MAC, time, real
        /// public IP, installed apps, adapters, OS, firewall status and whether the rule exists. It
        /// writes them and the step trail to the error ini. It is run on a background thread and
        /// does nothing for null.
        /// </summary>
        private void ProcessConnectionFailed(ConnectionInfors _connInfors)
        {
            try
            {
                if (_connInfors == null)
                {
                    return;
                }
                mainForm.ShowWarningConnError(true);
                Dictionary<string, string> _errorData = Utils.ConvertConnectionInforsToDictionary(_connInfors);
                _errorData["MAC_ADDRESS"] = LogInInfor.userLogin.macAddressDevice;
                _errorData["TIME"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                _errorData["PUBLIC_REAL_IP"] = LogInInfor.userLogin.ipAddress;
                _errorData["LIST_APPS"] = Utils.GetListInstalledApps();
                NetAdaptersUtils _net = new NetAdaptersUtils();
                _errorData["LIST_ADAPTERS"] = _net.GetListAdapers();
                _errorData["DEVICE_OS"] = Environment.OSVersion.Platform.ToString() + ";" + Environment.OSVersion.VersionString + ";" + Environment.OSVersion.ServicePack;
                FirewallManagement fm = new FirewallManagement(Constants.GuidFWPolicy2, Constants.GuidRWRule);
                _errorData["FIREWALL_STATUS"] = fm.CheckStatusFirewall().ToString();
                _errorData["IS_EXIST_RULE"] = fm.CheckRuleExists(Constants.ruleFirewallName).ToString();

                ConnectionErrorIni _connectionErrorIni = new ConnectionErrorIni(Utils.currentRealPath, Constants.connErrorFile, Constants.logConnErrorFile, Constants.passwordCrypto);
                _connectionErrorIni.UpdateConnectionInfos(_errorData);
                _connectionErrorIni.WriteLogError(logConnection.ToString());
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex068) => " + ex.Message);
            }
        }
        /// <summary>
        /// Failure cleanup, with each switch applied in a fixed order: append to the trail, release
        /// the reserved client, file the report on a thread, then kill the process. Example:
        /// (infos, log, false, true, false) after a failed data fetch only appends and reports.
        /// </summary>
        private void InitConnectionFailed(ConnectionInfors _currentConnInfos, string appendLog, bool isRequiredKill, bool isPostFailedReport, bool isPostRelease)
        {
            if (appendLog != null)
            {
                logConnection.Append(appendLog);
            }
            if (isPostRelease)
            {
                APIConnectionBase.PostReleaseClient(_currentConnInfos);
            }
            if (isPostFailedReport)
            {
                Thread thProcessConnFailed = new Thread(() =>
                {
                    ProcessConnectionFailed(_currentConnInfos);
                });
                thProcessConnFailed.IsBackground = true;
                thProcessConnFailed.Start();
            }
            if (isRequiredKill)
            {
                ProcessKillConnection(_currentConnInfos);
            }
        }
        /// <summary>
        /// Kills the process by image name. When LogInInfor.osVersion is not "10" and the protocol
        /// is the "wg-udp" one, it also deletes the adapter through the quoted tapctl executable
        /// path. It returns the kill result, and any exception, such as null infos, gives false.
        /// </summary>
        public bool ProcessKillConnection(ConnectionInfors _connInfos)
        {
            try
            {
                bool _result = true;
                _result = LogInInfor.connVPN.KillConnByIM(_connInfos.imageNameUsed);
                if (LogInInfor.osVersion != "10" && _connInfos.vpnProtocol.ToLower().Equals(Constants.supportProtocols["wg-udp"].ToLower()))
                {
                    string _wintunExe = "\"" + Utils.currentRealPath + @"\" + Constants.tapCtlExeFile + "\"";
                    NetAdaptersUtils _net = new NetAdaptersUtils();
                    _net.DeleteAdapterByTapctl(_wintunExe, _connInfos.adapterNameUsed);
                }
                return _result;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Runs on its own thread when a new connect replaces an active one. Both done flags go
        /// false, then the kill completes and IsKilledPreConnection turns true; the disconnect post
        /// is started on another thread before IsUpdatedPreConnectedStatus turns true, so that flag
        /// means "post started", not "post finished".
        /// </summary>
        private void DisPreConnection()
        {
            try
            {
                IsUpdatedPreConnectedStatus = false;
                IsKilledPreConnection = false;
                if (connectionInfosUsing != null && connectionInfosUsing.connectViaRoom && connectionInfosUsing.roomObj != null)
                {
                    PreConnectedHashString = connectionInfosUsing.roomObj.hashString;
                }
                bool _isKilled = ProcessKillConnection(connectionInfosUsing);
                IsKilledPreConnection = true;
                CreateThreadPostStatusDisconnection(connectionInfosUsing);
                IsUpdatedPreConnectedStatus = true;
                connectionInfosUsing.isConnected = false;
                UpdateViewByStatusConnection();
            }
            catch (Exception ex)
            {
                // Only the kill flag is restored here; IsUpdatedPreConnectedStatus stays false
                // until the next ResetStatusesConnection, so the wait in
                // OnTimedEventCheckLocalIPAfterConn runs to its limit.
                logger.Error("Has error (0DPC0x001): " + ex.Message);
                IsKilledPreConnection = true;
            }
        }
        /// <summary>
        /// isLogout skips the view and label updates. The status is posted only when the internet
        /// is reachable; the inline path calls an async void method, which returns to this method
        /// at its first await.
        /// </summary>
        public void ProcessAfterKillCurrConn(bool isLogout = false, bool usingThreadPost = true)
        {
            try
            {
                if (!isLogout)
                {
                    UpdateViewByStatusConnection();
                }
                if (mainForm.IsInternetAvailable())
                {
                    if (usingThreadPost)
                    {
                        CreateThreadPostStatusDisconnection(connectionInfosUsing);
                    }
                    else
                    {
                        OnTimedEventPostDisconnect(connectionInfosUsing);

                    }
                }
                if (!isLogout)
                {
                    SettingStatusLabelConn("lbl_status_connn_not_connect");
                    SettingEnablePictureConnect(true);
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex069) => " + ex.Message);
            }
        }
        public async void ProcessDisconnect(bool isDeleteConnInfos)
        {
            await this.DisConnectToVPN(isDeleteConnInfos).ConfigureAwait(false);
        }
        /// <summary>
        /// Runs the disconnect on a pool thread and returns a task that always completes with true,
        /// even after an error. ResetStatusesConnection runs first, and only then is
        /// IsDisconnecting set, so IsBusy is recomputed as true.
        /// </summary>
        private Task<bool> DisConnectToVPN(bool isDeleteConnInfos)
        {
            TaskCompletionSource<bool> taskDisconnect = new TaskCompletionSource<bool>();
            Task.Run(async () =>
            {
                try
                {
                    ResetStatusesConnection();
                    this.IsDisconnecting = true;
                    this.SettingEnablePictureConnect(false);

                    // When nothing is connected, the method only waits 100 ms and resets the flags
                    // in the finally block.
                    if (connectionInfosUsing.isConnected)
                    {
                        SettingStatusLabelConn("status_connection_disconnecting");
                        ResetColorConnection();

                        ThreadStart _threadRemoveFW = new ThreadStart(OnTimedEventRemoveRulesFW);
                        Thread thRemoveFW = new Thread(_threadRemoveFW);
                        thRemoveFW.IsBackground = true;
                        thRemoveFW.Start();

                        Utils.writeLog(logger, 1, "Started disconnecting VPN ...");
                        if (connectionInfosUsing.connectViaRoom && connectionInfosUsing.roomObj != null)
                        {
                            PreConnectedHashString = connectionInfosUsing.roomObj.hashString;
                        }
                        bool _isKilled = ProcessKillConnection(connectionInfosUsing);
                        // The 500 ms pause gives the killed process time to exit before the view
                        // is redrawn as disconnected.
                        await Task.Delay(500).ConfigureAwait(false);

                        connectionInfosUsing.isConnected = false;
                        UpdateViewByConnectionInfos(connectionInfosUsing);
                        // Clearing IS_CONNECTED makes the next start's restore see no previous
                        // connection, because previousIsConnected stays 0 there.
                        if (isDeleteConnInfos)
                        {
                            Thread t = new Thread(() =>
                            {
                                ConnectionIni _connectionIni = new ConnectionIni(QuavoVia.Libraries.Utils.currentRealPath + @"\" + Constants.connectionInfosFile, Constants.passwordCrypto);
                                _connectionIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                            });
                            t.IsBackground = true;
                            t.Start();
                        }
                        this.ProcessAfterKillCurrConn();
                        PreConnectedHashString = "";
                        Utils.writeLog(logger, 1, "Disconnect VPN complete.");
                    }

                    await Task.Delay(100).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Utils.writeLog(logger, 0, "(0ex070) => " + ex.Message);

                    mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("error_loading_dis_conn"), 0, "");
                    this.IsDisconnecting = false;
                }
                finally
                {
                    this.SettingEnablePictureConnect(true);
                    ResetStatusesConnection();
                }
                taskDisconnect.SetResult(true);

            }).ConfigureAwait(false);
            return taskDisconnect.Task;
        }
        /// <summary>
        /// The connect sequence, run on a pool thread; the returned task completes with false on
        /// most aborts and with true at the end of the normal path and on the timeout check before
        /// the process starts. _byRAndR marks a call from a reconnect or restore flow, which allows
        /// the extra abort points below.
        /// </summary>
        public Task<bool> TaskConnectToVPN(ConnectionInfors _currentConnInfos, bool _byRAndR = false)
        {
            TaskCompletionSource<bool> taskConnectToVPN = new TaskCompletionSource<bool>();
            Task.Run(async () =>
            {
                try
                {
                    IsCompletedConnection = true;
                    _stopWathch = new Stopwatch();
                    _stopWathch.Start();
                    // When none of the four status flags (reconnecting, resuming, returning,
                    // restoring) is set, the connect is user-initiated: the trail is reset, and
                    // the label, button and popups are used. In automatic flows these are skipped,
                    // and the canNotRetry flags are set to stop retries.
                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        logConnection = new StringBuilder("Bắt đầu kết nối VPN");
                    }
                    Utils.writeLog(logger, 1, "Started connecting to VPN");
                    _currentConnInfos.UpdatePublicIP();

                    // Resetting before IsConnecting = true clears stale flags and makes the setter
                    // recompute IsBusy as true.
                    this.ResetStatusesConnection();
                    // Request open process
                    IsConnecting = true;
                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        // Request check update
                        SettingEnablePictureConnect(false);
                        logConnection.Append(";1. Kiểm tra yêu cầu cập nhật phiên bản app");
                    }
                    Utils.writeLog(logger, 1, "1. Check new version app");
                    // A required update stops the attempt, shows the update popup and marks each
                    // running automatic flow as unable to retry.
                    if (LogInInfor.isRequiredUpdateVersion)
                    {
                        ResetStatusesConnection();
                        StringBuilder _contentAlert1 = new StringBuilder(Utils.lg("alert_required_update_1"));
                        _contentAlert1.Append(": " + LogInInfor.userLogin.version_client);

                        StringBuilder _contentAlert2 = new StringBuilder(Utils.lg("alert_required_update_2"));
                        if (LogInInfor.RequiredVersion != null)
                        {
                            _contentAlert2.Append(": " + LogInInfor.RequiredVersion);
                        }
                        if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                        {
                            SettingEnablePictureConnect(true);
                            logConnection.Append(";Có yêu cầu cập nhật. Dừng khởi tạo kết nối!");
                        }
                        mainForm.boxConfirmUpdate.ShowPopup(Utils.lg("msg_confirm_update_now"), _contentAlert1.ToString(), _contentAlert2.ToString());
                        if (LogInInfor.statusReconnecting)
                        {
                            LogInInfor.canNotRetryReconnect = true;
                        }
                        if (LogInInfor.statusRestoring)
                        {
                            LogInInfor.canNotRetryRestore = true;
                        }
                        if (LogInInfor.statusReturning)
                        {
                            LogInInfor.canNotRetryReturn = true;
                        }
                        if (LogInInfor.statusResuming)
                        {
                            LogInInfor.canNotRetryResume = true;
                        }
                        taskConnectToVPN.SetResult(false);
                        return;
                    }

                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        logConnection.Append(";2. Kiểm tra kết nối hợp lệ");
                        SettingStatusLabelConn("lbl_status_conn_prepare");
                    }
                    Utils.writeLog(logger, 1, "2. Check validation connection");
                    Dictionary<string, string> _result = new Dictionary<string, string>()
                    {
                        ["key_code"] = "0CON00x0",
                        ["error_code"] = "000"
                    };
                    // A do-while loop, so validation runs at least once. It repeats only while the
                    // key code is "0EX00x4", the user is logged in, the time limit holds and
                    // countRetryCheck is at most 5. Example: that code every time gives six calls,
                    // each followed by 100 ms.
                    int countRetryCheck = 0;
                    do
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        countRetryCheck++;
                        _result = await APIConnection.IsValidToConnect(_currentConnInfos, connectionInfosUsing.isConnected);
                        await Task.Delay(100).ConfigureAwait(false);
                    }
                    while (countRetryCheck <= 5 && _result["key_code"].Equals("0EX00x4") && LogInInfor.userLogin.isLoggedIn && _stopWathch.Elapsed.TotalSeconds <= Constants.TimeoutConnecting);
                    if (!_result["key_code"].Equals("0CON00x0") || _stopWathch.Elapsed.TotalSeconds > Constants.TimeoutConnecting)
                    {
                        _stopWathch.Stop();
                        string _code = _result["key_code"];
                        string _errorCode = _result["error_code"];
                        // When time ran out, or the loop stopped with countRetryCheck at 5, the
                        // code pair shown is replaced by "0EX00x4" and "1913".
                        if (_stopWathch.Elapsed.TotalSeconds > Constants.TimeoutConnecting || countRetryCheck == 5)
                        {
                            _code = "0EX00x4";
                            _errorCode = "1913";
                        }
                        string _log = ";Kết nối không hợp lệ (" + _code + "). Dừng kết nối!";
                        ResetStatusesConnection();
                        Utils.writeLog(logger, 1, "Timeout with: " + _stopWathch.Elapsed.TotalSeconds.ToString() + "/" + Constants.TimeoutConnecting.ToString());

                        if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                        {
                            SettingEnablePictureConnect(true);
                            InitConnectionFailed(_currentConnInfos, _log, false, false, false);

                            UpdateViewByConnectionInfos(connectionInfosUsing);
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("msg_error_check_conn"), 1, Utils.lg(_code) + " (" + _errorCode + ")");
                        }
                        else
                        {
                            // In automatic flows only the "0LAN00x7" and "0LAN00x8" codes block
                            // further retries; other codes leave the retry flags alone, so the
                            // flow may try again.
                            if (_code.Equals("0LAN00x7") || _code.Equals("0LAN00x8"))
                            {
                                Utils.writeLog(logger, 1, "Over limit devices/ not accessible to connect: " + _code);
                                if (LogInInfor.statusReconnecting)
                                {
                                    LogInInfor.canNotRetryReconnect = true;
                                }
                                if (LogInInfor.statusRestoring)
                                {
                                    LogInInfor.canNotRetryRestore = true;
                                }
                                if (LogInInfor.statusReturning)
                                {
                                    LogInInfor.canNotRetryReturn = true;
                                }
                                if (LogInInfor.statusResuming)
                                {
                                    LogInInfor.canNotRetryResume = true;
                                }
                            }
                        }
                        taskConnectToVPN.SetResult(false);
                        return;
                    }

                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        logConnection.Append(";3. Xử lý firewall: remove rule trước đó");
                    }

                    Utils.writeLog(logger, 1, "3. Processing firewall rules");
                    // Removal of the old rule is not awaited; it runs alongside the data fetch
                    // below.
                    ThreadStart _threadRemoveFW = new ThreadStart(OnTimedEventRemoveRulesFW);
                    Thread thRemoveFW = new Thread(_threadRemoveFW);
                    thRemoveFW.IsBackground = true;
                    thRemoveFW.Start();


                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        Utils.writeLog(logger, 1, "4. Getting data");
                        logConnection.Append(";4. Lấy dữ liệu kết nối");
                        // The button is enabled again while the status key is
                        // "lbl_status_conn_prepare", so a click now goes to the cancel branch of
                        // the click handler.
                        SettingEnablePictureConnect(true);
                    }

                    if (_currentConnInfos.connectViaRoom)
                    {
                        string currentVpnServerCode = _currentConnInfos.roomObj != null ? _currentConnInfos.roomObj.vpnserverCode : string.Empty;
                        // The returned object replaces _currentConnInfos, so every later step uses
                        // the fetched data.
                        _currentConnInfos = await APIConnectionBase.GetContentOvpnByVpnCode(currentVpnServerCode, _currentConnInfos, mainForm.boxConnection.connectionInfosUsing.adapterNameUsed);
                    }
                    else
                    {
                        string currentAdapterUsed = null;
                        if (connectionInfosUsing.isConnected)
                        {
                            currentAdapterUsed = connectionInfosUsing.adapterNameUsed;
                        }
                        _currentConnInfos = await APIConnectionBase.GetContentByServer(currentAdapterUsed, Constants.exceptProtos, _currentConnInfos);
                    }

                    // Either the fetch reported an error or the overall time limit passed. A
                    // timeout overrides the log text and the detail code.
                    if (_currentConnInfos.hasErrorData == 1 || _stopWathch.Elapsed.TotalSeconds > Constants.TimeoutConnecting)
                    {
                        string _msg = Utils.lg("msg_conn_failed");
                        string _detailMsg = _currentConnInfos.msgErrorData != null ? _currentConnInfos.msgErrorData : Utils.lg("1INTOfn219") + " (2111)";
                        string _log = ";Không có dữ liệu kết nối (0d001). Dừng kết nối";
                        if (_stopWathch.Elapsed.TotalSeconds > Constants.TimeoutConnecting)
                        {
                            _log = ";Lấy dữ liệu kết nối: Timeout";
                            _detailMsg = Utils.lg("1INTOfn219") + " (2112)";
                            _stopWathch.Stop();
                        }
                        else if (_currentConnInfos.hasErrorData == 1)
                        {
                            if (!connectionInfosUsing.connectViaRoom && connectionInfosUsing.serverObj != null)
                            {
                                // On a data error, the stored entry of the active server, not of
                                // the new one, is updated with an empty dictionary.
                                Utils.UpdateInfosByServerCode(connectionInfosUsing.serverObj.serverCode, new Dictionary<string, object>(), true);
                            }
                        }
                        ResetStatusesConnection();
                        if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                        {
                            SettingEnablePictureConnect(true);
                            InitConnectionFailed(_currentConnInfos, _log, false, true, false);
                            UpdateViewByConnectionInfos(connectionInfosUsing);
                            // For a failed server connect, the method records whether to keep the
                            // previous connection and whether a reconnect is wanted, adds the
                            // server to retriedServers, replaces connectionInfosUsing with a copy
                            // of the failed infos, and offers a reconnect in an auto-closing
                            // popup.
                            if (!_currentConnInfos.connectViaRoom)
                            {
                                mainForm.TryToKeepPreConnection = connectionInfosUsing.isConnected;
                                mainForm.RequiredReconnect = !LogInInfor.requiredReconnectByInternet && !LogInInfor.requiredConnectionByUser;
                                if (!_currentConnInfos.connectViaRoom && _currentConnInfos.serverObj != null)
                                {
                                    LogInInfor.retriedServers.Add(_currentConnInfos.serverObj);
                                }
                                connectionInfosUsing = ApplyConnectionInforsToOther(_currentConnInfos);

                                mainForm.boxConfirmUser.MaybeCloseAuto = true;
                                mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), _detailMsg, 1, Utils.lg("title_reconnect_confirm"));
                            }
                            else
                            {
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), _msg, 1, _detailMsg);
                            }
                        }
                        else
                        {
                            Utils.writeLog(logger, 1, "Lack of datas to continue ...");
                            // In automatic flows only room connections block further retries;
                            // server flows may try another server.
                            if (_currentConnInfos.connectViaRoom)
                            {
                                if (LogInInfor.statusReconnecting)
                                {
                                    LogInInfor.canNotRetryReconnect = true;
                                }
                                if (LogInInfor.statusRestoring)
                                {
                                    LogInInfor.canNotRetryRestore = true;
                                }
                                if (LogInInfor.statusReturning)
                                {
                                    LogInInfor.canNotRetryReturn = true;
                                }
                                if (LogInInfor.statusResuming)
                                {
                                    LogInInfor.canNotRetryResume = true;
                                }
                            }
                        }
                        taskConnectToVPN.SetResult(false);
                        return;

                    }
                    else
                    {
                        if (!_currentConnInfos.connectViaRoom && _currentConnInfos.serverObj != null)
                        {
                            RegionEntity _currentRegion = Models.GetRegionByCode(_currentConnInfos.serverObj.regionCode, LogInInfor.listRegions);
                            if (_currentRegion != null)
                            {
                                _currentConnInfos.imageBase64Region = _currentRegion.image;
                            }
                            // The fetch can return a server address different from the stored one.
                            // Example: stored A and returned B: serverObj takes B, the change is
                            // saved by server code, and the server list box is refreshed if it is
                            // visible.
                            if (!_currentConnInfos.currentIpAddressServer.Equals(_currentConnInfos.serverObj.ipAddressServer))
                            {
                                _currentConnInfos.serverObj.ipAddressServer = _currentConnInfos.currentIpAddressServer;
                                Dictionary<string, object> _changedInfos = new Dictionary<string, object>()
                                {
                                    ["ipAddressServer"] = _currentConnInfos.currentIpAddressServer
                                };
                                Utils.UpdateInfosByServerCode(_currentConnInfos.serverObj.serverCode, _changedInfos, false);
                                if (mainForm.boxServerInRegion.Visible)
                                {
                                    mainForm.boxServerInRegion.UpdateIpaddressByServerObj(_currentConnInfos.serverObj);
                                }
                            }
                        }
                    }

                    // Abandons the attempt after the fetch when another quick connect came in or
                    // the user cancelled. It releases the reserved client, and it redraws the old
                    // connection only for a plain cancel, not when a user-requested connect
                    // follows.
                    if (IsRequiredAnother || LogInInfor.requiredCancelConnection)
                    {
                        Utils.writeLog(logger, 1, "Cancelled by User ...");
                        IsRequiredAnother = false;
                        APIConnectionBase.PostReleaseClient(_currentConnInfos);
                        LogInInfor.requiredConnectionByUser = LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning;
                        if (!LogInInfor.requiredConnectionByUser && LogInInfor.requiredCancelConnection)
                        {
                            UpdateViewByConnectionInfos(connectionInfosUsing);
                        }
                        LogInInfor.requiredCancelConnection = false;
                        taskConnectToVPN.SetResult(false);
                        return;
                    }

                    // An active connection is torn down on its own thread. Otherwise both done
                    // flags are set at once, so the waits below do not block.
                    if (connectionInfosUsing.isConnected)
                    {
                        Utils.writeLog(logger, 1, "4.1. Cancelled the previous connection");
                        if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                        {
                            logConnection.Append(";4.1. Hủy kết nối trước đó!");
                        }
                        // Stop connection interrupted;
                        ThreadStart _thPreConnectionStart = new ThreadStart(DisPreConnection);
                        Thread t_dispreconnection = new Thread(_thPreConnectionStart);
                        t_dispreconnection.IsBackground = true;
                        t_dispreconnection.Start();
                    }
                    else
                    {
                        IsUpdatedPreConnectedStatus = true;
                        IsKilledPreConnection = true;
                    }

                    _currentConnInfos.userEmail = LogInInfor.userLogin.userEmail;
                    _currentConnInfos.macDevice = LogInInfor.userLogin.macAddressDevice;
                    _currentConnInfos.isConnecting = true;
                    Utils.writeLog(logger, 1, "5. Initializing the new connection");
                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        logConnection.Append(";5. Khởi tạo kết nối mới!");
                    }
                    // With isConnecting now true, the view shows the connecting state and the
                    // disconnect image.
                    UpdateViewByConnectionInfos(_currentConnInfos);

                    string clientFileName = Constants.clientOvpnFileName;
                    string exeFileName = Constants.ovpnExeFileName;
                    int _currentConnectionType = Constants.connectionTypes["openvpn"];
                    // WireGuard uses a config named after the adapter plus ".conf", its own
                    // executable and connection type; everything else uses the OpenVPN defaults.
                    if (_currentConnInfos.vpnProtocol.ToLower().Equals(Constants.supportProtocols["wg-udp"].ToLower()))
                    {
                        clientFileName = _currentConnInfos.adapterNameUsed + ".conf";
                        exeFileName = Constants.wgExeFileName;
                        _currentConnectionType = Constants.connectionTypes["wireguard"];
                    }
                    // Waits for the previous connection to be killed, at most 101 rounds of 100
                    // ms, about ten seconds, and then proceeds even if the flag is still false.
                    int count = 0;
                    while (!IsKilledPreConnection && count <= 100)
                    {
                        count++;
                        await Task.Delay(100).ConfigureAwait(false);
                    }
                    if (_stopWathch.Elapsed.TotalSeconds > Constants.TimeoutConnecting)
                    {
                        _stopWathch.Stop();
                        ResetStatusesConnection();
                        if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                        {
                            SettingEnablePictureConnect(true);
                            InitConnectionFailed(_currentConnInfos, "; Khởi tạo lỗi.Dừng kết nối", false, true, true);
                            UpdateViewByConnectionInfos(connectionInfosUsing);
                            mainForm.boxConfirmUser.MaybeCloseAuto = false;
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("msg_conn_failed"), 1, "(0xCF0031)");
                        }
                        else
                        {
                            InitConnectionFailed(_currentConnInfos, null, false, false, true);
                        }
                        taskConnectToVPN.SetResult(true);
                        return;
                    }

                    // For OpenVPN, the adapters matching the description and name are enabled
                    // before the process starts.
                    if (_currentConnectionType == Constants.connectionTypes["openvpn"])
                    {
                        NetAdaptersUtils _netAdapter = new NetAdaptersUtils();
                        _netAdapter.EnableAdaptersByDescription(_currentConnInfos.adapterDescription, _currentConnInfos.adapterNameUsed);
                    }

                    // From here on ProcessQuickConnect refuses new requests. A recovery-flow call
                    // stops here if the user asked to connect or cancelled meanwhile.
                    IsPrevent = true;
                    if (_byRAndR && (LogInInfor.requiredConnectionByUser || LogInInfor.requiredCancelReconnectByUser || LogInInfor.requiredCancelRestoringByUser))
                    {
                        IsPrevent = false;
                        taskConnectToVPN.SetResult(false);
                        return;
                    }

                    _currentConnInfos.configFileNameFullPath = Utils.currentRealPath + @"\" + clientFileName;
                    LogInInfor.connVPN.Settings(_currentConnInfos, exeFileName, _currentConnectionType);
                    LogInInfor.connVPN.start();

                    // Post connected status to server
                    while (LogInInfor.connVPN.CheckingConnectionId == 0 && LogInInfor.connVPN.StateInitConnectionVPN == 0 && !LogInInfor.requiredConnectionByUser && !LogInInfor.requiredCancelConnection && _stopWathch.Elapsed.TotalSeconds <= Constants.TimeoutConnecting)
                    {
                        Thread.Sleep(100);
                    }
                    // Only recovery-flow calls abort here, killing and releasing. A user-initiated
                    // call goes on to the state check below.
                    if (LogInInfor.requiredConnectionByUser || LogInInfor.requiredCancelConnection)
                    {
                        if (_byRAndR)
                        {
                            IsPrevent = false;
                            LogInInfor.requiredCancelConnection = false;
                            UpdateViewByConnectionInfos(connectionInfosUsing);
                            InitConnectionFailed(_currentConnInfos, null, true, false, true);
                            taskConnectToVPN.SetResult(false);
                            return;
                        }

                    }
                    _currentConnInfos.isConnecting = false;
                    // Failure is a negative id, state 2 or a timeout. The detail code is chosen by
                    // later checks overriding earlier ones. Example: a timeout with id 0 gives
                    // "(0xCF0033)".
                    if (LogInInfor.connVPN.CheckingConnectionId < 0 || LogInInfor.connVPN.StateInitConnectionVPN == 2 || _stopWathch.Elapsed.TotalSeconds > Constants.TimeoutConnecting)
                    {
                        _stopWathch.Stop();
                        ResetStatusesConnection();
                        string _code = "(0xCF0032)";
                        if (_stopWathch.Elapsed.TotalSeconds > Constants.TimeoutConnecting)
                        {
                            _code = "(0xCF0033)";
                        }
                        if (LogInInfor.connVPN.CheckingConnectionId == 2)
                        {
                            _code = "(0xCF0034)";
                        }

                        if (!_currentConnInfos.connectViaRoom && _currentConnInfos.serverObj != null)
                        {
                            Utils.UpdateInfosByServerCode(_currentConnInfos.serverObj.serverCode, new Dictionary<string, object>(), true);
                        }

                        if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                        {
                            SettingEnablePictureConnect(true);
                            // User flows kill the process, report the failure and release the
                            // client. Automatic flows below only release, leaving the kill to the
                            // flow that called this method.
                            InitConnectionFailed(_currentConnInfos, "; Khởi tạo lỗi.Dừng kết nối", true, true, true);
                            if (!_currentConnInfos.connectViaRoom)
                            {
                                mainForm.RequiredReconnect = !LogInInfor.requiredReconnectByInternet && !LogInInfor.requiredConnectionByUser;
                                if (!_currentConnInfos.connectViaRoom && _currentConnInfos.serverObj != null)
                                {
                                    LogInInfor.retriedServers.Add(_currentConnInfos.serverObj);
                                }
                                connectionInfosUsing = ApplyConnectionInforsToOther(_currentConnInfos);

                                mainForm.boxConfirmUser.MaybeCloseAuto = true;
                                mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("msg_conn_failed") + " " + _code, 1, Utils.lg("title_reconnect_confirm"));
                            }
                            else
                            {
                                UpdateViewByConnectionInfos(connectionInfosUsing);
                                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                                mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("msg_conn_failed"), 1, _code);
                            }
                        }
                        else
                        {
                            InitConnectionFailed(_currentConnInfos, null, false, false, true);
                        }
                        taskConnectToVPN.SetResult(false);
                        return;
                    }
                    // The remembered server code is passed by ProcessQuickConnect to
                    // SettingConnInforsBest the next time no server is saved in the settings.
                    if (!_currentConnInfos.connectViaRoom && _currentConnInfos.serverObj != null)
                    {
                        LastestConnectedServerCode = _currentConnInfos.serverObj.serverCode;
                    }

                    Utils.writeLog(logger, 1, "Initializing connection vpn complete");
                    _currentConnInfos.isConnected = true;
                    mainForm.TryToKeepPreConnection = false;
                    // Room connections show a placeholder until the polling thread finds the VPN
                    // address; UpdateOnlyLocalIP hides the copy icon for this placeholder.
                    if (_currentConnInfos.connectViaRoom)
                    {
                        _currentConnInfos.ipAddressVpn = Utils.lg("waiting_updated_local_ip");
                    }

                    // From here the threads work on connectionInfosUsing, a new object built from
                    // the current infos. The firewall thread below still gets _currentConnInfos.
                    connectionInfosUsing = ApplyConnectionInforsToOther(_currentConnInfos);

                    UpdateViewByConnectionInfos(connectionInfosUsing);
                    // Saves the connection with the process id and IS_CONNECTED 1, so a later
                    // restart can find and restore it.
                    UpdateConnectionInforsToIni(connectionInfosUsing, LogInInfor.connVPN.MyConnectionId, 1);
                    if (LogInInfor.hasNewVersion)
                    {
                        UpdateVersionIni _updateVersionIni = new UpdateVersionIni(QuavoVia.Libraries.Utils.currentRealPath, Constants.updateVersionFile, Constants.newVersionContentFileName, Constants.passwordCrypto);
                        _updateVersionIni.UpdateIniBySectionKey("PROCESSES", "IMAGE_USED", connectionInfosUsing.imageNameUsed);
                    }
                    UpdateViewByStatusConnection();
                    Utils.writeLog(logger, 1, "6. Writing status connection");
                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        logConnection.Append(";6. Ghi nhận trạng thái kết nối");
                    }
                    Utils.writeLog(logger, 1, "7. Add firewall rules for new connection");
                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        logConnection.Append(";7. Tạo Rules firewall cho kết nối mới");
                    }
                    ThreadStart _threadAddRulesFW = new ThreadStart(
                        delegate
                        {
                            OnTimedEventAddRulesFW(_currentConnInfos);
                        }
                    );
                    Thread thAddRuleFW = new Thread(_threadAddRulesFW);
                    thAddRuleFW.IsBackground = true;
                    thAddRuleFW.Start();
                    Utils.writeLog(logger, 1, "8. Getting ip, posting status connection");
                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        logConnection.Append(";8. Khởi tạo Thread: lấy ip, thay đổi trạng thái kết nối");
                    }
                    // The connected status is posted only from this thread, after the VPN address
                    // is found, so a connection without an address is never reported as connected.
                    ThreadStart _threadCheckIPStart = new ThreadStart(
                        delegate
                        {
                            OnTimedEventCheckLocalIPAfterConn();
                        }
                    );
                    Thread threadCheckLocalIPAfterConnection = new Thread(_threadCheckIPStart);
                    threadCheckLocalIPAfterConnection.IsBackground = true;
                    threadCheckLocalIPAfterConnection.Start();
                    await Task.Delay(100).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    ResetStatusesConnection();
                    APIConnectionBase.PostReleaseClient(_currentConnInfos);
                    await APIConnectionBase.PostDisconnectedStatus(connectionInfosUsing);
                    if (connectionInfosUsing.isConnected)
                    {
                        var isKilled = ProcessKillConnection(connectionInfosUsing);
                    }
                    connectionInfosUsing.isConnected = false;
                    connectionInfosUsing.isConnecting = false;
                    Utils.writeLog(logger, 0, "Error on while connecting with: " + ex.Message);

                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        logConnection.Append(";Ngoại lệ xảy ra. Dừng kết nối: " + ex.Message);
                        mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("error_loading_init_conn"), 0, "(0EC001)");
                        ThreadStart _thStart = new ThreadStart(
                            delegate
                            {
                                ProcessConnectionFailed(_currentConnInfos);
                            }
                        );
                        Thread t1 = new Thread(_thStart);
                        t1.IsBackground = true;
                        t1.Start();
                        UpdateViewByConnectionInfos(connectionInfosUsing);
                        SettingEnablePictureConnect(true);
                    }
                    taskConnectToVPN.SetResult(false);
                    return;
                }
                taskConnectToVPN.SetResult(true);
            }).ConfigureAwait(false);
            return taskConnectToVPN.Task;
        }
        /// <summary>
        /// Refreshes the views that list connections. For a room, a connect is recorded in the
        /// recent-LAN ini with a millisecond timestamp, and then rooms, room settings, devices and
        /// the tray menu reload with 2. Otherwise dashboards, visible search boxes and the tray
        /// reload with 3.
        /// </summary>
        public void UpdateViewByStatusConnection()
        {
            try
            {
                if (connectionInfosUsing.connectViaRoom && connectionInfosUsing.roomObj != null)
                {
                    if (connectionInfosUsing.isConnected)
                    {
                        RecentLANsIni _recentLansIni = new RecentLANsIni(Utils.currentRealPath + @"\" + Constants.recentLANsFile, Constants.passwordCrypto);
                        _recentLansIni.UpdateRecentLAN(LogInInfor.userLogin.userEmail, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff"), connectionInfosUsing.roomObj.hashString, connectionInfosUsing.roomObj.roomName);
                        LogInInfor.listRecentLANs = Models.AddNewRecentLANsToList(connectionInfosUsing.roomObj, LogInInfor.listRecentLANs);
                    }
                    mainForm.LoadAllRooms(true, false, true, false);
                    mainForm.boxRoomSetting.UpdateStatusByRoomObj(connectionInfosUsing.roomObj, connectionInfosUsing.isConnected);
                    mainForm.boxDevicesOnRoom.RefreshListDevices();
                    if (mainForm.frmTrayMenu != null)
                    {
                        mainForm.frmTrayMenu.ReloadDatas(2);
                    }
                }
                else
                {
                    mainForm.boxLeftDashboard.RequiredReloadVisisted();
                    mainForm.boxLeftDashboard.RequiredReloadRegions();
                    if (mainForm.boxSelectServer != null && mainForm.boxSelectServer.Visible)
                    {
                        mainForm.boxSelectServer.SearchByText();
                    }
                    if (mainForm.boxServerInRegion != null && mainForm.boxServerInRegion.Visible)
                    {
                        mainForm.boxServerInRegion.SearchByText();
                    }
                    if (mainForm.frmTrayMenu != null)
                    {
                        mainForm.frmTrayMenu.ReloadDatas(3);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex071) => " + ex.Message);
            }
        }
        /// <summary>
        /// Ends a failed restore: an optional auto-closing popup, the button enabled, the active
        /// connection marked off, the given infos drawn and the internet reconnect flag cleared.
        /// Exceptions are only logged.
        /// </summary>
        private void UpdateRestoreFailed(ConnectionInfors _connInfosToUpdate, string _msg, bool _isShowPopup = true, string _detailContent = "")
        {
            try
            {
                if (_isShowPopup)
                {
                    mainForm.boxConfirmUser.MaybeCloseAuto = true;
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), _msg, 1, _detailContent);
                }
                SettingEnablePictureConnect(true);
                connectionInfosUsing.isConnected = false;
                UpdateViewByConnectionInfos(_connInfosToUpdate);
                LogInInfor.requiredReconnectByInternet = false;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex072) => " + ex.Message);
            }
        }
        /// <summary>
        /// Timer handler that restores the previous session after start. While post-login data is
        /// still loading, it schedules itself again. Otherwise it reads the saved connection, tears
        /// down anything left running and hands the connection to mainForm.StartRestoreThread;
        /// every early exit resets the restore flags or shows a popup.
        /// </summary>
        public async void OnTimedEventRestorePreSessionVPN(Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (mainForm.IsGettingDataAfterLoggedIn)
                {
                    mainForm.StartRestorePreSessionThread();
                    return;
                }

                LogInInfor.statusRestoring = true;
                LogInInfor.requiredCheckAgainBeforeRestoring = false;
                if (mainForm.HasJustLoggedOut)
                {
                    ResetStatusesRestore();
                    return;
                }

                int previousIsConnected = 0;
                ConnectionIni _connectoinIni = new ConnectionIni(QuavoVia.Libraries.Utils.currentRealPath + @"\" + Constants.connectionInfosFile, Constants.passwordCrypto);
                string _previousIsConnectedStr = _connectoinIni.GetIniByKey("PROCESSCONN", "IS_CONNECTED");
                // A missing, empty or unparsable value leaves previousIsConnected at 0, which
                // means no restore and a normal launch connect.
                if (_previousIsConnectedStr != null && _previousIsConnectedStr != "" && _previousIsConnectedStr != String.Empty)
                {
                    Int32.TryParse(_previousIsConnectedStr, out previousIsConnected);
                }

                if (previousIsConnected == 0)
                {
                    Utils.writeLog(logger, 1, "Restore: no previous connection-status...");
                    ResetStatusesRestore();
                    mainForm.ProcessConnectionOnLaunch();
                    return;
                }
                // Blocks quick connect while the checks below run; every exit path below sets it
                // false again.
                IsPrevent = true;
                Dictionary<string, string> _preConnectionInfos = _connectoinIni.GetLastConnectionsPreviousSession();
                if (_preConnectionInfos == null)
                {
                    Utils.writeLog(logger, 1, "Restore: no previous connection-infors...");
                    // The popup is skipped when the user has already cancelled the restore or
                    // started a connect.
                    bool _isShowPopup = !LogInInfor.requiredCancelRestoringByUser && !LogInInfor.requiredConnectionByUser;
                    ResetStatusesRestore();
                    IsPrevent = false;
                    UpdateRestoreFailed(connectionInfosUsing, Utils.lg("msg_previous_conn_lost_data"), _isShowPopup);
                    return;
                }
                ConnectionInfors _currentConnInfos = Utils.ConvertDictionaryToConnectionInfors(_preConnectionInfos);
                int processPreConnId = 0;
                string _processPreConnIdStr = _connectoinIni.GetIniByKey("PROCESSCONN", "PROCESS_ID");
                if (_processPreConnIdStr != null && _processPreConnIdStr != "" && _processPreConnIdStr != String.Empty)
                {
                    Int32.TryParse(_processPreConnIdStr, out processPreConnId);
                }
                // A session saved by another account is killed, its flag cleared and its
                // disconnect posted, and nothing is restored.
                if (_preConnectionInfos.ContainsKey("USER_EMAIL") && _preConnectionInfos["USER_EMAIL"] != LogInInfor.userLogin.userEmail)
                {
                    ProcessKillConnection(_currentConnInfos);
                    Thread t = new Thread(() =>
                    {
                        _connectoinIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                    });
                    t.IsBackground = true;
                    t.Start();
                    CreateThreadPostStatusDisconnection(_currentConnInfos);
                    IsPrevent = false;
                    ResetStatusesRestore();
                    mainForm.boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);
                    UpdateRestoreFailed(_currentConnInfos, Utils.lg("msg_previous_disconn_other_user"));

                    return;
                }

                // For server connections statusCode stays "0CON00x0", so the teardown block below
                // is skipped.
                string txtContentCheck = String.Empty;
                string statusCode = "0CON00x0";
                if (_currentConnInfos.connectViaRoom && _currentConnInfos.roomObj != null)
                {
                    Dictionary<string, string> _data = new Dictionary<string, string>();
                    _data["app_token"] = Constants.tokenLoggedIn;
                    _data["userEmail"] = LogInInfor.userLogin.userEmail;
                    _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                    _data["hashString"] = _currentConnInfos.roomObj.hashString;
                    _data["clientId"] = _currentConnInfos.clientId;

                    Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.checkStatusRoomLink, _data, Constants.timeoutPostRequest);

                    // No response, or an error response, marks the restore to be checked again and
                    // stops with an unstable-internet popup.
                    if (resultPost.ContainsKey("has_error") || !resultPost.ContainsKey("jsonResponseString"))
                    {
                        LogInInfor.requiredCheckAgainBeforeRestoring = true;
                        UpdateRestoreFailed(_currentConnInfos, Utils.lg("msg_internet_notstable"), true, Utils.lg("msg_internet_continue"));
                        IsPrevent = false;
                        return;
                    }
                    string jsonResponseRoom = resultPost["jsonResponseString"];
                    JObject oCheckRoom = JObject.Parse(jsonResponseRoom);
                    // An error_server reply sets a message but leaves statusCode at its default,
                    // so the teardown block below does not run for it.
                    if (oCheckRoom.ContainsKey("error_server"))
                    {
                        txtContentCheck = Utils.lg("msg_previous_failed");
                    }
                    else
                    {
                        // status_lan has the form "code.error". Example: the default
                        // "0CON00x0.000" splits into the code "0CON00x0" and the error "000"; a
                        // value without exactly two parts keeps the defaults.
                        string _resultStatus = oCheckRoom.ContainsKey("status_lan") ? (string)oCheckRoom["status_lan"] : "0CON00x0.000";
                        string[] _arrCodes = _resultStatus.Split('.');
                        statusCode = "0CON00x0";
                        string _error = "000";
                        if (_arrCodes.Length == 2)
                        {
                            statusCode = _arrCodes[0];
                            _error = _arrCodes[1];
                        }
                        if (!statusCode.Contains("0CON00x0"))
                        {
                            txtContentCheck = Utils.lg(statusCode) + " (" + _error + ").\n" + Utils.lg("msg_required_disconn_append_pre");
                        }
                    }
                    // A room renamed on the server since the last session is restored under its
                    // new name.
                    int isChangedName = oCheckRoom.ContainsKey("changed_name") ? (int)oCheckRoom["changed_name"] : 0;
                    if (isChangedName != 0)
                    {
                        string newName = oCheckRoom.ContainsKey("new_name") ? (string)oCheckRoom["new_name"] : _currentConnInfos.roomObj.roomName;
                        _currentConnInfos.roomObj.roomName = newName;
                    }
                }
                // A failed room check tears the old session down. Codes containing "0CON00x4"
                // still go on to the restore; any other code stops here with a popup.
                if (!statusCode.Contains("0CON00x0") && txtContentCheck != null && txtContentCheck != String.Empty)
                {
                    ProcessKillConnection(_currentConnInfos);
                    Thread t = new Thread(() =>
                    {
                        _connectoinIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                    });
                    t.IsBackground = true;
                    t.Start();
                    mainForm.boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);
                    CreateThreadPostStatusDisconnection(_currentConnInfos);

                    if (!statusCode.Contains("0CON00x4"))
                    {
                        IsPrevent = false;
                        UpdateRestoreFailed(_currentConnInfos, txtContentCheck);
                        return;
                    }
                }

                // A saved process id greater than 0 that is still running is killed first. In both
                // cases the saved flag is cleared and the disconnect posted, so the restore starts
                // a fresh process.
                bool isExistPreConn = false;
                if (processPreConnId > 0)
                {
                    isExistPreConn = LogInInfor.connVPN.CheckExistsProcessById(processPreConnId);
                }

                if (!isExistPreConn)
                {
                    Thread t = new Thread(() =>
                    {
                        _connectoinIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                    });
                    t.IsBackground = true;
                    t.Start();
                    CreateThreadPostStatusDisconnection(_currentConnInfos);
                }
                else
                {
                    ProcessKillConnection(_currentConnInfos);
                    Thread t = new Thread(() =>
                    {
                        _connectoinIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                    });
                    t.IsBackground = true;
                    t.Start();
                    mainForm.boxLeftDashboard.UpdateRealIP(LogInInfor.availableInternet);
                    CreateThreadPostStatusDisconnection(_currentConnInfos);
                    LogInInfor.requiredReconnectByInternet = false;
                }

                // Without internet, the restore is marked to be checked again and stops.
                if (!mainForm.IsInternetAvailable())
                {
                    IsPrevent = false;
                    LogInInfor.requiredCheckAgainBeforeRestoring = true;
                    ResetStatusesRestore();
                    mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("msg_not_internet_content"), 0, Utils.lg("msg_internet_continue"));
                    return;
                }

                // A process with the same image name while this control is not connected means
                // another connection exists, so the restore stops.
                if (LogInInfor.connVPN.CheckExistProcessByIM(_currentConnInfos.imageNameUsed) && !connectionInfosUsing.isConnected)
                {
                    IsPrevent = false;
                    ResetStatusesRestore();
                    mainForm.boxConfirmUser.MaybeCloseAuto = false;
                    mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("msg_connected_exists_other"), 0, "");
                    return;
                }

                // Resets the retry counters before handing over, so the restore thread starts with
                // a fresh retry budget.
                IsPrevent = false;
                mainForm.TotalTimeRetry = 0;
                mainForm.CountRetryRetore = 0;
                mainForm.StartRestoreThread(_currentConnInfos);
            }
            catch (Exception ex)
            {
                IsPrevent = false;
                if (LogInInfor.statusRestoring)
                {
                    LogInInfor.canNotRetryRestore = true;
                }
                Utils.writeLog(logger, 1, "Error while restoring with error: " + ex.Message);
            }
        }

        // Posting Status
        private void CreateThreadPostStatusConnected()
        {
            // Exec postConnected
            Thread t = new Thread(() =>
            {
                // The thread reads connectionInfosUsing when it runs, so it posts the connection
                // current at that moment.
                OnTimedEventPostConnected(connectionInfosUsing);
            });
            t.IsBackground = true;
            t.Start();
        }
        /// <summary>
        /// Posts the connected status with up to countRetryPostStatusConnection+1 attempts, for
        /// example four when the constant is 3. Attempts continue only while logged in and within
        /// the time limit; once the stopwatch is stopped, Elapsed no longer grows. Missing or
        /// disconnected infos only clear the flags.
        /// </summary>
        private async void OnTimedEventPostConnected(ConnectionInfors _connInfos)
        {
            try
            {
                if (_connInfos == null || !_connInfos.isConnected)
                {
                    this.IsPostingConnected = false;
                    if (!IsGettingLocalIp)
                    {
                        IsConnecting = false;
                        IsRequiredAnother = false;
                        IsPrevent = false;
                    }
                    return;
                }
                this.IsPostingConnected = true;
                int currentRetryPostConnected = 0;
                bool resultPost = false;
                while (!resultPost && currentRetryPostConnected <= Constants.countRetryPostStatusConnection && LogInInfor.userLogin.isLoggedIn && _stopWathch.Elapsed.TotalSeconds <= Constants.TimeoutConnecting)
                {
                    try
                    {
                        currentRetryPostConnected++;
                        resultPost = await APIConnectionBase.PostConnectedStatus(_connInfos, Constants.timeoutPostRequest);
                        Thread.Sleep(100);
                    }
                    catch (Exception ex)
                    {
                        Utils.writeLog(logger, 0, "(0ex074) => " + ex.Message);
                    }
                }
                this.IsPostingConnected = false;
                // On success, a server connection is added to the recent list, the ini and the
                // visited views, with a millisecond timestamp.
                if (resultPost)
                {
                    IsCompletedConnection = true;
                    if (!IsGettingLocalIp)
                    {
                        ResetStatusesConnection();
                    }
                    if (!_connInfos.connectViaRoom && _connInfos.serverObj != null)
                    {
                        RecentConnEntity _newRecentConn = new RecentConnEntity()
                        {
                            userEmail = LogInInfor.userLogin.userEmail,
                            regionCode = _connInfos.serverObj.regionCode,
                            regionName = _connInfos.serverObj.regionName,
                            imageBase64 = _connInfos.imageBase64Region,
                            createdAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff")
                        };
                        LogInInfor.listRecentConns = Models.UpdateNewConnectionToList(_newRecentConn, LogInInfor.listRecentConns);

                        mainForm.boxLeftDashboard.RequiredReloadVisisted();
                        if (mainForm.frmTrayMenu != null)
                        {
                            mainForm.frmTrayMenu.ReloadDatas(3);
                        }

                        RecentConnectionsIni recentIni = new RecentConnectionsIni(QuavoVia.Libraries.Utils.currentRealPath + @"\" + Constants.recentConnectionsFile, Constants.passwordCrypto);
                        recentIni.UpdateRecentConn(_newRecentConn);
                    }
                }
                else
                {
                    // On failure, user flows keep the connection and only offer a reconnect.
                    // Automatic flows tear it down and show the popup only when the room differs
                    // from LogInInfor.currHashStringReconnect.
                    Utils.writeLog(logger, 1, "Posting is failed ...");
                    IsCompletedConnection = false;
                    if (!connectionInfosUsing.connectViaRoom && connectionInfosUsing.serverObj != null)
                    {
                        Utils.UpdateInfosByServerCode(connectionInfosUsing.serverObj.serverCode, new Dictionary<string, object>(), true);
                    }

                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        mainForm.RequiredReconnect = !LogInInfor.requiredReconnectByInternet && !LogInInfor.requiredConnectionByUser;
                        if (!connectionInfosUsing.connectViaRoom && connectionInfosUsing.serverObj != null)
                        {
                            LogInInfor.retriedServers.Add(connectionInfosUsing.serverObj);
                        }
                        mainForm.boxConfirmUser.MaybeCloseAuto = true;
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn107"), Utils.lg("pop_content_vpn_interrupt"), 1, Utils.lg("title_reconnect_confirm"));
                    }
                    else
                    {
                        ShortProcessFailedConncection();

                        if (connectionInfosUsing.connectViaRoom && connectionInfosUsing.roomObj != null && LogInInfor.currHashStringReconnect != null && !LogInInfor.currHashStringReconnect.Equals(connectionInfosUsing.roomObj.hashString))
                        {
                            mainForm.RequiredReconnect = !LogInInfor.requiredReconnectByInternet && !LogInInfor.requiredConnectionByUser;
                            mainForm.boxConfirmUser.MaybeCloseAuto = true;
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn107"), Utils.lg("pop_content_vpn_interrupt"), 1, Utils.lg("title_reconnect_confirm"));
                        }
                    }
                    // Flags are left alone while the address polling thread is still running.
                    if (!IsGettingLocalIp)
                    {
                        ResetStatusesConnection();
                    }
                }
            }
            catch (Exception ex)
            {
                this.IsPostingConnected = false;
                Utils.writeLog(logger, 0, "(0ex075) => " + ex.Message);
                if (!IsGettingLocalIp)
                {
                    ResetStatusesConnection();
                }
            }
        }
        /// <summary>
        /// Tears down a connection that failed after starting: kill, mark idle, clear the internet
        /// reconnect flag, clear IS_CONNECTED and report on a thread, post disconnect, then redraw.
        /// The report and the button re-enable happen only in user flows.
        /// </summary>
        private void ShortProcessFailedConncection()
        {
            try
            {
                bool isKilled = ProcessKillConnection(connectionInfosUsing);
                connectionInfosUsing.isConnected = false;
                connectionInfosUsing.isConnecting = false;
                LogInInfor.requiredReconnectByInternet = false;

                Thread thUpdateFailes = new Thread(() =>
                {
                    ConnectionIni _connectionIni = new ConnectionIni(QuavoVia.Libraries.Utils.currentRealPath + @"\" + Constants.connectionInfosFile, Constants.passwordCrypto);
                    _connectionIni.UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        ProcessConnectionFailed(connectionInfosUsing);
                    }
                });
                thUpdateFailes.IsBackground = true;
                thUpdateFailes.Start();

                CreateThreadPostStatusDisconnection(connectionInfosUsing);
                UpdateViewByConnectionInfos(connectionInfosUsing);

                if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                {
                    SettingEnablePictureConnect(true);
                }
                UpdateViewByStatusConnection();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex217) => " + ex.Message);
            }
        }
        /// <summary>
        /// Polls for the VPN address every 500 ms, at most timesRetryGetVpnIp+1 times; for example,
        /// if the constant were 20, that is up to 21 tries, about 10.5 s plus lookup time. The poll
        /// stops early on a disconnect or a timeout. Its finally block then either fails the
        /// connection or posts it as connected.
        /// </summary>
        private void OnTimedEventCheckLocalIPAfterConn()
        {
            string _localIP = null;
            try
            {
                int countReGetIP = 0;
                IsGettingLocalIp = true;
                while (countReGetIP <= Constants.timesRetryGetVpnIp && _localIP == null && !IsDisconnecting && _stopWathch.Elapsed.TotalSeconds <= Constants.TimeoutConnecting)
                {
                    countReGetIP++;
                    _localIP = GetIPsWhenConnectedVPN(connectionInfosUsing);
                    Thread.Sleep(500);
                }
                IsGettingLocalIp = false;
                // The return still runs the finally block, so a null _localIP here takes the
                // failure branch below.
                if (IsDisconnecting)
                {
                    IsConnecting = false;
                    IsRequiredAnother = false;
                    IsPrevent = false;
                    return;
                }
                if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                {
                    Utils.writeLog(logger, 1, "Getting local ip complete");
                }
            }
            catch (Exception ex)
            {
                if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                {
                    Utils.writeLog(logger, 0, "(0ex076) => " + ex.Message);
                }
                _localIP = null;
                IsGettingLocalIp = false;
            }
            finally
            {
                // No address means the tunnel is unusable: the server entry is refreshed, the
                // connection torn down, and a reconnect offered in user flows, or in automatic
                // flows only for a room that differs from LogInInfor.currHashStringReconnect.
                if (_localIP == null)
                {
                    IsCompletedConnection = false;
                    Utils.writeLog(logger, 1, "Getting Local IP is failed ...");
                    if (!connectionInfosUsing.connectViaRoom && connectionInfosUsing.serverObj != null)
                    {
                        Utils.UpdateInfosByServerCode(connectionInfosUsing.serverObj.serverCode, new Dictionary<string, object>(), true);
                    }
                    ShortProcessFailedConncection();
                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        mainForm.RequiredReconnect = !LogInInfor.requiredReconnectByInternet && !LogInInfor.requiredConnectionByUser;
                        if (!connectionInfosUsing.connectViaRoom && connectionInfosUsing.serverObj != null)
                        {
                            LogInInfor.retriedServers.Add(connectionInfosUsing.serverObj);
                        }
                        mainForm.boxConfirmUser.MaybeCloseAuto = true;
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn107"), Utils.lg("pop_content_vpn_interrupt"), 1, Utils.lg("title_reconnect_confirm"));
                    }
                    else
                    {
                        if (connectionInfosUsing.connectViaRoom && connectionInfosUsing.roomObj != null && LogInInfor.currHashStringReconnect != null && !LogInInfor.currHashStringReconnect.Equals(connectionInfosUsing.roomObj.hashString))
                        {
                            mainForm.RequiredReconnect = !LogInInfor.requiredReconnectByInternet && !LogInInfor.requiredConnectionByUser;
                            mainForm.boxConfirmUser.MaybeCloseAuto = true;
                            mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn107"), Utils.lg("pop_content_vpn_interrupt"), 1, Utils.lg("title_reconnect_confirm"));
                        }
                    }
                    ResetStatusesConnection();

                }
                else
                {
                    // Stores the address on the active connection. Only room connections show it,
                    // because UpdateViewByConnectionInfos keeps the default local IP for server
                    // connections.
                    IsCompletedConnection = true;
                    connectionInfosUsing.ipAddressVpn = _localIP;
                    this.LocalIP = _localIP;

                    if (connectionInfosUsing.connectViaRoom)
                    {
                        UpdateOnlyLocalIP();
                    }
                    int loopIndex = 0;
                    if (!LogInInfor.statusReconnecting && !LogInInfor.statusResuming && !LogInInfor.statusReturning && !LogInInfor.statusRestoring)
                    {
                        Utils.writeLog(logger, 1, "9. Waiting for interrupting the previous connection");
                    }
                    // Waits up to about ten seconds, 101 rounds of 100 ms, for the previous
                    // connection's status post to start, so the disconnect post is started before
                    // this connection is posted as connected.
                    while (!IsUpdatedPreConnectedStatus && loopIndex <= 100)
                    {
                        loopIndex++;
                        Thread.Sleep(100);
                    }
                    CreateThreadPostStatusConnected();
                    SettingEnablePictureConnect(true);
                    // A successful connect clears the stored error data and hides the warning that
                    // ProcessConnectionFailed raised.
                    ConnectionErrorIni _connError = new ConnectionErrorIni(QuavoVia.Libraries.Utils.currentRealPath, Constants.connErrorFile, Constants.logConnErrorFile, Constants.passwordCrypto);
                    _connError.ClearDatasThis();
                    mainForm.ShowWarningConnError(false);
                    _stopWathch.Stop();
                    if (!IsPostingConnected)
                    {
                        ResetStatusesConnection();
                    }
                }
            }
        }
        public void CreateThreadPostStatusDisconnection(ConnectionInfors _connInfors)
        {
            // Exec post
            Thread t = new Thread(() =>
            {
                OnTimedEventPostDisconnect(_connInfors);
            });
            t.IsBackground = true;
            t.Start();
        }
        /// <summary>
        /// Posts the disconnected status with up to countRetryPostStatusConnection+1 attempts, or
        /// three when _isForPre is true, only while the user is logged in. Unlike the connected
        /// post, there is no time limit. The finally block clears the flags unless address polling
        /// is running.
        /// </summary>
        private async void OnTimedEventPostDisconnect(ConnectionInfors _connInfors, bool _isForPre = false)
        {
            try
            {
                if (_connInfors == null)
                {
                    IsPostingDisConnection = false;
                    return;
                }
                int currentRetryPostDisConn = 0;
                IsPostingDisConnection = true;
                bool resultPost = false;
                int _countRetry = !_isForPre ? Constants.countRetryPostStatusConnection : 2;
                while (!resultPost && currentRetryPostDisConn <= _countRetry && LogInInfor.userLogin.isLoggedIn)
                {
                    try
                    {
                        currentRetryPostDisConn++;
                        resultPost = await APIConnectionBase.PostDisconnectedStatus(_connInfors);
                        Thread.Sleep(3);
                    }
                    catch (Exception ex)
                    {
                        Utils.writeLog(logger, 0, "(0ex077) => " + ex.Message);
                        Thread.Sleep(3);
                    }
                }
                IsPostingDisConnection = false;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex078) => " + ex.Message);
                IsPostingDisConnection = false;
            }
            finally
            {
                if (!IsGettingLocalIp)
                {
                    ResetStatusesConnection();
                }
            }
        }

        // components
        private void pic_button_connection_Click(object sender, EventArgs e)
        {
            // Dispatches on the stored status key: the four recovery states request a cancel,
            // connected or connecting states disconnect, and not connected starts a quick connect.
            // With no key, the fallback "status_connection_connect" matches no branch, so the
            // click does nothing.
            try
            {
                mainForm.CloseAllPopups();
                Cursor.Current = Cursors.WaitCursor;
                string _keyTextConnection = keyTexts.ContainsKey("lbl_status_connection") ? keyTexts["lbl_status_connection"] : "status_connection_connect";
                if (_keyTextConnection.Equals("status_connection_reconnecting"))
                {
                    Utils.writeLog(logger, 1, "Cancel reconnecting ....");
                    LogInInfor.requiredCancelReconnectByUser = true;
                    SettingStatusLabelConn("status_connection_cancelling", true);
                    ResetColorConnection();
                }
                else if (_keyTextConnection.Equals("lbl_status_conn_resuming_previous"))
                {
                    Utils.writeLog(logger, 1, "Cancel resuming ....");
                    LogInInfor.requiredCancelResumingByUser = true;
                    SettingStatusLabelConn("status_connection_cancelling", true);
                    ResetColorConnection();
                }
                else if (_keyTextConnection.Equals("lbl_status_conn_restoring_previous"))
                {
                    Utils.writeLog(logger, 1, "Cancel restoring ....");
                    LogInInfor.requiredCancelRestoringByUser = true;
                    SettingStatusLabelConn("status_connection_cancelling", true);
                    ResetColorConnection();
                }
                else if (_keyTextConnection.Equals("lbl_status_conn_resturning_previous"))
                {
                    Utils.writeLog(logger, 1, "Cancel returning ....");
                    LogInInfor.requiredCancelReturningByUser = true;
                    SettingStatusLabelConn("status_connection_cancelling", true);
                    ResetColorConnection();
                }
                else if (_keyTextConnection.Equals("status_connection_connected") || _keyTextConnection.Equals("lbl_status_conn_connecting") || _keyTextConnection.Equals("lbl_status_conn_prepare"))
                {
                    // When work is in flight, flagging a user request makes the connect and
                    // recovery polling loops stop.
                    if (IsBusy)
                    {
                        LogInInfor.requiredConnectionByUser = true;
                    }
                    if (_keyTextConnection.Equals("lbl_status_conn_prepare") || _keyTextConnection.Equals("lbl_status_conn_connecting"))
                    {
                        Utils.writeLog(logger, 1, "Cancel connecting ....");
                        LogInInfor.requiredCancelConnection = true;
                        SettingStatusLabelConn("status_connection_cancelling", true);
                        ResetColorConnection();
                    }
                    else if (_keyTextConnection.Equals("status_connection_connected"))
                    {
                        Utils.writeLog(logger, 1, "Required to disconnect ....");
                    }
                    // All three states end in a disconnect that also clears IS_CONNECTED, so a
                    // cancelled connect is not restored on the next start.
                    this.ProcessDisconnect(true);
                }
                else if (_keyTextConnection.Equals("lbl_status_connn_not_connect"))
                {
                    // A click while a recovery flow runs marks the connect as user-requested, so
                    // that flow stops.
                    if (LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning)
                    {
                        LogInInfor.requiredConnectionByUser = true;
                    }
                    this.ProcessQuickConnect();
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex079) => " + ex.Message);
                mainForm.boxConfirmUser.MaybeCloseAuto = false;
                mainForm.boxConfirmUser.ShowPopup(Utils.lg("1INTOfn218"), Utils.lg("error_loading_init_conn"), 0, "(0EC003)");
            }
        }
        private void BoxConnection_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the label text as shown; the icon is hidden while the label holds the default or
        /// the placeholder.
        /// </summary>
        private void pic_copy_ip_local_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(lbl_local_ip.Text);
            mainForm.CreateThreadShowPopup(Utils.lg("tooltip_copy_ip"), Utils.lg("copied_clipboard"), 0);
        }
        private void pic_copy_publicip_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(lbl_publicip.Text);
            mainForm.CreateThreadShowPopup(Utils.lg("tooltip_copy_publicip"), Utils.lg("copied_clipboard"), 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fixed 400x104 size and the default scaling set here are replaced by the scaled size
        /// in the constructor; only the background image and the Load hook remain in effect.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoxConnection));
            // 
            // BoxConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Name = "BoxConnection";
            this.Size = new System.Drawing.Size(400, 104);
            this.Load += new System.EventHandler(this.BoxConnection_Load);
        }

        /// <summary>
        /// Null until the first successful server connection; rooms never set it.
        /// </summary>
        private string lastestConnectedServerCode = null;
    }
}
