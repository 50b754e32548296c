/*
 * Describes the patient of an order for JSON transfer, combining name parts, birth date, gender, a
 * street address, an optional post box and identifiers. Every property is optional and is dropped
 * from written JSON when null, so a patient object may carry only some of its fields. Address and
 * PostBox are separate nested objects, and either, both or neither may be set.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareOrderPatient
    {
        /// <summary>
        /// The name parts are kept apart, and nothing here joins AdditionalName, PreWord, Firstname
        /// and Lastname into one display name.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("AdditionalName", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AdditionalName { get; set; }

        [global::Newtonsoft.Json.JsonProperty("PreWord", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PreWord { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Firstname", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Firstname { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Lastname", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Lastname { get; set; }

        /// <summary>
        /// DateOfBirth is a string, not a DateTimeOffset like the dates in
        /// OrderPrepareOrderDetails, so its format is neither parsed nor checked here.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("DateOfBirth", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DateOfBirth { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Title", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }

        /// <summary>
        /// StringEnumConverter writes the gender as its member name and reads names ignoring case;
        /// an unknown name makes deserialization throw.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Gender", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderPrepareOrderPatientGender? Gender { get; set; }

        /// <summary>
        /// The nested address carries the StringLength(9) limit on Number, which is enforced only
        /// by a DataAnnotations validator that visits the nested object.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Address", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderPrepareAddress Address { get; set; }

        [global::Newtonsoft.Json.JsonProperty("PostBox", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public OrderPreparePostBox PostBox { get; set; }

        [global::Newtonsoft.Json.JsonProperty("ExternalPatientId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ExternalPatientId { get; set; }

        /// <summary>
        /// Nullable flag: null is omitted from the JSON rather than sent as false.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("IsHzvPatient", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsHzvPatient { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Department", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Department { get; set; }
    }
}
