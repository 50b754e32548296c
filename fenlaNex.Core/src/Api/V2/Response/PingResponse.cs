namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt eines Pings.
    /// </summary>
    public class PingResponse
    {
    }
}
