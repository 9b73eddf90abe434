// Stand-in for the document portal (not available here): runs PortalServer until killed.
using System;
using System.Threading;

namespace PortalStandIn
{
    public static class Program
    {
        /// <summary>
        /// Usage: PortalStandIn.exe port login:password [login:password ...]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: PortalStandIn.exe port login:password [login:password ...]");
                return 1;
            }
            var server = new PortalServer(int.Parse(args[0]));
            for (int i = 1; i < args.Length; i++)
            {
                string[] account = args[i].Split(new[] { ':' }, 2);
                server.AddAccount(account[0], account[1]);
            }
            server.Start();
            Console.WriteLine("Portal stand-in listening on " + server.Address);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
