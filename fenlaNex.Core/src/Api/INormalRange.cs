/*
 * Declares read, create, update and delete operations on normal ranges, keyed either by a record
 * id or by a request id.
 */
#region

using fenlaNex.Core.Service.V1.NormalRange;

#endregion

namespace fenlaNex.Core.Api
{
    public interface INormalRange
    {
        GetListByRequestIdResponse GetListByRequestId(int requestId);

        DeleteByRequestIdResponse DeleteByRequestId(int requestId);

        UpdateResponse Update(GetByIdResponse.NormalRangeInfo normalRange);

        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.NormalRangeInfo normalRange);

        DeleteByIdResponse DeleteById(int id);
    }
}
