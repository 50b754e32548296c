/*
 * Holds a post box address, the alternative that OrderPrepareOrderPatient carries beside its
 * street Address. All four strings are optional and omitted from JSON when null.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPreparePostBox
    {
        /// <summary>
        /// The property shares its JSON name with the class, so in a patient's JSON it appears as
        /// PostBox nested inside PostBox.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("PostBox", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PostBox { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Zip", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Zip { get; set; }

        [global::Newtonsoft.Json.JsonProperty("City", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string City { get; set; }

        [global::Newtonsoft.Json.JsonProperty("CountryCode", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountryCode { get; set; }
    }
}
