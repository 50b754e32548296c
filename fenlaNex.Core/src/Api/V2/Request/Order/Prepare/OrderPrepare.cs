using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Struktur für die Vorlage eines neuen Auftrags.
    /// </summary>
    public class OrderPrepare
    {
        /// <summary>
        /// Patienteninformationen.
        /// </summary>
        public OrderPreparePatient Patient { get; set; } = new OrderPreparePatient();
        
        /// <summary>
        /// Auftragsinformationen.
        /// </summary>
        public OrderPrepareOrder Order { get; set; } = new OrderPrepareOrder();
        
        /// <summary>
        /// Anhänge zum Auftrag.
        /// </summary>
        public List<OrderAttachment> Attachments { get; set; } = new List<OrderAttachment>();
    }
}
