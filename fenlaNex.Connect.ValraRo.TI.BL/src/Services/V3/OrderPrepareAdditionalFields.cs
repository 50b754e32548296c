/*
 * Holds one keyed set of string values sent with an order; OrderPrepareOrderDetails lists these in
 * its AdditionalFields collection.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareAdditionalFields
    {
        /// <summary>
        /// With AllowNull, the key must be present in JSON being read or deserialization throws,
        /// but it may be null, and a null key is still written out as null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("AdditionalFieldKey", Required = global::Newtonsoft.Json.Required.AllowNull)]
        public string AdditionalFieldKey { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ValueList", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> ValueList { get; set; }
    }
}
