/*
 * Describes a street address as JSON-bound properties, which OrderPrepareOrderPatient carries as
 * Address. Every property is optional: null values are left out when writing, and missing ones
 * stay null when reading.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareAddress
    {
        /// <summary>
        /// CountryCode is a free string, and nothing in this type checks its format.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("CountryCode", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CountryCode { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Street", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Street { get; set; }

        /// <summary>
        /// StringLength(9) caps Number at nine characters only when a DataAnnotations validator
        /// runs; Newtonsoft ignores it, so a ten-character value still serializes without error.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Number", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        [global::System.ComponentModel.DataAnnotations.StringLength(9)]
        public string Number { get; set; }

        [global::Newtonsoft.Json.JsonProperty("City", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string City { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Zip", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Zip { get; set; }
    }
}
