/*
 * Right-hand dashboard panel holding a GMap.NET map of regions. The constructor sizes the control
 * from MainForm's display scale. InitMapControl must then be called to set the tile provider, zoom
 * limits, a start position from the logged-in user and a marker overlay built from
 * LogInInfor.listMarkers; until then the designer keeps zoom fixed at 2. Clicking a marker centres
 * the map on it. Unless the connection box is blocking new requests, the click then looks up the
 * marker's region, picks connection details for it and passes them to MainForm's connection box.
 * MoveToMarkerEntity centres and zooms on a given region.
 */
using QuavoVia.EntityModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using NLog;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

namespace QuavoVia.UserControls
{
    public class BoxRightDashboard : UserControl
    {
        private readonly static Logger logger = LogManager.GetLogger("RightDashboard");
        private MainForm mainForm;

        private GMapControl mapControl;
        private System.ComponentModel.IContainer components = null;
        public BoxRightDashboard(MainForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            // The base size of 655 by 475 is multiplied by the scale and truncated. At scale 1.25
            // the height gets 2 extra pixels: 475 × 1.25 = 593.75, truncated to 593, plus 2 gives
            // 595. The width is 655 × 1.25 = 818.75, truncated to 818.
            int h = (int)(475 * mainForm.GetCurrentScale());
            if (mainForm.GetCurrentScale() == 1.25)
                h = (int)(475 * mainForm.GetCurrentScale()) + 2;

            this.Size = new Size((int)(655 * mainForm.GetCurrentScale()), h);
        }

        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (_visible)
                    {
                        this.BringToFront();
                        this.Show();
                    }
                    else
                        this.Hide();
                }));
                return;
            }
            if (_visible)
            {
                this.BringToFront();
                this.Show();
            }
            else
                this.Hide();
        }

        public void InitMapControl()
        {
            try
            {
                // ServerAndCache makes GMap.NET fetch tiles from the server and keep them in its
                // local cache.
                GMaps.Instance.Mode = AccessMode.ServerAndCache;
                try
                {
                    System.Net.IPHostEntry i = System.Net.Dns.GetHostEntry("www.google.com");
                }
                catch (Exception ex)
                {
                    // A failed lookup is only logged; map setup continues.
                    Utils.writeLog(logger, LogLevel.Error, "(0ex119) => " + ex.Message);
                }

                // Config map 
                mapControl.DragButton = System.Windows.Forms.MouseButtons.Left;
                mapControl.CanDragMap = true;
                mapControl.ShowCenter = true;
                mapControl.MapProvider = GMapProviders.GoogleMap;
                
                // These limits replace the designer's MinZoom and MaxZoom of 2, which would
                // otherwise pin the zoom.
                mapControl.MinZoom = Constants.minZoomMap;
                mapControl.MaxZoom = Constants.maxZoomMap;
                mapControl.Zoom = Constants.currentZoomMap;
                // LogInInfor.userLogin must already be set; if it is null, the exception is logged
                // and the overlay is never added.
                mapControl.Position = new GMap.NET.PointLatLng(LogInInfor.userLogin.latitude, LogInInfor.userLogin.longitude); ;
                // Add overlay
                GMapOverlay markers = new GMapOverlay("markers");
                // A null or empty marker list still yields an empty overlay, which is added below.
                if (LogInInfor.listMarkers != null && LogInInfor.listMarkers.Count > 0)
                {
                    foreach (MarkerEntity m in LogInInfor.listMarkers)
                    {
                        markers.Markers.Add(MapUtils.CreateMarkerFromEntity(m));
                    }
                }

                // Every call adds a further overlay on top of any earlier ones.
                mapControl.Overlays.Add(markers);

                GMaps.Instance.OptimizeMapDb(null);

                mapControl.Refresh();
            }
            catch(Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "(0ex120) => " + ex.Message);
            }
        }

        public void MoveToMarkerEntity(MarkerEntity currentMarkerObj)
        {
            try
            {
                // MoveToMarkerEntity needs both the marker and its regionEntity to be non-null; a
                // failure is logged and the map stays where it was.
                mapControl.Position = new GMap.NET.PointLatLng(currentMarkerObj.regionEntity.latitude, currentMarkerObj.regionEntity.longitude);
                mapControl.Zoom = currentMarkerObj.regionEntity.zoomLevel;
            }
            catch(Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "(0ex188) => " + ex.Message);
            }
        }

        private void MapControl_OnMarkerClick(GMapMarker item, MouseEventArgs e)
        {
            try
            {
                // A null marker is ignored.
                if (item != null)
                {
                    // The map is centred before any check, so even a refused click moves the view.
                    mapControl.Position = item.Position;
                    // While the connection box is blocking new requests, the user gets a popup and
                    // no connection is attempted.
                    if (mainForm.boxConnection.IsPrevent)
                    {
                        mainForm.CreateThreadShowPopup(Utils.lg("msg_confirm_user"), Utils.lg("msg_alert_processing"), 1);
                        return;
                    }
                    // A connection already in progress is flagged with IsRequiredAnother, and the
                    // new request continues below.
                    if (mainForm.boxConnection.IsConnecting)
                        mainForm.boxConnection.IsRequiredAnother = true;

                    // The marker's Tag must hold a boxed int. Any other value throws on the cast,
                    // and the exception is logged.
                    MarkerEntity mE = MapUtils.GetMarkerByTag((int)item.Tag);
                    // A server code is passed on only for a live direct connection (not via a
                    // room) that has a server object; otherwise it is null.
                    string _serverCode = mainForm.boxConnection.connectionInfosUsing.isConnected 
                        && !mainForm.boxConnection.connectionInfosUsing.connectViaRoom && mainForm.boxConnection.connectionInfosUsing.serverObj != null ?
                        mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode : null;
                    ConnectionInfors _conInfors = APIConnection.SettingConnInforsByRegion(LogInInfor.listServersForConnect, mE.regionEntity.regionCode, LogInInfor.userSetting.VpnProtocol, _serverCode);
                    // If no connection details can be built for the region, a popup naming the
                    // region appears instead. MaybeCloseAuto is turned off for that popup.
                    if (_conInfors == null)
                    {
                        mainForm.boxConfirmUser.MaybeCloseAuto = false;
                        mainForm.boxConfirmUser.ShowPopup(Utils.lg(""), mE.regionEntity.regionName + " " + Utils.lg(""), 1, "(0d003)");
                        return;
                    }
                
                    // A map click always sets up a direct, non-room connection using the protocol
                    // from the user's settings.
                    _conInfors.connectViaRoom = false;
                    _conInfors.vpnProtocol = LogInInfor.userSetting.VpnProtocol;
                    // The flag is true only if a reconnect, restore, resume or return is in
                    // progress when the user picks a region.
                    LogInInfor.requiredConnectionByUser = (LogInInfor.statusReconnecting || LogInInfor.statusRestoring || LogInInfor.statusResuming || LogInInfor.statusReturning) ? true : false;
                    mainForm.boxConnection.EstablishNewConnection(_conInfors);
                }
            }
            catch(Exception ex)
            {
                Utils.writeLog(logger, LogLevel.Error, "(0ex121) => " + ex.Message);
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
            this.mapControl = new GMap.NET.WindowsForms.GMapControl();
            this.SuspendLayout();
            // 
            // mapControl
            // 
            this.mapControl.AutoScroll = true;
            this.mapControl.Bearing = 0F;
            this.mapControl.CanDragMap = true;
            this.mapControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapControl.EmptyTileColor = System.Drawing.Color.Navy;
            this.mapControl.GrayScaleMode = false;
            this.mapControl.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.mapControl.LevelsKeepInMemmory = 5;
            this.mapControl.Location = new System.Drawing.Point(0, 0);
            this.mapControl.Margin = new System.Windows.Forms.Padding(2);
            this.mapControl.MarkersEnabled = true;
            this.mapControl.MaxZoom = 2;
            this.mapControl.MinZoom = 2;
            this.mapControl.MouseWheelZoomEnabled = true;
            this.mapControl.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.mapControl.Name = "mapControl";
            this.mapControl.NegativeMode = false;
            this.mapControl.PolygonsEnabled = true;
            this.mapControl.RetryLoadTile = 0;
            this.mapControl.RoutesEnabled = true;
            this.mapControl.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.mapControl.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.mapControl.ShowTileGridLines = false;
            this.mapControl.Size = new System.Drawing.Size(643, 475);
            this.mapControl.TabIndex = 3;
            this.mapControl.Zoom = 0D;
            this.mapControl.OnMarkerClick += new GMap.NET.WindowsForms.MarkerClick(this.MapControl_OnMarkerClick);
            // 
            // BoxRightDashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mapControl);
            this.Name = "BoxRightDashboard";
            this.Size = new System.Drawing.Size(643, 475);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
