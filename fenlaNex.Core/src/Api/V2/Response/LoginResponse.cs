namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für den Login.
    /// </summary>
    public class LoginResponse
    {
        /// <summary>
        /// Token für den Login.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Passwort ist abgelaufen.
        /// </summary>
        public bool PasswordExpired { get; set; }

        /// <summary>
        /// Benötigt 2-Faktor-Authentifizierung.
        /// </summary>
        public bool RequiresSecondFactor { get; set; }

        /// <summary>
        /// Registrierung des Zweitfaktors nicht abgeschlossen.
        /// </summary>
        public bool TwoFactorRegistrationIncomplete { get; set; }
    }
}
