/*
 * Chooses how a result document is handled: no handling, or remote data transmission.
 */
namespace fenlaNex.Core.Api.V2.Request.Result
{
    public enum DocumentHandlingType
    {
        None = 0,
        RemoteDataTransmission = 1
    }
}
