/*
 * Declares synchronous lookups of request materials by id or by a batch of request ids.
 */
using System;
using fenlaNex.Core.Service.V1.RequestMaterial;

namespace fenlaNex.Core.Api
{
    public interface IRequestMaterial
    {
        GetByIdResponse GetById(Int32 id);
        GetListByMultipleRequestIdsResponse GetListByMultipleRequestIds(Int32[] ids);
    }
}
