/*
 * Tests the writing of dispense files for the DataColor/ColorPro format, from formulas that arrive
 * over the WebSocket or are passed to DispenseHandler.createFormulas directly. The constructor
 * points the dispense format and file path at a file in the shared test folder and deletes that
 * file, and Dispose clears the format and deletes the file again, so each test starts with no
 * file. Settings.Default is shared by all tests, which is safe only because TestEnv turns off test
 * parallelization. The last test posts window messages to Form_Config and reads the status labels.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eWeldadexClient.Properties;
using Newtonsoft.Json.Linq;
using Xunit;

namespace eWeldadexClient.Tests
{
    public class DispenseTests : IDisposable
    {
        /// <summary>
        /// Two tints whose volumes appear in the expected file with two decimals, so "1.5" is
        /// written as "1.50".
        /// </summary>
        static readonly string Tints = "\"Tints\":[{\"Tinter\":\"AXX\",\"UnitVolume\":\"1.5\"},{\"Tinter\":\"KX\",\"UnitVolume\":\"0.25\"}]";
        /// <summary>
        /// Expected file for one can of Ocean Blue, with CRLF endings. The second line is the
        /// number of tint lines: it is 2 here, and 1 for Red Sun, which has one tint, whatever the
        /// quantity.
        /// </summary>
        static readonly string OceanBlueFile = "@start\r\n2\r\nOcean Blue\r\nAcrylic\r\nK12\r\n2.5Lt\r\nWhite\r\nAXX             1.50\r\nKX             0.25\r\n#end\r\n";
        readonly string path = Path.Combine(TestEnv.Folder, "dispense.txt");

        public DispenseTests()
        {
            Settings.Default.DispenseFormat = "DataColor/ColorPro";
            Settings.Default.DispenseFilePath = path;
            // File.Delete does not throw when the file is absent, so the first test starts
            // cleanly.
            File.Delete(path);
        }

        public void Dispose()
        {
            // Later tests start with no dispense format, the state that
            // UnsupportedFormatWritesNothing relies on.
            Settings.Default.DispenseFormat = "";
            File.Delete(path);
        }

        /// <summary>
        /// Builds one formula as JSON. Quantity is a bare number, and a null tints leaves out the
        /// Tints key altogether.
        /// </summary>
        static string Formula(string colour, int quantity, string tints)
        {
            return "{\"Colour\":\"" + colour + "\",\"Card\":\"K12\",\"BaseName\":\"White\",\"WeldadexProductName\":\"Acrylic\",\"Litreage\":\"2.5\",\"Quantity\":" + quantity + (tints == null ? "" : "," + tints) + "}";
        }

        static void Dispense(params string[] formulas)
        {
            // Calls the handler directly, without the WebSocket, so the test returns only once
            // writing is done.
            DispenseHandler.createFormulas(JObject.Parse("{\"Formulas\":[" + string.Join(",", formulas) + "]}"));
        }

        [Fact]
        public void FormulasFromTheWebAppAreTakenOneFileACan()
        {
            string taken = Path.Combine(TestEnv.Folder, "taken");
            // The stub is given the dispense file path and the taken folder, and stands in for the
            // dispensing program picking up each file.
            using (Process colorPro = Process.Start("bash", Path.Combine(TestEnv.Repo, "stubs/colorpro/colorpro.sh") + " " + path + " " + taken))
            {
                try
                {
                    // Two cans of Ocean Blue and one of Red Sun make three cans, so three files
                    // are expected.
                    string message = "{\"Formulas\":[" + Formula("Ocean Blue", 2, Tints) + "," + Formula("Red Sun", 1, "\"Tints\":[{\"Tinter\":\"RX\",\"UnitVolume\":\"2\"}]") + "]}";
                    // A done that is always true lets Send return after sending, without waiting
                    // for a reply.
                    TestEnv.Send(message, () => true);
                    // Each file must end with "#end\r\n", so a file still being written is not
                    // read.
                    TestEnv.WaitFor(() => Directory.Exists(taken) && Directory.GetFiles(taken).Length == 3 && Directory.GetFiles(taken).All(f => File.ReadAllText(f).EndsWith("#end\r\n")), 30);
                }
                finally
                {
                    // Killed in finally, so the stub does not outlive a wait that timed out.
                    colorPro.Kill();
                }
            }

            Assert.Equal(OceanBlueFile, File.ReadAllText(Path.Combine(taken, "1.txt")));
            Assert.Equal(OceanBlueFile, File.ReadAllText(Path.Combine(taken, "2.txt")));
            // Files are numbered in can order, and Red Sun's "2" is written as "2.00".
            Assert.Equal("@start\r\n1\r\nRed Sun\r\nAcrylic\r\nK12\r\n2.5Lt\r\nWhite\r\nRX             2.00\r\n#end\r\n", File.ReadAllText(Path.Combine(taken, "3.txt")));
        }

        [Fact]
        public void FormulaWithoutTintsOrATinterIsSkippedAndNoFormulaWritesNothing()
        {
            // One formula has no Tints key and the other has a tint with no Tinter, so both are
            // skipped.
            Dispense(Formula("No Tints", 1, null), Formula("No Tinter", 1, "\"Tints\":[{\"Tinter\":\"AXX\",\"UnitVolume\":\"1.5\"},{\"UnitVolume\":\"0.25\"}]"));
            Assert.False(File.Exists(path));
            Assert.Contains("No formulas successfully created. Nothing to dispense.", TestEnv.Log.Logs);

            // A skipped formula does not stop a valid one later in the same call.
            Dispense(Formula("No Tints", 1, null), Formula("Ocean Blue", 1, Tints));
            Assert.Equal(OceanBlueFile, File.ReadAllText(path));
        }

        [Fact]
        public void UnsupportedFormatWritesNothing()
        {
            Settings.Default.DispenseFormat = "";

            Dispense(Formula("Ocean Blue", 1, Tints));

            Assert.False(File.Exists(path));
        }

        [Fact]
        public void FileThatIsNotTakenSkipsTheRestOfItsFormula()
        {
            // Three cans are asked for, but nothing takes the first file. It stays at the path,
            // the remaining cans are skipped, and a timeout is logged.
            Dispense(Formula("Ocean Blue", 3, Tints));

            Assert.Equal(OceanBlueFile, File.ReadAllText(path));
            Assert.Contains("Dispenser file timeout. Check ColorPro is running and dispenser files are outputting to the correct directory.", TestEnv.Log.Logs);
        }

        [Fact]
        public void MainWindowShowsWhatIsPostedToIt()
        {
            Form_Config form = new Form_Config();
            // WndProc is protected, so it is reached by reflection.
            MethodInfo wndProc = typeof(Form_Config).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<int, string, string> post = (msg, label) =>
            {
                // Sends the message id with zero parameters, then returns the text of the named
                // label.
                wndProc.Invoke(form, new object[] { Message.Create(form.Handle, msg, IntPtr.Zero, IntPtr.Zero) });
                return TestEnv.Find<System.Windows.Forms.Label>(form, label).Text;
            };
            TestEnv.Drive(form, () =>
            {
                Assert.Equal("Albert: connected", post(Form_Config.WM_ALBERTCONNECTED, "label_AlbertStatus"));
                Assert.Equal("Albert: disconnected", post(Form_Config.WM_ALBERTDISCONNECTED, "label_AlbertStatus"));
                Assert.Equal("Please choose a dispense format to dispense formulas.", post(Form_Config.WM_PROMPTSETDISPENSE, "label_Message"));
                Assert.Equal("The dispensing software did not take the dispense file. Check it is running.", post(Form_Config.WM_DISPENSETIMEOUT, "label_Message"));
                // Returning true lets Drive move past the step and close the form.
                return true;
            });
        }
    }
}
