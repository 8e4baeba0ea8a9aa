// Starts the stand-in for the HR proxy, insert-token and lock servers (see ProxyServerStandIn).
// Usage: ProxyServer <URL prefix, e.g. http://127.0.0.1:8080/> <seed file>
using System;
using System.IO;
using System.Threading;

namespace ProxyServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: ProxyServer <URL prefix> <seed file>");
                Environment.Exit(2);
            }

            var server = new ProxyServerStandIn(args[0], File.ReadAllText(args[1]));
            server.Start();
            Console.WriteLine("Stand-in proxy server listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
