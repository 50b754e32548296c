namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Absender eines Ergebnisses.
    /// </summary>
    public class SenderInfoResponse
    {
    }
}
