/*
 * Tests the list helpers in Models on small hand-built lists. Servers are picked by region,
 * protocol, excluded code, failed servers and dynamic IP. Recent entries move to the front or back
 * without duplicates. Rooms are updated, found, reordered and removed by hash. xUnit builds a new
 * class instance for each test, so every test gets a fresh servers list.
 */
using System.Collections.Generic;
using QuavoVia.EntityModels;
using Xunit;

namespace QuavoVia.Tests
{
    public class ModelsTests
    {
        /// <summary>
        /// Only these four fields are set, and every other field keeps its default. dynamicIP is 0
        /// unless given.
        /// </summary>
        private static ServerEntity Server(string code, string region, int installedVPN, int dynamicIP = 0)
        {
            return new ServerEntity { serverCode = code, regionCode = region, installedVPN = installedVPN, dynamicIP = dynamicIP };
        }

        // The list is sorted best first, as APIConnection leaves listServersForConnect.
        private readonly List<ServerEntity> servers = new List<ServerEntity>
        {
            Server("us-1", "US", 2),
            Server("us-2", "US", 1),
            Server("jp-1", "JP", 3, 1),
            Server("us-3", "US", 3),
        };

        [Fact]
        public void BestServerOnRegionHonoursRegionProtocolAndExcludedCode()
        {
            // For wg-udp us-1 (installedVPN 2) is passed over and us-2 is returned, while for
            // ovpn-udp us-1, first in the list, is returned.
            Assert.Equal("us-2", Models.GetTheBestServerOnRegion("US", servers, "wg-udp").serverCode);
            Assert.Equal("us-1", Models.GetTheBestServerOnRegion("US", servers, "ovpn-udp").serverCode);
            // With us-2 excluded, the next US server that fits wg-udp is us-3.
            Assert.Equal("us-3", Models.GetTheBestServerOnRegion("US", servers, "wg-udp", "us-2").serverCode);
            // JP's only server (installedVPN 3) does not fit ovpn-tcp, and a null list yields null
            // instead of an exception.
            Assert.Null(Models.GetTheBestServerOnRegion("JP", servers, "ovpn-tcp"));
            Assert.Null(Models.GetTheBestServerOnRegion("US", null, "wg-udp"));
        }

        [Fact]
        public void BestServerFromListSkipsFailedServersAndHonoursDynamicIP()
        {
            List<ServerEntity> failed = new List<ServerEntity> { Server("us-2", "US", 1) };
            // The failed entries are new objects, so they must match by serverCode, not by
            // reference. With us-2 failed, jp-1 is the first server left that fits wg-udp.
            Assert.Equal("jp-1", Models.GetTheBestServerFromList(servers, "wg-udp", null, -1, null, failed).serverCode);
            // us-2 is not failed here and fits wg-udp, but it has dynamicIP 0. Asking for dynamic
            // IP 1 therefore skips it and returns jp-1.
            Assert.Equal("jp-1", Models.GetTheBestServerFromList(servers, "wg-udp", null, 1).serverCode);
            // jp-1 is excluded and us-2 and us-3 are failed, and us-1 never fits wg-udp, so no
            // server is left and the result is null.
            Assert.Null(Models.GetTheBestServerFromList(servers, "wg-udp", null, -1, "jp-1", new List<ServerEntity>(failed) { Server("us-3", "US", 3) }));
        }

        [Fact]
        public void RecentListsKeepTheirOrderWithoutDuplicates()
        {
            List<RecentConnEntity> recents = new List<RecentConnEntity> { new RecentConnEntity { regionCode = "US" }, new RecentConnEntity { regionCode = "JP" } };
            // JP is already present, so adding it moves it to the front and adds no second entry.
            recents = Models.UpdateNewConnectionToList(new RecentConnEntity { regionCode = "JP" }, recents);
            Assert.Equal(new[] { "JP", "US" }, recents.ConvertAll(r => r.regionCode));

            List<RoomEntity> lans = new List<RoomEntity> { new RoomEntity { hashString = "a" }, new RoomEntity { hashString = "b" } };
            // Recent LANs go the other way: re-adding "a" moves it to the end, which gives b, a.
            lans = Models.AddNewRecentLANsToList(new RoomEntity { hashString = "a" }, lans);
            Assert.Equal(new[] { "b", "a" }, lans.ConvertAll(r => r.hashString));
            Assert.Equal(new[] { "a" }, Models.RemoveRecentLANsFromList("b", lans).ConvertAll(r => r.hashString));
        }

        [Fact]
        public void RoomListUpdatesApplyToTheRoomWithThatHash()
        {
            List<RoomEntity> rooms = new List<RoomEntity> { new RoomEntity { hashString = "a" }, new RoomEntity { hashString = "b", roomName = "B" } };
            // The update keys differ from the properties they set: waitingCreated sets
            // waiting_created and percenComplete sets percentComplete.
            rooms = Models.UpdateRoomByHashString("b", rooms, new Dictionary<string, object> { { "waitingCreated", 0 }, { "percenComplete", 100 }, { "isFavorite", 1 } });
            RoomEntity b = Models.GetRoomByHashString("b", rooms);
            Assert.Equal(0, b.waiting_created);
            Assert.Equal(100, b.percentComplete);
            Assert.Equal(1, b.isFavorite);

            RoomEntity found = null;
            // The room with hash "b" moves to index 0 and is also handed back through found.
            rooms = Models.SortRoomsTopConnected("b", rooms, ref found);
            Assert.Equal("b", rooms[0].hashString);
            Assert.Equal("B", found.roomName);
            // Removing "a" by hash leaves only "b".
            Assert.Equal(new[] { "b" }, Models.RemoveByHashString(rooms, "a").ConvertAll(r => r.hashString));
        }
    }
}
