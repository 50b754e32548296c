/*
 * Wraps the list of senders offered for selection when preparing an order.
 */
using System = global::System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Services.V3
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.3.11.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OrderPrepareSelectionResponse
    {
        /// <summary>
        /// Starts as an empty collection, so a new response has an empty list rather than null.
        /// With Always, JSON without Senders, or with null for it, fails to deserialize, and
        /// Newtonsoft's default object reuse adds the read items into this existing collection.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Senders", Required = global::Newtonsoft.Json.Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<OrderPrepareSelectionSender> Senders { get; set; } = new System.Collections.ObjectModel.Collection<OrderPrepareSelectionSender>();

    }
}
