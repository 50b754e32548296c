using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Ermöglicht die Abfrage von Sendern, im Kontext eines Labors und einer BSNR.
    /// </summary>
    public class GetListForLaboratoryByBSNRRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Datenbank-Id des gewünschten Labors.
        /// </summary>
        public int LaboratoryId { get; set; }

        /// <summary>
        /// Gewünschte BSNR.
        /// </summary>
        public string Bsnr { get; set; }
    } // class
} // namespace
