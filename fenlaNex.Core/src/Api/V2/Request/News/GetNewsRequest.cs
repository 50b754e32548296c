
namespace fenlaNex.Core.Api.V2.Request.News
{
    /// <summary>
    /// Anfragestruktur der Methode um Laboranwender News zu bekommen.
    /// </summary>
    public class GetNewsRequest
    {
        /// <summary>
        /// Token zur Erkennung des anfragenden Benutzers.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Labor, für das die News abgefragt werden (optional).
        /// </summary>
        public int? LaboratoryId { get; set; }
        
        /// <summary>
        /// zusätzliche zu übertragenden Informationen.
        /// </summary>
        public AdditionalNewsInformationMask AdditionalInformation { get; set; }
    }
}
