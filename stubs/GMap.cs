// Stand-in for the NuGet package GMap.NET.WindowsForms (map control with markers), which is not served here: keeps only the members QuavoVia uses and draws the markers on a plain background, with no map tiles.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms.Markers;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng) : this()
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    public enum AccessMode
    {
        ServerOnly,
        ServerAndCache,
        CacheOnly
    }

    public enum MouseWheelZoomType
    {
        MousePositionAndCenter,
        MousePositionWithoutCenter,
        ViewCenter
    }

    /// <summary>
    /// Tile cache settings. There are no tiles here, so nothing is cached.
    /// </summary>
    public class GMaps
    {
        public static readonly GMaps Instance = new GMaps();

        public AccessMode Mode { get; set; }

        public void OptimizeMapDb(string file)
        {
        }
    }
}

namespace GMap.NET.MapProviders
{
    /// <summary>
    /// Map source. Only kept; no tiles are fetched.
    /// </summary>
    public class GMapProvider
    {
    }

    public static class GMapProviders
    {
        public static readonly GMapProvider GoogleMap = new GMapProvider();
    }
}

namespace GMap.NET.WindowsForms
{
    public enum HelperLineOptions
    {
        DontShow,
        ShowAlways,
        ShowOnModifierKey
    }

    public enum ScaleModes
    {
        Integer,
        Fractional
    }

    public enum MarkerTooltipMode
    {
        OnMouseOver,
        Never,
        Always
    }

    public delegate void MarkerClick(GMapMarker item, MouseEventArgs e);

    public class GMapMarker
    {
        public GMapMarker(PointLatLng pos)
        {
            Position = pos;
        }

        public PointLatLng Position { get; set; }
        public object Tag { get; set; }
        public MarkerTooltipMode ToolTipMode { get; set; }
        public string ToolTipText { get; set; }
    }

    public class GMapOverlay
    {
        public GMapOverlay(string id)
        {
            Markers = new List<GMapMarker>();
        }

        public List<GMapMarker> Markers { get; private set; }
    }

    /// <summary>
    /// Map view: EmptyTileColor as background, the markers of every overlay placed with an
    /// equirectangular projection around Position (256 * 2^Zoom pixels for 360 degrees, as a
    /// world tile). Drag with DragButton moves the view, the wheel changes Zoom, a click on a
    /// marker raises OnMarkerClick.
    /// </summary>
    public class GMapControl : UserControl
    {
        private const int markerSize = 20;

        public event MarkerClick OnMarkerClick;

        private PointLatLng position;
        private double zoom;
        private GMapMarker hoverMarker;
        private bool isDragging;
        private bool dragMoved;
        private Point dragStart;
        private PointLatLng dragStartPosition;

        public GMapControl()
        {
            Overlays = new List<GMapOverlay>();
            EmptyTileColor = Color.Navy;
            DragButton = MouseButtons.Right;
            MarkersEnabled = true;
            MouseWheelZoomEnabled = true;
            MaxZoom = 17;
            MinZoom = 2;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public List<GMapOverlay> Overlays { get; private set; }
        public GMapProvider MapProvider { get; set; }
        public MouseButtons DragButton { get; set; }
        public bool CanDragMap { get; set; }
        public bool ShowCenter { get; set; }
        public Color EmptyTileColor { get; set; }
        public bool MarkersEnabled { get; set; }
        public bool MouseWheelZoomEnabled { get; set; }
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public float Bearing { get; set; }
        public bool GrayScaleMode { get; set; }
        public bool NegativeMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        public int LevelsKeepInMemmory { get; set; }
        public bool PolygonsEnabled { get; set; }
        public bool RoutesEnabled { get; set; }
        public int RetryLoadTile { get; set; }
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public bool ShowTileGridLines { get; set; }
        public int MaxZoom { get; set; }
        public int MinZoom { get; set; }

        public PointLatLng Position
        {
            get { return position; }
            set
            {
                position = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Kept between MinZoom and MaxZoom.
        /// </summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                Invalidate();
            }
        }

        private double PixelsPerDegree
        {
            get { return 256.0 * Math.Pow(2, zoom) / 360.0; }
        }

        private Point ToScreen(PointLatLng point)
        {
            double scale = PixelsPerDegree;
            return new Point(
                (int)Math.Round(Width / 2.0 + (point.Lng - position.Lng) * scale),
                (int)Math.Round(Height / 2.0 - (point.Lat - position.Lat) * scale));
        }

        private Rectangle MarkerBounds(GMapMarker marker)
        {
            Point p = ToScreen(marker.Position);
            return new Rectangle(p.X - markerSize / 2, p.Y - markerSize / 2, markerSize, markerSize);
        }

        /// <summary>
        /// The topmost marker under the point, or null.
        /// </summary>
        private GMapMarker MarkerAt(Point location)
        {
            if (!MarkersEnabled) return null;
            for (int i = Overlays.Count - 1; i >= 0; i--)
            {
                List<GMapMarker> markers = Overlays[i].Markers;
                for (int j = markers.Count - 1; j >= 0; j--)
                {
                    if (markers[j] != null && MarkerBounds(markers[j]).Contains(location)) return markers[j];
                }
            }
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            graph.Clear(EmptyTileColor);
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            if (MarkersEnabled)
            {
                // (copies: the program adds and clears markers from its worker threads while the map paints)
                foreach (GMapOverlay overlay in Overlays.ToArray())
                {
                    foreach (GMapMarker marker in overlay.Markers.ToArray())
                    {
                        if (marker == null) continue;
                        Rectangle bounds = MarkerBounds(marker);
                        // The dot goes under the Bitmap too, so a marker whose art is a blank placeholder still shows.
                        graph.FillEllipse(Brushes.LimeGreen, bounds);
                        graph.DrawEllipse(Pens.White, bounds);
                        GMarkerGoogle googleMarker = marker as GMarkerGoogle;
                        if (googleMarker != null && googleMarker.Bitmap != null)
                        {
                            graph.DrawImage(googleMarker.Bitmap, bounds);
                        }
                    }
                }
            }

            if (ShowCenter)
            {
                using (Pen pen = new Pen(Color.Red, 1))
                {
                    graph.DrawLine(pen, Width / 2 - 5, Height / 2, Width / 2 + 5, Height / 2);
                    graph.DrawLine(pen, Width / 2, Height / 2 - 5, Width / 2, Height / 2 + 5);
                }
            }

            if (hoverMarker != null && hoverMarker.ToolTipMode == MarkerTooltipMode.OnMouseOver && !string.IsNullOrEmpty(hoverMarker.ToolTipText))
            {
                Rectangle bounds = MarkerBounds(hoverMarker);
                Size textSize = TextRenderer.MeasureText(hoverMarker.ToolTipText, Font);
                Rectangle tip = new Rectangle(bounds.Right + 2, bounds.Top, textSize.Width + 4, textSize.Height + 2);
                graph.FillRectangle(Brushes.White, tip);
                graph.DrawRectangle(Pens.Gray, tip);
                TextRenderer.DrawText(graph, hoverMarker.ToolTipText, Font, new Point(tip.X + 2, tip.Y + 1), Color.Black);
            }

            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragMoved = false;
            if (CanDragMap && e.Button == DragButton)
            {
                isDragging = true;
                dragStart = e.Location;
                dragStartPosition = position;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (isDragging)
            {
                int dx = e.X - dragStart.X;
                int dy = e.Y - dragStart.Y;
                if (Math.Abs(dx) > 2 || Math.Abs(dy) > 2) dragMoved = true;
                if (dragMoved)
                {
                    double scale = PixelsPerDegree;
                    Position = new PointLatLng(dragStartPosition.Lat + dy / scale, dragStartPosition.Lng - dx / scale);
                }
                return;
            }
            GMapMarker marker = MarkerAt(e.Location);
            if (marker != hoverMarker)
            {
                hoverMarker = marker;
                Cursor = marker != null ? Cursors.Hand : Cursors.Default;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            isDragging = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // A click that ended a drag does not pick a marker.
            if (dragMoved) return;
            GMapMarker marker = MarkerAt(e.Location);
            if (marker != null && OnMarkerClick != null) OnMarkerClick(marker, e);
        }

        /// <summary>
        /// Takes the focus under the pointer, as the real control does, so that the wheel reaches it.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Focus();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (MouseWheelZoomEnabled)
            {
                Zoom = zoom + (e.Delta > 0 ? 1 : -1);
            }
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    public enum GMarkerGoogleType
    {
        green
    }

    /// <summary>
    /// Marker drawn as a green dot, with its Bitmap (when one is set) on top.
    /// </summary>
    public class GMarkerGoogle : GMapMarker
    {
        /// <summary>
        /// The type picks a pin colour in the real package; here every pin is the green dot.
        /// </summary>
        public GMarkerGoogle(PointLatLng p, GMarkerGoogleType type) : base(p)
        {
        }

        public Bitmap Bitmap { get; set; }
    }
}
