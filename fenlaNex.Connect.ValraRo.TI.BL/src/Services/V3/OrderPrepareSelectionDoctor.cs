/*
 * Describes one selectable doctor by identifier, name and an attributes enum;
 * OrderPrepareSelectionSender lists these in Doctors.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareSelectionDoctor
    {
        [global::Newtonsoft.Json.JsonProperty("Identifier", Required = global::Newtonsoft.Json.Required.AllowNull)]
        public string Identifier { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Name", Required = global::Newtonsoft.Json.Required.AllowNull)]
        public string Name { get; set; }

        /// <summary>
        /// With Always, JSON that lacks Attributes or sets it to null fails to deserialize. A new
        /// instance holds the enum's zero value until Attributes is assigned.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Attributes", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareSelectionDoctorAttributes Attributes { get; set; }
    }
}
