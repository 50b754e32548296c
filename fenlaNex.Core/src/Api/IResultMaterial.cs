/*
 * Declares synchronous lookups of result materials by their own id or by result id.
 */
using System;
using fenlaNex.Core.Service.V1.ResultMaterial;

namespace fenlaNex.Core.Api
{
    public interface IResultMaterial
    {
        GetByIdResponse GetById(Int32 id);
        GetListByResultIdResponse GetListByResultId(Int32 resultId);
    }
}
