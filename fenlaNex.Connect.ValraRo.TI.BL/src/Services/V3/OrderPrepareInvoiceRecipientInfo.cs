/*
 * Names and addresses the party an order's invoice goes to, held by OrderPrepareOrderDetails as
 * InvoiceRecipient. All five properties are optional strings that are dropped from written JSON
 * when null.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareInvoiceRecipientInfo
    {
        [global::Newtonsoft.Json.JsonProperty("Name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Title", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Title { get; set; }

        /// <summary>
        /// Street, City and Zip are flat strings here, unlike the patient, whose address is a
        /// nested OrderPrepareAddress, so one cannot be assigned to the other without mapping field
        /// by field.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Street", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Street { get; set; }

        [global::Newtonsoft.Json.JsonProperty("City", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string City { get; set; }

        [global::Newtonsoft.Json.JsonProperty("Zip", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Zip { get; set; }
    }
}
