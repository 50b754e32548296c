namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für das Ausloggen des Benutzers.
    /// </summary>
    public class LogoutResponse
    {
    }
}
