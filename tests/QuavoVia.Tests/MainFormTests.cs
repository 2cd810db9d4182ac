using System.Windows.Forms;
using Xunit;

namespace QuavoVia.Tests
{
    /// <summary>
    /// xUnit runs every class in the "MainForm" collection one at a time, so these form tests never
    /// run in parallel.
    /// </summary>
    [Collection("MainForm")]
    public class MainFormTests
    {
        [Fact]
        public void MainFormStartsOnTheLoginScreen()
        {
            MainForm mainForm = TestApp.StartLikeProgram(true);
            // Processes queued window messages so startup work reaches the controls before their
            // visibility is checked.
            Application.DoEvents();
            Assert.True(mainForm.boxLogin.Visible);
            Assert.False(mainForm.boxLogin2FA.Visible);
            Assert.False(mainForm.boxConnection.Visible);
            mainForm.Dispose();
        }
    }
}
