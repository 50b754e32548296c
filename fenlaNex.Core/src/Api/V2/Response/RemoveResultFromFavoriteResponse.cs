namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für das entfernen von der Favoriten Liste.
    /// </summary>
    public class RemoveResultFromFavoriteResponse
    {
        /// <summary>
        /// Gibt an ob der Request erfolgreich war.
        /// </summary>
        public bool Successful { get; set; }
    }
}
