using QuavoVia.EntityModels;
using Xunit;

namespace QuavoVia.Tests
{
    [Collection("MainForm")]
    public class ScreensTests
    {
        [Fact]
        public void ConfirmExitOffersToKeepTheConnectionOnlyWhenConnected()
        {
            MainForm mainForm = TestApp.StartLikeProgram();
            mainForm.boxConfirmExit.ShowPopup();
            Assert.True(mainForm.boxConfirmExit.Visible);
            Assert.False(mainForm.boxConfirmExit.Controls.Find("btn_no", true)[0].Visible);
            TestApp.Click(mainForm.boxConfirmExit, "btn_cancel");
            Assert.False(mainForm.boxConfirmExit.Visible);

            mainForm.boxConnection.connectionInfosUsing.isConnected = true;
            mainForm.boxConfirmExit.ShowPopup();
            Assert.True(mainForm.boxConfirmExit.Controls.Find("btn_no", true)[0].Visible);
            mainForm.boxConnection.connectionInfosUsing.isConnected = false;
            mainForm.Dispose();
        }

        [Fact]
        public void DetailRoomButtonsOpenTheirScreens()
        {
            MainForm mainForm = TestApp.StartLikeProgram();
            LogInInfor.userLogin.userEmail = "owner@example.test";
            RoomEntity room = new RoomEntity { hashString = "h1", roomName = "LAN 1", managerUserEmail = "owner@example.test", created_lan_status = 1, serverCode = "us-1", vpnProtocol = "wg-udp" };
            LogInInfor.listRooms = new System.Collections.Generic.List<RoomEntity> { room };
            mainForm.boxDetailRoom.LoadCurrentData(room);

            TestApp.Click(mainForm.boxDetailRoom, "lbl_change_name");
            Assert.True(mainForm.boxChangeName.Visible);
            TestApp.Click(mainForm.boxDetailRoom, "lbl_change_password");
            Assert.True(mainForm.boxChangePassword.Visible);
            TestApp.Click(mainForm.boxDetailRoom, "lbl_clear_password");
            Assert.True(mainForm.boxConfirmClearPassword.Visible);
            TestApp.Click(mainForm.boxDetailRoom, "btn_delete");
            Assert.True(mainForm.boxConfirmDelete.Visible);
            TestApp.Click(mainForm.boxDetailRoom, "lbl_change_server");
            Assert.True(mainForm.boxSelectServer.Visible);
            TestApp.Click(mainForm.boxDetailRoom, "lbl_devices");
            Assert.True(mainForm.boxDevicesOnRoom.Visible);
            TestApp.Click(mainForm.boxDetailRoom, "lbl_users");
            Assert.True(mainForm.boxUsersOnRoom.Visible);
            LogInInfor.listRooms = null;
            mainForm.Dispose();
        }
    }
}
