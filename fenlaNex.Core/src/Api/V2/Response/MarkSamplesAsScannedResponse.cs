/*
 * Adds no members of its own; its whole shape is inherited from BaseResponse.
 */
namespace fenlaNex.Core.Api.V2.Response
{
    public class MarkSamplesAsScannedResponse : BaseResponse
    {
    }
}
