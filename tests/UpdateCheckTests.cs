/*
 * Runs the update client against the server from the UpdateServerStub assembly, which is hosted
 * in-process on a free port and given the path of an XML product file that the test rewrites
 * between calls. The client lives in a separate application domain that uses an edited copy of the
 * program's shipped config, so its default constructor finds the endpoint on the test port. A
 * single fact checks three answers in order: the same version, a newer version with its update
 * address, and an error once the host is closed.
 */
extern alias UpdateServerStub;

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using Polenter.Cytenia.Updating;
using Xunit;
using StubServer = UpdateServerStub::UpdateServer.Program;

namespace Polenter.Cytenia.Tests
{
    /// <summary>
    /// The update check against the stand-in update server: the program's WCF client, created with its
    /// default constructor as UpdateChecker does, takes its endpoint from the program's shipped config
    /// (only the port is changed to the free one the server gets).
    /// </summary>
    public class UpdateCheckTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cytenia-update-" + Guid.NewGuid());

        public UpdateCheckTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void CheckReportsNoUpdateAnUpdateWithItsAddressAndTheErrorWithTheServerStopped()
        {
            // The major, minor and build of the client assembly are used to build both the current
            // version string and the newer one.
            Version own = typeof(UpdateProviderServiceClient).Assembly.GetName().Version;
            // AppHelpers.GetVersion(): the program's version with revision 2 (4 when activated).
            string current = new Version(own.Major, own.Minor, own.Build, 2).ToString();
            string data = Path.Combine(_folder, "products.xml");
            // The port is chosen before the client config is written, because the config has to
            // name it.
            int port = FreePort();
            // Creating the client domain only writes and loads the config; nothing is contacted
            // until Check runs.
            ClientSide client = CreateClientSide(port);

            ServiceHost host = StubServer.Start(port, data);
            try
            {
                // When the file holds the same major.minor.build, the answer carries back the
                // requested four-part version and no update address.
                WriteData(data, new Version(own.Major, own.Minor, own.Build).ToString());
                Assert.Equal(new[] { null, current, null }, client.Check(current));

                // Build + 1 makes the file's version newer; for example, with build 5 the file
                // holds x.y.6 while the request sends x.y.5.2, and the answer carries x.y.6 and
                // its updateUrl.
                string newer = new Version(own.Major, own.Minor, own.Build + 1).ToString();
                WriteData(data, newer);
                Assert.Equal(new[] { null, newer, "https://updates.example/cytenia/" + newer + "/" }, client.Check(current));
            }
            finally
            {
                // Closing in finally frees the port even when an assertion fails, and the host
                // must be closed before the last check, which expects the call to fail.
                host.Close();
            }

            // With no listener, the call completes with an Error; the test checks that an error is
            // present and ignores its text.
            string[] failed = client.Check(current);
            Assert.NotNull(failed[0]);
            Assert.Null(failed[1]);
        }

        private static void WriteData(string file, string version)
        {
            new XElement("products",
                new XElement("product", new XAttribute("title", "Cytenia"), new XAttribute("version", version),
                    new XAttribute("updateUrl", "https://updates.example/cytenia/" + version + "/"))).Save(file);
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped at once so
            // that the server can bind the port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// An application domain whose config file is the program's, pointed at port. It is not unloaded:
        /// Mono 6.8 crashes in ClientBase.InvokeAsync once a domain that used it has been unloaded.
        /// </summary>
        private ClientSide CreateClientSide(int port)
        {
            // The config file that sits beside the client assembly holds its endpoint definitions.
            string shipped = typeof(UpdateProviderServiceClient).Assembly.Location + ".config";
            XDocument config = XDocument.Load(shipped);
            // Single picks the one endpoint bound to IUpdateProviderService and throws if the
            // config has none or several.
            XElement endpoint = config.Descendants("endpoint").Single(e => (string)e.Attribute("contract") == typeof(IUpdateProviderService).FullName);
            // UriBuilder keeps the scheme, host and path and changes only the port.
            endpoint.SetAttributeValue("address", new UriBuilder((string)endpoint.Attribute("address")) { Port = port }.Uri.ToString());
            string configFile = Path.Combine(_folder, "client.config");
            config.Save(configFile);

            // The same base directory lets the domain load the same assemblies; only the
            // configuration file differs.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
            AppDomain domain = AppDomain.CreateDomain("update-check-" + port, null, setup);
            // Creates ClientSide inside the new domain and returns a proxy, so Check runs there
            // under the edited config.
            return (ClientSide)domain.CreateInstanceAndUnwrap(typeof(ClientSide).Assembly.FullName, typeof(ClientSide).FullName);
        }

        /// <summary>
        /// What UpdateChecker.CheckForUpdates does with the client; answers error message, version, address.
        /// </summary>
        public class ClientSide : MarshalByRefObject
        {
            /// <summary>
            /// Blocks the caller until the Completed handler sets done, which makes the
            /// asynchronous client call behave as a synchronous one for the test.
            /// </summary>
            public string[] Check(string version)
            {
                ProductRequest request = new ProductRequest { Title = "Cytenia", Version = version, Culture = "en-US", OperatingSystem = Environment.OSVersion.Version.ToString() };
                GetUpdateInfoCompletedEventArgs result = null;
                ManualResetEvent done = new ManualResetEvent(false);
                UpdateProviderServiceClient client = new UpdateProviderServiceClient();
                client.GetUpdateInfoCompleted += (sender, e) => { result = e; done.Set(); };
                client.GetUpdateInfoAsync(request);
                // Waits at most 60 seconds; if no completion arrives in that time, a
                // TimeoutException is thrown.
                if (!done.WaitOne(TimeSpan.FromSeconds(60)))
                    throw new TimeoutException("no answer within 60 s");
                // On error, Result is not read, because the completed-event arguments throw from
                // Result when Error is set.
                if (result.Error != null)
                    return new[] { result.Error.Message, null, null };
                return new[] { null, result.Result.Version, result.Result.UpdateUrl };
            }
        }
    }
}
