/*
 * Turns a parsed JSON label into dispense formulas and hands them to a dispenser, either by
 * writing a text file for each copy or by broadcasting a window message. createFormulas builds
 * DispenseFormula objects with their tints, createDispenseFile picks the route from the
 * DispenseFormat setting, and harbilDispense fills a line-based template and writes it to the
 * configured file path. That path is shared with the program that reads it, so each write first
 * waits for the previous file to be removed.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;

namespace eWeldadexClient
{
    class DispenseHandler
    {
       public static void createFormulas(JToken parsedJson)
        {
            string colour, card, base_name, weldadex_product_name;
            double litreage;
            int quantity;
            // Holds DispenseFormula objects only; harbilDispense casts each element back to
            // DispenseFormula in its foreach.
            ArrayList formulas = new ArrayList();
            var formula_data = parsedJson.Children<JProperty>().FirstOrDefault(x => x.Name == "Formulas").Value;
            foreach (JToken formula in formula_data.Children())
            {
                var serializedObjects = formula.Children<JProperty>();
                colour = serializedObjects.FirstOrDefault(x => x.Name == "Colour").Value.ToString();
                card = serializedObjects.FirstOrDefault(x => x.Name == "Card").Value.ToString();
                base_name = serializedObjects.FirstOrDefault(x => x.Name == "BaseName").Value.ToString();
                weldadex_product_name = serializedObjects.FirstOrDefault(x => x.Name == "WeldadexProductName").Value.ToString();
                litreage = double.Parse(serializedObjects.FirstOrDefault(x => x.Name == "Litreage").Value.ToString());
                quantity = int.Parse(serializedObjects.FirstOrDefault(x => x.Name == "Quantity").Value.ToString());

                // A NullReferenceException while building the formula or reading its Tints is
                // logged, that formula is skipped, and the loop goes on with the next one.
                try
                {
                    DispenseFormula dform = new DispenseFormula(quantity, colour, card, litreage, base_name, weldadex_product_name);

                    foreach (JToken tint in serializedObjects.FirstOrDefault(x => x.Name == "Tints").Value.Children())
                    {
                        dform.addTint(tint);
                    }
                    formulas.Add(dform);
                }
                catch (NullReferenceException)
                {
                    AppLogger.logger.Error("Label JSON not well formed or does not contain all required keys. Cannot parse formula.");
                }
            }
            // With no formula built, for example an empty Formulas array, nothing is written or
            // broadcast.
            if (formulas.Count == 0)
            {
                AppLogger.logger.Error("No formulas successfully created. Nothing to dispense.");
            }
            else
            {
                AppLogger.logger.Info("Dispensing " + formulas.Count + " formula(s)");
                DispenseHandler.createDispenseFile(formulas);
            }
           
        }

        public static void createDispenseFile(ArrayList formulas)
        {
         
            if (Properties.Settings.Default.DispenseFormat == "DataColor/ColorPro")
            {
                DispenseHandler.harbilDispense(formulas);
            }
            else
            {
                // The formulas are not passed on here; this route only posts a message to every
                // top-level window.
                WinApi.PostMessage((IntPtr)WinApi.HWND_BROADCAST, Form_Config.WM_PROMPTSETDISPENSE, IntPtr.Zero, IntPtr.Zero);
            }

        }

        public static void harbilDispense(ArrayList formulas)
        {
            string dispense_file_template = "";
            string tint_string = "";
            foreach (DispenseFormula formula in formulas)
            {
                // The template is rebuilt for each formula because the Replace calls below
                // overwrite its placeholders; the @start line is never replaced and is written as
                // it stands.
                dispense_file_template = "@start" + "\r\n" +
                    "@NumTints" + "\r\n" +
                    "@Colour" + "\r\n" +
                    "@WeldadexProductName" + "\r\n" +
                    "@Card" + "\r\n" +
                    "@Litreage" + "\r\n" +
                    "@BaseName" + "\r\n" +
                    "@Tinters" + "\r\n" +
                    "#end" + "\r\n";

                dispense_file_template = dispense_file_template.Replace("@NumTints", formula.tints.Count.ToString());
                dispense_file_template = dispense_file_template.Replace("@Colour", formula.colour);
                dispense_file_template = dispense_file_template.Replace("@WeldadexProductName", formula.weldadex_product_name);
                dispense_file_template = dispense_file_template.Replace("@Card", formula.card);
                // For example, a litreage of 2.5 becomes "2.5Lt", formatted with the current
                // culture.
                dispense_file_template = dispense_file_template.Replace("@Litreage", formula.litreage.ToString() + "Lt");
                dispense_file_template = dispense_file_template.Replace("@BaseName", formula.base_name);
                tint_string = "";

                foreach (Tint tint in formula.tints)
                {
                    // Each tint line is the tinter, a fixed run of spaces and the unit volume with
                    // two decimals, so 1.5 becomes "1.50".
                    tint_string = tint_string + tint.tinter + "             " + tint.unitVolume.ToString("F") + "\r\n";
                }

                // Removes only the last line break, since the template already ends the @Tinters
                // line with its own "\r\n".
                tint_string = tint_string.TrimEnd('\r', '\n');
                dispense_file_template = dispense_file_template.Replace("@Tinters", tint_string);

                // Declared for each formula, so a timeout stops the remaining copies of this
                // formula but the next formula starts fresh.
                bool timedOut = false;
                // The same text is written once for each copy; a quantity of zero or less writes
                // nothing.
                for (int quant = 1; quant <= formula.quantity; quant++)
                {
                    int elapsed = 0;
                    // Polls every 50 ms on the calling thread and gives up once more than 10000 ms
                    // have passed, which takes 201 sleeps.
                    while (File.Exists(Properties.Settings.Default.DispenseFilePath))
                    {
                        Thread.Sleep(50);

                        elapsed = elapsed + 50;
                        if (elapsed > 10000)
                        {
                            AppLogger.logger.Debug("ColorPro took too long to pick up the formula. Skipping.");
                            timedOut = true;
                            break;
                        }

                    }

                    if (timedOut)
                    {
                        AppLogger.logger.Debug("Dispenser file timeout. Check ColorPro is running and dispenser files are outputting to the correct directory.");
                        WinApi.PostMessage((IntPtr)WinApi.HWND_BROADCAST, Form_Config.WM_DISPENSETIMEOUT, IntPtr.Zero, IntPtr.Zero);
                        break;
                    }

                    // Overwrites the path with this formula's text; the next copy waits until the
                    // reader has removed this file.
                    File.WriteAllText(Properties.Settings.Default.DispenseFilePath, dispense_file_template);

                }
            }
        }
    }
}
