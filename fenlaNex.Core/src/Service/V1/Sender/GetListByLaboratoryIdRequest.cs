using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Ermöglicht die Abfrage einer Liste der Sender eines Labors über die Datenbank-Id.
    /// </summary>
    public class GetListByLaboratoryIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Datenbank-Id des Labors.
        /// </summary>
        public int LaboratoryId { get; set; }
    } // class
} // namespace
