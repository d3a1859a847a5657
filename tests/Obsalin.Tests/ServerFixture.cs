using Obsalin.Server;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>
    /// The stand-in server, in-process on a free loopback port with the tests' seed; App points at it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public BackendServer Server { get; }
        public string Endpoint => Server.Url.TrimEnd('/');

        public ServerFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new BackendServer($"http://127.0.0.1:{port}/", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-seed.json")));
            Server.Start();
            App.Cfg.BaseUrl = Server.Url;
            App.Cfg.Rabbit_Domain = null;
        }

        /// <summary>
        /// Logs in as the seed's user, with nothing stored in the settings.
        /// </summary>
        public void Login()
        {
            App.Cfg.BaseUrl = Server.Url;
            App.Cfg.UserName = null;
            App.Cfg.Password = null;
            var rs = new ApiHelper().LoginAsync("demo", "demo123").Result;
            Assert.False(rs.IsError, rs.ErrMsg);
        }

        public void Dispose() => Server.Dispose();
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
