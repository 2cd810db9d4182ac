// Stand-in for the product's backend API, which can't be had here: the endpoints the client calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace QuavoVia.ApiStandIn
{
    public partial class ApiServer
    {
        // Errors are "KEY.NUM"; the client shows the language text of KEY and the number.
        public const string E_LOGIN = "0ACC00x1.101";
        public const string E_SESSION = "0ACC00x2.102";
        public const string E_PLAN_CHANGED = "0ACC00x3.103";
        public const string E_PASSWORD_CHANGED = "0ACC00x4.104";
        public const string E_CODE = "0ACC00x5.105";
        public const string E_2FA_REQUIRED = "0ACC00x6.106";
        public const string E_ROOM = "0LAN00x1.201";
        public const string E_NOT_MANAGER = "0LAN00x2.202";
        public const string E_ROOM_LIMIT = "0LAN00x3.203";
        public const string E_SERVER_FULL = "0LAN00x4.204";
        public const string E_NOT_MEMBER = "0LAN00x5.205";
        public const string E_SERVER_CHANGED = "0LAN00x6.206";
        public const string E_DEVICES = "0LAN00x7.207";
        public const string E_NO_ACCESS = "0LAN00x8.208";
        public const string E_IS_MANAGER = "0LAN00x9.209";
        public const string E_DEVICE = "0LAN00x1.210";
        public const string E_NOT_READY = "0LAN00x6.211";
        public const string E_ROOM_PASSWORD = "room_error_password.212";
        public const string E_SERVER = "0SRV00x1.301";
        public const string E_CLIENT = "0CON00x4.404";
        public const string E_REQUEST = "0REQ00x1.501";
        public const string OK_STATUS = "0CON00x0.000";

        private void RegisterHandlers()
        {
            Add("get-params", GetParams, false);
            Add("check-post-request", (r, s) => new JObject(), false);
            Add("public-ip", (r, s) => new JObject { ["public_ip_addr"] = r.RemoteIp }, false);
            Add("new-version", NewVersion, false);
            Add("verify-login-pass", LoginByPassword, false);
            Add("verify-login-2fa", LoginBy2FA, false);
            Add("resend-2fa", Resend2FA, false);
            Add("send-report", SendReport, false);
            Add("infors-login", InforsLogin);
            Add("status-user", StatusUser);
            Add("get-plan-infos", (r, s) => new JObject { ["planName"] = PlanName(store.PlanFor(s.Email), r["langCode"]) });
            Add("get-notifications", Notifications);
            Add("get-requests", (r, s) => new JObject { ["listRequests"] = store.RequestsJson(s.Email) });
            Add("update-request", UpdateRequest);
            Add("get-servers", (r, s) => new JObject { ["listServersForRoom"] = ServersForRoom() });
            Add("lan-servers", (r, s) => new JObject { ["listServersForRoom"] = ServersForRoom() });
            Add("get-is-changed-ip", (r, s) => new JObject { ["is_changed_ip"] = store.Server(r["serverCode"]) == null ? 1 : 0 });
            Add("create-room", CreateRoom);
            Add("committed-room", CommittedRoom);
            Add("infors-room-by-user", RoomsByUser);
            Add("refresh-rooms", (r, s) => new JObject { ["listRooms"] = store.RoomsJson(s.Email) });
            Add("infors-room-by-hash", RoomByHash);
            Add("join-room", JoinRoom);
            Add("leave-room", InRoom(LeaveRoom));
            Add("remove-device-room", InRoom(RemoveDevice, true));
            Add("delete-room", InRoom(DeleteRoom, true));
            Add("pass-room", InRoom((r, s, room) => SetPassword(room, r["roomPassword"]), true));
            Add("clear-pass-room", InRoom((r, s, room) => SetPassword(room, ""), true));
            Add("name-room", InRoom((r, s, room) => { room.Name = r["roomName"]; return new JObject(); }, true));
            Add("approve-room", InRoom((r, s, room) => { room.RequiredApprove = r["requiredApprove"] == "1" ? 1 : 0; return new JObject(); }, true));
            Add("favorite-room", InRoom((r, s, room) => Toggle(room.Favorites, s.Email, r["isFavorite"] == "1")));
            Add("update-room-by", InRoom(ChangeServer, true));
            Add("device-access-room", InRoom(RequestAccess));
            Add("get-users-room", InRoom(UsersOfRoom));
            Add("get-devices-room", InRoom(DevicesOfRoom));
            Add("change-approve-lan", InRoom(ChangeApprover, true));
            Add("change-name-device", ChangeDeviceName);
            Add("status-room-by-hash", StatusRoom);
            Add("valid-connection", ValidConnection);
            Add("ovpn-by-server", ConfigByServer);
            Add("ovpn-by-vpn", ConfigByRoom);
            Add("update-connected", UpdateConnected);
            Add("update-disconnected", UpdateDisconnected);
            Add("release-client", ReleaseClient);
        }

        /// <summary>Wraps a handler that needs the room of hashString with the user as member (or manager).</summary>
        private Func<Req, Session, JObject> InRoom(Func<Req, Session, Room, JObject> handler, bool managerOnly = false)
        {
            return (r, s) =>
            {
                Room room = store.Room(r["hashString"]);
                if (room == null)
                    return Err(E_ROOM);
                if (!room.Members.Contains(s.Email))
                    return Err(E_NOT_MEMBER);
                if (managerOnly && room.Manager != s.Email)
                    return Err(E_NOT_MANAGER);
                return handler(r, s, room);
            };
        }

        private static int Int(string value)
        {
            int number;
            int.TryParse(value, out number);
            return number;
        }

        private static string Date(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        // Start, login and account.

        private JObject GetParams(Req r, Session s)
        {
            JArray list = new JArray { Setting("BASE_URL", BaseUrl), Setting("LOCATION_BY_IP_URL", BaseUrl + "/json/") };
            foreach (KeyValuePair<string, string> item in store.Data.Settings)
                list.Add(Setting(item.Key, item.Value));
            return new JObject { ["listSettings"] = list };
        }

        /// <summary>
        /// Geolocation of an IP (GET /json/IP): the region of the server with that address; other
        /// addresses (loopback, private ranges) have none, as a geolocation service answers.
        /// </summary>
        public JObject LocationByIp(string ip)
        {
            ServerData server = store.Data.Servers.FirstOrDefault(item => item.IpAddressServer == ip);
            RegionData region = server == null ? null : store.Region(server.RegionCode);
            if (region == null)
                return new JObject { ["status"] = "fail", ["message"] = "reserved range", ["query"] = ip };
            return new JObject { ["status"] = "success", ["lat"] = region.Latitude, ["lon"] = region.Longitude, ["query"] = ip };
        }

        private static JObject Setting(string name, string value)
        {
            return new JObject { ["key_name"] = name, ["key_value"] = value, ["type_data"] = "string" };
        }

        private JObject NewVersion(Req r, Session s)
        {
            Dictionary<string, string> latest = store.Data.LatestVersion;
            Version server, client;
            string version;
            latest.TryGetValue("version", out version);
            bool newer = Version.TryParse(version ?? "", out server) && Version.TryParse(r["version_client"], out client) && server > client;
            JObject o = new JObject { ["has_new_version"] = newer ? 1 : 0 };
            if (newer)
            {
                foreach (KeyValuePair<string, string> item in latest)
                    o[item.Key] = item.Value;
            }
            return o;
        }

        /// <summary>
        /// A new session for (email, device) replaces the old one. An account with 2FA gets a code by
        /// mail and a session that counts only after verify-login-2fa; auto-login (isSend2fa=0) skips
        /// that only on a device that passed 2FA before.
        /// </summary>
        private JObject LoginByPassword(Req r, Session none)
        {
            AccountData account = store.Account(r.Email);
            if (account == null || account.Password != r["userPassoword"])
                return Err(E_LOGIN);
            bool autoLogin = r["isSend2fa"] == "0";
            if (account.TwoFactor && autoLogin && !store.TrustedDevices.Contains(account.Email + "|" + r.Mac))
                return Err(E_2FA_REQUIRED);
            foreach (Session old in store.Sessions.Values.Where(x => x.Email == account.Email && x.Mac == r.Mac).ToList())
                store.Sessions.Remove(old.Token);
            Session s = new Session
            {
                Token = ApiStore.RandomText(32),
                AutoLoginToken = ApiStore.RandomText(32),
                Email = account.Email,
                Mac = r.Mac,
                ComputerName = r["computerName"],
                Authenticated = !account.TwoFactor || autoLogin
            };
            store.Sessions[s.Token] = s;
            if (!s.Authenticated)
                store.SendCode(s);
            return new JObject
            {
                ["token_loggedin"] = s.Token,
                ["token_autologin"] = s.AutoLoginToken,
                ["status2fa"] = s.Authenticated ? "OFF" : "ON",
                ["expired2faMinutes"] = store.CodeMinutes,
                ["ipAddress"] = r.RemoteIp
            };
        }

        /// <summary>The session of app_token waiting for its code, or null.</summary>
        private Session PendingSession(Req r)
        {
            Session s;
            store.Sessions.TryGetValue(r["app_token"], out s);
            return s != null && !s.Authenticated && s.Email == r.Email && s.Mac == r.Mac ? s : null;
        }

        private JObject LoginBy2FA(Req r, Session none)
        {
            Session s = PendingSession(r);
            if (s == null || store.Account(s.Email).Password != r["userPassoword"])
                return Err(E_SESSION);
            if (s.Code != r["code2fa"].Trim() || DateTime.Now > s.CodeExpires)
                return Err(E_CODE);
            s.Authenticated = true;
            s.Code = null;
            store.TrustedDevices.Add(s.Email + "|" + s.Mac);
            return new JObject { ["status2fa"] = "OK" };
        }

        private JObject Resend2FA(Req r, Session none)
        {
            Session s = PendingSession(r);
            if (s == null)
                return Err(E_SESSION);
            store.SendCode(s);
            return new JObject { ["resend_success"] = 1, ["expired2faMinutes"] = store.CodeMinutes };
        }

        private JObject SendReport(Req r, Session none)
        {
            JObject report = JObject.FromObject(r.Fields);
            report["received_at"] = Date(DateTime.Now);
            store.Reports.Add(report);
            Console.WriteLine("Report from " + r["USER_EMAIL"] + " (" + r["log_errors"].Length + " chars of log)");
            return new JObject { ["report_id"] = store.Reports.Count };
        }

        private static string PlanName(PlanData plan, string langCode)
        {
            string name;
            return plan.PlanNames.TryGetValue((langCode ?? "").ToUpper(), out name) || plan.PlanNames.TryGetValue("EN", out name) ? name : plan.PlanCode;
        }

        private JObject InforsLogin(Req r, Session s)
        {
            AccountData account = store.Account(s.Email);
            PlanData plan = store.PlanFor(s.Email);
            DateTime start = store.PlanStartFor(account);
            return new JObject
            {
                ["planCode"] = plan.PlanCode,
                ["planType"] = plan.PlanType,
                ["planName"] = PlanName(plan, r["langCode"]),
                ["ft_limit_bandwidth"] = plan.FtLimitBandwidth,
                ["ft_private_lan"] = plan.FtPrivateLan,
                ["ft_simutaneous_connections"] = plan.FtSimutaneousConnections,
                ["planStartDate"] = Date(start),
                ["planEndDate"] = Date(plan.Days > 0 ? start.AddDays(plan.Days) : new DateTime(2099, 12, 31)),
                ["user_created_at"] = account.CreatedAt,
                ["listServersForConnect"] = new JArray(store.Data.Servers.Select(x => store.ServerJson(x, true))),
                ["listRegions"] = store.RegionsJson(),
                ["listServersForRoom"] = ServersForRoom(),
                ["listRooms"] = store.RoomsJson(s.Email),
                ["listRequests"] = store.RequestsJson(s.Email)
            };
        }

        private JArray ServersForRoom()
        {
            return new JArray(store.Data.Servers.Select(x => store.ServerJson(x, false)));
        }

        /// <summary>
        /// Logs out on a changed password or plan; asks for a disconnect when the device's client,
        /// room or membership is gone; tells the public IP (the server's while connected through one).
        /// </summary>
        private JObject StatusUser(Req r, Session s)
        {
            JObject o = new JObject { ["status_user"] = "0ACC00x0.000", ["required_disconnect"] = "0xDIS000.000", ["is_changed_ip"] = 0 };
            if (store.Account(s.Email).Password != r["userPassword"])
            {
                o["status_user"] = E_PASSWORD_CHANGED;
            }
            else if (r["currentPlanCode"] != "" && r["currentPlanCode"] != store.PlanFor(s.Email).PlanCode)
            {
                o["status_user"] = E_PLAN_CHANGED;
            }
            Client client = store.Clients.FirstOrDefault(c => c.Id == r["clientId"] && c.Email == s.Email);
            bool clientGone = r["clientId"] != "" && (client == null || client.Released);
            if (r["isOnline"] == "1" && r["isCheckRoom"] == "1")
            {
                Room room = store.Room(r["hashString"]);
                if (room == null || !room.Members.Contains(s.Email))
                {
                    o["required_disconnect"] = room == null ? E_ROOM : E_NOT_MEMBER;
                }
                else if (clientGone)
                {
                    o["required_disconnect"] = E_CLIENT;
                }
                else if (room.Name != r["roomName"])
                {
                    o["changed_name"] = 1;
                    o["new_name"] = room.Name;
                }
            }
            else if (r["isOnline"] == "1" && clientGone)
            {
                o["required_disconnect"] = E_CLIENT;
            }
            ServerData server = client != null && !client.Released && client.ServerCode != null ? store.Server(client.ServerCode) : null;
            o["public_ip_addr"] = server != null ? server.IpAddressServer : r.RemoteIp;
            return o;
        }

        private JObject Notifications(Req r, Session s)
        {
            int limit = Int(r["limit"]);
            IEnumerable<NotificationData> list = store.Data.Notifications.Where(n => n.Email == null || n.Email == s.Email).OrderByDescending(n => n.UpdatedAt);
            return new JObject
            {
                ["listNotifications"] = new JArray((limit > 0 ? list.Take(limit) : list).Select(n => new JObject
                {
                    ["notification_code"] = n.NotificationCode,
                    ["notification_title"] = n.NotificationTitle,
                    ["notification_content"] = n.NotificationContent,
                    ["updated_at"] = n.UpdatedAt
                }))
            };
        }

        /// <summary>Accept (status 1) or reject a join (type 1) or access (type 2) request; the requester is told.</summary>
        private JObject UpdateRequest(Req r, Session s)
        {
            JoinRequest request = store.Requests.FirstOrDefault(q => q.Id == r["ID"]);
            Room room = request == null ? null : store.Room(request.Hash);
            if (room == null)
                return Err(E_REQUEST);
            if (room.Manager != s.Email && !room.Approvers.Contains(s.Email))
                return Err(E_NOT_MANAGER);
            store.Requests.Remove(request);
            bool accepted = r["status"] == "1";
            if (accepted)
            {
                if (!room.Members.Contains(request.Email))
                    room.Members.Add(request.Email);
                room.Accessable.Add(request.Email);
                store.Device(room, request.Email, request.Mac, request.ComputerName);
            }
            store.Data.Notifications.Add(new NotificationData
            {
                NotificationCode = store.NewId("N"),
                NotificationTitle = "LAN " + room.Name,
                NotificationContent = "Your request " + (request.Type == 1 ? "to join" : "for access to") + " LAN " + room.Name + " was " + (accepted ? "accepted." : "rejected."),
                UpdatedAt = Date(DateTime.Now),
                Email = request.Email
            });
            return new JObject();
        }

        // Rooms.

        private static bool Supports(ServerData server, string protocol)
        {
            bool wg = protocol == "wg-udp", ovpn = protocol == "ovpn-udp" || protocol == "ovpn-tcp";
            return (wg && server.InstalledVpn != 2) || (ovpn && server.InstalledVpn != 3);
        }

        /// <summary>A new room on the chosen server, committed after the store's delay, if the plan allows another.</summary>
        private JObject CreateRoom(Req r, Session s)
        {
            PlanData plan = store.PlanFor(s.Email);
            if (store.Rooms.Count(x => x.Manager == s.Email) >= plan.FtPrivateLan)
                return Err(E_ROOM_LIMIT);
            ServerData server = store.Server(r["serverCode"]);
            if (server == null || !Supports(server, r["vpnProtocol"]))
                return Err(E_SERVER);
            if (server.NumberVpnLans >= server.MaxNumVpnLan)
                return Err(E_SERVER_FULL);
            Room room = new Room
            {
                Hash = store.NewRoomHash(),
                Name = r["roomName"],
                Manager = s.Email,
                HiddenIp = Int(r["hidden_ip_address"]),
                StaticIp = Int(r["static_ip_address"]),
                ServerCode = server.ServerCode,
                VpnServerCode = store.NewId("VS"),
                Protocol = r["vpnProtocol"],
                NetworkVpn = store.NewRoomNetwork(),
                ReadyAt = DateTime.Now + store.CommitDelay
            };
            room.Members.Add(s.Email);
            store.SetRoomPassword(room, r["isRequiredPassword"] == "1" ? r["roomPassword"] : "");
            store.Device(room, s.Email, s.Mac, s.ComputerName);
            store.Rooms.Add(room);
            server.NumberVpnLans++;
            return new JObject { ["hashString"] = room.Hash, ["vpnServerCode"] = room.VpnServerCode };
        }

        /// <summary>statusCheck: 0 = still working, 1 = done, 2 = failed or gone.</summary>
        private JObject CommittedRoom(Req r, Session s)
        {
            Room room = store.Room(r["hashString"]);
            int status = room == null || !room.Members.Contains(s.Email) || room.WaitingCreated == 3 ? 2 : room.WaitingCreated == 0 ? 1 : 0;
            return new JObject { ["statusCheck"] = status };
        }

        /// <summary>The user's rooms; isUpdateRoom=1 first marks a room whose change the client gave up on.</summary>
        private JObject RoomsByUser(Req r, Session s)
        {
            Room room = r["isUpdateRoom"] == "1" ? store.Room(r["hashString"]) : null;
            if (room != null && room.Manager == s.Email && room.WaitingCreated != 0)
            {
                room.WaitingCreated = Int(r["waitingCreated"]);
                room.CreatedLanStatus = 2;
            }
            return new JObject { ["listRooms"] = store.RoomsJson(s.Email) };
        }

        private JObject RoomByHash(Req r, Session s)
        {
            Room room = store.Room(r["hashString"]);
            if (room == null)
                return Err(E_ROOM);
            ServerData server = store.Server(room.ServerCode);
            return new JObject
            {
                ["roomName"] = room.Name,
                ["hashString"] = room.Hash,
                ["managerUserEmail"] = room.Manager,
                ["listUserIds"] = string.Join(",", room.Members),
                ["vpnserverCode"] = room.VpnServerCode,
                ["serverCode"] = room.ServerCode,
                ["regionName"] = store.Region(server.RegionCode)?.RegionName ?? "",
                ["regionCode"] = server.RegionCode,
                ["networkVpn"] = room.NetworkVpn,
                ["ipAddressServer"] = server.IpAddressServer,
                ["protocol"] = room.Protocol,
                ["is_pending_vpn"] = room.IsPendingVpn,
                ["waiting_created"] = room.WaitingCreated,
                ["created_lan_status"] = room.CreatedLanStatus,
                ["hiddenIpAddress"] = room.HiddenIp,
                ["staticIpAddress"] = room.StaticIp,
                ["isRequiredPassword"] = room.RequiredPassword,
                ["image_qrcode_not_pass"] = room.QrCodeNoPass
            };
        }

        /// <summary>Joins at once, or files a join request when the room needs approval; a room's password must match.</summary>
        private JObject JoinRoom(Req r, Session s)
        {
            Room room = store.Room(r["hashString"]);
            if (room == null)
                return Err(E_ROOM);
            if (!room.Members.Contains(s.Email) && room.RequiredPassword == 1 && room.Password != r["roomPassword"])
                return Err(E_ROOM_PASSWORD);
            if (!room.Members.Contains(s.Email) && room.RequiredApprove == 1)
            {
                if (!store.Requests.Any(q => q.Hash == room.Hash && q.Email == s.Email && q.Type == 1))
                {
                    store.Requests.Add(new JoinRequest { Id = store.NewId("R"), Type = 1, Hash = room.Hash, Email = s.Email, Mac = s.Mac, ComputerName = s.ComputerName });
                }
                return new JObject { ["requiredApprove"] = 1 };
            }
            if (!room.Members.Contains(s.Email))
            {
                room.Members.Add(s.Email);
                room.Accessable.Add(s.Email);
            }
            store.Device(room, s.Email, s.Mac, s.ComputerName);
            return new JObject { ["new_list_user_ids"] = string.Join(",", room.Members), ["requiredApprove"] = 0 };
        }

        /// <summary>A member leaves, or the manager removes a member; the manager can't be removed.</summary>
        private JObject LeaveRoom(Req r, Session s, Room room)
        {
            string who = r["userEmailRemove"].Trim().ToLower();
            if (!room.Members.Contains(who))
                return Err(E_NOT_MEMBER);
            if (who == room.Manager)
                return Err(E_IS_MANAGER);
            if (who != s.Email && room.Manager != s.Email)
                return Err(E_NOT_MANAGER);
            room.Members.Remove(who);
            room.Approvers.Remove(who);
            room.Accessable.Remove(who);
            room.Favorites.Remove(who);
            room.Devices.RemoveAll(d => d.Email == who);
            store.Requests.RemoveAll(q => q.Hash == room.Hash && q.Email == who);
            store.ReleaseRoomClients(room.Hash, who);
            return new JObject();
        }

        private JObject RemoveDevice(Req r, Session s, Room room)
        {
            string who = r["userEmailRemove"].Trim().ToLower();
            RoomDevice device = room.Devices.FirstOrDefault(d => d.Email == who && d.Mac == r["macAddressDeviceRemove"]);
            if (device == null)
                return Err(E_DEVICE);
            room.Devices.Remove(device);
            store.ReleaseRoomClients(room.Hash, device.Email, device.Mac);
            return new JObject();
        }

        private JObject DeleteRoom(Req r, Session s, Room room)
        {
            store.ReleaseRoomClients(room.Hash);
            store.Requests.RemoveAll(q => q.Hash == room.Hash);
            store.Rooms.Remove(room);
            store.Server(room.ServerCode).NumberVpnLans--;
            return new JObject();
        }

        private JObject SetPassword(Room room, string password)
        {
            store.SetRoomPassword(room, password);
            return new JObject { ["image_qrcode"] = room.QrCode };
        }

        /// <summary>Moves the room to another server: a new VPN server code, committed after the delay; its clients are dropped.</summary>
        private JObject ChangeServer(Req r, Session s, Room room)
        {
            ServerData server = store.Server(r["serverCode"]);
            if (server == null || !Supports(server, r["vpnProtocol"]))
                return Err(E_SERVER);
            if (server.ServerCode != room.ServerCode)
            {
                if (server.NumberVpnLans >= server.MaxNumVpnLan)
                    return Err(E_SERVER_FULL);
                store.Server(room.ServerCode).NumberVpnLans--;
                server.NumberVpnLans++;
            }
            room.ServerCode = server.ServerCode;
            room.Protocol = r["vpnProtocol"];
            room.HiddenIp = Int(r["hidden_ip_address"]);
            room.StaticIp = Int(r["static_ip_address"]);
            room.VpnServerCode = store.NewId("VS");
            room.WaitingCreated = 1;
            room.CreatedLanStatus = 0;
            room.IsPendingVpn = 1;
            room.ReadyAt = DateTime.Now + store.CommitDelay;
            store.ReleaseRoomClients(room.Hash);
            return new JObject { ["vpnServerCode"] = room.VpnServerCode };
        }

        private JObject RequestAccess(Req r, Session s, Room room)
        {
            if (!store.HasAccess(room, s.Email) && !store.Requests.Any(q => q.Hash == room.Hash && q.Email == s.Email && q.Mac == s.Mac && q.Type == 2))
            {
                store.Requests.Add(new JoinRequest { Id = store.NewId("R"), Type = 2, Hash = room.Hash, Email = s.Email, Mac = s.Mac, ComputerName = r["computerName"] });
            }
            return new JObject();
        }

        private JObject UsersOfRoom(Req r, Session s, Room room)
        {
            return new JObject
            {
                ["listUsersInLAN"] = new JArray(room.Members.Select(m => new JObject
                {
                    ["user_email"] = m,
                    ["full_name"] = store.Account(m)?.FullName ?? m,
                    ["isApprovePermission"] = m == room.Manager || room.Approvers.Contains(m) ? 1 : 0
                }))
            };
        }

        private JObject DevicesOfRoom(Req r, Session s, Room room)
        {
            JArray list = new JArray();
            foreach (RoomDevice d in room.Devices)
            {
                bool online = store.LiveClients.Any(c => c.Id == d.ClientId && c.Online);
                list.Add(new JObject
                {
                    ["user_email"] = d.Email,
                    ["full_name"] = store.Account(d.Email)?.FullName ?? d.Email,
                    ["computer_name"] = d.ComputerName,
                    ["name_device"] = d.Name,
                    ["device_room_id"] = d.Id,
                    ["mac_address"] = d.Mac,
                    ["ip_address_vpn"] = d.IpAddressVpn,
                    ["client_id_in_lan"] = d.ClientId,
                    ["online_by_client_id"] = online ? d.ClientId : "",
                    ["is_online"] = online ? 1 : 0,
                    ["is_pending_del_conn"] = 0
                });
            }
            return new JObject { ["listAllUsersInRoom"] = list, ["new_mode_approve"] = room.RequiredApprove };
        }

        private JObject ChangeApprover(Req r, Session s, Room room)
        {
            string who = r["executeUserEmail"].Trim().ToLower();
            if (!room.Members.Contains(who))
                return Err(E_NOT_MEMBER);
            return Toggle(room.Approvers, who, r["isApprovePermission"] == "1");
        }

        /// <summary>Adds the item to the set or takes it out.</summary>
        private static JObject Toggle(HashSet<string> set, string item, bool on)
        {
            if (on)
                set.Add(item);
            else
                set.Remove(item);
            return new JObject();
        }

        /// <summary>Renames a device of a room; the room's manager or an approver may.</summary>
        private JObject ChangeDeviceName(Req r, Session s)
        {
            Room room = store.Rooms.FirstOrDefault(x => x.Devices.Any(d => d.Id == r["deviceRoomId"]));
            if (room == null)
                return Err(E_DEVICE);
            if (room.Manager != s.Email && !room.Approvers.Contains(s.Email))
                return Err(E_NOT_MANAGER);
            room.Devices.First(d => d.Id == r["deviceRoomId"]).Name = r["newName"];
            return new JObject();
        }

        private JObject StatusRoom(Req r, Session s)
        {
            Room room = store.Room(r["hashString"]);
            Client client = store.Clients.FirstOrDefault(c => c.Id == r["clientId"] && c.Email == s.Email);
            string status = room == null ? E_ROOM : !room.Members.Contains(s.Email) ? E_NOT_MEMBER
                : r["clientId"] != "" && (client == null || client.Released) ? E_CLIENT : OK_STATUS;
            return new JObject { ["status_lan"] = status };
        }

        // Connections.

        /// <summary>
        /// Refuses a room the user can't use, and a connection past the plan's number of devices
        /// online at once (other devices of the user that are online count).
        /// </summary>
        private JObject ValidConnection(Req r, Session s)
        {
            if (r["connectionViaRoom"] == "1")
            {
                JObject error = RoomRefusal(store.Room(r["hashString"]), s);
                if (error != null)
                    return error;
            }
            List<string> onlineDevices = store.LiveClients.Where(c => c.Email == s.Email && c.Online).Select(c => c.Mac).Distinct().ToList();
            if (onlineDevices.Count(mac => mac != s.Mac) >= store.PlanFor(s.Email).FtSimutaneousConnections)
                return Err(E_DEVICES);
            return new JObject { ["status_check"] = OK_STATUS, ["online_devices"] = onlineDevices.Count };
        }

        private JObject RoomRefusal(Room room, Session s)
        {
            if (room == null)
                return Err(E_ROOM);
            if (!room.Members.Contains(s.Email))
                return Err(E_NOT_MEMBER);
            if (!store.HasAccess(room, s.Email))
                return Err(E_NO_ACCESS);
            return room.WaitingCreated != 0 ? Err(E_NOT_READY) : null;
        }

        /// <summary>A new client of this device; the device's earlier clients are released (one tunnel per device).</summary>
        private Client NewClient(Session s, string protocol, string ip)
        {
            foreach (Client old in store.LiveClients.Where(c => c.Email == s.Email && c.Mac == s.Mac))
            {
                old.Released = true;
                old.Online = false;
            }
            Client client = new Client { Id = store.NewId("CL"), Code = ApiStore.RandomText(12), Email = s.Email, Mac = s.Mac, Protocol = protocol, Ip = ip };
            store.Clients.Add(client);
            return client;
        }

        private JObject ConfigByServer(Req r, Session s)
        {
            ServerData server = store.Server(r["serverCode"]);
            if (server == null || !Supports(server, r["vpnProtocol"]))
                return Err(E_SERVER);
            string ip = ApiStore.FreeAddress(server.NetworkVpn, store.LiveClients.Where(c => c.ServerCode == server.ServerCode && c.Mac != s.Mac).Select(c => c.Ip));
            if (ip == null)
                return Err(E_SERVER_FULL);
            Client client = NewClient(s, r["vpnProtocol"], ip);
            client.ServerCode = server.ServerCode;
            client.VpnServerCode = "VPN-" + server.ServerCode;
            return Config(client, server, server.NetworkVpn, "0.0.0.0/0");
        }

        /// <summary>A client on the room's VPN server; the device keeps its address in the room.</summary>
        private JObject ConfigByRoom(Req r, Session s)
        {
            Room room = store.Room(r["hashString"]);
            JObject error = RoomRefusal(room, s);
            if (error != null)
                return error;
            if (r["vpnServerCode"] != room.VpnServerCode)
                return Err(E_SERVER_CHANGED);
            RoomDevice device = store.Device(room, s.Email, s.Mac, r["computerName"]);
            if (device.IpAddressVpn == "")
            {
                device.IpAddressVpn = ApiStore.FreeAddress(room.NetworkVpn, room.Devices.Select(d => d.IpAddressVpn));
                if (device.IpAddressVpn == null)
                {
                    device.IpAddressVpn = "";
                    return Err(E_SERVER_FULL);
                }
            }
            Client client = NewClient(s, room.Protocol, device.IpAddressVpn);
            client.RoomHash = room.Hash;
            client.VpnServerCode = room.VpnServerCode;
            device.ClientId = client.Id;
            return Config(client, store.Server(room.ServerCode), room.NetworkVpn, room.NetworkVpn);
        }

        /// <summary>
        /// The tunnel config (wg-style for wg-udp, ovpn-style otherwise) with the client's address in the network. The ovpn
        /// device is the TAP adapter the client looks for by its description (TAP_DESCRIPTION; on Linux the name is the description).
        /// </summary>
        private JObject Config(Client client, ServerData server, string network, string allowedIps)
        {
            string gateway = ApiStore.Gateway(network);
            bool tcp = client.Protocol == "ovpn-tcp";
            string text = client.Protocol == "wg-udp"
                ? "[Interface]\nPrivateKey = " + ApiStore.RandomKey() + "\nAddress = " + client.Ip + "/24\nDNS = " + gateway + "\n\n[Peer]\nPublicKey = "
                    + ApiStore.RandomKey() + "\nAllowedIPs = " + allowedIps + "\nEndpoint = " + server.IpAddressServer + ":51820\nPersistentKeepalive = 25\n"
                : "client\ndev " + store.Data.Settings["TAP_DESCRIPTION"] + "\ntopology subnet\nproto " + (tcp ? "tcp-client" : "udp") + "\nremote " + server.IpAddressServer + " " + (tcp ? 443 : 1194)
                    + "\nifconfig " + client.Ip + " 255.255.255.0\nroute-gateway " + gateway + "\nnobind\npersist-key\npersist-tun\nverb 3\n";
            return new JObject
            {
                ["content_ovpn"] = text,
                ["client_id"] = client.Id,
                ["client_code"] = client.Code,
                ["ip_gateway"] = gateway,
                ["network_vpn"] = network,
                ["ip_address_server"] = server.IpAddressServer,
                ["vpnserver_code"] = client.VpnServerCode,
                ["protocol"] = client.Protocol
            };
        }

        private Client ClientOf(Req r, Session s)
        {
            return store.LiveClients.FirstOrDefault(c => c.Id == r["clientId"] && c.Email == s.Email && c.Mac == s.Mac);
        }

        private JObject UpdateConnected(Req r, Session s)
        {
            Client client = ClientOf(r, s);
            if (client == null || client.Code != r["clientCode"])
                return Err(E_CLIENT);
            client.Online = true;
            return new JObject();
        }

        private JObject UpdateDisconnected(Req r, Session s)
        {
            Client client = ClientOf(r, s);
            if (client != null)
            {
                client.Online = false;
                client.Released = r["requireRemoveClient"] == "1";
            }
            return new JObject();
        }

        private JObject ReleaseClient(Req r, Session s)
        {
            Client client = ClientOf(r, s);
            if (client != null && client.Code == r["clientCode"])
            {
                client.Online = false;
                client.Released = true;
            }
            return new JObject();
        }
    }
}
