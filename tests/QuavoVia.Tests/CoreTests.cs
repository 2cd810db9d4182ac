/*
 * Exercises three core helpers against real local resources. The HTTP test checks
 * APIConnectionBase's posting helpers against an HttpListener on a free loopback port. The
 * firewall test runs FirewallManagement through a rule's create, check and delete cycle. The
 * adapter test checks how NetAdaptersUtils finds an adapter's address. In the HTTP test the
 * background server answers exactly two requests, so the fast post and the slow post must come in
 * that order before the server task is awaited. The third call then goes to a port with nothing
 * listening. The firewall test deletes its own rules so the names are free on the next run.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QuavoVia.Core;
using QuavoVia.Libraries;
using Xunit;

namespace QuavoVia.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Binds to port 0 so the OS picks an unused loopback port, reads that port and releases
        /// it. The port is free only at the moment it is read, and nothing reserves it afterwards.
        /// </summary>
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public async Task PostDataGivesTheBodyOrAnErrorAfterTheTimeout()
        {
            int port = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            string received = null;
            // Serves exactly two requests, one for each PostData call below. received keeps only
            // the latest body, so it is checked before the second call replaces it.
            Task server = Task.Run(async () =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext ctx = await listener.GetContextAsync();
                    received = new System.IO.StreamReader(ctx.Request.InputStream).ReadToEnd();
                    // The delay of 1500 ms is far beyond the 300 ms timeout given to the second
                    // PostData, so the client gives up before any answer arrives.
                    if (ctx.Request.Url.AbsolutePath == "/slow") Thread.Sleep(1500);
                    byte[] body = Encoding.UTF8.GetBytes("{\"ok\":1}");
                    // The client of /slow may already have closed the connection after its
                    // timeout, and an exception here would fault the server task that is awaited
                    // below.
                    try { ctx.Response.OutputStream.Write(body, 0, body.Length); ctx.Response.Close(); } catch { }
                }
            });

            // The values are form-encoded, so the space becomes '+' and '@' becomes %40, and the
            // raw body reads userEmail=a+b%40c.
            Dictionary<string, string> ok = await APIConnectionBase.PostData($"http://127.0.0.1:{port}/fast", new Dictionary<string, string> { { "userEmail", "a b@c" } }, 5000);
            Assert.Equal("{\"ok\":1}", ok["jsonResponseString"]);
            Assert.Equal("userEmail=a+b%40c", received);

            Dictionary<string, string> slow = await APIConnectionBase.PostData($"http://127.0.0.1:{port}/slow", new Dictionary<string, string>(), 300);
            Assert.True(slow.ContainsKey("has_error"));
            Assert.False(slow.ContainsKey("jsonResponseString"));
            // Awaiting the server makes sure both requests were handled before the listener stops,
            // and stopping it leaves the port closed for the next call.
            await server;
            listener.Stop();

            // PostDataNormal is synchronous and reaches a closed port, so it reports the failed
            // connection under error_content, not has_error.
            Dictionary<string, string> refused = APIConnectionBase.PostDataNormal($"http://127.0.0.1:{port}/", new Dictionary<string, string>());
            Assert.True(refused.ContainsKey("error_content"));
            Assert.False(refused.ContainsKey("jsonResponseString"));
        }

        [Fact]
        public void FirewallRuleLifecycleThroughTheStandIn()
        {
            FirewallManagement firewall = new FirewallManagement(Constants.GuidFWPolicy2, Constants.GuidRWRule);
            string name = "QuavoVia test rule";
            // The rule must be absent at the start. A rule left over from an earlier failed run
            // makes the test fail here instead of being reused.
            Assert.False(firewall.CheckRuleExists(name));
            firewall.CreateNewRule(new Dictionary<string, object>
            {
                { "RuleName", name },
                { "RuleDescription", Constants.ruleFirewallDescription },
                { "RemoteIpAddress", "127.0.0.5" },
                { "LocalIpRanges", BaseUtils.GetLocalRangeByNetworkIp("10.8.3.0/24") },
                { "Protocol", NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP },
                { "Direction", NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT },
                { "Action", NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW },
            });
            Assert.True(firewall.CheckRuleExists(name));
            firewall.DeleteRuleExists(name);
            Assert.False(firewall.CheckRuleExists(name));

            // Adding the same name a second time must not fail, and a single DeleteRuleExists then
            // leaves no rule with that name.
            firewall.AddRuleByNameIfNotExists("QuavoVia test ping", "icmpv4:8,any");
            firewall.AddRuleByNameIfNotExists("QuavoVia test ping", "icmpv4:8,any");
            Assert.True(firewall.CheckRuleExists("QuavoVia test ping"));
            firewall.DeleteRuleExists("QuavoVia test ping");
            Assert.False(firewall.CheckRuleExists("QuavoVia test ping"));
        }

        [Fact]
        public void VpnAdapterIpIsFoundByDescriptionAndNetworkPrefix()
        {
            NetAdaptersUtils adapters = new NetAdaptersUtils();
            // The adapter with description "lo" has an address starting with 127.0.0 but none
            // starting with 10.8.3. An unknown description fails and sets ip to null.
            Assert.True(adapters.GetVPNIPLocalByDescription("lo", "127.0.0", out string ip));
            Assert.Equal("127.0.0.1", ip);
            Assert.False(adapters.GetVPNIPLocalByDescription("lo", "10.8.3", out ip));
            Assert.False(adapters.GetVPNIPLocalByDescription("QuavoViaWG", "127.0.0", out ip));
            Assert.Null(ip);
        }
    }
}
