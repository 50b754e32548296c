using fenlaNex.Core.Components;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Methode um bestimmte Ergebnisse zu archivieren bzw. die Archivierung
    /// aufzuheben.
    /// </summary>
    public class SetArchivedStateByIdRequest : INeedTokenRequest
    {
        /// <summary>
        /// Benutzertoken.
        /// </summary>
        public string Token { get; set; }
        
        /// <summary>
        /// Ergebnis-Id (oder mehrere, Token muss für sie alle gültig sein um
        /// die Methode auszuführen).
        /// </summary>
        [JsonConverter(typeof(SingleOrArrayJsonConverter<int>))]
        public int[] ResultId { get; set; }

        /// <summary>
        /// boolscher Wert (kann true oder false sein), zeigt an ob archiviert werden soll (true) oder unarchiviert (false).
        /// </summary>
        public bool IsArchived { get; set; }
    }
}
