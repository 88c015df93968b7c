// Stand-in for the BIM+ cloud server: starts the server of BimPlusServerStandIn.cs and runs until the process
// is ended. Arguments: port, storage folder, user name, password.
using System;
using System.Threading;

namespace BimPlusServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var server = new BimPlusServerStandIn(args[1], args[2], args[3]);
            server.Start(int.Parse(args[0]));
            Console.WriteLine($"BIM+ stand-in on {server.BaseUrl}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
