/*
 * Two modes: given an argument, it prints labels from a customlabel: string or a link and exits
 * with 0, or with 1 after logging a failure. With none, it starts both servers, runs the main
 * window, saves settings and stops the servers.
 */
using System;
using System.Windows.Forms;
using eWeldadexClient.Properties;

namespace eWeldadexClient
{
    static class Program
    {
        /// <summary>
        /// Static so the WebSocket message handler can pass amounts to albertServer.
        /// </summary>
        public static WebSocket webSocket;
        public static AlbertServer albertServer;

        /// <summary>
        /// With a link as its one argument, as a browser starts it, prints that link's labels and
        /// exits. With none, runs the servers and the main window.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length > 0)
            {
                try
                {
                    if (args[0].StartsWith("customlabel:"))
                        LabelHandler.CreateLabelFromCustomString(args[0]);
                    else
                        LabelHandler.CreateLabelsFromUrl(args[0]);
                    return 0;
                }
                catch (Exception e)
                {
                    AppLogger.logger.Error(e.ToString());
                    return 1;
                }
            }

            StartServers();
            Application.EnableVisualStyles();
            Application.Run(new Form_Config());
            // Saved only after the window closes, which keeps the edits the main window copied
            // into the settings.
            Settings.Default.Save();
            try
            {
                // A server whose constructor threw is still null here. The exception is logged,
                // and a failure in the first Stop skips the second.
                webSocket.Stop();
                albertServer.Stop();
            }
            catch (Exception e)
            {
                AppLogger.logger.Error(e.ToString());
            }
            return 0;
        }

        public static void StartServers()
        {
            // Separate try blocks let one server start when the other fails. Failures are only
            // logged, and the window still opens.
            try
            {
                webSocket = new WebSocket();
                webSocket.SetupConnection();
            }
            catch (Exception e)
            {
                AppLogger.logger.Error(e.ToString());
            }
            try
            {
                albertServer = new AlbertServer("Albert", "Any", Settings.Default.AlbertPort);
                albertServer.SetupConnection();
            }
            catch (Exception e)
            {
                AppLogger.logger.Error(e.ToString());
            }
        }
    }
}
