/*
 * Runs the main form's window chrome and tab events. Mouse-move dragging and a WM_NCHITTEST
 * override let the form be moved and resized by its own client area. The title-bar labels switch
 * colour on hover. The two tab controls reload their grids lazily, using per-tab first-visit flags
 * together with the current search text. Grid commit errors are logged, and owned components are
 * released on dispose.
 */
using NLog;
using System;
using System.Net.Http;
using System.Windows.Forms;
using static QuavoVia.Libraries.Utils;
using System.Drawing;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using System.Net.NetworkInformation;
using System.IO.Compression;
using QuavoVia.Libraries;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET;
using System.Net.Http.Formatting;

namespace QuavoVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// While dragging is set, the form is placed at the cursor's screen position minus
        /// startPoint, so the grabbed point stays under the cursor. For example, a cursor at screen
        /// (500,300) with startPoint (40,10) moves the form to (460,290).
        /// </summary>
        private void Pn_raise_icons_MouseMove(object sender, MouseEventArgs e)
        {
            // A maximized window fills the screen, so drag moves are ignored until it is restored.
            if (WindowState == FormWindowState.Maximized)
                return;

            if (dragging)
            {
                Point p = PointToScreen(e.Location);
                Location = new Point(p.X - startPoint.X, p.Y - startPoint.Y);
            }
        }

        /// <summary>
        /// Remaps hit-test results so the client area behaves like a frame. Thin bands along each
        /// edge resize the window, and everything inside them acts as a caption for dragging.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x0084/*NCHITTEST */ :
                    // The base handler runs first so m.Result holds the default hit code. Only
                    // results that came back as HTCLIENT are rewritten, and any other code passes
                    // through unchanged.
                    base.WndProc(ref m);
                    if ((int)m.Result == /*HTCLIENT*/ 0x0001)
                    {
                        // LParam carries the screen x in its low 16 bits and y in its high 16
                        // bits. Taking the low 32 bits of the 64-bit value and passing them to the
                        // Point(int) constructor splits them back into x and y.
                        Point screenPoint = new Point(unchecked((int)m.LParam.ToInt64()));
                        Point clientPoint = this.PointToClient(screenPoint);
                        // Top band: the corners are tested before the plain edge. With a handle
                        // size of 5 on an 800-wide form, x=3 gives HTTOPLEFT, x=400 gives HTTOP
                        // and x=797 gives HTTOPRIGHT.
                        if (clientPoint.Y <= Constants.RESIZE_HANDLE_SIZE)
                        {
                            if (clientPoint.X <= Constants.RESIZE_HANDLE_SIZE)
                                m.Result = (IntPtr)(13/*HTTOPLEFT*/);
                            else if (clientPoint.X < (Size.Width - Constants.RESIZE_HANDLE_SIZE))
                                m.Result = (IntPtr)(12/*HTTOP*/);
                            else
                                m.Result = (IntPtr)(14/*HTTOPRIGHT*/);
                        }
                        else
                        if (clientPoint.Y <= (Size.Height - Constants.RESIZE_HANDLE_SIZE))
                        {
                            // Middle band: only the left and right strips resize. The rest returns
                            // HTCAPTION, so pressing anywhere inside lets the system drag the
                            // window.
                            if (clientPoint.X <= Constants.RESIZE_HANDLE_SIZE)
                                m.Result = (IntPtr)(10/*HTLEFT*/);
                            else if (clientPoint.X < (Size.Width - Constants.RESIZE_HANDLE_SIZE))
                                m.Result = (IntPtr)(2/*HTCAPTION*/);
                            else
                                m.Result = (IntPtr)(11/*HTRIGHT*/);
                        }
                        else
                        {
                            // Bottom band: any point below Size.Height minus the handle size,
                            // split into corners and bottom edge the same way as the top band.
                            if (clientPoint.X <= Constants.RESIZE_HANDLE_SIZE)
                                m.Result = (IntPtr)(16/*HTBOTTOMLEFT*/);
                            else if (clientPoint.X < (Size.Width - Constants.RESIZE_HANDLE_SIZE))
                                m.Result = (IntPtr)(15/*HTBOTTOM*/);
                            else
                                m.Result = (IntPtr)(17/*HTBOTTOMRIGHT*/);
                        }
                    }
                    // Returning here skips the final base call, because the base handler has
                    // already processed this message once.
                    return;
            }
            // Messages other than NCHITTEST get default handling.
            base.WndProc(ref m);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adding WS_MINIMIZEBOX to the window style lets the window be minimized, for
                // example by clicking its taskbar button.
                cp.Style |= 0x20000/*WS_MINIMIZEBOX*/;
                return cp;
            }
        }

        /// <summary>
        /// Each label's MouseEnter/MouseLeave pair sets the darker hover colour on entry and
        /// restores SteelBlue on exit. The pairs below follow the same pattern.
        /// </summary>
        private void Lbl_maximized_MouseEnter(object sender, EventArgs e)
        {
            lbl_maximized.BackColor = ColorTranslator.FromHtml("#145079");
        }

        private void Lbl_maximized_MouseLeave(object sender, EventArgs e)
        {
            lbl_maximized.BackColor = Color.SteelBlue;
        }

        private void Lbl_close_MouseEnter(object sender, EventArgs e)
        {
            lbl_close.BackColor = ColorTranslator.FromHtml("#145079");
        }

        private void Lbl_close_MouseLeave(object sender, EventArgs e)
        {
            lbl_close.BackColor = Color.SteelBlue;
        }

        private void Lbl_minimized_MouseEnter(object sender, EventArgs e)
        {
            lbl_minimized.BackColor = ColorTranslator.FromHtml("#145079");
        }

        private void Lbl_minimized_MouseLeave(object sender, EventArgs e)
        {
            lbl_minimized.BackColor = Color.SteelBlue;
        }

        private void Lbl_setting_MouseEnter(object sender, EventArgs e)
        {
            lbl_setting.BackColor = ColorTranslator.FromHtml("#145079");
        }

        private void Lbl_setting_MouseLeave(object sender, EventArgs e)
        {
            lbl_setting.BackColor = Color.SteelBlue;
        }

        private void Lbl_notifications_MouseEnter(object sender, EventArgs e)
        {
            lbl_notifications.BackColor = ColorTranslator.FromHtml("#145079");
        }

        private void Lbl_notifications_MouseLeave(object sender, EventArgs e)
        {
            lbl_notifications.BackColor = Color.SteelBlue;
        }

        private void Lbl_back_dashboard_MouseEnter(object sender, EventArgs e)
        {
            lbl_back_dashboard.BackColor = ColorTranslator.FromHtml("#145079");
        }

        private void Lbl_back_dashboard_MouseLeave(object sender, EventArgs e)
        {
            lbl_back_dashboard.BackColor = Color.SteelBlue;
        }

        private void Lbl_conn_error_MouseEnter(object sender, EventArgs e)
        {
            lbl_conn_error.BackColor = ColorTranslator.FromHtml("#145079");
        }

        private void Lbl_conn_error_MouseLeave(object sender, EventArgs e)
        {
            lbl_conn_error.BackColor = Color.SteelBlue;
        }

        /// <summary>
        /// This pair recolours lbl_warning, not a label named after version_noti.
        /// </summary>
        private void Lbl_version_noti_MouseEnter(object sender, EventArgs e)
        {
            lbl_warning.BackColor = ColorTranslator.FromHtml("#145079");
        }

        private void Lbl_version_noti_MouseLeave(object sender, EventArgs e)
        {
            lbl_warning.BackColor = Color.SteelBlue;
        }

        /// <summary>
        /// Changing the rooms/recent tab reloads that tab's grid only on its first visit or while a
        /// search is active. Otherwise the grid keeps its earlier data. Nothing is reloaded while
        /// isLoading is set.
        /// </summary>
        private void Tabs_rooms_recent_conns_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            string search = "";
            // The search text is trimmed and lower-cased, then the text returned by
            // lg("p_holder_search") is removed from it. A box holding only that text therefore
            // counts as no search.
            if (this.txb_search_location.Text != null && this.txb_search_location.Text != "")
            {
                search = this.txb_search_location.Text.Trim().ToLower();
                search = search.Replace(lg("p_holder_search").Trim().ToLower(), "");
            }

            switch ((sender as TabControl).SelectedIndex)
            {
                case 0:
                    // Case 0 is the rooms tab. A non-empty search forces a reload even after the
                    // first visit, so the grid reflects the current filter.
                    if (FirstClickOnTabRooms == false || search != "") // Has search -> reload sure
                    {
                        ReloadDataRoomsOnDashboard();
                        FirstClickOnTabRooms = true;
                    }
                    break;
                // Case 1 is the recent-connections tab, with its own first-visit flag.
                case 1:
                    if (FirstClickOnTabRecents == false || search != "")
                    {
                        ReloadRecentConns();
                        FirstClickOnTabRecents = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Same lazy-reload rule as the rooms/recent tabs, applied to the regions (case 0) and
        /// my-servers (case 1) grids with their own flags.
        /// </summary>
        private void Tabs_regions_servers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            string search = "";
            if (this.txb_search_location.Text != null && this.txb_search_location.Text != "")
            {
                search = this.txb_search_location.Text.Trim().ToLower();
                search = search.Replace(lg("p_holder_search").Trim().ToLower(), "");
            }
            switch ((sender as TabControl).SelectedIndex)
            {
                case 0:
                    if (FirstClickOnTabRegions == false || search != "") // Has search -> reload sure
                    {
                        ReloadRegions();
                        FirstClickOnTabRegions = true;
                    }
                    break;
                case 1:
                    if (FirstClickOnTabMyServers == false || search != "")
                    {
                        ReloadMyServers();
                        FirstClickOnTabMyServers = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// A click on the tab strip closes any open popups and clears the selection in both grids
        /// of this tab control.
        /// </summary>
        private void Tabs_rooms_recent_conns_Click(object sender, EventArgs e)
        {
            ClosePopupsIfVisiable();

            this.grdview_recent_conns.ClearSelection();
            this.grdview_rooms.ClearSelection();

        }

        /// <summary>
        /// Same as the rooms/recent click handler, for the my-servers and regions grids.
        /// </summary>
        private void Tabs_regions_servers_Click(object sender, EventArgs e)
        {
            ClosePopupsIfVisiable();

            this.grdview_my_servers.ClearSelection();
            this.grdview_all_regions.ClearSelection();
        }

        /// <summary>
        /// Logs an error only when it carries an exception and arose while committing a value.
        /// Errors in any other context are not logged here. The three handlers below differ only in
        /// their log prefix.
        /// </summary>
        private void Grdview_rooms_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
            {
                writeLog(logger, eLogType.Error, "Error with GRV-Rooms: " + e.Exception.ToString());
            }
        }

        private void Grdview_recent_conns_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
            {
                writeLog(logger, eLogType.Error, "Error with GRV-Recent: " + e.Exception.ToString());
            }
        }

        private void Grdview_my_servers_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
            {
                writeLog(logger, eLogType.Error, "Error with GRV-MyServers: " + e.Exception.ToString());
            }
        }

        private void Grdview_all_regions_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
            {
                writeLog(logger, eLogType.Error, "Error with GRV-Regions: " + e.Exception.ToString());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only when called from Dispose() rather than a
            // finalizer, then lets the base form release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
