/*
 * Carries the details for one label: customer and address, colour and card, product and base,
 * litreage and coat information, plus a list of tints. The constructor sets every property except
 * colour_id, lrv, bdate and comments, which keep their defaults until assigned, and starts tints
 * empty. Tints are appended either from a JSON token, which the Tint constructor interprets, or
 * from a tinter name and volume, where zero volumes are left out.
 */
using System.Collections;
using Newtonsoft.Json.Linq;

namespace eWeldadexClient
{
    public class Label
    {
        public string customer_code { get; set; }
        public int quantity { get; set; }
        public string brand { get; set; }
        public string colour { get; set; }
        public string card { get; set; }
        public int colour_id { get; set; }
        public double litreage { get; set; }
        public string int_ext { get; set; }
        public string undercoat { get; set; }
        public string coats { get; set; }
        public string comments { get; set; }
        public string bdate { get; set; }
        public int lrv { get; set; }
        public double formula_id { get; set; }
        public string base_name { get; set; }
        public string weldadex_range { get; set; }
        public string weldadex_product_code { get; set; }
        public string weldadex_product_name { get; set; }
        public string address_line_0 { get; set; }
        public string address_line_1 { get; set; }
        public string address_line_2 { get; set; }
        public string address_line_3 { get; set; }
        public string address_line_4 { get; set; }
        public string address_line_5 { get; set; }
        public int postcode { get; set; }
        public string phone_number { get; set; }
        /// <summary>
        /// Defaults to false through the optional constructor parameter, so callers only need to
        /// pass it when the label is for a custom strength.
        /// </summary>
        public bool custom_strength { get; set; }
        public ArrayList tints { get; set; }

        public Label(
            string customer_code,
            int quantity,
            string brand,
            string colour,
            string card,
            double litreage,
            string int_ext,
            string undercoat,
            string coats,
            double formula_id,
            string base_name,
            string weldadex_range,
            string weldadex_product_code,
            string weldadex_product_name,
            string address_line_0,
            string address_line_1,
            string address_line_2,
            string address_line_3,
            string address_line_4,
            string address_line_5,
            int postcode,
            string phone_number,
            bool custom_strength = false)
        {
            this.customer_code = customer_code;
            this.quantity = quantity;
            this.brand = brand;
            this.colour = colour;
            this.card = card;
            this.litreage = litreage;
            this.int_ext = int_ext;
            this.undercoat = undercoat;
            this.coats = coats;
            this.formula_id = formula_id;
            this.base_name = base_name;
            this.weldadex_range = weldadex_range;
            this.weldadex_product_code = weldadex_product_code;
            this.weldadex_product_name = weldadex_product_name;
            this.address_line_0 = address_line_0;
            this.address_line_1 = address_line_1;
            this.address_line_2 = address_line_2;
            this.address_line_3 = address_line_3;
            this.address_line_4 = address_line_4;
            this.address_line_5 = address_line_5;
            this.postcode = postcode;
            this.phone_number = phone_number;
            // Created here so both addTint overloads can append without a null check; if no tints
            // are ever added the list stays empty rather than null.
            this.tints = new ArrayList();
            this.custom_strength = custom_strength;
        }

        public void addTint(JToken tintItem)
        {
            // Passes the whole token to Tint, which does its own key lookup; unlike the other
            // overload, no zero-volume check happens here.
            tints.Add(new Tint(tintItem));
        }

        public void addTint(string tinter, float unitVolume)
        {
            // Exact float comparison: only a volume of exactly zero (including negative zero) is
            // skipped, so a tiny amount such as 0.001 is still added as a tint.
            if (unitVolume == 0)
            {
                AppLogger.logger.Info("Tinter " + tinter + " passed in with tint quantity of zero. Skipping.");
                return;
            }
            tints.Add(new Tint(tinter, unitVolume));
        }
    }
}
