/*
 * Gathers the insurance data of an order into one JSON object, which OrderPrepareOrderDetails
 * carries as Insurance. Every property is optional, and with NullValueHandling.Ignore a null value
 * is dropped from the written JSON rather than sent as null. Dates use DateTimeOffset, so an
 * offset travels with each timestamp. The three enum-typed fields are written as their member
 * names through StringEnumConverter.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareInsuranceInfo
    {
        /// <summary>
        /// InsurantId and InsurantNumber are separate strings, and nothing here links or compares
        /// them.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("InsurantId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InsurantId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("BillingVKNR", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BillingVKNR { get; set; }

        [global::Newtonsoft.Json.JsonProperty("HealthInsuranceNumber", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HealthInsuranceNumber { get; set; }

        /// <summary>
        /// Beginning and ending are independent nullable values: either may be set alone, and
        /// nothing checks that the ending lies after the beginning.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("InsuranceCoverageEnding", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? InsuranceCoverageEnding { get; set; }

        [global::Newtonsoft.Json.JsonProperty("InsuranceCoverageBeginning", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? InsuranceCoverageBeginning { get; set; }

        [global::Newtonsoft.Json.JsonProperty("HealthInsuranceName", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HealthInsuranceName { get; set; }

        /// <summary>
        /// Newtonsoft writes a DateTimeOffset in ISO 8601 form, including its offset, and parses
        /// that form back.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("LastReadTimeOfInsuranceCard", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastReadTimeOfInsuranceCard { get; set; }

        [global::Newtonsoft.Json.JsonProperty("InsurantNumber", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string InsurantNumber { get; set; }

        /// <summary>
        /// StringEnumConverter writes the enum member's name instead of its number. When reading,
        /// it accepts a matching name, ignoring case, or an integer; an unknown name makes
        /// deserialization throw.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("AccountType", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareInsuranceInfoAccountType? AccountType { get; set; }

        /// <summary>
        /// Uses the same converter as AccountType, and null leaves the property out of the JSON
        /// entirely.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("InsuranceType", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareInsuranceInfoInsuranceType? InsuranceType { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Wop", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Wop { get; set; }

        [global::Newtonsoft.Json.JsonProperty("CostCarrierBillingSection", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CostCarrierBillingSection { get; set; }

        /// <summary>
        /// Like the other two enum fields, a value not defined in
        /// OrderPrepareInsuranceInfoPrivateTariff is written as its number, because
        /// StringEnumConverter falls back to the integer when no member name matches.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("PrivateTariff", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareInsuranceInfoPrivateTariff? PrivateTariff { get; set; }
    }
}
