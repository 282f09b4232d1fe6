// Stand-in for the SuperSocket.SocketBase and SuperSocket.WebSocket packages, which are not served
// here: only the types and members that AlbertServer and WebSocket use. The work is handed on to
// websocket-sharp, a real WebSocket server (wss when Security is "Tls").
using System;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace SuperSocket.SocketBase
{
    public delegate void SessionHandler<TSession>(TSession session);

    public delegate void SessionHandler<TSession, TParam>(TSession session, TParam value);

    public enum SocketMode { Tcp }

    public enum CloseReason { ClientClosing, SocketError }
}

namespace SuperSocket.SocketBase.Config
{
    public class RootConfig
    {
    }

    public class CertificateConfig
    {
        public string FilePath { get; set; }
        public string Password { get; set; }
    }

    public class ServerConfig
    {
        public string Name { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
        public SocketMode Mode { get; set; }
        public string Security { get; set; }
        public CertificateConfig Certificate { get; set; }
    }
}

namespace SuperSocket.WebSocket
{
    public class WebSocketServer
    {
        private WebSocketSharp.Server.WebSocketServer server;

        public ServerConfig Config { get; private set; }

        public event SessionHandler<WebSocketSession, string> NewMessageReceived;
        public event SessionHandler<WebSocketSession> NewSessionConnected;
        public event SessionHandler<WebSocketSession, CloseReason> SessionClosed;

        /// <summary>
        /// Returns false when the TLS certificate can't be loaded.
        /// </summary>
        public bool Setup(RootConfig rootConfig, ServerConfig config)
        {
            // This stub reads neither rootConfig nor config.Mode, whereas SuperSocket takes its
            // server-wide settings from the root config.
            Config = config;
            bool secure = config.Security == "Tls";
            server = new WebSocketSharp.Server.WebSocketServer(config.Ip == "Any" ? IPAddress.Any : IPAddress.Parse(config.Ip), config.Port, secure);
            if (secure)
            {
                try
                {
                    server.SslConfiguration.ServerCertificate = new X509Certificate2(config.Certificate.FilePath, config.Certificate.Password);
                }
                catch (Exception)
                {
                    return false;
                }
                server.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls12;
            }
            server.AddWebSocketService<WebSocketSession>("/", session => session.server = this);
            return true;
        }

        public void Start()
        {
            server.Start();
        }

        public void Stop()
        {
            server.Stop();
        }

        internal void OnNewSessionConnected(WebSocketSession session)
        {
            NewSessionConnected?.Invoke(session);
        }

        internal void OnNewMessageReceived(WebSocketSession session, string message)
        {
            NewMessageReceived?.Invoke(session, message);
        }

        internal void OnSessionClosed(WebSocketSession session, CloseReason reason)
        {
            SessionClosed?.Invoke(session, reason);
        }
    }

    public class WebSocketSession : WebSocketBehavior
    {
        internal WebSocketServer server;

        public string SessionID { get { return ID; } }

        public WebSocketSession SocketSession { get { return this; } }

        public IPEndPoint RemoteEndPoint { get { return Context.UserEndPoint; } }

        public new void Send(string message)
        {
            base.Send(message);
        }

        protected override void OnOpen()
        {
            server.OnNewSessionConnected(this);
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            // Binary frames are dropped here, whereas SuperSocket raises its NewDataReceived event
            // for them.
            if (e.IsText)
                server.OnNewMessageReceived(this, e.Data);
        }

        protected override void OnClose(CloseEventArgs e)
        {
            server.OnSessionClosed(this, e.WasClean ? CloseReason.ClientClosing : CloseReason.SocketError);
        }
    }
}
