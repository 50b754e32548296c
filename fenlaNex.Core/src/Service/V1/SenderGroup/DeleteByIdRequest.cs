using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.SenderGroup
{
    /// <summary>
    /// Entfernt eine Kundengruppe über die Datenbank-Id.
    /// </summary>
    public class DeleteByIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Datenbank-Id der gewünschten Kundengruppe.
        /// </summary>
        public int SenderGroupId { get; set; }
    } // class
} // namespace
