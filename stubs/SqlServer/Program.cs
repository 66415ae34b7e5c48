// Stand-in for Microsoft SQL Server on this machine (no SQL Server can run here).
// A console program that serves TDS 7.4 on loopback to System.Data.SqlClient and keeps logins,
// server roles, databases with their files, database users and roles, and table rows. It answers
// the statements the installer and the SMO stand-in send (see Engine.cs); anything else gets a
// SQL error. Settings: --port (1433), --sa-password, --state (file that keeps the state),
// --data (default data and log folder).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = 1433;
            var saPassword = "Valreza!Sa1";
            var stateFile = "sqlserver-state.json";
            var dataFolder = "sqlserver-data";
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--sa-password": saPassword = args[i + 1]; break;
                    case "--state": stateFile = args[i + 1]; break;
                    case "--data": dataFolder = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown setting " + args[i]); return 2;
                }
            }

            var engine = new Engine(saPassword, stateFile, dataFolder);
            var listeners = new[] { new TcpListener(IPAddress.Loopback, port), new TcpListener(IPAddress.IPv6Loopback, port) };
            foreach (var listener in listeners)
            {
                try
                {
                    listener.Start();
                    new Thread(() => Accept(listener, engine)) { IsBackground = true }.Start();
                }
                catch (SocketException e)
                {
                    Console.Error.WriteLine($"{listener.LocalEndpoint}: {e.Message}");
                }
            }
            Console.WriteLine($"SQL Server stand-in listening on loopback port {port}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void Accept(TcpListener listener, Engine engine)
        {
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new TdsSession(client, engine).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
