using System.Collections.Generic;

namespace fenlaNex.Core.Metadata.Data
{
    /// <summary>
    /// Cost carrier billing sections (KTAB, xDT field 4106) by the suffix that marks a special cost
    /// carrier after the health insurance name, e.g. "AOK Bayern SVA" gives "01". A name without any of
    /// these suffixes is billed in the primary section "00" (see OrderDataPreProcessor).
    /// </summary>
    public static class CostCarrierBillingSectionMapping
    {
        public static readonly IReadOnlyList<KeyValuePair<string, string>> Mappings = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("SVA", "01"),  // Sozialversicherungsabkommen
            new KeyValuePair<string, string>("BVG", "02"),  // Bundesversorgungsgesetz
            new KeyValuePair<string, string>("BEG", "03"),  // Bundesentschädigungsgesetz
            new KeyValuePair<string, string>("SHT", "06"),  // Sozialhilfeträger
            new KeyValuePair<string, string>("BVFG", "07"), // Bundesvertriebenengesetz
        };
    }
}
