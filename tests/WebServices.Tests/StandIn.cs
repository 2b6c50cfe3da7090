/*
 * Starts one local server for the web collection, points MyHttpClient.ServicesUrl at it, and
 * clears that URL again on disposal. Through ICollectionFixture, xUnit creates one StandIn for all
 * classes in the collection.
 */
using System.Net;
using System.Net.Sockets;
using LanraVia;
using Xunit;

namespace WebServices.Tests
{
    /// <summary>
    /// The stand-in runs in-process on a free loopback port; LanraVia's requests go there.
    /// </summary>
    public sealed class StandIn : System.IDisposable
    {
        public Server Server { get; }

        public StandIn()
        {
            // Port 0 lets the system pick a free port, and the listener is stopped so that the
            // server can bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Server = Server.Start(port);
            MyHttpClient.ServicesUrl = Server.BaseUrl;
        }

        public void Dispose()
        {
            MyHttpClient.ServicesUrl = null;
            Server.Dispose();
        }
    }

    [CollectionDefinition("web")]
    public class WebCollection : ICollectionFixture<StandIn> { }
}
