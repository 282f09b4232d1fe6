/*
 * Tests the payment terminal server over wss on the configured port. The first test plays the
 * terminal with websocket-sharp, accepting any certificate. It follows the connection count, the
 * last message, the session and the log through connecting, an amount and closing. The second
 * checks that a taken port throws and that a missing certificate starts no server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using eWeldadexClient.Properties;
using Xunit;

namespace eWeldadexClient.Tests
{
    public class AlbertTests
    {
        [Fact]
        public void TerminalConnectsGetsTheAmountAndCloses()
        {
            List<string> received = new List<string>();
            TestEnv.Start();
            using (WebSocketSharp.WebSocket terminal = new WebSocketSharp.WebSocket("wss://127.0.0.1:" + Settings.Default.AlbertPort + "/"))
            {
                terminal.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
                terminal.SslConfiguration.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
                terminal.OnMessage += (sender, e) => received.Add(e.Data);
                terminal.Connect();
                terminal.Send("CONNECTED");
                // Waits until the server has recorded CONNECTED as its last message.
                TestEnv.WaitFor(() => AlbertServer.lastMessage == "CONNECTED", 10);
                Assert.Equal(1, AlbertServer.iConnections);

                // The JSON carries the Amount key that the client's WebSocket handler forwards,
                // and the wait passes once the terminal receives the bare text 12.50.
                TestEnv.Send("{\"Amount\":\"12.50\"}", () => received.Contains("12.50"));

                terminal.Send("DISCONNECTED");
                terminal.Close();
            }
            TestEnv.WaitFor(() => AlbertServer.iConnections == 0, 10);
            Assert.Null(AlbertServer.currentSession);
            // The count of one must have been logged while the terminal was connected.
            Assert.Contains("Number of active connections: 1", TestEnv.Log.Logs);
        }

        [Fact]
        public void PortInUseOrNoCertificateStartsNoServer()
        {
            // Port 0 lets the system choose a free port, which the listener then keeps busy.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                // Assert.Throws matches the exact type, so a subclass of Exception would fail the
                // test.
                Exception e = Assert.Throws<Exception>(() => new AlbertServer("Albert", "Any", port).SetupConnection());
                Assert.Equal("Albert port " + port + " is in use", e.Message);
            }
            finally
            {
                listener.Stop();
            }

            string folder = TestEnv.Folder;
            // An empty folder becomes the working directory, where setup then logs that the
            // certificate file is not found.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(folder, "nocert")).FullName;
            try
            {
                port = TestEnv.FreePort();
                new AlbertServer("Albert", "Any", port).SetupConnection();
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }
            Assert.Contains("Certificate file not found.", TestEnv.Log.Logs);
            Assert.Contains("Albert websocket server set up failed.", TestEnv.Log.Logs);
            // Nothing listens on the port, so connecting throws.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
        }
    }
}
