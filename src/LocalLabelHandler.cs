/*
 * Builds labels from a compact JSON message that carries a customer block and, for each item, only
 * a product code, litres, formula id and quantity. The rest of the label text comes from the local
 * Formulas.db SQLite database. For each item, one shared command runs three queries in turn: the
 * formula header, the product base and the formula tints, with the parameters cleared between
 * them. Items whose label construction throws a NullReferenceException are logged and dropped. If
 * no label remains, the user is told over the current WebSocket session; otherwise all labels go
 * to LabelPrint in one call.
 */
using eWeldadexClient.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace eWeldadexClient
{
    class LocalLabelHandler
    {
        /**
    * Creates label objects from JSON received from the server
    * Sends the label object to be printed
    */
        public static void createLabels(JToken parsedJson)
        {
            // The message uses short keys: LL for the item list and C.* for the customer values. A
            // missing key throws before the database is opened, and nothing in this method catches
            // it.
            JToken labelsObject = parsedJson.Children<JProperty>()
                .FirstOrDefault(x => x.Name == "LL").Value;
            var customerCode = parsedJson.SelectToken("C.CC").ToString();
            var addressLine0 = parsedJson.SelectToken("C.AL0").ToString();
            var addressLine1 = parsedJson.SelectToken("C.AL1").ToString();
            var addressLine2 = parsedJson.SelectToken("C.AL2").ToString();
            var addressLine3 = parsedJson.SelectToken("C.AL3").ToString();
            var addressLine4 = parsedJson.SelectToken("C.AL4").ToString();         //Extra line for address
            var addressLine5 = parsedJson.SelectToken("C.AL5").ToString();         //Extra line for address
            var phone_number = parsedJson.SelectToken("C.PN").ToString();          
            // The postcode must parse as an integer, otherwise FormatException is thrown here.
            var postcode = Int32.Parse(parsedJson.SelectToken("C.PC").ToString());
            // These fields are declared outside the loop and emptied for each item, so a lookup
            // that returns no row leaves its fields empty.
            string intExt = String.Empty;
            string undercoatString = String.Empty;
            string colourBase = String.Empty;
            string coats = String.Empty;
            string manufacturer = String.Empty;
            string cardcode = String.Empty;
            string colourName = String.Empty;
            string productBaseDesc = String.Empty;
            string weldadexProductRange = String.Empty;
            string weldadexProdBaseCode = String.Empty;

            // One connection and one command are reused for every item and every query.
            SQLiteConnection conn =
                   new SQLiteConnection("Data Source=Formulas.db;Version=3;Password=DB_PASSWORD_PLACEHOLDER");
            conn.Open();
            double litres, formulaID;
            SQLiteCommand cmd = new SQLiteCommand(conn);
            ArrayList labels = new ArrayList();
            foreach (JToken item in labelsObject.Children())
            {
                IEnumerable<JProperty> itemProps = item.Children<JProperty>();
                intExt = undercoatString = colourBase = coats = manufacturer = cardcode = colourName = productBaseDesc = weldadexProductRange = String.Empty;
                // PC is used both as ProductBase.baseID in the product query and as the product
                // code on the label.
                weldadexProdBaseCode = itemProps.FirstOrDefault(x => x.Name == "PC").Value.ToString();
                litres = double.Parse(itemProps.FirstOrDefault(x => x.Name == "L").Value.ToString());
                formulaID = double.Parse(itemProps.FirstOrDefault(x => x.Name == "F").Value.ToString());
                int quantity = int.Parse(itemProps.FirstOrDefault(x => x.Name == "Q").Value.ToString());
                
                //Get colour related data
                cmd.CommandText = @"
                    SELECT 
	                    FormulaHeader.*,
	                    ColourBase.*,
	                    Manufacturer.*
                    FROM FormulaHeader 
                    LEFT JOIN ColourBase on FormulaHeader.baseID = ColourBase.baseID
                    LEFT JOIN Manufacturer on FormulaHeader.manufacturerID = Manufacturer.manufacturerID
                    WHERE FormulaHeader.formulaID = @formulaID
                ";
                // Clearing the parameters after each query lets the same name be added again for
                // the next query without piling up entries.
                cmd.Parameters.Add("@formulaID", System.Data.DbType.AnsiString);
                cmd.Parameters["@formulaID"].Value = formulaID;
                SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                // Columns are read by position across FormulaHeader.*, ColourBase.* and
                // Manufacturer.*, so the indexes depend on each table's column order. When several
                // rows match, the last one wins.
                while (sqlite_datareader.Read())
                {
                    undercoatString = sqlite_datareader.GetString(2);
                    colourBase = sqlite_datareader.GetString(20);
                    // Column 5 is read as a decimal and turned into text, so the coats on the label
                    // are the number as formatted in the current culture.
                    coats = sqlite_datareader.GetDecimal(5).ToString();
                    intExt = sqlite_datareader.GetString(7);
                    manufacturer = sqlite_datareader.GetString(22);
                    cardcode = sqlite_datareader.GetString(9);
                    colourName = sqlite_datareader.GetString(18);
                }
                sqlite_datareader.Close();
                cmd.Parameters.Clear();

                //Get product related data
                cmd.CommandText = @"
                    SELECT 
	                    ProductBase.*,
	                    ProductRange.*,
	                    SubBrand.*
                    FROM ProductBase
                    LEFT JOIN ProductRange on ProductBase.rangeID = ProductRange.rangeID
                    LEFT JOIN SubBrand on ProductBase.subBrandID = SubBrand.subBrandID
                    WHERE ProductBase.baseID = @weldadexProductBase
                ";
                cmd.Parameters.Add("@weldadexProductBase", System.Data.DbType.AnsiString);
                cmd.Parameters["@weldadexProductBase"].Value = weldadexProdBaseCode;
                sqlite_datareader = cmd.ExecuteReader();
                while (sqlite_datareader.Read())
                {
                    // Indexes 7 and 1 count across ProductBase.* followed by ProductRange.* and
                    // SubBrand.*.
                    weldadexProductRange = sqlite_datareader.GetString(7);
                    productBaseDesc = sqlite_datareader.GetString(1);
                }
                sqlite_datareader.Close();
                cmd.Parameters.Clear();

                //Create label object
                try
                {
                    // Here the colour base fills the base-description slot and the product base
                    // description fills the product-name slot.
                    Label label = new Label(customerCode, quantity, manufacturer, colourName, cardcode, litres, intExt, undercoatString, coats, formulaID, colourBase, weldadexProductRange, weldadexProdBaseCode, productBaseDesc, addressLine0, addressLine1, addressLine2, addressLine3, addressLine4, addressLine5, postcode, phone_number, false);

                    //Create tints for label
                    cmd.CommandText = @"SELECT * FROM FormulaTint where formulaID = @formulaID";
                    cmd.Parameters.Add("@formulaID", System.Data.DbType.AnsiString);
                    cmd.Parameters["@formulaID"].Value = formulaID;
                    sqlite_datareader = cmd.ExecuteReader();
                    while (sqlite_datareader.Read())
                    {
                        string tinterID = sqlite_datareader.GetString(1);
                        float tinterUnits = sqlite_datareader.GetFloat(3);
                        label.addTint(tinterID, tinterUnits);
                    }
                    sqlite_datareader.Close();
                    cmd.Parameters.Clear();

                    labels.Add(label);
                }
                catch (NullReferenceException)
                {
                    AppLogger.logger.Error("Label JSON not well formed or does not contain all required keys. Cannot create label.");
                }
            }
            // The command and the connection are closed before printing, so the print step does
            // not hold the database.
            cmd.Dispose();
            conn.Close();
            //Check labels were made successfully.
            if (labels.Count == 0) { 
                // Reached when LL is empty or every item was dropped. The user is told through the
                // current WebSocket session, and nothing prints.
                AppLogger.logger.Error("No labels successfully created. Nothing to print.");
                WebSocket.currentSession.Send("Unable to create labels. Please contact Weldadex support.");
                return;
            }
            else { AppLogger.logger.Info("Printing " + labels.Count + " label(s)"); }
            LabelPrint printer = new LabelPrint();
            printer.print(labels); //Send label objects to be printed
        }
    }
}
