// Stand-in for SQL Server (not available here): runs TdsLoginServer until killed.
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        /// <summary>
        /// Usage: SqlServerStandIn.exe port user password
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: SqlServerStandIn.exe port user password");
                return 1;
            }
            var server = new TdsLoginServer(int.Parse(args[0]), args[1], args[2]);
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
