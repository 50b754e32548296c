/*
 * Returns the outcome of preparing an order: an order identifier and an optional details link.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareResponse
    {
        /// <summary>
        /// With AllowNull, OrderId must be present in the JSON being read or deserialization
        /// throws, but it may be null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("OrderId", Required = global::Newtonsoft.Json.Required.AllowNull)]
        public string OrderId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("DetailsUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DetailsUrl { get; set; }
    }
}
