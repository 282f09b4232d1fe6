/*
 * Builds printable label objects from three kinds of input and hands them, as one ArrayList, to
 * LabelPrint.print. createLabels reads a JSON object with a Customer block and a Labels array
 * whose items carry their own tints. CreateLabelsFromUrl decodes a list of stock code, formula and
 * quantity triples and fills each label from the local Formulas.db SQLite database.
 * CreateLabelFromCustomString parses one comma-separated record with its tints inline. The two
 * string-based paths take the address from the LabelAddress setting when it is set, and they
 * multiply tint units by litres.
 */
using Microsoft.VisualBasic.FileIO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Web;
using eWeldadexClient.Properties;

namespace eWeldadexClient
{
    /// <summary>
    /// Holds only static entry points and keeps no data between calls.
    /// </summary>
    class LabelHandler
    {
        /**
        * Creates label objects from JSON received from the server
        * Sends the label object to be printed
        */
        public static bool createLabels(JToken parsedJson)
        {
            // Returns true only after print has been called. Any exception is logged and turned
            // into false, including a missing key, a non-numeric number or one malformed item, so
            // a single bad item stops the whole batch.
            try
            {
                // FirstOrDefault returns null when there is no Labels property, so reading .Value
                // throws a NullReferenceException, which the outer catch logs.
                JToken labelsObject = parsedJson.Children<JProperty>()
                                         .FirstOrDefault(x => x.Name == "Labels").Value;
                JProperty customerObject = parsedJson.Children<JProperty>()
                                         .FirstOrDefault(x => x.Name == "Customer");
                IEnumerable<JProperty> customerProps = customerObject.Value.Children<JProperty>();
                // SelectToken returns null for a missing path, so each ToString call here throws
                // if the Customer block lacks that key. The code, all six address lines and the
                // phone number are therefore all required.
                var customerCode = parsedJson.SelectToken("Customer.CustomerCode").ToString();
                var addressLine0 = parsedJson.SelectToken("Customer.AddressLine0").ToString();
                var addressLine1 = parsedJson.SelectToken("Customer.AddressLine1").ToString();
                var addressLine2 = parsedJson.SelectToken("Customer.AddressLine2").ToString();
                var addressLine3 = parsedJson.SelectToken("Customer.AddressLine3").ToString();
                var addressLine4 = parsedJson.SelectToken("Customer.AddressLine4").ToString();         //Extra line for address
                var addressLine5 = parsedJson.SelectToken("Customer.AddressLine5").ToString();         //Extra line for address
                var phone_number = parsedJson.SelectToken("Customer.PhoneNumber").ToString();          
                // Postcode must be an integer string. For example, "3000" gives 3000, while an
                // empty value or letters throw FormatException and the method returns false.
                var postcode = Int32.Parse(parsedJson.SelectToken("Customer.Postcode").ToString());
                string manufacturer;
                string colourName;
                string cardcode;
                string intExt;
                string undercoatString;
                string coats;
                string productBaseDesc;
                string weldadexProductRange;
                string weldadexProdBaseCode;
                string weldadexProductName;
                double litres;
                double formulaID;
                int quantity;

                // Labels are collected here and printed together only after every item has parsed,
                // so nothing prints if a later item fails.
                ArrayList labels = new ArrayList();
                foreach (JToken item in labelsObject.Children())
                {
                    // A missing item key makes FirstOrDefault return null, so the .Value reads
                    // below throw. That happens outside the inner try, so it goes straight to the
                    // outer catch.
                    IEnumerable<JProperty> itemProps = item.Children<JProperty>();

                    //Main Label section
                    manufacturer = itemProps.FirstOrDefault(x => x.Name == "Brand").Value.ToString();
                    colourName = itemProps.FirstOrDefault(x => x.Name == "Colour").Value.ToString();
                    cardcode = itemProps.FirstOrDefault(x => x.Name == "Card").Value.ToString();
                    intExt = itemProps.FirstOrDefault(x => x.Name == "IntExt").Value.ToString();
                    undercoatString = itemProps.FirstOrDefault(x => x.Name == "Undercoat").Value.ToString();
                    coats = itemProps.FirstOrDefault(x => x.Name == "Coats").Value.ToString();
                    productBaseDesc = itemProps.FirstOrDefault(x => x.Name == "BaseName").Value.ToString();
                    weldadexProductRange = itemProps.FirstOrDefault(x => x.Name == "WeldadexRange").Value.ToString();
                    weldadexProdBaseCode = itemProps.FirstOrDefault(x => x.Name == "WeldadexProductCode").Value.ToString();
                    weldadexProductName = itemProps.FirstOrDefault(x => x.Name == "WeldadexProductName").Value.ToString();
                    // Litreage and FormulaId are parsed as doubles in the current culture.
                    // Quantity must be a whole number, so a value such as "2.0" throws.
                    litres = double.Parse(itemProps.FirstOrDefault(x => x.Name == "Litreage").Value.ToString());
                    formulaID = double.Parse(itemProps.FirstOrDefault(x => x.Name == "FormulaId").Value.ToString());
                    quantity = int.Parse(itemProps.FirstOrDefault(x => x.Name == "Quantity").Value.ToString());
                
                    //Create label object
                    try
                    {
                        // The argument order must match Label's constructor. The other builders
                        // use the same order and pass empty strings or zero for values they do not
                        // have.
                        Label label = new Label(customerCode, quantity, manufacturer, colourName, cardcode, litres, intExt, undercoatString, coats, formulaID, productBaseDesc, weldadexProductRange, weldadexProdBaseCode, weldadexProductName, addressLine0, addressLine1, addressLine2, addressLine3, addressLine4, addressLine5, postcode, phone_number, false);

                        //Create tints for label.
                        IEnumerable<JToken> tintObject = item.Children<JProperty>().FirstOrDefault(x => x.Name == "Tints").Value.Children();
                        foreach (JToken tint in tintObject)
                        {
                            // The JToken overload of addTint is used here, unlike the id-and-units
                            // overload that the other builders call.
                            label.addTint(tint);
                        }
                        labels.Add(label);
                    }
                    catch (NullReferenceException)
                    {
                        AppLogger.logger.Error("Label JSON not well formed or does not contain all required keys. Cannot create label.");
                        throw;
                    }
                }
                //Check labels were made successfully.
                if (labels.Count == 0)
                {
                    AppLogger.logger.Error("No labels successfully created. Nothing to print.");
                    return false;
                }
                else { AppLogger.logger.Info("Printing " + labels.Count + " label(s)"); }
                LabelPrint printer = new LabelPrint();
                printer.print(labels); //Send label objects to be printed
                return true;
            }
            catch(Exception e)
            {
                // Logging e.ToString() keeps the stack trace, while the caller sees only false.
                AppLogger.logger.Error(e.ToString());
                return false;
            }
        }

        public static void CreateLabelsFromUrl(string url)
        {
            // Trailing semicolons are removed so that the split below yields no empty final entry,
            // which would fail when details[1] is read.
            url = url.TrimEnd(';');
            // The list is the decoded text after the first colon and before any second one. For
            // example, "x:ABC%2C12%2C2;DEF,7,1" decodes to "x:ABC,12,2;DEF,7,1" and yields the
            // entries "ABC,12,2" and "DEF,7,1". Input with no colon throws
            // IndexOutOfRangeException.
            string argsString = HttpUtility.UrlDecode(url).Split(':')[1];
            string[] colourList = argsString.Split(';');

            ArrayList labels = new ArrayList();

            // One connection and one command serve every entry. The connection stays open until
            // printing returns, because print is called inside this using block.
            using (var conn = new SQLiteConnection("Data Source=Formulas.db;Version=3;Password=DB_PASSWORD_PLACEHOLDER"))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand()
                {
                    Connection = conn,
                };
                // Both parameters are created once, and only their values change per entry. The
                // command text is swapped between the three queries.
                cmd.Parameters.Add("@stockCode", System.Data.DbType.AnsiString);
                cmd.Parameters.Add("@formulaId", System.Data.DbType.Decimal);

                foreach (string colour in colourList)
                {
                    //Extract colour details
                    string[] details = colour.Split(',');
                    string stockCode = details[0];
                    double formulaId;
                    // A non-numeric formula id skips the entry quietly. A non-integer quantity in
                    // details[2] throws, and so does an entry with fewer than three fields; either
                    // one aborts the whole list.
                    if (!double.TryParse(details[1], out formulaId)) { continue; } // If parse fails, try next colour
                    int quantity = int.Parse(details[2]);

                    // Assign main fields
                    double litres = 0;
                    // These defaults remain when a query returns no row, so an unknown stock code
                    // gives 0 litres and an empty range.
                    string range = "";
                    string brand = "";
                    string colourName = "";
                    string colourBase = "";
                    string reference = "";
                    string undercoat = "";
                    int coats = 0;
                    string intExt = "";

                    cmd.Parameters["@stockCode"].Value = stockCode;
                    cmd.Parameters["@formulaId"].Value = formulaId;

                    // Get product specific fields
                    cmd.CommandText =
                        @"SELECT litres, range FROM ProductCodeBaseLink 
                        LEFT JOIN ProductBase ON ProductCodeBaseLink.baseID = ProductBase.baseID
                        LEFT JOIN ProductRange ON ProductBase.rangeID = ProductRange.rangeID
                        WHERE stockCode = @stockCode";
                    // If several rows match, the loop keeps the last row's values.
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // TryParse writes 0 when it fails, so a non-numeric litres value ends
                            // up as 0 rather than keeping an earlier value.
                            double.TryParse(reader["litres"].ToString(), out litres);
                            range = reader["range"].ToString();
                        }
                    }

                    // Get colour specific fields
                    cmd.CommandText =
                        @"SELECT * FROM FormulaHeader 
                        LEFT JOIN ColourBase on FormulaHeader.baseID = ColourBase.baseID
                        LEFT JOIN Manufacturer on FormulaHeader.manufacturerID = Manufacturer.manufacturerID
                            WHERE formulaID = @formulaId";
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            brand = reader["manufacturer"].ToString();
                            colourName = reader["colourName"].ToString();
                            colourBase = reader["base"].ToString();
                            reference = reader["reference"].ToString();
                            undercoat = reader["undercoatID"].ToString();
                            intExt = reader["intext"].ToString();
                            // An unparseable coats value likewise becomes 0, which prints as "0
                            // coats required for coverage".
                            int.TryParse(reader["coats"].ToString(), out coats);
                        }
                    }

                    // Coats become text, for example 1 gives "1 coat required for coverage" and 3
                    // gives "3 coats required for coverage". Customer code and the product code
                    // fields are empty, and postcode stays 0 unless the address block below sets
                    // it.
                    Label label = new Label("", quantity, brand, colourName, reference, litres, intExt, undercoat + (undercoat != " " ? " undercoat recommended" : ""), coats + (coats == 1? " coat required for coverage" : " coats required for coverage"), formulaId, colourBase, "", "", range, "", "", "", "", "", "", 0, "", false);
                    
                    // Add address if one exists
                    if (!string.IsNullOrEmpty(Settings.Default.LabelAddress))
                    {
                        Dictionary<string, string> address = LabelAddress.DeserializeAddress(Settings.Default.LabelAddress);
                        if (address.ContainsKey("CompanyName")) { label.address_line_0 = address["CompanyName"]; }
                        if (address.ContainsKey("StreetAddress")) { label.address_line_1 = address["StreetAddress"]; }
                        if (address.ContainsKey("Suburb")) { label.address_line_2 = address["Suburb"]; }
                        if (address.ContainsKey("State")) { label.address_line_3 = address["State"]; }
                        if (address.ContainsKey("Phone")) { label.phone_number = address["Phone"]; }
                        if (address.ContainsKey("Postcode") && !string.IsNullOrWhiteSpace(address["Postcode"])) { label.postcode = int.Parse(address["Postcode"]); }
                    }

                    // Get tints
                    cmd.CommandText = @"SELECT * FROM FormulaTint WHERE formulaID = @formulaId ORDER BY sequence ASC";
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string tinterId = reader["tinterID"].ToString();
                            // float.Parse throws on a non-numeric value. The stored units are
                            // multiplied by the label's litreage, so 2.5 units on a 4-litre label
                            // gives 10.
                            float units = float.Parse(reader["units"].ToString());
                            units *= (float)label.litreage;
                            label.addTint(tinterId, units);
                        }
                    }

                    labels.Add(label);
                }

                // All entries go to a single print call after the loop.
                LabelPrint printer = new LabelPrint();
                printer.print(labels);
            }
        }

        public static void CreateLabelFromCustomString(string labelString)
        {
            // The decoded text after the first colon is treated as CSV, in which quoted fields may
            // contain commas.
            string argsString = HttpUtility.UrlDecode(labelString).Split(':')[1];
            TextFieldParser reader = new TextFieldParser(new System.IO.StringReader(argsString));
            reader.HasFieldsEnclosedInQuotes = true;
            reader.SetDelimiters(",");
            string[] fields = null;

            // Only the last line's fields are kept. An empty record leaves fields null, and the
            // indexing below then throws.
            while (!reader.EndOfData)
            {
                fields = reader.ReadFields();
            }


            ArrayList labels = new ArrayList();

            // At least nine fields are needed, in this order: litres, range name, undercoat,
            // coats, four tint slots and manufacturer. For example,
            // "2,RangeA,Primer,2,AB-1.5,CD-0.5,,,BrandX". Fewer fields throw
            // IndexOutOfRangeException.
            double litres = double.Parse(fields[0]);
            string rangeName = fields[1];
            string undercoat = fields[2];
            int coatsRequired = int.Parse(fields[3]);
            List<string> tints = new List<string>() { fields[4], fields[5], fields[6], fields[7] };
            string manufacturer = fields[8];

            // Quantity is fixed at 1 and the formula id at 0. The undercoat suffix is added only
            // when the undercoat text is not blank.
            Label label = new Label("", 1, "", manufacturer, "", litres, "", undercoat+ (!string.IsNullOrWhiteSpace(undercoat)? " undercoat recommended" : ""), coatsRequired +  (coatsRequired == 1 ? " coat required for coverage" : " coats required for coverage"), 0, rangeName, "", "", "", "", "", "", "", "", "", 0, "", false);

            // Same address override as in CreateLabelsFromUrl, including the int.Parse on a
            // non-blank postcode.
            if (!string.IsNullOrEmpty(Settings.Default.LabelAddress))
            {
                Dictionary<string, string> address = LabelAddress.DeserializeAddress(Settings.Default.LabelAddress);
                if (address.ContainsKey("CompanyName")) { label.address_line_0 = address["CompanyName"]; }
                if (address.ContainsKey("StreetAddress")) { label.address_line_1 = address["StreetAddress"]; }
                if (address.ContainsKey("Suburb")) { label.address_line_2 = address["Suburb"]; }
                if (address.ContainsKey("State")) { label.address_line_3 = address["State"]; }
                if (address.ContainsKey("Phone")) { label.phone_number = address["Phone"]; }
                if (address.ContainsKey("Postcode") && !string.IsNullOrWhiteSpace(address["Postcode"])) { label.postcode = int.Parse(address["Postcode"]); }
            }

            foreach (string tint in tints)
            {
                // Each tint slot has the form "id-units". Slots with no hyphen, a blank id or
                // non-numeric units are skipped. For example, "AB-1.5" on a 2-litre label adds
                // tint AB with 3 units. With more than one hyphen, only the text between the first
                // and second is read as the units.
                if (tint.Contains('-'))
                {
                    string[] tintPair = tint.Split('-');
                    string tinterId = tintPair[0];
                    if (string.IsNullOrWhiteSpace(tinterId)) { continue; }

                    float tintUnits;
                    if (!float.TryParse(tintPair[1], out tintUnits)) { continue; }
                    label.addTint(tinterId, tintUnits * (float)litres);
                }
            }

            // Exactly one label is built per call, and it is printed immediately.
            labels.Add(label);
            LabelPrint printer = new LabelPrint();
            printer.print(labels);
        }

    }
}
