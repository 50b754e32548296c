namespace fenlaNex.Core.Api.V2.Request.Authentication
{
    /// <summary>
    /// Second step after Login. MarkDeviceAsTrusted is a plain bool, so leaving it unset sends
    /// false.
    /// </summary>
    public class TwoFactorAuthorizationRequest
    {
        /// <summary>
        /// Authentifizierungs-Token welches in der Login-Response an den Nutzer ausgegeben wurde.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PIN welche per Email oder SMS an den Nutzer versendet wurde.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gerät als vertrauenswürdig markieren
        /// </summary>
        public bool MarkDeviceAsTrusted { get; set; }
    }
}
