namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwort für das laden von PN-Einstellungen.
    /// </summary>
    public class GetPushSettingsResponse
    {
        /// <summary>
        /// PN bei neuem nicht pathologischen Wert.
        /// </summary>
        public bool PushNormal { get; set; }

        /// <summary>
        /// PN bei neuem pathologischen Wert.
        /// </summary>
        public bool PushPatho { get; set; }

        /// <summary>
        /// PN bei neuem schwerpathologischen Wert.
        /// </summary>
        public bool PushHighPatho { get; set; }

        /// <summary>
        /// PN bei neuem dringenden Wert.
        /// </summary>
        public bool PushUrgent { get; set; }

        /// <summary>
        /// PN bei neuen ungelesenen Ergebnissen.
        /// </summary>
        public bool PushConfirmable { get; set; }

        /// <summary>
        /// PN bei neuen ungelesenen Nachrichten.
        /// </summary>
        public bool PushNews { get; set; }
    }
}
