/*
 * Gives any IInsuranceCoreData reference the insurance lookups that RestInsuranceCoreData
 * implements. Each method casts the receiver to that class, awaits its same-named method with the
 * arguments unchanged and returns the result. No state is kept here, and the calls need no set
 * order. The cast sits inside an async method, so a receiver of another concrete type does not
 * throw at the call site. Instead the InvalidCastException is stored in the returned task and
 * surfaces when that task is awaited.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Response.InsuranceCoreData;
using fenlaNex.Core.Service.V1.InsuranceCoreData;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestInsuranceCoreDataExtensions
    {
        /// <summary>
        /// The defaults apply only when the caller omits these arguments: billingArea then reaches
        /// RestInsuranceCoreData as "00" and referenceDate as null. Anything the caller does pass
        /// is forwarded without checks.
        /// </summary>
        public static async Task<InsuranceCoreDataResponse> GetInsuranceCoreDataAsync(this IInsuranceCoreData insuranceCoreData, string insuranceIdent, string billingArea = "00", DateTime? referenceDate = null)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).GetInsuranceCoreDataAsync(insuranceIdent, billingArea, referenceDate);
        }
        /// <summary>
        /// The list comes back exactly as RestInsuranceCoreData produced it, so an empty result
        /// passes through unchanged.
        /// </summary>
        public static async Task<IList<InsuranceCoreDataResponse>> SearchInsuranceCoreDataAsync(this IInsuranceCoreData insuranceCoreData, string query)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).SearchInsuranceCoreDataAsync(query);
        }
        public static async Task<string> GetInsurancePrintNameAsync(this IInsuranceCoreData insuranceCoreData, string vknr)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).GetInsurancePrintNameAsync(vknr);
        }
        /// <summary>
        /// GetByIdResponse is resolved through this file's imports. Other extension classes bind
        /// the same simple name through their own imports, and the receiver type decides which
        /// GetByIdAsync overload a call reaches.
        /// </summary>
        public static async Task<GetByIdResponse> GetByIdAsync(this IInsuranceCoreData insuranceCoreData, int id)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).GetByIdAsync(id);
        }
        public static async Task<GetBillingAreaByPrintNameResponse> GetBillingAreaByPrintNameAsync(this IInsuranceCoreData insuranceCoreData, string printName)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).GetBillingAreaByPrintNameAsync(printName);
        }
        public static async Task<GetInsuranceIdentListByInsuranceCoreDataIdResponse> GetInsuranceIdentListByInsuranceCoreDataIdAsync(this IInsuranceCoreData insuranceCoreData, int insuranceCoreDataId)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).GetInsuranceIdentListByInsuranceCoreDataIdAsync(insuranceCoreDataId);
        }
        public static async Task<GetByBillingVknrResponse> GetByBillingVknrAsync(this IInsuranceCoreData insuranceCoreData, string billingVknr)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).GetByBillingVknrAsync(billingVknr);
        }
        public static async Task<GetZipInformationByZipCodeResponse> GetZipInformationByZipCodeAsync(this IInsuranceCoreData insuranceCoreData, string zipCode)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).GetZipInformationByZipCodeAsync(zipCode);
        }
        /// <summary>
        /// The array itself is passed, not a copy. Changes the caller makes to it while the task
        /// runs are therefore visible to RestInsuranceCoreData.
        /// </summary>
        public static async Task<ImportZipInformationResponse> ImportZipInformationAsync(this IInsuranceCoreData insuranceCoreData, ImportZipInformationRequest.ZipInformation[] entries)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).ImportZipInformationAsync(entries);
        }
        public static async Task<GetInsuranceIdentByIdResponse> GetInsuranceIdentByIdAsync(this IInsuranceCoreData insuranceCoreData, int id)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).GetInsuranceIdentByIdAsync(id);
        }
        /// <summary>
        /// None of these awaits uses ConfigureAwait, so each wrapper resumes on the caller's
        /// captured synchronization context, if there is one, before it returns the result.
        /// </summary>
        public static async Task<GetByInsuranceIdentResponse> GetByInsuranceIdentAsync(this IInsuranceCoreData insuranceCoreData, string insuranceIdent)
        {
            return await ((RestInsuranceCoreData)insuranceCoreData).GetByInsuranceIdentAsync(insuranceIdent);
        }
    }
}
