/*
 * Holds a named binary attachment. Data is written to JSON as a base64 string and read back from
 * one, while Name must be present in JSON being read, though it may be null.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareOrderAttachment
    {
        [global::Newtonsoft.Json.JsonProperty("Name", Required = global::Newtonsoft.Json.Required.AllowNull)]
        public string Name { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Data", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public byte[] Data { get; set; }
    }
}
