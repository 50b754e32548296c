/*
 * Same names and values as the ImportStatus in fenlaNex.Core.Api.V2.Response, but a separate type,
 * so converting between them needs an explicit cast.
 */
namespace fenlaNex.Core.Api.V2.Response.InsuranceCoreData
{
    public enum ImportStatus
    {
        Unhandled = 0,
        Success = 1,
        MissingData = 2
    }
}
