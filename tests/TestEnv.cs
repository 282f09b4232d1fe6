using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using eWeldadexClient.Properties;
using NLog;
using NLog.Config;
using NLog.Targets;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace eWeldadexClient.Tests
{
    /// <summary>
    /// One working folder for all tests: a Formulas.db made from src/Formulas.sql with the tests'
    /// rows, a self-signed albert.p12, the servers started as Program starts them, and the log kept
    /// in memory.
    /// </summary>
    static class TestEnv
    {
        public static readonly string Repo = FindRepo(AppDomain.CurrentDomain.BaseDirectory);
        public static readonly MemoryTarget Log = new MemoryTarget { Layout = "${message}" };
        public static readonly string Folder = Init();
        static readonly BlockingCollection<Action> UiThread = StartUiThread();

        static TestEnv()
        {
        }

        /// <summary>
        /// Makes the folder and starts the servers, for a test whose first step is the program's own.
        /// </summary>
        public static void Start()
        {
        }

        static string FindRepo(string dir)
        {
            return Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRepo(Path.GetDirectoryName(dir.TrimEnd('/')));
        }

        static string Init()
        {
            string folder = Path.Combine(Path.GetTempPath(), "eWeldadexTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            Run("bash", Path.Combine(Repo, "stubs/terminal/make-cert.sh") + " " + folder);

            using (SQLiteConnection conn = new SQLiteConnection("Data Source=Formulas.db;Version=3"))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Formulas.sql")), conn);
                cmd.ExecuteNonQuery();
                Insert(conn, "Manufacturer", "HAY", "Haymes");
                Insert(conn, "Manufacturer", "AUS", "Austral");
                Insert(conn, "Manufacturer", "NCS", "Natural");
                Insert(conn, "Manufacturer", "PAN", "Pantone");
                Insert(conn, "Manufacturer", "OTH", "Other");
                Insert(conn, "ColourBase", "W", "White Base");
                Insert(conn, "FormulaHeader", 1001, 501, "Sealer", "W", "HAY", 2, 80, "Interior", "2020", "Card 12", null, 0, 90, 90, 90, "Low", "Card", 1, "Ocean Blue");
                Insert(conn, "FormulaHeader", 1002, 502, "Primer", "W", "AUS", 1, 70, "Exterior", "2021", "Card 7", null, 0, 10, 10, 10, "Gloss", "Card", 1, "Night Sky");
                // RGB shades: number i is 5*i from 200,100,50, so the nearest come in order of i.
                for (int i = 0; i < 12; i++)
                    Insert(conn, "FormulaHeader", 2000 + i, 3000 + i, "", "W", new[] { "HAY", "AUS", "NCS", "PAN" }[i % 4], 1, 0, "", "", "", null, 0, 200 - 5 * i, 100, 50, "", "", 1, "Shade " + i);
                Insert(conn, "FormulaHeader", 2100, 3100, "", "W", "OTH", 1, 0, "", "", "", null, 0, 200, 100, 50, "", "", 1, "Other Shade");
                Insert(conn, "FormulaTint", 1001, "AXX", 1, 1.5);
                Insert(conn, "FormulaTint", 1001, "KX", 2, 0.25);
                Insert(conn, "FormulaTint", 1002, "B1", 1, 0.5);
                Insert(conn, "ProductRange", 1, "Ultra Premium");
                Insert(conn, "SubBrand", 1, "Trade");
                Insert(conn, "ProductBase", "3000", "Low Sheen Acrylic", 1, 1, "Low", "1,4");
                Insert(conn, "ProductCodeBaseLink", "STOCK1", "3000", 4);
                Insert(conn, "ProductCodeBaseLink", "STOCK2", "3000", 2);
            }

            LoggingConfiguration config = LogManager.Configuration ?? new LoggingConfiguration();
            config.AddRuleForAllLevels(Log);
            LogManager.Configuration = config;
            // A free port, as a run right after another finds 2013 still in TIME_WAIT.
            Settings.Default.AlbertPort = FreePort();
            Program.StartServers();
            return folder;
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void Insert(SQLiteConnection conn, string table, params object[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand("INSERT INTO " + table + " VALUES (" + string.Join(",", values.Select((v, i) => "@p" + i)) + ")", conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            cmd.ExecuteNonQuery();
        }

        public static string Run(string file, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Runs the job and returns the text of what it printed on the stand-in printer.
        /// </summary>
        public static string Printed(Action job)
        {
            string outPs = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("CUPS_SERVER")), "out.ps");
            File.Delete(outPs);
            job();
            WaitFor(() => File.Exists(outPs) && Run("lpstat", "-o").Trim() == "", 30);
            return Run("ps2ascii", outPs);
        }

        public static void WaitFor(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Sends one message to the program's WebSocket server as the web app does, and returns
        /// the replies that came before one did or the job was done.
        /// </summary>
        public static List<string> Send(string message, Func<bool> done)
        {
            List<string> replies = new List<string>();
            using (WebSocketSharp.WebSocket ws = new WebSocketSharp.WebSocket("ws://127.0.0.1:" + MachineDetails.LISTEN_PORT + "/"))
            {
                ws.OnMessage += (sender, e) => replies.Add(e.Data);
                ws.Connect();
                ws.Send(message);
                WaitFor(() => done() || replies.Count > 0, 30);
            }
            return replies;
        }

        /// <summary>
        /// Runs the form on the one UI thread of the tests and, from its message loop, one step
        /// after another; a step that returns false is tried again on the next tick.
        /// </summary>
        public static void Drive(Form form, params Func<bool>[] steps)
        {
            Exception failure = null;
            ManualResetEvent done = new ManualResetEvent(false);
            UiThread.Add(() =>
            {
                int next = 0;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    try
                    {
                        if (next < steps.Length && steps[next]())
                            next++;
                    }
                    catch (Exception ex)
                    {
                        failure = new Exception("UI step " + next + " failed", ex);
                        next = steps.Length;
                    }
                    // Then one form a tick is closed, the top one first, the given form last.
                    if (next == steps.Length)
                    {
                        List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                        if (open.Count <= 1)
                            timer.Stop();
                        (open.Count > 0 ? open[open.Count - 1] : form).Close();
                    }
                };
                timer.Start();
                Application.Run(form);
                done.Set();
            });
            done.WaitOne();
            if (failure != null)
                throw failure;
        }

        static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Clicks a button from the message loop, so that a dialog it opens doesn't hold the step.
        /// </summary>
        public static bool Click(Form form, string button)
        {
            form.BeginInvoke((Action)(() => Find<Button>(form, button).PerformClick()));
            return true;
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }
    }
}
