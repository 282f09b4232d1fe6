/*
 * Tests label printing from the web app's full and compact orders and from the "labels:" and
 * "customlabel:" command-line links run through Program.Main. Text printed on the test printer is
 * taken from TestEnv.Printed, and Count tallies how many times a piece of text appears. Compact
 * orders and links look up formulas, tints and products in the Formulas.db rows that TestEnv
 * inserts, so the expected strings come from those rows. Bad orders are expected to get a single
 * error reply, and bad link arguments a non-zero exit code.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using eWeldadexClient.Properties;
using Xunit;

namespace eWeldadexClient.Tests
{
    public class LabelTests
    {
        static readonly string Customer = "\"Customer\":{\"CustomerCode\":\"C42\",\"AddressLine0\":\"Paint Shop\",\"AddressLine1\":\"1 High St\",\"AddressLine2\":\"\",\"AddressLine3\":\"\",\"AddressLine4\":\"\",\"AddressLine5\":\"\",\"PhoneNumber\":\"5550100\",\"Postcode\":\"3121\"}";

        static string OrderLabel(string colour, string litreage, string tints)
        {
            // Quantity is a string here, and tints is placed raw inside the Tints array.
            return "{\"Brand\":\"Haymes\",\"Colour\":\"" + colour + "\",\"Card\":\"K1\",\"IntExt\":\"Interior\",\"Undercoat\":\"Sealer\",\"Coats\":\"2\",\"BaseName\":\"White\",\"WeldadexRange\":\"Ultra\",\"WeldadexProductCode\":\"P1\",\"WeldadexProductName\":\"Acrylic\",\"Litreage\":\"" + litreage + "\",\"FormulaId\":\"7\",\"Quantity\":\"1\",\"Tints\":[" + tints + "]}";
        }

        static int Count(string text, string part)
        {
            // The text is escaped so that dots and other regex characters match literally;
            // overlapping matches are not counted.
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        static int OpenDatabases()
        {
            // Lists this process's file descriptors whose link ends in Formulas.db. Each output
            // line holds "/fd/", so counting it counts open handles; this works only on Linux
            // /proc.
            return Count(TestEnv.Run("find", "/proc/" + Process.GetCurrentProcess().Id + "/fd -lname *Formulas.db"), "/fd/");
        }

        [Fact]
        public void OrderFromTheWebAppPrintsEachLabel()
        {
            string order = "{" + Customer + ",\"Labels\":[" + OrderLabel("Red Dawn", "2.5", "{\"Tinter\":\"AXX\",\"UnitVolume\":\"1.5\"}") + "," + OrderLabel("Green Tea", "1", "{\"Tinter\":\"KX\",\"UnitVolume\":\"0.25\"}") + "]}";

            string printed = TestEnv.Printed(() => TestEnv.Send(order, () => true));

            Assert.Contains("Red Dawn", printed);
            // Labels put two spaces between tinter and volume, unlike the padded dispense file.
            Assert.Contains("AXX  1.50", printed);
            Assert.Contains("2.5Lt", printed);
            Assert.Contains("Green Tea", printed);
            Assert.Contains("KX  0.25", printed);
            Assert.Contains("3121", printed);
        }

        [Fact]
        public void OrderWithABadLabelIsAnswered()
        {
            // The only tint has no Tinter, so label creation fails.
            string order = "{" + Customer + ",\"Labels\":[" + OrderLabel("Red Dawn", "2.5", "{\"UnitVolume\":\"1.5\"}") + "]}";

            // A done that is always false makes Send wait for the reply, and exactly one reply is
            // expected.
            Assert.Equal(new[] { "Unable to create labels. Please contact Weldadex support." }, TestEnv.Send(order, () => false));
        }

        [Fact]
        public void CompactOrderPrintsEachCanFromTheDatabase()
        {
            // Each LL entry gives a product code, litres, formula id and quantity: two cans of
            // 1001, one of 1002, and one of 9999 under product 9000, which has no rows.
            string order = "{\"C\":{\"CC\":\"C42\",\"AL0\":\"Paint Shop\",\"AL1\":\"\",\"AL2\":\"\",\"AL3\":\"\",\"AL4\":\"\",\"AL5\":\"\",\"PN\":\"5550100\",\"PC\":\"3121\"},\"LL\":[{\"PC\":\"3000\",\"L\":4,\"F\":1001,\"Q\":2},{\"PC\":\"3000\",\"L\":1,\"F\":1002,\"Q\":1},{\"PC\":\"9000\",\"L\":1,\"F\":9999,\"Q\":1}]}";

            string printed = TestEnv.Printed(() => TestEnv.Send(order, () => true));

            // A formula missing from the database still prints a label with its number.
            Assert.Contains("Formula 9999", printed);

            Assert.Equal(2, Count(printed, "Ocean Blue"));
            // The tint prints as stored, 1.5 as "1.50", although L is 4; the link test below
            // scales instead.
            Assert.Equal(2, Count(printed, "AXX  1.50"));
            Assert.Equal(2, Count(printed, "Card 12"));
            Assert.Equal(2, Count(printed, "Haymes"));
            Assert.Equal(1, Count(printed, "Night Sky"));
            Assert.Equal(1, Count(printed, "B1  0.50"));
            // Three is the two Ocean Blue cans plus Night Sky, all under product 3000. The 9999
            // label carries none of product 3000's names.
            Assert.Equal(3, Count(printed, "Low Sheen Acrylic"));
            Assert.Equal(3, Count(printed, "Ultra Premium"));
            Assert.Equal(3, Count(printed, "White Base"));
            Assert.Contains("Exterior", printed);
            Assert.Contains("Sealer", printed);
        }

        [Fact]
        public void CompactOrderWithoutLabelsIsAnswered()
        {
            string order = "{\"C\":{\"CC\":\"C42\",\"AL0\":\"\",\"AL1\":\"\",\"AL2\":\"\",\"AL3\":\"\",\"AL4\":\"\",\"AL5\":\"\",\"PN\":\"\",\"PC\":\"3121\"},\"LL\":[]}";
            // Collecting and finalizing first releases database handles left by earlier tests, so
            // the count before and after compares only this order.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            int openDatabases = OpenDatabases();

            Assert.Equal(new[] { "Unable to create labels. Please contact Weldadex support." }, TestEnv.Send(order, () => false));
            // An equal count shows the empty order left no Formulas.db handle open.
            Assert.Equal(openDatabases, OpenDatabases());
        }

        [Fact]
        public void LinkPrintsItsLabelsWithTheShopAddressAndSkipsABadEntry()
        {
            // The shop address comes from this setting, and its company name is expected on every
            // label.
            Settings.Default.LabelAddress = "{\"CompanyName\":\"Corner Paints\",\"Postcode\":\"3000\"}";
            try
            {
                // The STOCK1 link is 4 litres, so 1.5 becomes 6.00 and 0.25 becomes 1.00. STOCK2
                // is 2 litres, so B1 becomes 0.5 × 2 = 1.00 on each of its two labels. "x" is not
                // a formula id, so that entry is skipped and Main still returns 0.
                string printed = TestEnv.Printed(() => Assert.Equal(0, Program.Main(new[] { "labels:STOCK1,1001,1;STOCK1,x,5;STOCK2,1002,2;" })));

                Assert.Equal(1, Count(printed, "Ocean Blue"));
                Assert.Contains("AXX  6.00", printed);
                Assert.Contains("KX  1.00", printed);
                Assert.Contains("2 coats required for coverage", printed);
                Assert.Contains("Sealer undercoat recommended", printed);
                Assert.Equal(2, Count(printed, "Night Sky"));
                Assert.Equal(2, Count(printed, "B1  1.00"));
                Assert.Equal(2, Count(printed, "1 coat required for coverage"));
                // One Ocean Blue label plus two Night Sky labels make three labels, each with the
                // address.
                Assert.Equal(3, Count(printed, "Corner Paints"));
            }
            finally
            {
                // Cleared in finally so later tests do not print this address.
                Settings.Default.LabelAddress = "";
            }
        }

        [Fact]
        public void CustomLinkPrintsOneLabelScaledToItsLitres()
        {
            // Four litres scale T1-1.5 to 6.00 and T2-0.25 to 1.00; the empty fields are left
            // blank.
            string printed = TestEnv.Printed(() => Assert.Equal(0, Program.Main(new[] { "customlabel:4,Range,Primer,2,T1-1.5,T2-0.25,,,Brand" })));

            Assert.Contains("Brand", printed);
            Assert.Contains("T1  6.00", printed);
            Assert.Contains("T2  1.00", printed);
            Assert.Contains("Primer undercoat recommended", printed);
            Assert.Contains("2 coats required for coverage", printed);
        }

        [Fact]
        public void LinkWithABadQuantityExitsWithAnError()
        {
            // Start runs the static setup (folder, database, servers) before Program.Main, which
            // is this test's first step.
            TestEnv.Start();
            // "many" is not a number, so Main returns 1.
            Assert.Equal(1, Program.Main(new[] { "labels:STOCK1,1001,many" }));
        }
    }
}
