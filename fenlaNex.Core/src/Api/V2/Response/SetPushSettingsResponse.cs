namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwort auf das speichern der PN-Einstellungen.
    /// </summary>
    public class SetPushSettingsResponse
    {
        /// <summary>
        /// Die Einstellungen konnten gespeichert werden.
        /// </summary>
        public bool Successfully { get; set; }
    }
}
