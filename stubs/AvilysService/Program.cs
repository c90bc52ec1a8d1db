// Stand-in for the vendor's data web service (AvilysServiceSoap), which cannot be had. It is a small
// WCF self-host (BasicHttpBinding, 127.0.0.1) written from the client's calls in
// AvilysServiceSoapClient / AvilysDataManager; each command runs through the framework's own
// AvilysDbHandler on the connection the request header carries.
//
// usage: AvilysService.exe [address|port] [logFile]
//   address: default http://127.0.0.1:8731/AvilysService (a bare number is taken as the port)
//   logFile: one line per command; without it the lines go to stdout
// Runs until it is stopped (Ctrl+C).
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Jalvorio.AvilysWebService;

namespace AvilysService
{
    static class Program
    {
        public const string DefaultAddress = "http://127.0.0.1:8731/AvilysService";

        static int Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            int port;
            if (int.TryParse(address, out port))
                address = "http://127.0.0.1:" + port + "/AvilysService";

            TextWriter log = Console.Out;
            if (args.Length > 1)
                log = new StreamWriter(args[1], true) { AutoFlush = true };

            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReceiveTimeout = new TimeSpan(0, 30, 0);
            binding.SendTimeout = new TimeSpan(0, 30, 0);

            ServiceHost host = new ServiceHost(new DataService(log));
            host.AddServiceEndpoint(typeof(AvilysServiceSoap), binding, new Uri(address));
            host.Open();
            Console.WriteLine("AvilysService stand-in listening on " + address);

            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
