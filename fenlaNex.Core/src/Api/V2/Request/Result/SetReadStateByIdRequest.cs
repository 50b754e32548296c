using fenlaNex.Core.Components;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Methode um bestehende Ergebnisse (über ihre ID bestimmen) als Gelesen
    /// zu markieren.
    /// </summary>
    public class SetReadStateByIdRequest : INeedTokenRequest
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
        /// boolscher Wert (kann true oder false sein), zeigt an ob das Ergebnis als gelesen (true) oder ungelesen (false) markiert werden soll.
        /// </summary>
        public bool IsRead { get; set; }
    }
}
