/*
 * Read-only contract for additional fields: fetch one by id, all of them, or those tied to an
 * order, a request, several requests, or several requests narrowed to given form blocks.
 */
using fenlaNex.Core.Service.V1.AdditionalField;

namespace fenlaNex.Core.Api
{
    public interface IAdditionalField
    {
        GetByIdResponse GetById(int id);

        GetListResponse GetList();

        GetListByOrderIdResponse GetListByOrderId(int orderId);

        GetListByRequestIdResponse GetListByRequestId(int requestId);

        GetListByMultipleRequestIdsResponse GetListByMultipleRequestIds(int[] requestIds);

        GetListByMultipleRequestIdsAndFormBlockIdsResponse GetListByMultipleRequestIdsAndFormBlockIds(int[] requestIds,
            int[] formBlockIds);
    }
}
