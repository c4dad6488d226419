// Stand-in for the vendor's UCom server, which cannot be had here (see the README).
// Usage: UComStandIn.exe PORT DATA_FOLDER STATE_FOLDER USER PASSWORD
//   DATA_FOLDER  what the server offers (stubs/UComStandIn/data is the one shipped)
//   STATE_FOLDER where it records workstations and accounts and writes the mails it would send
//   USER PASSWORD the service account the clients must send (UShared's SQLService1/SQLService2)
using System;
using System.IO;
using System.Threading;

namespace UComStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 5 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("Usage: UComStandIn.exe PORT DATA_FOLDER STATE_FOLDER USER PASSWORD");
                return 1;
            }

            var server = new StandInServer(port, new DirectoryInfo(args[1]), new DirectoryInfo(args[2]), args[3], args[4]);
            server.Start();
            Console.WriteLine("UCom stand-in listening on port {0} (data: {1}, state: {2})", port, args[1], args[2]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
