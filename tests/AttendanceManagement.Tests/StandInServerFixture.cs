using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using MDBaaSCommonLib.ProxyClient;
using ProxyServer;
using Xunit;

namespace AttendanceManagement.Tests
{
    /// <summary>
    /// Starts the stand-in server on a free 127.0.0.1 port with this seed, and points the clients
    /// at it before any client is made.
    /// </summary>
    public class StandInServerFixture : IDisposable
    {
        public const string GROUP_TOKEN = "TEST-GROUP-TOKEN";

        /// <summary>
        /// Users join the group through HRGroupPID, and cards join users through HRGroupUserPID.
        /// Card 31 belongs to user 11 and card 32 to user 13, while user 12 has no card.
        /// </summary>
        private const string SEED = @"{
            ""Groups"": [ { ""PID"": 1, ""Name"": ""本社"", ""TOKEN"": """ + GROUP_TOKEN + @""", ""day_divide_hour"": 4 } ],
            ""Users"": [
                { ""PID"": 11, ""HRGroupPID"": 1, ""username"": ""山田"", ""IsAdmin"": 1 },
                { ""PID"": 12, ""HRGroupPID"": 1, ""username"": ""佐藤"", ""IsAdmin"": 0 },
                { ""PID"": 13, ""HRGroupPID"": 1, ""username"": ""鈴木"", ""IsAdmin"": 0 } ],
            ""Cards"": [
                { ""PID"": 31, ""HRGroupUserPID"": 11, ""FelicaID"": ""CARD-A"" },
                { ""PID"": 32, ""HRGroupUserPID"": 13, ""FelicaID"": ""CARD-TO-DELETE"" } ]
        }";

        public readonly ProxyServerStandIn Server;

        public StandInServerFixture()
        {
            string url = "http://127.0.0.1:" + FreePort();
            // The server is given the URL with a trailing slash, while the environment variable
            // gets it without one.
            Server = new ProxyServerStandIn(url + "/", SEED);
            Server.Start();
            // This is set only after the server has started, so any client that reads it finds a
            // live server.
            Environment.SetEnvironmentVariable("MDBAAS_PROXY_URL", url);
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose a free port. Stopping the probe releases it for the
        /// server to bind.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Tops up the insert token buffer as MainWindow's timer does, and waits for the refill.
        /// </summary>
        public static async Task FillInsertTokenBuffer()
        {
            ProxyClientInsertUtil.CreateInsertTokenIntoBufferIfNotEnough();
            // The wait uses WaitFor's default limit of 10 seconds.
            await WaitFor(() => ProxyClientInsertUtil.InsertTokenList.Count >= ProxyClientInsertUtil.BufferMinimumCount);
        }

        /// <summary>
        /// The loop makes seconds × 10 polls, 100 ms apart, so 15 means at most 150. The condition
        /// is checked before each delay, so a condition that is already true returns at once.
        /// Timing out returns without failing.
        /// </summary>
        public static async Task WaitFor(Func<bool> condition, int seconds = 10)
        {
            for (int i = 0; i < seconds * 10 && !condition(); i++)
            {
                await Task.Delay(100);
            }
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [CollectionDefinition("stand-in server")]
    public class StandInServerCollection : ICollectionFixture<StandInServerFixture>
    {
    }
}
