/*
 * Runs a loopback WebSocket server for the shop's web app. SetupConnection builds the config, sets
 * the server up and wires both events before Start, so no early message is missed. Each text
 * message is parsed as JSON and handed to one handler, chosen by the first key found.
 */
using System;
using Newtonsoft.Json.Linq;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using SuperSocket.WebSocket;

namespace eWeldadexClient
{
    /// <summary>
    /// The local server that the shop's web app sends its orders to. Each message is one JSON
    /// object, handed on by the key it holds.
    /// </summary>
    class WebSocket
    {
        /// <summary>
        /// Static, and replaced by each new connection. This class subscribes to no close event, so
        /// nothing here clears it.
        /// </summary>
        public static WebSocketSession currentSession = null;

        WebSocketServer wss;

        public void SetupConnection()
        {
            ServerConfig sc = new ServerConfig
            {
                Name = "WebSocket",
                Ip = "127.0.0.1",
                Port = MachineDetails.LISTEN_PORT,
                Mode = SocketMode.Tcp
            };

            wss = new WebSocketServer();
            // On failure the server is left unstarted and without handlers.
            if (!wss.Setup(new RootConfig(), sc))
            {
                AppLogger.logger.Error(wss.Config.Name + " websocket server set up failed.");
                return;
            }

            wss.NewMessageReceived += new SessionHandler<WebSocketSession, string>(AppServer_NewMessageReceived);
            wss.NewSessionConnected += new SessionHandler<WebSocketSession>(AppServer_NewConnectionOpened);

            wss.Start();
            AppLogger.logger.Debug(wss.Config.Name + " websocket server started. Listening on " + wss.Config.Ip + ":" + wss.Config.Port);
        }

        public void Stop()
        {
            wss.Stop();
        }

        private void AppServer_NewConnectionOpened(WebSocketSession session)
        {
            currentSession = session;
        }

        private void AppServer_NewMessageReceived(WebSocketSession session, string message)
        {
            try
            {
                JObject parsedJson = JObject.Parse(message);
                // Keys are tried in this order, so a message holding both Labels and Formulas
                // takes only the label path, and only a failed label run gets a reply. Amount goes
                // out as its bare text, so "12.50" is sent without quotes.
                if (parsedJson["Labels"] != null)
                {
                    if (!LabelHandler.createLabels(parsedJson))
                        session.Send("Unable to create labels. Please contact Weldadex support.");
                }
                else if (parsedJson["LL"] != null)
                    LocalLabelHandler.createLabels(parsedJson);
                else if (parsedJson["Formulas"] != null)
                    DispenseHandler.createFormulas(parsedJson);
                else if (parsedJson["Amount"] != null)
                    Program.albertServer.sendAmount(parsedJson["Amount"].ToString());
            }
            catch (Exception e)
            {
                // Bad JSON or a handler error is logged and swallowed, so the session stays open
                // and the sender gets no reply.
                AppLogger.logger.Error(e.ToString());
            }
        }
    }
}
