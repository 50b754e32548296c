/*
 * Describes a pregnancy state and its duration as optional JSON values, held by
 * OrderPrepareOrderDetails as Pregnancy.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPreparePregnancyInfo
    {
        /// <summary>
        /// Weeks and days are separate integers with no range check, so 10 weeks and 9 days is kept
        /// as sent rather than normalized to 11 weeks and 2 days.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("DurationWeeks", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DurationWeeks { get; set; }

        [global::Newtonsoft.Json.JsonProperty("DurationDays", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DurationDays { get; set; }

        [global::Newtonsoft.Json.JsonProperty("IsPregnant", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsPregnant { get; set; }
    }
}
