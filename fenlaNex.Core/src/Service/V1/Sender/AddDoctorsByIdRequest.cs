using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Fügt einem Sender für alle User eines Labors Ärzte hinzu. (nicht die Selektierung des Senders)
    /// </summary>
    public class AddDoctorsByIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Token für Authentifizierung.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Id des gewünschten Senders.
        /// </summary>
        public int SenderId { get; set; }
        
         /// <summary>
		/// Id's der gewünschten Ärzte.
		/// </summary>
		public int[] DoctorIds { get; set; }
    } // class
} // namespace
