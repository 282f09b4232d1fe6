/*
 * Records how many units of a colour and base to dispense, with their litreage and product name,
 * and collects the tints of that formula from JSON objects. Each call to addTint reads a tint's
 * UnitVolume and Tinter properties and appends a new Tint to the tints list, which the constructor
 * creates empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace eWeldadexClient
{
    public class DispenseFormula
    {
        public int quantity { get; set; }
        public string colour { get; set; }
        public string card { get; set; }
        public double litreage { get; set; }
        public string base_name { get; set; }
        public string weldadex_product_name { get; set; }
        /// <summary>
        /// Untyped list; addTint only ever adds Tint objects to it, in the order the calls are
        /// made.
        /// </summary>
        public ArrayList tints;

        public DispenseFormula(int quantity, string colour, string card, double litreage, string base_name, string weldadex_product_name)
        {
            this.quantity = quantity;
            this.colour = colour;
            this.card = card;
            this.litreage = litreage;
            this.base_name = base_name;
            this.weldadex_product_name = weldadex_product_name;
            tints = new ArrayList();
        }

        public void addTint(JToken tintItem)
        {
            IEnumerable<JProperty> properties = tintItem.Children<JProperty>();
            // Parsed before the try block, so a missing UnitVolume key throws
            // NullReferenceException without the log entry below, and a non-numeric value throws
            // FormatException from Double.Parse.
            double unitVolume = Double.Parse(properties.FirstOrDefault(x => x.Name == "UnitVolume").Value.ToString());
            try
            {
                tints.Add(new Tint(properties.FirstOrDefault(x => x.Name == "Tinter").Value.ToString(), unitVolume));
            }catch (NullReferenceException)
            {
                AppLogger.logger.Error("Tint JSON not well formed or does not contain all required keys. Cannot add tint to formula.");
                throw;
            }
        }
    }
}
