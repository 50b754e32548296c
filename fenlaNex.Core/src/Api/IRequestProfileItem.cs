/*
 * Declares synchronous lookups of the items of request profiles, either for one profile id or for
 * an array of them.
 */
using System;
using fenlaNex.Core.Service.V1.RequestProfileItem;

namespace fenlaNex.Core.Api
{
    public interface IRequestProfileItem
    {
        GetListByRequestProfileIdResponse GetListByRequestProfileId(Int32 requestProfileId);
        GetListByMultipleRequestProfileIdsResponse GetListByMultipleRequestProfileIds(Int32[] requestProfileIds);
    }
}
