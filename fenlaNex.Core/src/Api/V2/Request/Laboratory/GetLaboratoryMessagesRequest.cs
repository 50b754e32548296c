namespace fenlaNex.Core.Api.V2.Request.Laboratory
{
    /// <summary>
    /// Anfragestruktur der Methode um die Laboratory-Messages für ein
    /// Laborergebnis zu bekommen.
    /// </summary>
    public class GetLaboratoryMessagesRequest
    {
        /// <summary>
        /// Token zur Erkennung des anfragenden Benutzers.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Identifikation des Laborergebnisses.
        /// </summary>
        public int ResultId { get; set; }
    }
}
