using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using QuavoVia.ApiStandIn;
using QuavoVia.Components;
using QuavoVia.Core;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Xunit;

namespace QuavoVia.Tests
{
    /// <summary>
    /// The connect jobs through BoxConnection as MainForm joins it, with the stand-ins for the VPN clients
    /// (stubs/native/vpnclient.c), taskkill, wininet and the API.
    /// </summary>
    [Collection("MainForm")]
    public class ConnectTests
    {
        /// <summary>
        /// The window the last LogIn built, kept so the next LogIn can stop and dispose it before
        /// starting another.
        /// </summary>
        private static MainForm current;

        /// <summary>
        /// Logs in through BoxLogin and waits until the dashboard has its data. A fresh start is a machine with no
        /// tunnel up and no session to restore; otherwise the previous run's tunnel and ConnectionInfos are kept.
        /// </summary>
        private static MainForm LogIn(string email, string password, bool fresh = true, string protocol = "wg-udp")
        {
            TestApp.StartStandIn();
            if (current != null)
            {
                current.HasJustLoggedOut = true; // a window an earlier test left: its timers and event handlers stop
                // A delegate made for the same target and method compares equal to the one the
                // window subscribed, so -= removes the private handlers from the static
                // NetworkChange events by name. Without this, a disposed window would still react
                // to network changes.
                NetworkChange.NetworkAddressChanged -= (NetworkAddressChangedEventHandler)Delegate.CreateDelegate(typeof(NetworkAddressChangedEventHandler), current, "OnEventAddressChangedCallback");
                NetworkChange.NetworkAvailabilityChanged -= (NetworkAvailabilityChangedEventHandler)Delegate.CreateDelegate(typeof(NetworkAvailabilityChangedEventHandler), current, "OnEventAvailabilityChanged");
                current.Dispose();
            }
            // Every flag below is static and outlives the window. A reconnect, restore or cancel
            // flag an earlier test left set would steer this login, so each one goes back to its
            // start value.
            LogInInfor.isInterruptInternet = LogInInfor.hasJustAvaiabilityChanged = false;
            LogInInfor.availableInternet = true;
            LogInInfor.connVPN = new ConnectionVPN(); // as Program.Main does before the main window
            LogInInfor.statusReconnecting = LogInInfor.statusRestoring = LogInInfor.statusResuming = LogInInfor.statusReturning = false;
            LogInInfor.requiredCancelConnection = LogInInfor.requiredConnectionByUser = LogInInfor.requiredReconnectByInternet = false;
            LogInInfor.requiredCancelReconnectByUser = LogInInfor.requiredCancelRestoringByUser = false;
            LogInInfor.canNotRetryReconnect = LogInInfor.canNotRetryRestore = LogInInfor.canNotRetryResume = LogInInfor.canNotRetryReturn = false;
            LogInInfor.requiredCheckAgainBeforeRestoring = false;
            // Starts empty so no server from an earlier test's retries counts as already tried.
            LogInInfor.retriedServers = new List<ServerEntity>();
            if (fresh)
            {
                // Taken on the store, as at every other access to it in these tests.
                lock (TestApp.Store)
                {
                    foreach (Client client in TestApp.Store.Clients.Where(c => c.Email == email))
                    {
                        client.Online = false; // what an earlier test left up is gone with its tunnel
                        client.Released = true;
                    }
                }
                // Ends both clients' processes by image name so a tunnel an earlier run left is
                // not found at startup.
                LogInInfor.connVPN.KillConnByIM(Constants.wgImageName);
                LogInInfor.connVPN.KillConnByIM(Constants.ovpnImageName);
                // With IS_CONNECTED at "0", the connection infos file records no session, so the
                // restore check after login has nothing to bring back.
                new ConnectionIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.connectionInfosFile, Constants.passwordCrypto).UpdateIniBySectionKey("PROCESSCONN", "IS_CONNECTED", "0");
            }
            // Cleared so the wait below passes only once this login has loaded its own server
            // list.
            LogInInfor.listServersForConnect = null;
            MainForm mainForm = TestApp.StartLikeProgram();
            ((CustomTextBox)mainForm.boxLogin.Controls.Find("txb_email", true)[0]).Texts = email;
            ((CustomTextBox)mainForm.boxLogin.Controls.Find("txb_password", true)[0]).Texts = password;
            TestApp.Click(mainForm.boxLogin, "btn_login");
            // Set before the wait, so the next LogIn still disposes this window even when the wait
            // fails.
            current = mainForm;
            // Passes only when four things hold: the logged-in email is this user's, the
            // connection box is shown, the after-login fetch has finished and the server list is
            // loaded.
            Until(mainForm, () => LogInInfor.userLogin.userEmail == email && mainForm.boxConnection.Visible && !mainForm.IsGettingDataAfterLoggedIn && LogInInfor.listServersForConnect != null);
            // Set only after login, once userSetting belongs to this user.
            LogInInfor.userSetting.VpnProtocol = protocol; // the protocol the user chose in the connection settings
            // A condition that never holds makes WaitFor run for its full 1500 ms, a plain pause.
            TestApp.WaitFor(() => false, 1500); // the check for a session to restore, which runs just after
            return mainForm;
        }

        /// <summary>Logs out the program's way (which also stops the tunnel and the window's timers), then closes the window.</summary>
        private static void LogOut(MainForm mainForm)
        {
            mainForm.TaskProcessLogout(false);
            mainForm.Dispose();
        }

        /// <summary>Waits for the condition; on failure tells what the screen shows.</summary>
        private static void Until(MainForm mainForm, Func<bool> condition, int milliseconds = 15000, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            // On timeout, the message carries the status label, any popup text and the
            // connected-server label, so a failing wait shows where the screen stopped.
            Assert.True(TestApp.WaitFor(condition, milliseconds), "line " + line + ": status '" + Text(mainForm.boxConnection, "lbl_status_connection") + "', popup '" + Popup(mainForm) + "', server '" + Text(mainForm.boxConnection, "lbl_server_connected") + "'");
        }

        private static string Text(Control owner, string name)
        {
            // Takes the first match of a recursive search by name. A name no control has throws an
            // IndexOutOfRangeException.
            return owner.Controls.Find(name, true)[0].Text;
        }

        private static bool Connected(MainForm mainForm)
        {
            // Holds only when the connection data says connected, IsPrevent is false and the
            // status label shows the localized connected text. It therefore waits for the screen
            // to catch up with the state.
            return mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.IsPrevent && Text(mainForm.boxConnection, "lbl_status_connection") == Utils.lg("status_connection_connected");
        }

        private static bool NotConnected(MainForm mainForm)
        {
            // Unlike Connected, this ignores IsPrevent and needs only the data flag and the
            // label's not-connected text.
            return !mainForm.boxConnection.connectionInfosUsing.isConnected && Text(mainForm.boxConnection, "lbl_status_connection") == Utils.lg("lbl_status_connn_not_connect");
        }

        private static string ConnectionIniValue(string key)
        {
            // Opens the program's connection infos file with the program's crypto password and
            // reads one key of PROCESSCONN. The tests read IS_CONNECTED as "1" while a tunnel is
            // up and "0" after it ends.
            return new ConnectionIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.connectionInfosFile, Constants.passwordCrypto).GetIniByKey("PROCESSCONN", key);
        }

        private static bool RuleExists()
        {
            // Reports whether the firewall rule the connected state is expected to have is
            // present.
            return new FirewallManagement(Constants.GuidFWPolicy2, Constants.GuidRWRule).CheckRuleExists(Constants.ruleFirewallName);
        }

        /// <summary>Runs a screen's own private handler, as the control's event would.</summary>
        private static void Raise(object owner, string handler, params object[] args)
        {
            // Looks only for non-public instance methods. A handler declared any other way is not
            // found, so the call on the null result throws.
            owner.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(owner, args);
            // Processes queued window messages, so changes the handler posted reach the screen
            // before the caller checks it.
            Application.DoEvents();
        }

        private static void ClickRow(Control owner, string grid, string handler, string code, int column)
        {
            // The lookup also takes public fields, since the grid may be declared either way on
            // the screen.
            DataGridView view = (DataGridView)owner.GetType().GetField(grid, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(owner);
            // Waits up to 5 s for a row whose first cell holds the code, since grids fill after
            // their screens show.
            Assert.True(TestApp.WaitFor(() => view.Rows.Cast<DataGridViewRow>().Any(r => r.Cells[0].Value?.ToString() == code), 5000));
            int row = view.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value?.ToString() == code).Index;
            // The handler gets the grid as sender and the clicked column. The column chooses the
            // action: on the regions grid, column 2 connects at once, while column 3 opens the
            // server list of that region.
            Raise(owner, handler, view, new DataGridViewCellEventArgs(column, row));
        }

        private static string Popup(MainForm mainForm)
        {
            // Empty while the confirm box is hidden.
            return mainForm.boxConfirmUser.Visible ? Text(mainForm.boxConfirmUser, "lbl_content") + " " + Text(mainForm.boxConfirmUser, "lbl_detail_error") : "";
        }

        /// <summary>The last message, also once the reconnect that follows a failure has closed it.</summary>
        private static string LastPopup(MainForm mainForm)
        {
            // Reads the labels even when the box is hidden, so a message survives the box being
            // closed.
            return Text(mainForm.boxConfirmUser, "lbl_content") + " " + Text(mainForm.boxConfirmUser, "lbl_detail_error");
        }

        private static bool ConnectedTo(MainForm mainForm, string serverCode)
        {
            // Checks the server code in the data and in the label, so a switch counts only once
            // both show it.
            return Connected(mainForm) && mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode == serverCode && Text(mainForm.boxConnection, "lbl_server_connected") == serverCode;
        }

        private static void Disconnect(MainForm mainForm)
        {
            // The same button disconnects while connected.
            TestApp.Click(mainForm.boxConnection, "pic_button_connection");
            Until(mainForm, () => NotConnected(mainForm));
            LogOut(mainForm);
        }

        private static bool ClientOnline(string clientId)
        {
            lock (TestApp.Store)
            {
                return TestApp.Store.Clients.Any(c => c.Id == clientId && c.Online);
            }
        }

        [Fact]
        public void QuickConnectThenDisconnect()
        {
            // Uses "ovpn-udp" so this connect runs the OpenVPN client path.
            MainForm mainForm = LogIn("alice@example.com", "alice-pass", true, "ovpn-udp"); // the OpenVPN client
            TestApp.Click(mainForm.boxConnection, "pic_button_connection");
            Until(mainForm, () => Connected(mainForm) && mainForm.boxConnection.connectionInfosUsing.ipAddressVpn != null);
            ConnectionInfors infos = mainForm.boxConnection.connectionInfosUsing;
            // The address the tunnel got must share the first three blocks of the server's VPN
            // network.
            Assert.StartsWith(Utils.Get3BlocksNetworkIP(infos.networkVPN) + ".", infos.ipAddressVpn);
            Until(mainForm, () => RuleExists() && ConnectionIniValue("IS_CONNECTED") == "1" && ClientOnline(infos.clientId));
            // The connected region also lands in the recent connections list.
            Until(mainForm, () => LogInInfor.listRecentConns.Any(r => r.regionCode == infos.serverObj.regionCode));

            TestApp.Click(mainForm.boxConnection, "pic_button_connection");
            // Disconnecting reverses each of these: label, file flag and firewall rule.
            Until(mainForm, () => NotConnected(mainForm) && ConnectionIniValue("IS_CONNECTED") == "0" && !RuleExists());
            Until(mainForm, () => !ClientOnline(infos.clientId));
            // The tunnel's adapter is gone too, found by the description recorded at connect time.
            Until(mainForm, () => !new NetAdaptersUtils().CheckExistsAdapter(infos.adapterDescription));
            LogOut(mainForm);
        }

        [Fact]
        public void ConnectToRegionFromMapRegionListRecentListAndTray()
        {
            MainForm mainForm = LogIn("alice@example.com", "alice-pass");
            GMap.NET.WindowsForms.GMapControl map = (GMap.NET.WindowsForms.GMapControl)mainForm.boxRightDashboard.Controls.Find("mapControl", true)[0];
            Until(mainForm, () => map.Overlays.Count > 0);
            // Each marker's int Tag leads through MapUtils to its region, which picks out
            // Germany's marker.
            GMap.NET.WindowsForms.GMapMarker germany = map.Overlays.SelectMany(o => o.Markers).First(m => m != null && MapUtils.GetMarkerByTag((int)m.Tag).regionEntity.regionCode == "DE");
            Raise(mainForm.boxRightDashboard, "MapControl_OnMarkerClick", germany, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Until(mainForm, () => ConnectedTo(mainForm, "DE-01"));

            // Switches region while connected, with no disconnect in between.
            ClickRow(mainForm.boxLeftDashboard, "grview_regions", "cusListRegions_CellClick", "US", 2);
            Until(mainForm, () => Connected(mainForm) && mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode == "US");
            Assert.Equal("US", Text(mainForm.boxConnection, "lbl_location_connected"));

            mainForm.GotoDashboardConnections();
            // Both regions must be in the recent list before the visited grid is reloaded from it.
            Until(mainForm, () => LogInInfor.listRecentConns.Any(r => r.regionCode == "DE") && LogInInfor.listRecentConns.Any(r => r.regionCode == "US"));
            mainForm.boxLeftDashboard.RequiredReloadVisisted();
            // A recent row switches the connection back from US to DE.
            ClickRow(mainForm.boxLeftDashboard, "grview_visisted", "cusListVisisted_CellClick", "DE", 2);
            Until(mainForm, () => ConnectedTo(mainForm, "DE-01"));

            // A tray menu built over this window. ReloadDatas(1) fills its three region items, and
            // the one for US is clicked.
            QuavoVia.Popups.TrayMenu tray = new QuavoVia.Popups.TrayMenu(mainForm, 0, 0);
            tray.ReloadDatas(1);
            ItemListShort us = new[] { "itemRegion_1", "itemRegion_2", "itemRegion_3" }.Select(n => (ItemListShort)tray.Controls.Find(n, true)[0]).First(i => i.MyCode == "US");
            Raise(us, "Item_Click", us, EventArgs.Empty);
            Until(mainForm, () => Connected(mainForm) && mainForm.boxConnection.connectionInfosUsing.serverObj.regionCode == "US");
            // Disconnect also logs out.
            Disconnect(mainForm);
        }

        [Fact]
        public void ConnectToChosenServerOfARegion()
        {
            MainForm mainForm = LogIn("alice@example.com", "alice-pass");
            // Waits until the servers' ping after login has finished, so the servers box can list
            // the region's servers.
            Until(mainForm, () => !mainForm.boxServerInRegion.BusyToWaitingPinging); // the servers' ping after login
            ClickRow(mainForm.boxLeftDashboard, "grview_regions", "cusListRegions_CellClick", "US", 3);
            // Column 3 of a region row opens the servers box instead of connecting.
            Assert.True(mainForm.boxServerInRegion.Visible);
            // Column 0 of a server row connects to that very server.
            ClickRow(mainForm.boxServerInRegion, "grv_servers", "grv_servers_CellClick", "US-02", 0);
            Until(mainForm, () => ConnectedTo(mainForm, "US-02"));
            Disconnect(mainForm);
        }

        [Fact]
        public void ConnectToALanRoomOnAPaidPlan()
        {
            TestApp.StartStandIn();
            // Set before login so the login sees the paid plan. The finally block puts carol back
            // on FREE whatever the test does.
            TestApp.Store.SetPlan("carol@example.com", "PERSONAL"); // a paid plan may have LANs
            try
            {
                ConnectToOwnLan();
            }
            finally
            {
                TestApp.Store.SetPlan("carol@example.com", "FREE");
            }
        }

        private static void ConnectToOwnLan()
        {
            MainForm mainForm = LogIn("carol@example.com", "carol-pass");
            Func<string, string> create = name =>
            {
                // Creates a room through the API directly, with the logged-in token, this device's
                // MAC, server US-01 and "wg-udp", waiting up to 5000 ms for the reply.
                Dictionary<string, string> result = APIConnectionBase.PostData(Constants.createRoomLink, new Dictionary<string, string>
                {
                    ["app_token"] = Constants.tokenLoggedIn, ["userEmail"] = "carol@example.com", ["macAddressDevice"] = LogInInfor.macAddressDevice,
                    ["roomName"] = name, ["serverCode"] = "US-01", ["vpnProtocol"] = "wg-udp"
                }, 5000).Result;
                // The reply must carry a hashString. Otherwise the assertion shows the whole
                // reply.
                Assert.True(result["jsonResponseString"].Contains("hashString"), result["jsonResponseString"]);
                return (string)Newtonsoft.Json.Linq.JObject.Parse(result["jsonResponseString"])["hashString"];
            };
            // Two rooms: one to connect to, and one to change while connected.
            string hash = create("Carol LAN"), other = create("Carol Other LAN");
            System.Threading.Thread.Sleep(1500); // the stand-in's commit delay
            mainForm.LoadAllRooms(false, false, true, true);
            // Waits until the reload lists the first room with created_lan_status 1.
            Until(mainForm, () => LogInInfor.listRooms != null && LogInInfor.listRooms.Any(r => r.hashString == hash && r.created_lan_status == 1));
            mainForm.GotoDashboardConnections();
            // The LAN grid is reloaded so it lists the new rooms.
            mainForm.boxLeftDashboard.RequiredReloadLANS();
            ConnectionInfors infos;
            Control.CheckForIllegalCrossThreadCalls = true; // as .NET under a debugger: a control changed off the UI thread throws
            try
            {
                ClickRow(mainForm.boxLeftDashboard, "grview_lans", "cusListLans_CellClick", hash, 3);
                // A LAN connect shows the room's name as the location.
                Until(mainForm, () => Connected(mainForm) && Text(mainForm.boxConnection, "lbl_location_connected") == "Carol LAN");
                infos = mainForm.boxConnection.connectionInfosUsing;
                // The local IP shown must lie in the first three blocks of the room's VPN network,
                // and its copy icon must be visible.
                Until(mainForm, () => Text(mainForm.boxConnection, "lbl_local_ip").StartsWith(Utils.Get3BlocksNetworkIP(infos.roomObj.vpnNetwork) + ".") && mainForm.boxConnection.Controls.Find("pic_copy_ip_local", true)[0].Visible);
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            // The LAN also joins the recent LANs list.
            Assert.Contains(LogInInfor.listRecentLANs, r => r.hashString == hash);
            Until(mainForm, () => ClientOnline(infos.clientId) && RuleExists());

            // Another LAN changes while connected: the LAN list's refresh shows it as it is, not as the one in use.
            TestApp.Click(mainForm.boxLeftDashboard, "lbl_list_lan");
            // In the rooms grid, cell 4 holds the hash, cell 1 the name and cell 2 the device
            // status, as the checks below read them.
            DataGridView lans = (DataGridView)mainForm.boxRoomSetting.Controls.Find("grv_rooms", true)[0];
            Func<string, DataGridViewRow> row = h => lans.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells[4].Value?.ToString() == h);
            Until(mainForm, () => row(other) != null);
            lock (TestApp.Store) TestApp.Store.Room(other).Name = "Carol Renamed LAN";
            bool autoRefresh = ((CustomCheckBox)mainForm.boxRoomSetting.Controls.Find("ckb_autorefresh", true)[0]).IsChecked;
            long interval = Constants.timeIntervalForRefreshListRoomsNoCreating;
            // The refresh interval is cut to 1000 ms so the rename appears within the wait. The
            // old interval and the checkbox state are restored in finally.
            Constants.timeIntervalForRefreshListRoomsNoCreating = 1000;
            try
            {
                if (!autoRefresh) TestApp.Click(mainForm.boxRoomSetting, "ckb_autorefresh"); // the list's auto refresh, on
                Until(mainForm, () => row(other).Cells[1].Value.ToString().Contains("Carol Renamed LAN"));
            }
            finally
            {
                Constants.timeIntervalForRefreshListRoomsNoCreating = interval;
                if (!autoRefresh) TestApp.Click(mainForm.boxRoomSetting, "ckb_autorefresh");
            }
            // The renamed room must not be shown online, while the room in use is.
            Assert.NotEqual(Utils.lg("status_device_online"), row(other).Cells[2].Value);
            Assert.Equal(Utils.lg("status_device_online"), row(hash).Cells[2].Value);
            mainForm.GotoDashboardConnections();

            // Clicking the connected LAN's row again disconnects it.
            ClickRow(mainForm.boxLeftDashboard, "grview_lans", "cusListLans_CellClick", hash, 3);
            Until(mainForm, () => NotConnected(mainForm) && !ClientOnline(infos.clientId));
            LogOut(mainForm);
        }

        [Fact]
        public void QuickConnectWithNoServerShowsItsMessage()
        {
            MainForm mainForm = LogIn("alice@example.com", "alice-pass");
            // An empty server list leaves quick connect nothing to choose.
            LogInInfor.listServersForConnect = new List<ServerEntity>();
            TestApp.Click(mainForm.boxConnection, "pic_button_connection");
            // Checked straight after the click with no wait, so the message is already shown when
            // the click returns.
            Assert.Contains("(0d006)", Popup(mainForm));
            Assert.True(NotConnected(mainForm));
            LogOut(mainForm);
        }

        [Fact]
        public void ConnectRefusedByTheFreePlanShowsItsMessage()
        {
            TestApp.StartStandIn();
            TestApp.Store.SetPlan("alice@example.com", "FREE"); // one device online at a time
            MainForm mainForm = LogIn("alice@example.com", "alice-pass");
            // A second device of alice's, online under another id and MAC, so the free plan's
            // one-device limit is already used.
            Client otherDevice = new Client { Id = "CL-other", Email = "alice@example.com", Mac = "02:00:00:00:00:99", Online = true };
            lock (TestApp.Store) TestApp.Store.Clients.Add(otherDevice);
            try
            {
                TestApp.Click(mainForm.boxConnection, "pic_button_connection");
                Until(mainForm, () => Popup(mainForm).Contains(Utils.lg("msg_error_check_conn")));
                Assert.True(NotConnected(mainForm));
                LogOut(mainForm);
            }
            finally
            {
                // Removed even when the test fails, so later tests see alice with a single device.
                lock (TestApp.Store) TestApp.Store.Clients.Remove(otherDevice);
            }
        }

        [Fact]
        public void ClientThatExitsFailsTheConnect()
        {
            MainForm mainForm = LogIn("alice@example.com", "alice-pass", true, "ovpn-udp"); // wg counts a client alive right after its start as connected
            Environment.SetEnvironmentVariable("QV_VPN_STUB", "exit");
            try
            {
                TestApp.Click(mainForm.boxConnection, "pic_button_connection");
                // Uses LastPopup because the reconnect after the failure may have closed the box
                // already.
                Until(mainForm, () => LastPopup(mainForm).Contains("(0xCF0032)"));
            }
            finally
            {
                // Cleared in finally so later tests start their clients normally.
                Environment.SetEnvironmentVariable("QV_VPN_STUB", null);
            }
            Until(mainForm, () => NotConnected(mainForm) && ConnectionIniValue("IS_CONNECTED") == "0"); // after the reconnect finds no other server for it
            LogOut(mainForm);
        }

        [Fact]
        public void NoAdapterAddressFailsThenReconnectsToAnotherServer()
        {
            MainForm mainForm = LogIn("alice@example.com", "alice-pass");
            Environment.SetEnvironmentVariable("QV_VPN_STUB", "tls"); // the client runs but brings up no adapter
            try
            {
                TestApp.Click(mainForm.boxConnection, "pic_button_connection");
                // Allows 40 s, since the failure shows only after the connect gives up waiting for
                // the adapter.
                Until(mainForm, () => Popup(mainForm).Contains(Utils.lg("pop_content_vpn_interrupt")), 40000);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QV_VPN_STUB", null);
            }
            // Read after the failure, while the data still names the server that failed.
            string failed = mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode;
            // The reconnect must end up on a different server than the one that failed.
            Until(mainForm, () => Connected(mainForm) && mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode != failed, 30000);
            Disconnect(mainForm);
        }

        /// <summary>
        /// Exit's "drop the connection" (BoxConfirmExit → ExitedApp(true)) clears up through ProcessBeforeExit before
        /// the process ends; "keep it" (false) leaves the tunnel up. Environment.Exit itself can't run in the test host.
        /// </summary>
        [Fact]
        public void ExitDropsTheConnectionOnlyWhenAsked()
        {
            MainForm mainForm = LogIn("alice@example.com", "alice-pass");
            TestApp.Click(mainForm.boxConnection, "pic_button_connection");
            Until(mainForm, () => Connected(mainForm) && mainForm.boxConnection.connectionInfosUsing.ipAddressVpn != null);
            ConnectionInfors infos = mainForm.boxConnection.connectionInfosUsing;
            Until(mainForm, () => ClientOnline(infos.clientId) && ConnectionIniValue("IS_CONNECTED") == "1");

            // False keeps the tunnel. After a 1 s pause, the adapter and the online client must
            // both still be there.
            Raise(mainForm, "ProcessBeforeExit", false);
            TestApp.WaitFor(() => false, 1000);
            Assert.True(new NetAdaptersUtils().CheckExistsAdapter(infos.adapterDescription) && ClientOnline(infos.clientId));

            // True ends the tunnel: the adapter goes, the client goes offline and IS_CONNECTED
            // returns to "0".
            Raise(mainForm, "ProcessBeforeExit", true);
            Until(mainForm, () => !new NetAdaptersUtils().CheckExistsAdapter(infos.adapterDescription) && !ClientOnline(infos.clientId) && ConnectionIniValue("IS_CONNECTED") == "0");
            LogOut(mainForm);
        }

        [Fact]
        public void PreviousSessionIsRestoredAtTheNextStart()
        {
            MainForm mainForm = LogIn("alice@example.com", "alice-pass");
            ClickRow(mainForm.boxLeftDashboard, "grview_regions", "cusListRegions_CellClick", "DE", 2);
            Until(mainForm, () => ConnectedTo(mainForm, "DE-01") && ConnectionIniValue("IS_CONNECTED") == "1");
            mainForm.HasJustLoggedOut = true; // the program ends without disconnecting: its timers stop, the tunnel stays
            mainForm.Dispose();

            // A login without a fresh start keeps the tunnel and the file flag, so the start-up
            // check restores DE-01.
            mainForm = LogIn("alice@example.com", "alice-pass", false);
            Until(mainForm, () => ConnectedTo(mainForm, "DE-01"), 30000);
            ConnectionInfors infos = mainForm.boxConnection.connectionInfosUsing;
            // Ends again without disconnecting, leaving the restored tunnel up for the next login.
            mainForm.HasJustLoggedOut = true;
            mainForm.Dispose();

            mainForm = LogIn("carol@example.com", "carol-pass", false); // another user: the previous session's tunnel is ended
            Until(mainForm, () => LastPopup(mainForm).Contains(Utils.lg("msg_previous_disconn_other_user")) && NotConnected(mainForm));
            // The adapter recorded for the restored session must be gone, proving its tunnel was
            // ended.
            Until(mainForm, () => !new NetAdaptersUtils().CheckExistsAdapter(infos.adapterDescription));
            LogOut(mainForm);
        }
    }
}
