using fenlaNex.Core.Api.V2.Common;
using System;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt mit allen welche für die Onlineanforderung zur verfügung stehen.
    /// </summary>
    public class OrderPrepareResponse
    {
        /// <summary>
        /// Die URL der Onlineanforderung.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Die Liste mit Absendern.
        /// </summary>
        public IList<OrderPrepareResponseSenderItem> Senders { get; set; }

        /// <summary>
        /// Datum an dem die URL abläuft.
        /// </summary>
        public DateTime? ExpirationDateTime { get; set; }
    }

    /// <summary>
    /// Absender-Element of Onlineanforderung.
    /// </summary>
    public class OrderPrepareResponseSenderItem
    {
        /// <summary>
        /// Einsendernummer.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Name des Einsenders.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Attribute des Einsenders.
        /// </summary>
        public OrderPrepareResponseItemAttribute Attributes { get; set; }

        /// <summary>
        /// Liste an Ärzten des Einsender.
        /// </summary>
        public IList<OrderPrepareResponseDoctorItem> Doctors { get; set; }
    }

    /// <summary>
    /// Arzt-Element der Onlineanforderung.
    /// </summary>
    public class OrderPrepareResponseDoctorItem
    {
        /// <summary>
        /// ArztZnr.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Name des Arztes.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Attribute des Arztes.
        /// </summary>
        public OrderPrepareResponseItemAttribute Attributes { get; set; }
    }
}
