using fenlaNex.Core.Components;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Request.Result
{
    /// <summary>
    /// Methode ein bestehendes Ergebnis (von einer oder mehreren IDs) als
    /// Favorit zu markieren oder nicht.
    /// </summary>
    public class SetFavoriteStateByIdRequest : INeedTokenRequest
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
        /// boolscher Wert (kann true oder false sein), zeigt an ob das Ergebnis ein Favorit ist.
        /// </summary>
        public bool IsFavorite { get; set; }
    }
}
