/*
 * Hosts a TLS WebSocket server on a given name, IP and port, after refusing to start if any active
 * TCP connection or listener already uses that port. SetupConnection builds the configuration,
 * attaches the three event handlers and starts the server, so it must run before Start or Stop,
 * which both use the server it creates. Each opened session is stored by SessionID and becomes the
 * static currentSession, which sendAmount writes to. Incoming text is keyed by what precedes its
 * first comma, and only CONNECTED and DISCONNECTED broadcast a window message. A closing session
 * also broadcasts a disconnect unless the last message received was exactly DISCONNECTED.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using SuperSocket.WebSocket;

namespace eWeldadexClient
{
    class AlbertServer
    {
        /// <summary>
        /// Static, so shared by all instances; set to the newest session on open and cleared only
        /// when that same session closes.
        /// </summary>
        public static WebSocketSession currentSession = null;

        RootConfig rc;
        ServerConfig sc;
        /// <summary>
        /// Open sessions keyed by SessionID; filled on open and emptied on close.
        /// </summary>
        Dictionary<string, WebSocketSession> dSessions;
        WebSocketServer wss;
        string Name, IP;
        int Port;
        /// <summary>
        /// Only stores the values; nothing is created or bound until SetupConnection runs.
        /// </summary>
        public AlbertServer(string _Name, string _IP, int _Port)
        {
            this.Name = _Name;
            this.IP = _IP;
            this.Port = _Port;
        }

        public void SetupConnection()
        {
            // A missing certificate is only logged here, and setup carries on.
            if (!System.IO.File.Exists(Path.Combine(Environment.CurrentDirectory, "albert.p12")))
                AppLogger.logger.Error("Certificate file not found.");

            bool bIsPortAvailable = true;

            // The port counts as taken if any local end point uses it, whatever its IP address.
            foreach (TcpConnectionInformation tcpi in IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections())
            {
                if (tcpi.LocalEndPoint.Port == Port)
                {
                    bIsPortAvailable = false;
                    break;
                }
            }

            foreach (IPEndPoint ep in IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners())
            {
                if (ep.Port == Port)
                {
                    bIsPortAvailable = false;
                    break;
                }
            }

            if (!bIsPortAvailable)
                throw new Exception("Albert port " + Port.ToString() + " is in use");

            // setup websocket server config
            sc = new ServerConfig
            {
                Name = this.Name,
                Ip = this.IP,
                Port = this.Port,
                Mode = SocketMode.Tcp,
                Security = "Tls",
                Certificate = new CertificateConfig
                {
                    FilePath = Path.Combine(Environment.CurrentDirectory, "albert.p12"),
                    Password = "password"
                }
            };

            // create websocket server using websocket session
            rc = new RootConfig();
            wss = new WebSocketServer();
            dSessions = new Dictionary<string, WebSocketSession>();
            // Static, so this reset also affects the count seen by every other instance.
            iConnections = 0;

            // check the results
            if (!wss.Setup(rc, sc))
            {
                AppLogger.logger.Error(wss.Config.Name + " websocket server set up failed.");
                return;
            }
            else
                AppLogger.logger.Debug(wss.Config.Name + " websocket server set up successfully.");

            // set the call back functions
            wss.NewMessageReceived += new SessionHandler<WebSocketSession, string>(AppServer_NewMessageReceived);
            wss.NewSessionConnected += new SessionHandler<WebSocketSession>(AppServer_NewConnectionOpened);
            wss.SessionClosed += new SessionHandler<WebSocketSession, CloseReason>(AppServer_ConnectionClosed);

            // start the server
            this.Start();
        }

        public static int iConnections { get; set; }
        public static String lastMessage { get; set; }

        /// <summary>
        /// Needs an open session, because currentSession is null before the first connection and
        /// after the current one closes.
        /// </summary>
        public void sendAmount(string s)
        {
            currentSession.Send(s);
        }

        /// <summary>
        /// Uses the server created in SetupConnection, so it cannot run first.
        /// </summary>
        public void Start()
        {
            wss.Start();
            AppLogger.logger.Debug(wss.Config.Name + " websocket server started. Listening on " + wss.Config.Ip + ":" + wss.Config.Port);
        }

        public void Stop()
        {
            AppLogger.logger.Debug(wss.Config.Name + " websocket server stopped.");
            wss.Stop();
        }

        // call back functions for handling events
        private void AppServer_NewMessageReceived(WebSocketSession session, string message)
        {
            lastMessage = message;
            AppLogger.logger.Debug(session.SessionID + ": " + message);
            string sessionmsg;

            // "APPROVED,12.50" gives the key "APPROVED"; a message without a comma is used whole.
            if (message.Contains(","))
            {
                sessionmsg = message.Split(',')[0];
            }
            else
            {
                sessionmsg = message;
            }

            // Other keys, known or not, are only logged and kept in lastMessage.
            switch(sessionmsg)
            {
                case "CONNECTED":
                    WinApi.PostMessage((IntPtr)Form_Config.HWND_BROADCAST, Form_Config.WM_ALBERTCONNECTED, IntPtr.Zero, IntPtr.Zero);
                    break;
                case "IN_USE":
                    break;
                case "AMOUNT_RECEIVED":
                    break;
                case "APPROVED":
                    break;
                case "CANCELLED":
                    break;
                case "TIMEOUT":
                    break;
                case "ERROR":
                    break;
                case "DISCONNECTED":
                    WinApi.PostMessage((IntPtr)Form_Config.HWND_BROADCAST, Form_Config.WM_ALBERTDISCONNECTED, IntPtr.Zero, IntPtr.Zero);
                    break;
            }
        }

        private void AppServer_NewConnectionOpened(WebSocketSession session)
        {
            AppLogger.logger.Debug("New Connection Established with " + session.SocketSession.RemoteEndPoint.Address);
            // Dictionary.Add throws if this SessionID is already stored.
            dSessions.Add(session.SessionID, session);
            currentSession = session;
            iConnections++;
            AppLogger.logger.Debug("Number of active connections: " + iConnections);
        }

        private void AppServer_ConnectionClosed(WebSocketSession session, CloseReason closeReason)
        {
            AppLogger.logger.Debug("Connection" + session.SessionID + " terminated. Reason: " + closeReason);
            dSessions.Remove(session.SessionID);
            // The check keeps a newer session current when an older one closes.
            if (currentSession == session)
                currentSession = null;
            iConnections--;
            AppLogger.logger.Debug("Number of active connections: " + iConnections);
            // This avoids a second broadcast after an exact DISCONNECTED message; because
            // lastMessage holds the whole text, "DISCONNECTED,x" still triggers it.
            if (lastMessage != "DISCONNECTED")
                WinApi.PostMessage((IntPtr)Form_Config.HWND_BROADCAST, Form_Config.WM_ALBERTDISCONNECTED, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
