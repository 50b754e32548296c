using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Eine einzelne Anmeldung in Bezug auf ein bestimmtes Formular.
    /// </summary>
    public class OrderPrepareOrderRequest
    {
        /// <summary>
        /// Formularcode des Anmeldeformulars (einer Form).
        /// </summary>
        public string Form { get; set; }
        
        /// <summary>
        /// Liste der mit diesem Formular anzumeldenden Untersuchung (ihr
        /// Kürzel, siehe Labor=VZ)
        /// </summary>
        public List<string> Requests { get; set; }
    }
}
