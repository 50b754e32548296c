/*
 * Declares synchronous lookups linking requests and documents: by id, by document, by one request
 * or by several requests.
 */
using System;
using fenlaNex.Core.Service.V1.RequestDocument;

namespace fenlaNex.Core.Api
{
    public interface IRequestDocument
    {
        GetByIdResponse GetById(Int32 id);
        GetListByDocumentIdResponse GetListByDocumentId(Int32 documentId);

        GetListByRequestIdResponse GetListByRequestId(Int32 requestId);
        GetListByMultipleRequestIdsResponse GetListByMultipleRequestIds(Int32[] requestIds);
    }
}
