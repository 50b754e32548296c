/*
 * Describes one selectable sender with its identifier, name, attributes enum and the doctors it
 * offers; OrderPrepareSelectionResponse lists these in Senders.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareSelectionSender
    {
        /// <summary>
        /// Identifier and Name use AllowNull: both keys must be present in JSON being read, though
        /// either may be null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Identifier", Required = global::Newtonsoft.Json.Required.AllowNull)]
        public string Identifier { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Name", Required = global::Newtonsoft.Json.Required.AllowNull)]
        public string Name { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Attributes", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareSelectionSenderAttributes Attributes { get; set; }

        /// <summary>
        /// Unlike Senders in the response, Doctors starts as null and stays null when the JSON
        /// omits it, so callers must check it before enumerating.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Doctors", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderPrepareSelectionDoctor> Doctors { get; set; }
    }
}
