using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuavoVia.Core;
using QuavoVia.Libraries;
using Xunit;

namespace QuavoVia.Tests
{
    [Collection("MainForm")]
    public class MainFormTests
    {
        [Fact]
        public void MainFormStartsOnTheLoginScreen()
        {
            MainForm mainForm = TestApp.StartLikeProgram(true);
            Application.DoEvents();
            Assert.True(mainForm.boxLogin.Visible);
            Assert.False(mainForm.boxLogin2FA.Visible);
            Assert.False(mainForm.boxConnection.Visible);
            mainForm.Dispose();
        }

        /// <summary>
        /// Program.Main on a machine with no network card (test.sh's namespace has only lo): no device MAC, so it ends
        /// before it sets up anything, such as the firewall's ping rule.
        /// </summary>
        [Fact]
        public void StartWithNoNetworkCardEndsBeforeTheWindow()
        {
            Assert.Null(new NetAdaptersUtils().GetMacAddress());
            Thread start = new Thread(() => typeof(MainForm).Assembly.GetType("QuavoVia.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            start.SetApartmentState(ApartmentState.STA);
            start.IsBackground = true;
            start.Start();
            Assert.True(start.Join(20000));
            Assert.False(new FirewallManagement(Constants.GuidFWPolicy2, Constants.GuidRWRule).CheckRuleExists(Constants.ruleFirewallAllowPing));
        }
    }
}
