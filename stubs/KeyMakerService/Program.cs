// Stand-in for the vendor's KeyMaker web service: runs KeyMakerStandIn as a WCF self-host
// (BasicHttpBinding) until the process is stopped. The program reaches it through the connection
// profile's KeyMakerUrl.
//
// usage: mono KeyMakerService.exe [address] [updateFolder]
//   address       default http://127.0.0.1:8732/KeyMaker
//   updateFolder  the update folder (profile's UpdateUrl) whose modules.xml lists the vendor's modules
using System;
using System.ServiceModel;
using System.Threading;

namespace KeyMakerService
{
    static class Program
    {
        static int Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8732/KeyMaker";
            string updateFolder = args.Length > 1 ? args[1] : null;
            ServiceHost host = new KeyMakerStandIn(updateFolder).Open(address);
            Console.WriteLine("KeyMaker stand-in listening at " + address);
            Thread.Sleep(Timeout.Infinite);
            host.Close();
            return 0;
        }
    }
}
