using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using HRProxyClient;
using MDBaaSCommonLib;
using MDBaaSCommonLib.ProxyClient;
using MDBaaSCommonLib.ProxyClient.MtoolWorkForLock;
using MDBaaSCommonLibForWindows.ProxyClientForWindows;
using ProxyServer;
using Xunit;

namespace AttendanceManagement.Tests
{
    /// <summary>
    /// The kiosk's jobs, each through the first class below its window. Replies that carry group
    /// users cannot be parsed on Linux, so those jobs are checked on the stand-in's data.
    /// </summary>
    [Collection("stand-in server")]
    public class KioskJobTests
    {
        private readonly ProxyServerStandIn server;
        /// <summary>
        /// PID 1 with the fixture's token is the group that SetupFindsTheGroupOfTheToken finds, so
        /// the workers address the seeded group.
        /// </summary>
        private readonly HRGroupData group = new HRGroupData { PID = 1, TOKEN = StandInServerFixture.GROUP_TOKEN };

        public KioskJobTests(StandInServerFixture fixture)
        {
            server = fixture.Server;
        }

        [Fact]
        public async Task SetupFindsTheGroupOfTheToken()
        {
            var client = new HRGroupProxyClient();

            var found = await client.GetHRGroupByToken(new HRGroupProxyGetHRGroupByTokenRequestParams { TOKEN = "YOUR_API_TOKEN", param_HRGroup_TOKEN_where = StandInServerFixture.GROUP_TOKEN });
            Assert.Equal(ProxyResultStatusType.OK, found.Status);
            Assert.Equal(1, found.Result.PID);
            Assert.Equal("本社", found.Result.Name);

            // An unknown group token still gives status OK, just with a null Result.
            var unknown = await client.GetHRGroupByToken(new HRGroupProxyGetHRGroupByTokenRequestParams { TOKEN = "YOUR_API_TOKEN", param_HRGroup_TOKEN_where = "NO-SUCH-TOKEN" });
            Assert.Equal(ProxyResultStatusType.OK, unknown.Status);
            Assert.Null(unknown.Result);
        }

        [Fact]
        public async Task EntryByCardLogsTheCardHolder()
        {
            await StandInServerFixture.FillInsertTokenBuffer();
            // Other tests also add attendance rows, so only rows after this count are examined.
            int before = server.Attendance.Count;
            var worker = new AddAttendanceLogWorker();

            await worker.AddAttendanceLogByFelica(group, "CARD-A", UserAttendanceEventTypeEnum.ENTER);

            // Skip plus Single requires exactly one new row. PID 11 is the seeded holder of
            // CARD-A.
            JsonObject row = Assert.Single(server.Attendance.Skip(before));
            Assert.Equal(11, (int)row["HRGroupUserPID"]);
            Assert.Equal("山田", (string)row["username"]);
            Assert.Equal(1, (int)row["HRGroupPID"]);
            Assert.Equal("ENTER", (string)row["EventType"]);
            Assert.Equal("WINAPPFELICA", (string)row["ClientType"]);

            await StandInServerFixture.FillInsertTokenBuffer();
            await worker.AddAttendanceLogByFelica(group, "UNREGISTERED-CARD", UserAttendanceEventTypeEnum.ENTER);
            Assert.Equal(before + 1, server.Attendance.Count);
        }

        [Fact]
        public async Task EntryByNameLogsTheChosenUser()
        {
            await StandInServerFixture.FillInsertTokenBuffer();
            int before = server.Attendance.Count;

            // Only the PID is given; the username asserted below comes from the server's user row,
            // not from this object.
            await new AddAttendanceLogWorker().AddAttendanceLogByUser(group, new HRGroupUserData { PID = 12 }, UserAttendanceEventTypeEnum.EXIT);

            JsonObject row = Assert.Single(server.Attendance.Skip(before));
            Assert.Equal(12, (int)row["HRGroupUserPID"]);
            Assert.Equal("佐藤", (string)row["username"]);
            Assert.Equal("EXIT", (string)row["EventType"]);
            Assert.Equal("WINAPPMANUAL", (string)row["ClientType"]);

            // The empty string is the unset value of both types.
            var unset = new UserAttendanceData { EventType = "", ClientType = "" };
            Assert.Equal(UserAttendanceEventTypeEnum.DEFAULT, unset.EventTypeEnumValue);
            Assert.Equal(UserAttendanceClientTypeEnum.DEFAULT, unset.ClientTypeEnumValue);
        }

        /// <summary>
        /// The parameters as AcceptingNewFelicaForUserWindow builds them.
        /// </summary>
        private static async Task RegisterCard(HRGroupData hr_group, string card, int user_pid)
        {
            await StandInServerFixture.FillInsertTokenBuffer();
            var param = new HRCustomProxyCheckExistingFelicaAndInsertIfUniqueRequestParams();
            param.TOKEN = "YOUR_PROXY_TOKEN";
            param.step1.param_HRGroupUserFelica_FelicaID_where = card;
            param.step1.param_HRGroupUser_HRGroupPID_where = hr_group.PIDNonNull;
            param.step2.InsertToken = ProxyClientInsertUtil.GetInsertTokenFromBuffer();
            param.step2.HRGroupUserFelicaObj.FelicaID = card;
            param.step2.HRGroupUserFelicaObj.HRGroupUserPID = user_pid;
            await new HRCustomProxyClient().CheckExistingFelicaAndInsertIfUnique(param);
        }

        [Fact]
        public async Task CardRegistrationAddsOnlyACardNoOneHolds()
        {
            // No one holds CARD-NEW, so it is added for user 12 and stays in the shared card list
            // afterwards.
            await RegisterCard(group, "CARD-NEW", 12);
            Assert.Single(server.Cards, card => (string)card["FelicaID"] == "CARD-NEW" && (int)card["HRGroupUserPID"] == 12);

            await RegisterCard(group, "CARD-A", 13);
            JsonObject holder = Assert.Single(server.Cards, card => (string)card["FelicaID"] == "CARD-A");
            Assert.Equal(11, (int)holder["HRGroupUserPID"]);
        }

        [Fact]
        public async Task CardDeletionRemovesTheCard()
        {
            var client = new HRGroupUserFelicaProxyClient();
            var param = new HRGroupUserFelicaProxyDeleteHRGroupUserFelicaRequestParams();
            param.TOKEN = "YOUR_PROXY_TOKEN";
            param.HRGroupUserFelicaObj.PID = 32;
            param.HRGroupUserFelicaObj.HRGroupUserPID = 13;

            Assert.Equal(ProxyResultStatusType.OK, (await client.DeleteHRGroupUserFelica(param)).Status);
            Assert.DoesNotContain(server.Cards, card => (int)card["PID"] == 32);
            Assert.NotEqual(ProxyResultStatusType.OK, (await client.DeleteHRGroupUserFelica(param)).Status);
        }

        [Fact]
        public async Task InsertTokensAreDistinctIssuedAndRefilled()
        {
            await StandInServerFixture.FillInsertTokenBuffer();
            // Asks for up to 20 tokens; TakeWhile stops at the first string.Empty, so only tokens
            // handed out before it are kept.
            var taken = Enumerable.Range(0, 20).Select(i => ProxyClientInsertUtil.GetInsertTokenFromBuffer())
                .TakeWhile(token => token != string.Empty).ToList();

            Assert.True(taken.Count >= ProxyClientInsertUtil.BufferMinimumCount);
            Assert.Equal(taken.Count, taken.Distinct().Count());
            // False means the server issued the token and no insert has used it yet.
            Assert.All(taken, token => Assert.False(server.InsertTokens[token]));

            // The buffer is refilled without waiting, so WaitFor polls until it holds a full
            // batch. The empty intersection shows the refill brings new tokens.
            await StandInServerFixture.WaitFor(() => ProxyClientInsertUtil.InsertTokenList.Count >= ProxyClientInsertUtil.CreateBufferCountEachTime);
            Assert.True(ProxyClientInsertUtil.InsertTokenList.Count >= ProxyClientInsertUtil.CreateBufferCountEachTime);
            Assert.Empty(ProxyClientInsertUtil.InsertTokenList.Intersect(taken));
        }

        /// <summary>
        /// Answers the force-unlock question as a user choosing OK.
        /// </summary>
        private class ForcingLockUtil : ProxyClientUtilForLockDataBase
        {
            /// <summary>
            /// Same lock token as the kiosk util but a different user and host, so the lock row
            /// shows which util holds the target.
            /// </summary>
            public ForcingLockUtil() : base("YOUR_LOCK_TOKEN", "forcing user", "host2", "title", "message") { }
            protected override bool ConfirmToEnforce() { return true; }
        }

        [Fact]
        public async Task ProxyLockTakesFreesAndCleansUp()
        {
            var util = new ProxyClientUtilForLockData("YOUR_LOCK_TOKEN", "kiosk", "host1", "title", "message");

            Assert.True(await util.TryMtoolLock("free-target"));
            Assert.Single(server.Locks, row => (string)row["target"] == "free-target" && (string)row["user"] == "kiosk");
            Assert.True(await util.TryMtoolUnlock("free-target"));
            Assert.DoesNotContain(server.Locks, row => (string)row["target"] == "free-target");

            var other = new LockCustomProxyCheckAndSetRequestParams { TOKEN = "YOUR_LOCK_TOKEN" };
            other.step1.LockTokenObj.target = "held-target";
            other.step1.LockTokenObj.token = "another client's token";
            other.step2.param_LockToken_target_where = "held-target";
            Assert.Equal("another client's token", (await new LockCustomProxyClient().CheckAndSet(other)).Result2.token);

            // Unlocking from util must leave a lock held under another token in place, which the
            // next assert checks.
            await util.TryMtoolUnlock("held-target");
            Assert.Contains(server.Locks, row => (string)row["target"] == "held-target");
            // After the forced lock, the row lists the forcing util's user, and only one lock
            // exists for the target.
            Assert.True(await new ForcingLockUtil().TryMtoolLock("held-target"));
            Assert.Single(server.Locks, row => (string)row["target"] == "held-target" && (string)row["user"] == "forcing user");
            // Cleanup removes the target's lock no matter which user holds it.
            Assert.True(await util.TryMtoolCleanupLock("held-target"));
            Assert.DoesNotContain(server.Locks, row => (string)row["target"] == "held-target");
        }

        [Fact]
        public async Task RequestFailuresBecomeResults()
        {
            var request = new HRGroupProxyGetHRGroupByTokenRequestParams { TOKEN = "YOUR_API_TOKEN", param_HRGroup_TOKEN_where = StandInServerFixture.GROUP_TOKEN };

            // A not-found answer becomes an NGinServer result whose Message contains NotFound, not
            // an exception.
            var not_found = await new HRGroupProxyClient("https://hr.example/no_such_service").GetHRGroupByToken(request);
            Assert.Equal(ProxyResultStatusType.NGinServer, not_found.Status);
            Assert.Contains("NotFound", not_found.Message);

            string stand_in = Environment.GetEnvironmentVariable("MDBAAS_PROXY_URL");
            HRGroupProxyClient unreachable;
            try
            {
                Environment.SetEnvironmentVariable("MDBAAS_PROXY_URL", "http://127.0.0.1:" + StandInServerFixture.FreePort());
                unreachable = new HRGroupProxyClient();
            }
            finally
            {
                Environment.SetEnvironmentVariable("MDBAAS_PROXY_URL", stand_in);
            }
            // The failed connection to the port from FreePort comes back as NGinClient instead of
            // throwing.
            Assert.Equal(ProxyResultStatusType.NGinClient, (await unreachable.GetHRGroupByToken(request)).Status);
        }
    }
}
