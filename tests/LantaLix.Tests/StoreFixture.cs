using System;
using System.Net;
using System.Net.Sockets;
using LantaLix.TriggerPrinter.WooCommerceConnector;

namespace LantaLix.Tests
{
    /// <summary>
    /// Starts the store stand-in on a free loopback port and points the licence agent at it.
    /// </summary>
    public class StoreFixture : IDisposable
    {
        private readonly HttpListener _store;

        public StoreFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _store = WooCommerceStore.StoreStub.Start(port);
            Environment.SetEnvironmentVariable(WooCommerceSoftwareAddOnAgent.StoreUrlVariable, "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            _store.Close();
        }
    }
}
