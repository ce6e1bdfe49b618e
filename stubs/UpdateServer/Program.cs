// Stands in for the product's update server: hosts IUpdateProviderService on localhost over basic HTTP.
//
// Usage: mono UpdateServer.exe [--port 8731] [--data products.xml]
//   --port  TCP port on localhost (default 8731, the port of the program's App.config endpoint)
//   --data  the data file with the latest version and download addresses of each product
//           (default products.xml beside UpdateServer.exe)
// The service answers at http://localhost:PORT/UpdateProviderService until Ctrl+C.
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using Polenter.Cytenia.Updating;

namespace UpdateServer
{
    public static class Program
    {
        public const int DefaultPort = 8731;
        public const string ServicePath = "UpdateProviderService";

        public static int Main(string[] args)
        {
            int port = DefaultPort;
            string dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "products.xml");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--data")
                    dataFile = Path.GetFullPath(args[i + 1]);
                else
                {
                    Console.Error.WriteLine("usage: UpdateServer.exe [--port N] [--data FILE]");
                    return 2;
                }
            }

            ServiceHost host = Start(port, dataFile);
            Console.WriteLine("Update server at {0}, data {1}; Ctrl+C stops it.", host.BaseAddresses[0], dataFile);
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            host.Close();
            return 0;
        }

        /// <summary>
        /// Opens the service at http://localhost:port/UpdateProviderService (loopback only).
        /// </summary>
        public static ServiceHost Start(int port, string dataFile)
        {
            ServiceHost host = new ServiceHost(new UpdateProviderService(dataFile), new Uri("http://localhost:" + port + "/" + ServicePath));
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.HostNameComparisonMode = HostNameComparisonMode.Exact;
            host.AddServiceEndpoint(typeof(IUpdateProviderService), binding, "");
            host.Open();
            return host;
        }
    }
}
