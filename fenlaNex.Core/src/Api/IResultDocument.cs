/*
 * Declares synchronous result-document operations; create and update take the info object from
 * GetById, while listing and deletion are keyed by result id.
 */
using System;
using fenlaNex.Core.Service.V1.ResultDocument;

namespace fenlaNex.Core.Api
{
    public interface IResultDocument
    {
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.ResultDocumentInfo resultDocument);
        GetByIdResponse GetById(Int32 id);
        GetListByResultIdResponse GetListByResultId(Int32 resultId);
        UpdateByIdResponse UpdateById(GetByIdResponse.ResultDocumentInfo resultDocument);
        DeleteByResultIdResponse DeleteByResultId(Int32 resultId);
    }
}
