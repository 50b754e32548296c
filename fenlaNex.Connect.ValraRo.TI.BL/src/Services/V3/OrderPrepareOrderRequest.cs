/*
 * Groups request strings under one form name; OrderPrepareOrderDetails lists these in
 * OrderRequests.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareOrderRequest
    {
        /// <summary>
        /// With AllowNull, Form must appear in JSON being read or deserialization throws, though
        /// null is accepted and is written out as null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Form", Required = global::Newtonsoft.Json.Required.AllowNull)]
        public string Form { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Requests", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Requests { get; set; }
    }
}
