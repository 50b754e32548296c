using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Ermöglicht die Abfrage eines Senders über die Datenbank-Id des Labors und die Kundennummer.
    /// </summary>
    public class GetByLaboratoryCustomerNumberRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Datenbank-Id des Labors.
        /// </summary>
        public int LaboratoryId { get; set; }

        /// <summary>
        /// Kundennummer des Senders.
        /// </summary>
        public string CustomerNumber { get; set; }
    } // class
} // namespace
