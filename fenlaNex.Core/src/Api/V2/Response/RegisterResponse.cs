namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für die Registrierung des Benutzers.
    /// </summary>
    public class RegisterResponse
    {
    }
}
