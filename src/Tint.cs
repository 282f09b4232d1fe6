using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace eWeldadexClient
{
    /// <summary>
    /// One tinter and its volume, on a label or in a dispense formula.
    /// </summary>
    public class Tint
    {
        public string tinter { get; set; }
        public double unitVolume { get; set; }

        public Tint(string tinter, double unitVolume)
        {
            this.tinter = tinter;
            this.unitVolume = unitVolume;
        }

        /// <summary>
        /// Reads the "Tinter" and "UnitVolume" properties of one tint object.
        /// </summary>
        public Tint(JToken tintItem)
        {
            IEnumerable<JProperty> properties = tintItem.Children<JProperty>();
            tinter = properties.FirstOrDefault(x => x.Name == "Tinter").Value.ToString();
            unitVolume = Double.Parse(properties.FirstOrDefault(x => x.Name == "UnitVolume").Value.ToString());
        }
    }
}
