/*
 * Checks that the exit confirmation popup hides btn_no while disconnected and shows it once the
 * connection box reports being connected.
 */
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
            // A freshly started form is not connected, so btn_no stays hidden.
            Assert.False(mainForm.boxConfirmExit.Controls.Find("btn_no", true)[0].Visible);
            TestApp.Click(mainForm.boxConfirmExit, "btn_cancel");
            Assert.False(mainForm.boxConfirmExit.Visible);

            mainForm.boxConnection.connectionInfosUsing.isConnected = true;
            // Shown again after setting the flag, so the button's visibility is decided anew.
            mainForm.boxConfirmExit.ShowPopup();
            Assert.True(mainForm.boxConfirmExit.Controls.Find("btn_no", true)[0].Visible);
            mainForm.boxConnection.connectionInfosUsing.isConnected = false;
            mainForm.Dispose();
        }
    }
}
