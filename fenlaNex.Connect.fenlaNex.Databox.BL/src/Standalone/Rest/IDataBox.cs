/*
 * Declares the remote data-box calls: fetch one box by id, list the available boxes, and request
 * export messages for several boxes.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api.V2.Response.DataBox;
using fenlaNex.Core.Service.V1.DataBox;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Rest;
public interface IDataBox
{
    Task<GetByIdResponse> GetByIdAsync(int id);

    /// <summary>
    /// The offset is optional and defaults to null.
    /// </summary>
    Task<GetMessagesForExportResponse> GetMessagesForExportAsync(int[] dataBoxIds, int retrievalLimit, int? offset = null);

    Task<GetAvailableDataBoxesResponse> GetAvailableDataBoxesAsync();
}
