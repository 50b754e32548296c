/*
 * Declares synchronous operations on fee numbers of a result data row; update and template
 * creation both take the info type GetById returns.
 */
using System;
using fenlaNex.Core.Service.V1.ResultDataFeeNumber;

namespace fenlaNex.Core.Api
{
    public interface IResultDataFeeNumber
    {
        GetListByResultDataIdResponse GetListByResultDataId(Int32 resultDataId);
        GetByIdResponse GetById(Int32 id);

        UpdateResponse Update(
            GetByIdResponse.ResultDataFeeNumberInfo resultDataFeeNumber);

        CreateByTemplateResponse CreateByTemplate(
            GetByIdResponse.ResultDataFeeNumberInfo resultDataFeeNumber);

        DeleteByResultDataIdResponse DeleteByResultDataId(Int32 resultDataId);
    }
}
