/*
 * Drives the in-process ApiServer end to end, and each test gets its own ApiStore and server on a
 * free port, because xUnit builds a new instance of this class for every test. Every request is a
 * form post through the client's APIConnectionBase.PostData, and the JSON answer is parsed from
 * its jsonResponseString. LoginPass, Login and Auth produce the identity fields (token, email,
 * MAC) that later calls carry. With copies those fields and adds the endpoint's own fields. Codes
 * the server sends out are read back from the last line of the outbox file. The tests cover the
 * settings and shipped links, 2FA login, a room from creation to leaving, and the plan's device
 * limit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using QuavoVia.ApiStandIn;
using QuavoVia.Libraries;
using Xunit;

namespace QuavoVia.Tests
{
    /// <summary>
    /// The API stand-in (stubs/ApiServer) hosted in-process on a free port, called through
    /// APIConnectionBase.PostData with the fields the client sends.
    /// </summary>
    public class ApiStandInTests : IDisposable
    {
        /// <summary>
        /// Expected status_check of an allowed valid-connection, compared as an opaque string.
        /// </summary>
        private const string OkStatus = "0CON00x0.000";
        private readonly ApiStore store;
        private readonly ApiServer server;

        public ApiStandInTests()
        {
            // Each test has its own store, so plan changes and logins made here never reach
            // another test.
            store = ApiStore.Load(null);
            // The server appends each code it sends to this temp file, which LastCode reads and
            // Dispose deletes.
            store.OutboxPath = Path.GetTempFileName();
            // Rooms only count as committed once this delay has passed, which is why the room test
            // polls committed-room.
            store.CommitDelay = TimeSpan.FromSeconds(1);
            // The server runs on a free port rather than DefaultPort, so every URL in these tests
            // is built from server.BaseUrl.
            server = new ApiServer(store, ApiServer.FreePort());
            server.Start();
        }

        public void Dispose()
        {
            // The server is stopped before its outbox file is deleted.
            server.Stop();
            File.Delete(store.OutboxPath);
        }

        private async Task<JObject> Post(string endpoint, Dictionary<string, string> data)
        {
            // 15000 is the timeout passed to PostData. Parse throws if the body under
            // jsonResponseString is not JSON, which fails the test.
            Dictionary<string, string> result = await APIConnectionBase.PostData(server.BaseUrl + "/apiclients/" + endpoint, data, 15000);
            return JObject.Parse(result["jsonResponseString"]);
        }

        /// <summary>verify-login-pass as BoxLogin sends it; returns the answer.</summary>
        private Task<JObject> LoginPass(string email, string password, string mac)
        {
            // These are the field names the server reads, kept exactly as spelled, including
            // userPassoword. app_token is still the application token here; after login the
            // token_loggedin value takes its place.
            return Post("verify-login-pass", new Dictionary<string, string>
            {
                ["app_token"] = Constants.appTokens,
                ["macAddressDevice"] = mac,
                ["computerName"] = "PC-" + mac,
                ["userEmail"] = email,
                ["userPassoword"] = password,
                ["langCode"] = "EN"
            });
        }

        /// <summary>Logs in (no 2FA account) and returns the identity fields sent on every later call.</summary>
        private async Task<Dictionary<string, string>> Login(string email, string password, string mac)
        {
            JObject answer = await LoginPass(email, password, mac);
            // For a 2FA account the token is returned before the code is checked, so calls made
            // with it fail with E_SESSION until verify-login-2fa succeeds.
            return Auth(email, mac, (string)answer["token_loggedin"]);
        }

        private static Dictionary<string, string> Auth(string email, string mac, string token)
        {
            // Exactly the three fields that every call after login carries; each endpoint's own
            // fields are added by With.
            return new Dictionary<string, string> { ["app_token"] = token, ["userEmail"] = email, ["macAddressDevice"] = mac };
        }

        private static Dictionary<string, string> With(Dictionary<string, string> auth, params string[] pairs)
        {
            // The auth dictionary is copied, so the shared one stays the same across calls.
            Dictionary<string, string> data = new Dictionary<string, string>(auth);
            // pairs alternates name and value. For example, With(auth, "appType", "WINDOW") sets
            // data["appType"] to "WINDOW". An odd count throws at the last name, and a repeated
            // name keeps its later value.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                data[pairs[i]] = pairs[i + 1];
            }
            return data;
        }

        private string LastCode()
        {
            // Reads the whole outbox and takes the newest line. Everything after "code=" is
            // returned; a line ending in "code=123456" gives "123456". An empty file makes Last
            // throw.
            string line = File.ReadAllLines(store.OutboxPath).Last();
            return line.Substring(line.IndexOf("code=") + 5);
        }

        [Fact]
        public async Task ParamsPointAtTheStandInAndServersAreOnLoopback()
        {
            // The start-up request. listSettings is a list of key_name/key_value objects, turned
            // into a dictionary here.
            JObject o = await Post("get-params", new Dictionary<string, string> { ["myClient"] = "___app___", ["app_token"] = Constants.appTokens, ["macAddressDevice"] = "M1" });
            Dictionary<string, string> settings = o["listSettings"].ToDictionary(s => (string)s["key_name"], s => (string)s["key_value"]);
            // BASE_URL must be this very server, so a client that follows the settings keeps
            // calling it.
            Assert.Equal(server.BaseUrl, settings["BASE_URL"]);
            Assert.Equal("IntoVPNWGConn", settings["WGVPN_SERVICE_NAME"]);
            Assert.StartsWith("127.", settings["HOST_CHECK_INTERNET"]);

            Dictionary<string, string> alice = await Login("alice@example.com", "alice-pass", "M1");
            JObject infos = await Post("infors-login", With(alice, "appType", "WINDOW", "longitude", "0", "latitude", "0", "langCode", "EN"));
            Assert.Equal(0, (int)infos["ft_private_lan"]);
            // Every server offered for a connection is on the loopback range.
            Assert.All(infos["listServersForConnect"], s => Assert.StartsWith("127.0.0.", (string)s["ip_address_server"]));
        }

        [Fact]
        public async Task ShippedGENSettingsPointAtTheStandInAndItsPages()
        {
            // Walks up from the test assembly's folder until a QuavoVia/GENSettings.ini is found.
            // If none exists, dir becomes null and the loop throws.
            DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(ApiStandInTests).Assembly.CodeBase).LocalPath));
            while (!File.Exists(Path.Combine(dir.FullName, "QuavoVia", "GENSettings.ini")))
                dir = dir.Parent;
            Dictionary<string, string> links = new QuavoVia.Extended.GENSettingsIni().LoadAllContent(Path.Combine(dir.FullName, "QuavoVia", "GENSettings.ini"));
            Assert.Equal("http://127.0.0.1:" + ApiServer.DefaultPort + "/apiclients/get-params", links["LinkParams"]);
            using (HttpClient http = new HttpClient())
            {
                foreach (string key in new[] { "LinkSignup", "LinkReset", "LinkHelp", "LinkRenew", "LinkChangePassword" })
                {
                    Uri link = new Uri(links[key]);
                    Assert.Equal(ApiServer.DefaultPort, link.Port);
                    // Each page is fetched at its own path with lg=EN and must answer 200.
                    HttpResponseMessage page = await http.GetAsync(server.BaseUrl + link.AbsolutePath + "?lg=EN");
                    Assert.Equal(HttpStatusCode.OK, page.StatusCode);
                }
            }
        }

        [Fact]
        public async Task LoginWith2FACodeFromTheOutboxAndResend()
        {
            // A wrong password is answered with E_LOGIN.
            Assert.Equal(ApiServer.E_LOGIN, (string)(await LoginPass("alice@example.com", "wrong", "M1"))["error_server"]);

            JObject login = await LoginPass("bob@example.com", "bob-pass", "M2");
            // This account has 2FA on: the login still returns a token, but infors-login refuses
            // it until the code is verified.
            Assert.Equal("ON", (string)login["status2fa"]);
            Dictionary<string, string> bob = Auth("bob@example.com", "M2", (string)login["token_loggedin"]);
            Assert.Equal(ApiServer.E_SESSION, (string)(await Post("infors-login", With(bob, "appType", "WINDOW", "langCode", "EN")))["error_server"]);

            // The code sent at login. resend-2fa appends a new line, and only the newest code is
            // accepted.
            string first = LastCode();
            Assert.Equal(1, (int)(await Post("resend-2fa", bob))["resend_success"]);
            string code = LastCode();
            // The earlier code must be refused. If the resend happened to produce the same code,
            // "x" serves as the wrong code instead.
            Dictionary<string, string> verify = With(bob, "userPassoword", "bob-pass", "code2fa", first == code ? "x" : first);
            Assert.Equal(ApiServer.E_CODE, (string)(await Post("verify-login-2fa", verify))["error_server"]);
            verify["code2fa"] = code;
            // A successful verify has no error_server, and the same token then works, with the
            // account on the FREE plan.
            Assert.Null((await Post("verify-login-2fa", verify))["error_server"]);
            Assert.Equal("FREE", (string)(await Post("infors-login", With(bob, "appType", "WINDOW", "langCode", "EN")))["planCode"]);
        }

        [Fact]
        public async Task CreateJoinConnectAndLeaveARoom()
        {
            Dictionary<string, string> alice = await Login("alice@example.com", "alice-pass", "M1");
            Dictionary<string, string> create = With(alice, "roomName", "Team", "roomPassword", "secret", "isRequiredPassword", "1", "hidden_ip_address", "0",
                "static_ip_address", "0", "ft_limit_bandwidth", "1", "ft_simutaneous_connections", "1", "serverCode", "US-01", "regionName", "United States",
                "vpnProtocol", "ovpn-udp", "hashString", DateTime.Now.ToString("yyyyMMddHHmmss"));
            // The free plan may not create rooms. After SetPlan changes the store directly, the
            // same request succeeds.
            Assert.Equal(ApiServer.E_ROOM_LIMIT, (string)(await Post("create-room", create))["error_server"]);
            store.SetPlan("alice@example.com", "PERSONAL");
            JObject created = await Post("create-room", create);
            string hash = (string)created["hashString"];
            // The returned hash is all lower case.
            Assert.Equal(hash.ToLower(), hash);
            // Right after creation the room reads 0. The loop polls every 200 ms, up to 30 times
            // (about 6 s), well past the 1 s CommitDelay.
            Assert.Equal(0, (int)(await Post("committed-room", With(alice, "hashString", hash)))["statusCheck"]);
            int status = 0;
            for (int i = 0; i < 30 && status == 0; i++)
            {
                await Task.Delay(200);
                status = (int)(await Post("committed-room", With(alice, "hashString", hash)))["statusCheck"];
            }
            Assert.Equal(1, status);
            // pass-room sets a new password and returns a base64 QR image, whose first four bytes
            // must be the PNG signature.
            byte[] qr = Convert.FromBase64String((string)(await Post("pass-room", With(alice, "roomPassword", "newpass", "hashString", hash)))["image_qrcode"]);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, qr.Take(4).ToArray());

            Dictionary<string, string> carol = await Login("carol@example.com", "carol-pass", "M3");
            JObject room = await Post("infors-room-by-hash", With(carol, "hashString", hash));
            Assert.Null(room["roomPassword"]); // not given to one outside the room: join-room checks it
            // The password comparison is case sensitive, so NEWPASS is refused.
            Assert.Equal(ApiServer.E_ROOM_PASSWORD, (string)(await Post("join-room", With(carol, "hashString", hash, "appType", "WINDOW", "roomPassword", "NEWPASS")))["error_server"]);
            JObject joined = await Post("join-room", With(carol, "hashString", hash, "appType", "WINDOW", "roomPassword", "newpass"));
            // Joining needs no approval, and the new member list already holds the one who joined.
            Assert.Equal(0, (int)joined["requiredApprove"]);
            Assert.Contains("carol@example.com", (string)joined["new_list_user_ids"]);

            // valid-connection through the room (connectionViaRoom 1) must give the OK status.
            Assert.Equal(OkStatus, (string)(await Post("valid-connection", With(carol, "appType", "WINDOW", "connectionViaRoom", "1", "hashString", hash)))["status_check"]);
            JObject config = await Post("ovpn-by-vpn", With(carol, "appType", "WINDOW", "vpnServerCode", (string)room["vpnserverCode"], "hashString", hash,
                "vpnProtocol", (string)room["protocol"], "computerName", "PC-M3"));
            string network = (string)config["network_vpn"];
            Assert.Contains("ifconfig " + network.Substring(0, network.LastIndexOf('.') + 1), (string)config["content_ovpn"]);
            JObject devices = await Post("get-devices-room", With(alice, "hashString", hash));
            // The owner and the one who joined: two devices.
            Assert.Equal(2, devices["listAllUsersInRoom"].Count());

            Assert.Null((await Post("leave-room", With(carol, "userEmailRemove", "carol@example.com", "hashString", hash)))["error_server"]);
            // After leaving, the room no longer appears among the user's rooms.
            Assert.Empty((await Post("infors-room-by-user", With(carol, "isUpdateRoom", "0")))["listRooms"]);
            JObject statusUser = await Post("status-user", With(carol, "appType", "WINDOW", "isCheckRoom", "1", "isOnline", "1", "currentPlanCode", "FREE",
                "userPassword", "carol-pass", "isGetPublicIP", "1", "clientId", (string)config["client_id"], "hashString", hash, "roomName", "Team"));
            // status-user for a room the user has left asks for a disconnect, with E_NOT_MEMBER.
            Assert.Equal(ApiServer.E_NOT_MEMBER, (string)statusUser["required_disconnect"]);
        }

        [Fact]
        public async Task FreePlanRefusesASecondDeviceAndAPaidPlanAllowsIt()
        {
            Dictionary<string, string> first = await Login("alice@example.com", "alice-pass", "M1");
            Dictionary<string, string> second = await Login("alice@example.com", "alice-pass", "M2");
            // A WireGuard config for the first device, whose address lies inside network_vpn.
            JObject config = await Post("ovpn-by-server", With(first, "appType", "WINDOW", "serverCode", "US-01", "regionCode", "US", "vpnProtocol", "wg-udp", "computerName", "PC-M1"));
            Assert.Contains("Address = 10.9.1.2/24", (string)config["content_ovpn"]);
            Assert.Equal("10.9.1.0/24", (string)config["network_vpn"]);
            // update-connected marks this device online and answers with an empty JSON object.
            Assert.True((await Post("update-connected", With(first, "appType", "WINDOW", "connectionViaRoom", "0", "serverCode", "US-01", "vpnServerCode",
                (string)config["vpnserver_code"], "clientId", (string)config["client_id"], "clientCode", (string)config["client_code"], "vpnProtocol", "wg-udp",
                "ipAddressVpn", "10.9.1.2", "computerName", "PC-M1"))).Count == 0);

            Dictionary<string, string> valid = With(second, "appType", "WINDOW", "connectionViaRoom", "0");
            // While the first device is online, the free plan refuses the second one with
            // E_DEVICES. Once the plan is PERSONAL, the same request passes and reports one device
            // online.
            Assert.Equal(ApiServer.E_DEVICES, (string)(await Post("valid-connection", valid))["error_server"]);
            store.SetPlan("alice@example.com", "PERSONAL");
            JObject allowed = await Post("valid-connection", valid);
            Assert.Equal(OkStatus, (string)allowed["status_check"]);
            Assert.Equal(1, (int)allowed["online_devices"]);
        }
    }
}
