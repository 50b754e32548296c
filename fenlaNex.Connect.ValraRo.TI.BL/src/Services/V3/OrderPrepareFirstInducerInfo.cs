/*
 * Pairs a Lanr string with a Bsnr string, both optional and omitted from JSON when null;
 * OrderPrepareOrderDetails holds it as FirstInducer, beside its own Lanr and Bsnr fields.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareFirstInducerInfo
    {
        [global::Newtonsoft.Json.JsonProperty("Lanr", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lanr { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Bsnr", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Bsnr { get; set; }
    }
}
