using System.Collections.Generic;
using Newtonsoft.Json;

namespace eWeldadexClient
{
    /// <summary>
    /// The shop's address for labels, kept as a JSON object in the LabelAddress setting.
    /// </summary>
    static class LabelAddress
    {
        public static Dictionary<string, string> DeserializeAddress(string address)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(address);
        }
    }
}
