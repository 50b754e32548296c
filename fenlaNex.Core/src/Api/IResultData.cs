/*
 * Declares synchronous operations on result data rows of a result: list, fetch, update, create
 * from template, find by laboratory test ident and delete by result.
 */
using System;
using fenlaNex.Core.Service.V1.ResultData;

namespace fenlaNex.Core.Api
{
    public interface IResultData
    {
        GetListByResultIdResponse GetListByResultId(Int32 resultId);
        GetByIdResponse GetById(Int32 id);

        UpdateResponse Update(
            GetByIdResponse.ResultDataInfo resultData);

        CreateByTemplateResponse CreateByTemplate(
            GetByIdResponse.ResultDataInfo resultData);

        GetByLaboratoryTestIdentResponse GetByLaboratoryTestIdent(Int32 resultId, String laboratoryTestIdent);

        DeleteByResultIdResponse DeleteByResultId(Int32 resultId);

    }
}
