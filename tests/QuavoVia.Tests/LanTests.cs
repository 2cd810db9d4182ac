using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuavoVia.ApiStandIn;
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Extended;
using QuavoVia.Libraries;
using Xunit;

namespace QuavoVia.Tests
{
    /// <summary>The LAN (room) jobs, driven through the Box screens as MainForm joins them, against the API stand-in.</summary>
    [Collection("MainForm")]
    public class LanTests
    {
        /// <summary>Logs in through BoxLogin and waits until the dashboard has its data.</summary>
        private static MainForm LogIn(string email, string password)
        {
            TestApp.StartStandIn();
            // As under Application.Run: the screens' async handlers resume on the UI thread, which WaitFor pumps.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            LogInInfor.planUser = null; // as at a fresh start, before an earlier test's login
            MainForm mainForm = TestApp.StartLikeProgram();
            Type(mainForm.boxLogin, "txb_email", email);
            Type(mainForm.boxLogin, "txb_password", password);
            // Cleared so the wait below can only pass once this login's dashboard load has filled
            // the list again, and not because of a value an earlier test left behind.
            LogInInfor.listServersCreateLAN = null;
            Press(mainForm.boxLogin, "btn_login");
            // All three must hold at once: the logged-in email is this one, the connection screen
            // is showing and the LAN server list has arrived. Until gives up after 15 s.
            Assert.True(Until(() => LogInInfor.userLogin.userEmail == email && mainForm.boxConnection.Visible && LogInInfor.listServersCreateLAN != null));
            return mainForm;
        }

        /// <summary>
        /// Sets Texts directly rather than simulating keys. Controls.Find searches every
        /// descendant, so an unknown name fails with IndexOutOfRangeException on the empty array.
        /// </summary>
        private static void Type(Control owner, string name, string text)
        {
            ((CustomTextBox)owner.Controls.Find(name, true)[0]).Texts = text;
        }

        private static T Find<T>(Control owner, string name) where T : Control
        {
            // Takes the first match of the recursive search, and the cast throws
            // InvalidCastException if that control is of another type.
            return (T)owner.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks a cell of the screen's grid.</summary>
        private static void CellClick(Control owner, int column, int row)
        {
            // The first grid in the depth-first order of Descendants is the one clicked, so this
            // relies on that being the screen's list.
            DataGridView grid = Descendants(owner).OfType<DataGridView>().First();
            // OnCellClick is protected, and invoking it raises CellClick with these column and row
            // indexes as a real click would, with no mouse position or visible grid needed.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
            Application.DoEvents();
        }

        /// <summary>What the message box shows, or "" when it is hidden.</summary>
        private static string Message(MainForm mainForm)
        {
            // Reads the two labels only while the box is visible, joined by a space, so a test can
            // wait for an error code such as "(203)" in either one.
            return mainForm.boxConfirmUser.Visible ? Find<Label>(mainForm.boxConfirmUser, "lbl_content").Text + " " + Find<Label>(mainForm.boxConfirmUser, "lbl_detail_error").Text : "";
        }

        /// <summary>
        /// Pre-order walk: a parent is returned before its children, which are reached recursively
        /// to any depth.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control owner)
        {
            foreach (Control child in owner.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        /// <summary>The grid's rows as text, cells joined by '|'.</summary>
        private static List<string> Rows(Control owner)
        {
            // string.Join writes a null cell value as an empty string, so a row of "A", null, "1"
            // becomes "A||1" and the cell indexes used by the tests stay fixed.
            return Descendants(owner).OfType<DataGridView>().First().Rows.Cast<DataGridViewRow>()
                .Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(cell => cell.Value))).ToList();
        }

        /// <summary>Clicks the image at the right of a text box (the dice, the server picker).</summary>
        private static void ClickRightImage(Control owner, string name)
        {
            // Calls the text box's private handler with a null sender, as the picture box's own
            // click would.
            typeof(CustomTextBox).GetMethod("rightPictureBox_click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<CustomTextBox>(owner, name), new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Picks the item with this value in a combo box.</summary>
        private static void Choose(Control owner, string name, string value)
        {
            // CustomComboBox holds an inner ComboBox whose items are ComboBoxItem. First throws
            // when no item has this Value, and setting SelectedItem fires the inner box's
            // selection events before DoEvents runs what they queue.
            ComboBox list = Descendants(Find<CustomComboBox>(owner, name)).OfType<ComboBox>().First();
            list.SelectedItem = list.Items.Cast<ComboBoxItem>().First(item => item.Value == value);
            Application.DoEvents();
        }

        private const string Alice = "alice@example.com", Carol = "carol@example.com";

        /// <summary>
        /// Setup: a ready LAN on US-01 in the stand-in, with the members' devices (MAC 02:00:00:00:cc:NN). The jobs
        /// under test then go through the screens.
        /// </summary>
        private static Room SeedRoom(string manager, string name, string password = "", int requiredApprove = 0, params string[] members)
        {
            TestApp.StartStandIn();
            lock (TestApp.Store)
            {
                ApiStore store = TestApp.Store;
                // ReadyAt is now, so the room counts as ready from the start and no creation
                // progress has to be waited for.
                Room room = new Room { Hash = store.NewRoomHash(), Name = name, Manager = manager, ServerCode = "US-01", VpnServerCode = store.NewId("VS"),
                    Protocol = "wg-udp", NetworkVpn = store.NewRoomNetwork(), ReadyAt = DateTime.Now, RequiredApprove = requiredApprove };
                // The manager is always Members[0], so the manager's device gets the suffix 00
                // below.
                room.Members.Add(manager);
                room.Members.AddRange(members);
                // The default "" leaves the LAN without a password.
                store.SetRoomPassword(room, password);
                // The MAC suffix is the member's index in two digits and the name is the email's
                // local part: with Carol as manager and Alice as a member, that gives cc:00
                // "PC-carol" and cc:01 "PC-alice".
                for (int i = 0; i < room.Members.Count; i++)
                    store.Device(room, room.Members[i], "02:00:00:00:cc:" + i.ToString("D2"), "PC-" + room.Members[i].Split('@')[0]);
                store.Rooms.Add(room);
                // US-01's LAN count is raised to match the room that was just added.
                store.Server("US-01").NumberVpnLans++;
                store.Room(room.Hash);
                return room;
            }
        }

        /// <summary>Opens the LAN detail screen by its name in the LAN list.</summary>
        private static void OpenDetail(MainForm mainForm, string name)
        {
            // Goes through the list screen, because the detail screen is opened by clicking column
            // 1 of the LAN's row.
            Press(mainForm.boxLeftDashboard, "lbl_list_lan");
            CellClick(mainForm.boxRoomSetting, 1, RowOf(mainForm.boxRoomSetting, name));
            Assert.True(mainForm.boxDetailRoom.Visible);
            Assert.Equal(name, Find<Label>(mainForm.boxDetailRoom, "lbl_room_name").Text);
        }

        /// <summary>Stops the main window's timers as logging out does, then closes it.</summary>
        private static void Close(MainForm mainForm)
        {
            // The timers are stopped before Dispose, matching the logout order, so no tick runs
            // against controls that are being freed.
            mainForm.ReleaseTimers();
            mainForm.Dispose();
        }

        /// <summary>TestApp.Click on a control that a user could click (enabled).</summary>
        private static void Press(Control owner, string name)
        {
            // Checking Enabled first keeps a test from clicking what a user could not click, and
            // the failure names the control.
            Assert.True(Find<Control>(owner, name).Enabled, name + " is disabled");
            TestApp.Click(owner, name);
        }

        /// <summary>TestApp.WaitFor, reading the stand-in's state under its lock.</summary>
        private static bool Until(Func<bool> condition, int milliseconds = 15000)
        {
            return TestApp.WaitFor(() => { lock (TestApp.Store) return condition(); }, milliseconds);
        }

        private static int RowOf(Control owner, string text)
        {
            // The index is assigned inside the polled lambda, so the value kept is from the last
            // poll, the one that first found the text.
            int row = -1;
            // Matching is by substring on the joined row. On timeout the message lists every row
            // separated by ';' to show what the grid held.
            Assert.True(Until(() => (row = Rows(owner).FindIndex(r => r.Contains(text))) >= 0), text + " not in " + string.Join(";", Rows(owner)));
            return row;
        }

        [Fact]
        public void ListLansFiltersSearchesMarksFavouritesAndRefreshes()
        {
            // Two LANs owned by Alice: one left ready, one marked with the creation fields below
            // so the status filter can tell them apart.
            Room ready = SeedRoom(Alice, "List Ready");
            Room failed = SeedRoom(Alice, "List Failed");
            // These two values make the second room the one the status filter value "3" lists,
            // while the ready room drops out.
            failed.WaitingCreated = 3;
            failed.CreatedLanStatus = 2;
            MainForm mainForm = LogIn(Alice, "alice-pass");
            Press(mainForm.boxLeftDashboard, "lbl_list_lan");
            Assert.True(mainForm.boxRoomSetting.Visible);
            RowOf(mainForm.boxRoomSetting, "List Ready");
            // The filter applies at once through DoEvents, so the rows are read without waiting.
            Choose(mainForm.boxRoomSetting, "cbo_statuses", "3");
            Assert.Contains(Rows(mainForm.boxRoomSetting), row => row.Contains("List Failed"));
            Assert.DoesNotContain(Rows(mainForm.boxRoomSetting), row => row.Contains("List Ready"));
            Choose(mainForm.boxRoomSetting, "cbo_statuses", "0");
            // The search is typed in lower case yet matches "List Ready", so it ignores case.
            Type(mainForm.boxRoomSetting, "txb_search", "list ready");
            // Splitting on both parentheses and taking part [1] reads the text between the first
            // '(' and ')' of the only row, where the name is shown.
            Assert.Equal("List Ready", Rows(mainForm.boxRoomSetting).Single().Split('(', ')')[1]);

            // Column 9 of the first row toggles the favourite. The wait then checks the store's
            // Favorites and the row's sixth cell, index 5, which shows "1".
            CellClick(mainForm.boxRoomSetting, 9, 0);
            Assert.True(Until(() => ready.Favorites.Contains(Alice) && Rows(mainForm.boxRoomSetting)[0].Split('|')[5] == "1"));

            Type(mainForm.boxRoomSetting, "txb_search", "");
            // A LAN added after the list loaded shows only once the refresh button has fetched the
            // list again.
            SeedRoom(Alice, "List Later");
            Press(mainForm.boxRoomSetting, "btn_refresh");
            RowOf(mainForm.boxRoomSetting, "List Later");
            lock (TestApp.Store) TestApp.Store.Rooms.RemoveAll(r => r == failed || r.Name == "List Later"); // two LANs gone in one update
            Assert.True(APIConnection.UpdateDataListRooms(true).Result); // the temp list only, as after a LAN's rename
            mainForm.boxRoomSetting.UpdateListRooms(Utils.filterChangedDataRooms(LogInInfor.listRooms, LogInInfor.tempListRooms)); // as the list's auto refresh
            // The ready LAN must survive the filtered update while the two removed ones leave the
            // grid.
            Assert.Contains(LogInInfor.listRooms, r => r.hashString == ready.Hash);
            Assert.DoesNotContain(Rows(mainForm.boxRoomSetting), row => row.Contains("List Failed") || row.Contains("List Later"));
            Close(mainForm);
        }

        [Fact]
        public void CreateLan()
        {
            TestApp.StartStandIn();
            // The ENTERPRISE plan lets Alice create a LAN on DE-01. The free-plan test below
            // expects error 203 instead.
            TestApp.Store.SetPlan(Alice, "ENTERPRISE");
            MainForm mainForm = LogIn(Alice, "alice-pass");
            Press(mainForm.boxLeftDashboard, "lbl_list_lan");
            Press(mainForm.boxRoomSetting, "btn_create");
            Assert.True(mainForm.boxCreateRoom.Visible);
            Type(mainForm.boxCreateRoom, "txb_name", "Created LAN");
            // The dice fills the password box, and it must hold exactly 8 characters.
            ClickRightImage(mainForm.boxCreateRoom, "txb_password");
            string password = Find<CustomTextBox>(mainForm.boxCreateRoom, "txb_password").Texts;
            Assert.Equal(8, password.Length);
            Choose(mainForm.boxCreateRoom, "cbo_protocol", "ovpn-udp");
            // Each press toggles the matching option. The final check expects HiddenIp and
            // StaticIp both 1 in the store.
            Press(mainForm.boxCreateRoom, "lbl_descp_hidden");
            Press(mainForm.boxCreateRoom, "lbl_descp_static");
            // The location box's image opens the server picker, and clicking DE-01's row writes
            // that code back into the box.
            ClickRightImage(mainForm.boxCreateRoom, "txb_location");
            Assert.True(mainForm.boxSelectServer.Visible);
            CellClick(mainForm.boxSelectServer, 1, RowOf(mainForm.boxSelectServer, "DE-01"));
            Assert.Contains("DE-01", Find<CustomTextBox>(mainForm.boxCreateRoom, "txb_location").Texts);
            Press(mainForm.boxCreateRoom, "btn_create");
            Assert.True(mainForm.boxRoomSetting.Visible);
            // The first wait sees the new row while it still shows a progress "%". The message box
            // text is added to the failure so a refused create shows why.
            Assert.True(Until(() => Rows(mainForm.boxRoomSetting).Any(row => row.Contains("Created LAN") && row.Contains("%"))), string.Join(";", Rows(mainForm.boxRoomSetting)) + Message(mainForm));
            Assert.True(Until(() => Rows(mainForm.boxRoomSetting).Any(row => row.Contains("Created LAN") && row.Contains("Ready")), 60000), string.Join(";", Rows(mainForm.boxRoomSetting)));
            Room room = TestApp.Store.Rooms.Single(r => r.Name == "Created LAN");
            // xUnit compares the two arrays element by element, checking in one step that the
            // generated password, the chosen protocol, the server and both toggles reached the
            // store.
            Assert.Equal(new object[] { password, "ovpn-udp", "DE-01", 1, 1 }, new object[] { room.Password, room.Protocol, room.ServerCode, room.HiddenIp, room.StaticIp });
            Close(mainForm);
        }

        [Fact]
        public void CreateLanOnTheFreePlanMeetsThePlansMessage()
        {
            // Carol stays on the free plan, and this path starts from the dashboard's create link
            // rather than the list.
            MainForm mainForm = LogIn(Carol, "carol-pass");
            Press(mainForm.boxLeftDashboard, "lbl_create_lan");
            Assert.True(mainForm.boxCreateRoom.Visible);
            Type(mainForm.boxCreateRoom, "txb_name", "Free LAN");
            ClickRightImage(mainForm.boxCreateRoom, "txb_location");
            CellClick(mainForm.boxSelectServer, 1, RowOf(mainForm.boxSelectServer, "US-01"));
            Press(mainForm.boxCreateRoom, "btn_create");
            Assert.True(Until(() => Message(mainForm).Contains("(203)")), Message(mainForm));
            Assert.False(mainForm.boxConfirmUser.InvokeRequired); // a box made on another thread is never painted under Mono
            // After the refusal neither the store nor the list may hold the LAN.
            Assert.DoesNotContain(TestApp.Store.Rooms, r => r.Name == "Free LAN");
            Assert.DoesNotContain(Rows(mainForm.boxRoomSetting), row => row.Contains("Free LAN"));
            Close(mainForm);
        }

        [Fact]
        public void JoinLanByIdWithItsPassword()
        {
            // Carol manages the LAN, so Alice joins it as an outsider.
            Room room = SeedRoom(Carol, "Join Me", "Secret12");
            MainForm mainForm = LogIn(Alice, "alice-pass");
            Press(mainForm.boxLeftDashboard, "lbl_list_lan");
            Press(mainForm.boxRoomSetting, "btn_join");
            Assert.True(mainForm.boxJoinLan.Visible);
            Type(mainForm.boxJoinLan, "txb_ID_lan", room.Hash);
            // The first press only looks up the ID and shows the LAN's name. The second press,
            // after the password, is the actual join.
            Press(mainForm.boxJoinLan, "btn_join");
            Assert.True(Until(() => Find<Label>(mainForm.boxJoinLan, "lbl_name").Text == "Join Me"));
            Type(mainForm.boxJoinLan, "txb_password", "secret12"); // the server checks it, case and all
            Press(mainForm.boxJoinLan, "btn_join");
            // The error label's text comes from Utils.lg, so the check works in whatever language
            // is loaded.
            Assert.True(Until(() => Find<Label>(mainForm.boxJoinLan, "lbl_msg_id").Text.StartsWith(Utils.lg("room_error_password"))));
            Assert.DoesNotContain(Alice, room.Members);
            Type(mainForm.boxJoinLan, "txb_password", "Secret12");
            Press(mainForm.boxJoinLan, "btn_join");
            // The join succeeds only with the exact password, and it ends on the LAN's detail
            // screen.
            Assert.True(Until(() => mainForm.boxDetailRoom.Visible && room.Members.Contains(Alice)));
            Assert.Equal("Join Me", Find<Label>(mainForm.boxDetailRoom, "lbl_room_name").Text);
            Close(mainForm);
        }

        [Fact]
        public void JoinLanThatNeedsApprovalSendsARequest()
        {
            // RequiredApprove 1 means a join becomes a request instead of membership.
            Room room = SeedRoom(Carol, "Approve First", "", 1);
            MainForm mainForm = LogIn(Alice, "alice-pass");
            // The dashboard's join picture opens the same join screen as the list's button.
            Press(mainForm.boxLeftDashboard, "pic_join_lan");
            Type(mainForm.boxJoinLan, "txb_ID_lan", room.Hash);
            Press(mainForm.boxJoinLan, "btn_join");
            Assert.True(Until(() => Find<Label>(mainForm.boxJoinLan, "lbl_name").Text == "Approve First"));
            Press(mainForm.boxJoinLan, "btn_join");
            // The request is stored with Type 1, while a member's access request later has Type 2.
            Assert.True(Until(() => TestApp.Store.Requests.Any(q => q.Hash == room.Hash && q.Email == Alice && q.Type == 1)));
            // The join screen closes and a message is shown, but Alice is still not a member.
            Assert.True(Until(() => Message(mainForm) != "" && !mainForm.boxJoinLan.Visible));
            Assert.DoesNotContain(Alice, room.Members);
            Close(mainForm);
        }

        [Fact]
        public void LeaveLan()
        {
            // Alice is a member, not the manager, so column 10 of her row opens the leave
            // confirmation.
            Room room = SeedRoom(Carol, "Leave Me", "", 0, Alice);
            MainForm mainForm = LogIn(Alice, "alice-pass");
            Press(mainForm.boxLeftDashboard, "lbl_list_lan");
            CellClick(mainForm.boxRoomSetting, 10, RowOf(mainForm.boxRoomSetting, "Leave Me"));
            Assert.True(mainForm.boxConfirmLeave.Visible);
            Press(mainForm.boxConfirmLeave, "btn_accept");
            Assert.True(Until(() => !room.Members.Contains(Alice) && !Rows(mainForm.boxRoomSetting).Any(row => row.Contains("Leave Me"))));
            // Leaving also removes the LAN from the login's cached room list, not only from the
            // grid.
            Assert.DoesNotContain(LogInInfor.listRooms, r => r.hashString == room.Hash);
            Close(mainForm);
        }

        [Fact]
        public void DeleteLan()
        {
            Room room = SeedRoom(Alice, "Delete Me");
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Delete Me");
            // The delete button on the detail screen shows the confirmation, and Cancel must leave
            // the room in place for the second path.
            Press(mainForm.boxDetailRoom, "btn_delete");
            Assert.True(mainForm.boxConfirmDelete.Visible);
            Press(mainForm.boxConfirmDelete, "btn_cancel");
            Press(mainForm.boxLeftDashboard, "lbl_list_lan");
            // For the manager, column 10 of the list row opens the delete confirmation rather than
            // leave.
            CellClick(mainForm.boxRoomSetting, 10, RowOf(mainForm.boxRoomSetting, "Delete Me"));
            Assert.True(mainForm.boxConfirmDelete.Visible);
            Press(mainForm.boxConfirmDelete, "btn_accept");
            Assert.True(Until(() => !TestApp.Store.Rooms.Contains(room) && !Rows(mainForm.boxRoomSetting).Any(row => row.Contains("Delete Me"))));
            Close(mainForm);
        }

        [Fact]
        public void RenameLanFromItsDetail()
        {
            Room room = SeedRoom(Alice, "Old Name");
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Old Name");
            Press(mainForm.boxDetailRoom, "lbl_change_name");
            Assert.True(mainForm.boxChangeName.Visible);
            Type(mainForm.boxChangeName, "txb_name", "New Name");
            Press(mainForm.boxChangeName, "btn_change");
            // The wait needs both the dialog closed and the store renamed. The detail title is
            // checked after that.
            Assert.True(Until(() => !mainForm.boxChangeName.Visible && room.Name == "New Name"));
            Assert.Equal("New Name", Find<Label>(mainForm.boxDetailRoom, "lbl_room_name").Text);
            // Closing the detail returns to the list, which must show the new name.
            Press(mainForm.boxDetailRoom, "btn_close");
            RowOf(mainForm.boxRoomSetting, "New Name");
            Close(mainForm);
        }

        [Fact]
        public void RenameRefusesAnEmptyOrUnchangedNameAndWaitsWhileBusy()
        {
            Room room = SeedRoom(Alice, "Kept Name");
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Kept Name");
            Press(mainForm.boxDetailRoom, "lbl_change_name");
            Label message = Find<Label>(mainForm.boxChangeName, "lbl_msg_newname");
            // A blank name and the current name are both refused in the dialog before any request
            // is sent.
            foreach (string name in new[] { " ", "Kept Name" })
            {
                Type(mainForm.boxChangeName, "txb_name", name);
                // The label is cleared before each press, so the assertion sees text written by
                // this press and not the last one.
                message.Text = "";
                Press(mainForm.boxChangeName, "btn_change");
                Assert.True(message.Visible && message.Text != "");
            }
            // While the busy flag is set, the change button does nothing. The flag is reset right
            // after the press so the rest of the run is unaffected.
            LogInInfor.isProcessATask = true;
            Type(mainForm.boxChangeName, "txb_name", "Busy Name");
            Press(mainForm.boxChangeName, "btn_change");
            LogInInfor.isProcessATask = false;
            // Until is expected to time out: for a whole second the store name must stay
            // unchanged, and the dialog must stay open.
            Assert.False(Until(() => room.Name != "Kept Name", 1000));
            Assert.True(mainForm.boxChangeName.Visible);
            Close(mainForm);
        }

        [Fact]
        public void ChangeLanPasswordGivesANewQrCode()
        {
            Room room = SeedRoom(Alice, "Password LAN", "First123");
            // The QR code is read before the change so the new one can be told apart.
            string oldQr = room.QrCode;
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Password LAN");
            Press(mainForm.boxDetailRoom, "lbl_change_password");
            Assert.True(mainForm.boxChangePassword.Visible);
            ClickRightImage(mainForm.boxChangePassword, "txb_newpassword");
            string password = Find<CustomTextBox>(mainForm.boxChangePassword, "txb_newpassword").Texts;
            Press(mainForm.boxChangePassword, "btn_change");
            // After the change, the QR code must differ and the detail screen's roomObj must hold
            // the store's new code, with the new password in its text box.
            Assert.True(Until(() => !mainForm.boxChangePassword.Visible && room.Password == password));
            Assert.NotEqual(oldQr, room.QrCode);
            Assert.Equal(room.QrCode, mainForm.boxDetailRoom.roomObj.qrCodeBase64);
            Assert.Equal(password, Find<TextBox>(mainForm.boxDetailRoom, "txb_password_room").Text);
            Close(mainForm);
        }

        [Fact]
        public void ClearLanPassword()
        {
            Room room = SeedRoom(Alice, "Clear LAN", "First123");
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Clear LAN");
            Press(mainForm.boxDetailRoom, "lbl_clear_password");
            Assert.True(mainForm.boxConfirmClearPassword.Visible);
            Press(mainForm.boxConfirmClearPassword, "btn_accept");
            // Clearing leaves the password empty, sets isRequiredPassword to 0 and hides the
            // copy-password label, while the detail keeps the store's QR code.
            Assert.True(Until(() => !mainForm.boxConfirmClearPassword.Visible && room.Password == ""));
            Assert.Equal(room.QrCode, mainForm.boxDetailRoom.roomObj.qrCodeBase64);
            Assert.Equal(0, mainForm.boxDetailRoom.roomObj.isRequiredPassword);
            Assert.False(Find<Label>(mainForm.boxDetailRoom, "lbl_copy_password").Visible);
            Close(mainForm);
        }

        [Fact]
        public void CopyLanIdAndPassword()
        {
            Room room = SeedRoom(Alice, "Copy LAN", "Copy1234");
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Copy LAN");
            Press(mainForm.boxDetailRoom, "lbl_copy_id");
            // The copy-ID label puts the LAN's hash on the clipboard.
            Assert.Equal(room.Hash, Clipboard.GetText());
            Control.CheckForIllegalCrossThreadCalls = true; // as .NET under a debugger: a control changed off the UI thread throws
            try
            {
                Press(mainForm.boxDetailRoom, "lbl_copy_password");
                Assert.Equal("Copy1234", Clipboard.GetText());
                Assert.True(Find<Label>(mainForm.boxDetailRoom, "lbl_copied_password").Visible);
                Assert.True(Until(() => !Find<Label>(mainForm.boxDetailRoom, "lbl_copied_password").Visible, 5000)); // hidden 2 s later
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            Close(mainForm);
        }

        [Fact]
        public void ChangeTheLansServer()
        {
            TestApp.StartStandIn();
            // Moving the LAN to DE-01 needs the ENTERPRISE plan, so it is set before the login
            // reads the plan.
            TestApp.Store.SetPlan(Alice, "ENTERPRISE");
            Room room = SeedRoom(Alice, "Moving LAN");
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Moving LAN");
            Press(mainForm.boxDetailRoom, "lbl_change_server");
            Assert.True(mainForm.boxSelectServer.Visible);
            // The picker leaves out the LAN's current server, US-01.
            Assert.DoesNotContain(Rows(mainForm.boxSelectServer), row => row.Contains("US-01"));
            CellClick(mainForm.boxSelectServer, 1, RowOf(mainForm.boxSelectServer, "DE-01"));
            // Picking a server returns to the list at once, and the rebuilt LAN then has up to 60
            // s to show "Ready".
            Assert.True(Until(() => room.ServerCode == "DE-01" && mainForm.boxRoomSetting.Visible));
            Assert.True(Until(() => Rows(mainForm.boxRoomSetting).Any(row => row.Contains("Moving LAN") && row.Contains("Ready")), 60000), string.Join(";", Rows(mainForm.boxRoomSetting)));
            // The cached room list must carry the new server code too.
            Assert.Equal("DE-01", LogInInfor.listRooms.Single(r => r.hashString == room.Hash).serverCode);
            Close(mainForm);
        }

        [Fact]
        public void ToggleApprovalModeIsTheManagersOnly()
        {
            // Alice manages the LAN and Carol is a member, so both roles can be checked in one
            // test.
            Room room = SeedRoom(Alice, "Approval LAN", "", 0, Carol);
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Approval LAN");
            Press(mainForm.boxDetailRoom, "chk_approve");
            // One press turns approval on in the store, and the box must show it checked.
            Assert.True(Until(() => room.RequiredApprove == 1 && Find<CheckBox>(mainForm.boxDetailRoom, "chk_approve").Checked));
            Close(mainForm);

            // Logging in again in the same test is possible because LogIn resets the login state
            // before starting a new form.
            mainForm = LogIn(Carol, "carol-pass");
            OpenDetail(mainForm, "Approval LAN");
            // For a member, all five manager controls are disabled. Press would fail on them, so
            // only Enabled is read.
            foreach (string name in new[] { "chk_approve", "lbl_change_name", "lbl_change_password", "lbl_clear_password", "lbl_change_server" })
                Assert.False(Find<Control>(mainForm.boxDetailRoom, name).Enabled, name);
            Assert.Equal(1, room.RequiredApprove);
            Close(mainForm);
        }

        [Fact]
        public void RequestAccessToALanThatNeedsApproval()
        {
            // Alice is already a member of an approval LAN, so connecting sends an access request
            // of Type 2 instead of connecting.
            Room room = SeedRoom(Carol, "Access LAN", "", 1, Alice);
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Access LAN");
            Press(mainForm.boxDetailRoom, "btn_connect");
            Assert.True(Until(() => TestApp.Store.Requests.Any(q => q.Hash == room.Hash && q.Email == Alice && q.Type == 2)));
            Close(mainForm);
        }

        [Fact]
        public void DevicesOfALanFilterSearchRenameAndRemove()
        {
            // The members' devices are seeded as "PC-alice" and "PC-carol".
            Room room = SeedRoom(Alice, "Devices LAN", "", 1, Carol);
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Devices LAN");
            Press(mainForm.boxDetailRoom, "lbl_devices");
            Assert.True(mainForm.boxDevicesOnRoom.Visible);
            RowOf(mainForm.boxDevicesOnRoom, "PC-carol");
            // No seeded device matches the status filter value "1", so the grid is empty.
            Choose(mainForm.boxDevicesOnRoom, "cbo_statuses", "1");
            Assert.Empty(Rows(mainForm.boxDevicesOnRoom));
            Choose(mainForm.boxDevicesOnRoom, "cbo_statuses", "0");
            Type(mainForm.boxDevicesOnRoom, "txb_search", "carol");
            // The search leaves only Carol's device, which is why row 0 below is hers.
            Assert.Single(Rows(mainForm.boxDevicesOnRoom));

            // Column 10 renames the device, and the wait checks both the store and the grid row.
            CellClick(mainForm.boxDevicesOnRoom, 10, 0);
            Assert.True(mainForm.boxChangeNameInRoom.Visible);
            Type(mainForm.boxChangeNameInRoom, "txb_name", "Carol Laptop");
            Press(mainForm.boxChangeNameInRoom, "btn_change");
            Assert.True(Until(() => room.Devices.Any(d => d.Email == Carol && d.Name == "Carol Laptop") && Rows(mainForm.boxDevicesOnRoom)[0].Contains("Carol Laptop")));

            // Column 9 asks to remove the device, after which neither the store nor the grid may
            // list it.
            CellClick(mainForm.boxDevicesOnRoom, 9, 0);
            Assert.True(mainForm.boxConfirmRemoveDevice.Visible);
            Press(mainForm.boxConfirmRemoveDevice, "lbl_descp_remove_device");
            Press(mainForm.boxConfirmRemoveDevice, "btn_accept");
            Assert.True(Until(() => !room.Devices.Any(d => d.Email == Carol) && Rows(mainForm.boxDevicesOnRoom).Count == 0));
            // Removing a device leaves its owner a member of the LAN.
            Assert.Contains(Carol, room.Members);
            Close(mainForm);
        }

        [Fact]
        public void MembersOfALanGetApprovePermissionAndAreRemoved()
        {
            Room room = SeedRoom(Alice, "Members LAN", "", 0, Carol);
            MainForm mainForm = LogIn(Alice, "alice-pass");
            OpenDetail(mainForm, "Members LAN");
            Press(mainForm.boxDetailRoom, "lbl_users");
            Assert.True(mainForm.boxUsersOnRoom.Visible);
            // Column 3 of Carol's row grants the approve permission, which the sixth cell, index
            // 5, shows as "1".
            CellClick(mainForm.boxUsersOnRoom, 3, RowOf(mainForm.boxUsersOnRoom, Carol));
            Assert.True(Until(() => room.Approvers.Contains(Carol) && Rows(mainForm.boxUsersOnRoom)[RowOf(mainForm.boxUsersOnRoom, Carol)].Split('|')[5] == "1"));

            // Column 4 removes the member and uses the same confirm box as device removal.
            CellClick(mainForm.boxUsersOnRoom, 4, RowOf(mainForm.boxUsersOnRoom, Carol));
            Assert.True(mainForm.boxConfirmRemoveDevice.Visible);
            Press(mainForm.boxConfirmRemoveDevice, "btn_accept");
            Assert.True(Until(() => !room.Members.Contains(Carol) && !Rows(mainForm.boxUsersOnRoom).Any(row => row.Contains(Carol))));
            Close(mainForm);
        }

        [Fact]
        public void RequestsAreAcceptedAndRejected()
        {
            Room room = SeedRoom(Alice, "Requests LAN", "", 1);
            lock (TestApp.Store)
            {
                // The requests are added to the store directly. Their MAC suffixes 09 and 08 are
                // outside the range SeedRoom numbers, and SeedRoom gave this room only cc:00.
                TestApp.Store.Requests.Add(new JoinRequest { Id = "RQ-carol", Type = 1, Hash = room.Hash, Email = Carol, Mac = "02:00:00:00:cc:09", ComputerName = "PC-carol" });
                TestApp.Store.Requests.Add(new JoinRequest { Id = "RQ-bob", Type = 1, Hash = room.Hash, Email = "bob@example.com", Mac = "02:00:00:00:cc:08", ComputerName = "PC-bob" });
            }
            MainForm mainForm = LogIn(Alice, "alice-pass");
            // After login the main form shows a new-requests label once it has learned of pending
            // requests.
            Assert.True(Until(() => Find<Control>(mainForm, "lbl_new_requests").Visible));
            Press(mainForm, "lbl_new_requests");
            Assert.True(mainForm.boxRequestApproveOnRoom.Visible);
            // Both seeded requests are Type 1, so the type filter value "2" empties the grid.
            Choose(mainForm.boxRequestApproveOnRoom, "cbo_types", "2");
            Assert.Empty(Rows(mainForm.boxRequestApproveOnRoom));
            Choose(mainForm.boxRequestApproveOnRoom, "cbo_types", "0");
            Type(mainForm.boxRequestApproveOnRoom, "txb_search", "carol");
            Assert.DoesNotContain(Rows(mainForm.boxRequestApproveOnRoom), row => row.Contains("bob@"));
            // Column 6 accepts. After confirming, Carol becomes a member and her row leaves the
            // grid.
            CellClick(mainForm.boxRequestApproveOnRoom, 6, RowOf(mainForm.boxRequestApproveOnRoom, Carol));
            Assert.True(mainForm.boxConfirmRequest.Visible);
            Press(mainForm.boxConfirmRequest, "btn_accept");
            Assert.True(Until(() => room.Members.Contains(Carol) && !Rows(mainForm.boxRequestApproveOnRoom).Any(row => row.Contains(Carol))));

            Type(mainForm.boxRequestApproveOnRoom, "txb_search", "");
            // Column 7 rejects. The search is cleared first so Bob's row is visible.
            CellClick(mainForm.boxRequestApproveOnRoom, 7, RowOf(mainForm.boxRequestApproveOnRoom, "bob@"));
            Press(mainForm.boxConfirmRequest, "btn_accept");
            // A rejected request is deleted from the store and does not add Bob as a member.
            Assert.True(Until(() => !TestApp.Store.Requests.Any(q => q.Id == "RQ-bob") && !Rows(mainForm.boxRequestApproveOnRoom).Any(row => row.Contains("bob@"))));
            Assert.DoesNotContain("bob@example.com", room.Members);
            Close(mainForm);
        }
    }
}
