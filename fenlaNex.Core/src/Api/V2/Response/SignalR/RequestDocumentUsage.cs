/*
 * How a requested document is to be used, with Undefined as the zero default.
 */
namespace fenlaNex.Core.Api.V2.Response.SignalR
{
    public enum RequestDocumentUsage
    {
        Undefined = 0,
        ForPrinting = 1,
        ForExternal = 2,
        NotForPrinting = 3
    }
}
