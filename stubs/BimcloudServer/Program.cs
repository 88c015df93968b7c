// Stand-in for a BIMcloud server (the cloud host the BIMcloud client talks to): starts the server of
// BimcloudServerStandIn.cs. Arguments: port, storage folder, user name, password.
using System;
using System.Threading;

namespace BimcloudServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var server = new BimcloudServerStandIn(args[1], args[2], args[3]))
            {
                server.Start(int.Parse(args[0]));
                Console.WriteLine($"BIMcloud stand-in on {server.BaseUrl}, runs until it is ended");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
