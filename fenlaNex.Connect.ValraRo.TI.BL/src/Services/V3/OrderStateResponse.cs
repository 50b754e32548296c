/*
 * Wraps a list of OrderStateResponseItem values. The list is optional, starts as null and is left
 * out of written JSON when null, so readers must null-check Items before enumerating it.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderStateResponse
    {
        [global::Newtonsoft.Json.JsonProperty("Items", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderStateResponseItem> Items { get; set; }
    }
}
