/*
 * Declares synchronous sender operations: lookups by id, id batch, laboratory, customer number or
 * bsnr, update and template creation from the info GetById returns, and management of localization
 * restrictions and linked doctors.
 */
using fenlaNex.Core.Service.V1.Sender;
using System;

namespace fenlaNex.Core.Api
{
    public interface ISender
    {
        GetByIdResponse GetById(Int32 id);
        GetListResponse GetList();
        /// <summary>
        /// Shares GetListResponse with GetList and GetListVeterinary, so callers read all three
        /// results the same way.
        /// </summary>
        GetListResponse GetListByMultipleIds(int[] ids);
        GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId);
        GetRestrictedLocalizationsBySenderIdResponse GetRestrictedLocalizationsBySenderId(int id);
        AddLocalizationRestrictionBySenderIdResponse AddLocalizationRestrictionBySenderId(Int32 id, Int32 localizationId);
        RemoveLocalizationRestrictionBySenderIdResponse RemoveLocalizationRestrictionBySenderId(Int32 id, Int32 localizationId);

        UpdateResponse Update(GetByIdResponse.SenderInfo sender);

        GetByLaboratoryCustomerNumberResponse GetByLaboratoryCustomerNumber(int laboratoryId, string customerNumber);

        GetListForLaboratoryByBSNRResponse GetListForLaboratoryByBSNR(int laboratoryId, string bsnr);

        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.SenderInfo sender);
        AddDoctorsByIdResponse AddDoctorsById(Int32 senderId, Int32[] doctorId);

        GetListResponse GetListVeterinary();
    }
}
