/*
 * Declares queries over insurance core data: lookup by insurance ident, free-text search, print
 * names, billing VKNR, zip codes and billing areas, plus a bulk import of zip information. Each
 * method returns its own dedicated response type.
 */
#region

using fenlaNex.Core.Api.V2.Response.InsuranceCoreData;
using fenlaNex.Core.Service.V1.InsuranceCoreData;
using System;
using System.Collections.Generic;

#endregion

namespace fenlaNex.Core.Api
{
    public interface IInsuranceCoreData
    {
        /// <summary>
        /// Callers that omit billingArea pass "00", and referenceDate stays null when it is not
        /// given.
        /// </summary>
        InsuranceCoreDataResponse GetInsuranceCoreData(string insuranceIdent, string billingArea = "00",
            DateTime? referenceDate = null);

        IList<InsuranceCoreDataResponse> SearchInsuranceCoreData(string query);

        string GetInsurancePrintName(string vknr);

        GetByIdResponse GetById(int id);

        GetByBillingVknrResponse GetByBillingVknr(string billingVknr);

        GetZipInformationByZipCodeResponse GetZipInformationByZipCode(string zipCode);

        GetBillingAreaByPrintNameResponse GetBillingAreaByPrintName(string printName);

        GetInsuranceIdentListByInsuranceCoreDataIdResponse GetInsuranceIdentListByInsuranceCoreDataId(
            int insuranceCoreDataId);

        ImportZipInformationResponse ImportZipInformation(
            ImportZipInformationRequest.ZipInformation[] entries);

        GetInsuranceIdentByIdResponse GetInsuranceIdentById(int id);

        GetByInsuranceIdentResponse GetByInsuranceIdent(string insuranceIdent);
    }
}
