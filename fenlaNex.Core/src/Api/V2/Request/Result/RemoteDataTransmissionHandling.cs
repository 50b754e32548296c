/*
 * Selects the remote data transmission handling mode; Default is zero, so an unset value reads as
 * Default.
 */
namespace fenlaNex.Core.Api.V2.Request.Result
{
    public enum RemoteDataTransmissionHandling
    {
        Default = 0,
        Standalone = 1
    }
}
