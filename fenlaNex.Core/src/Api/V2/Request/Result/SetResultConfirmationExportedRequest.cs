using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Methode um Resultate als bereits von einer Fremd-Software
    /// ausgewertet zu markieren.
    /// </summary>
    public class SetResultConfirmationExportedRequest
    {
        /// <summary>
        /// Absender der Anfrage. Token oder Username/Passwort muss angegeben
        /// werden.
        /// </summary>
        public LoginRequest Authentication { get; set; }
        
        /// <summary>
        /// Liste der Ergebnisidentifikation.
        /// </summary>
        public List<int> ResultIdList { get; set; }
    }
}
