using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Request.InsuranceCoreData;
using fenlaNex.Core.Api.V2.Response.InsuranceCoreData;
using fenlaNex.Core.Service.V1.InsuranceCoreData;
namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Mixes two remote surfaces. The core data, search and print-name calls go to the Api
    /// interface at version 2, and the rest go to the Service interface at version 1. Moving a call
    /// between them also changes which request and response types apply.
    /// </summary>
    public class RestInsuranceCoreData : RestBase, IInsuranceCoreData
    {
        /// <summary>
        /// Shared by the Api version 2 and Service version 1 calls, so both surfaces must expose a
        /// controller under this name.
        /// </summary>
        private const string RemoteControllerName = "InsuranceCoreData";

        internal RestInsuranceCoreData(RestCoreFramework framework)
            : base(framework)
        {            
        }

        /// <summary>
        /// Returns all available informations for a specific insurance ident (KVNA)
        /// </summary>
        public async Task<InsuranceCoreDataResponse> GetInsuranceCoreDataAsync(string insuranceIdent, string billingArea = "00", DateTime? referenceDate = null)
        {
            // billingArea defaults to "00" when omitted. A null referenceDate is sent as null, and
            // the server decides which date applies.
            return await Framework.CallRestFunctionAsync<InsuranceCoreDataResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetCoreData", new InsuranceCoreDataRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceIdent = insuranceIdent,
                BillingArea = billingArea,
                ReferenceDate = referenceDate,
            });
        }


        /// <summary>
        /// Search for undefined core data by a defined query
        /// </summary>
        public async Task<IList<InsuranceCoreDataResponse>> SearchInsuranceCoreDataAsync(string query)
        {
            // Api version 2. The result is a plain list of the same response type that GetCoreData
            // returns, not a wrapper object.
            return await Framework.CallRestFunctionAsync<IList<InsuranceCoreDataResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "SearchCoreData", new InsuranceCoreDataSearchRequest()
            {
                Token = Framework.AuthenticationToken,
                Query = query,
            });
        }

        /// <summary>
        /// Gets the insurance print name by KV-NR (for invoices)
        /// </summary>
        public async Task<string> GetInsurancePrintNameAsync(string vknr)
        {
            // Reuses InsuranceCoreDataRequest and sets only Vknr, so InsuranceIdent, BillingArea
            // and ReferenceDate stay at their defaults. The reply is deserialized straight into a
            // string.
            return await Framework.CallRestFunctionAsync<string>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetInsurancePrintName", new InsuranceCoreDataRequest()
            {
                Token = Framework.AuthenticationToken,
                Vknr = vknr
            });
        }

        /// <summary>
        /// Returns all available InsuranceCoreData informations for a specific id
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            // From here on, the calls use the Service version 1 request types imported from
            // fenlaNex.Core.Service.V1.InsuranceCoreData.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceCoreDataId = id
            });
        }

        /// <summary>
        /// Returns all available InsuranceCoreData informations for a specific print name
        /// </summary>
        public async Task<GetBillingAreaByPrintNameResponse> GetBillingAreaByPrintNameAsync(string printName)
        {
            return await Framework.CallRestFunctionAsync<GetBillingAreaByPrintNameResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetBillingAreaByPrintName", new GetBillingAreaByPrintNameRequest()
            {
                Token = Framework.AuthenticationToken,
                PrintName = printName
            });
        }

        /// <summary>
        /// Retrieves the defined insurance ident (KVNA) list for a specific insurance core data id
        /// </summary>
        public async Task<GetInsuranceIdentListByInsuranceCoreDataIdResponse> GetInsuranceIdentListByInsuranceCoreDataIdAsync(int insuranceCoreDataId)
        {
            // The id is an insurance core data id, not an insurance ident id. The two are separate
            // keys.
            return await Framework.CallRestFunctionAsync<GetInsuranceIdentListByInsuranceCoreDataIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetInsuranceIdentListByInsuranceCoreDataId", new GetInsuranceIdentListByInsuranceCoreDataIdRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceCoreDataId = insuranceCoreDataId
            });
        }

        /// <summary>
        /// Returns all available InsuranceCoreData informations for a specific billing KV-NR
        /// </summary>
        public async Task<GetByBillingVknrResponse> GetByBillingVknrAsync(string billingVknr)
        {
            return await Framework.CallRestFunctionAsync<GetByBillingVknrResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByBillingVknr", new GetByBillingVknrRequest()
            {
                Token = Framework.AuthenticationToken,
                BillingVknr = billingVknr
            });
        }

        /// <summary>
        /// Returns all available Zip informations for a zipCode
        /// </summary>
        public async Task<GetZipInformationByZipCodeResponse> GetZipInformationByZipCodeAsync(string zipCode)
        {
            return await Framework.CallRestFunctionAsync<GetZipInformationByZipCodeResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetZipInformationByZipCode", new GetZipInformationByZipCodeRequest()
            {
                Token = Framework.AuthenticationToken,
                ZipCode = zipCode
            });
        }

        /// <summary>
        /// Inserts or updates Zip information
        /// </summary>
        public async Task<ImportZipInformationResponse> ImportZipInformationAsync(ImportZipInformationRequest.ZipInformation[] entries)
        {
            // Always throws NotImplementedException, and no request is sent. Because the method is
            // async, the exception is stored in the returned task and surfaces on await rather
            // than at the call.
            throw new NotImplementedException("Das scheint unvollständig zu sein. Hier fehlt die Möglichkeit der Authenzifierung via Parametern. Oder diese Funktion ist nur für die Nutzung durch die Webseite selbst gedacht.");
        }

        /// <summary>
        /// Returns all available InsuranceIdent informations for a specific id
        /// </summary>
        public async Task<GetInsuranceIdentByIdResponse> GetInsuranceIdentByIdAsync(int id)
        {
            // Looks up one insurance ident record by its own numeric id. GetByInsuranceIdent does
            // the lookup by the ident string instead.
            return await Framework.CallRestFunctionAsync<GetInsuranceIdentByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetInsuranceIdentById", new GetInsuranceIdentByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceIdentId = id
            });
        }

        /// <summary>
        /// Returns all available InsuranceIdent informations for a specific insurance ident (KVNA)
        /// </summary>
        public async Task<GetByInsuranceIdentResponse> GetByInsuranceIdentAsync(string insuranceIdent)
        {
            return await Framework.CallRestFunctionAsync<GetByInsuranceIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByInsuranceIdent", new GetByInsuranceIdentRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceIdent = insuranceIdent
            });
        }
        /// <summary>
        /// Returns all available informations for a specific insurance ident (KVNA)
        /// </summary>
        public InsuranceCoreDataResponse GetInsuranceCoreData(string insuranceIdent, string billingArea = "00", DateTime? referenceDate = null)
        {
            // Blocking twin of GetInsuranceCoreDataAsync, with the same "00" default for
            // billingArea. The two defaults must be kept equal.
            return Framework.CallRestFunction<InsuranceCoreDataResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetCoreData", new InsuranceCoreDataRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceIdent = insuranceIdent,
                BillingArea = billingArea,
                ReferenceDate = referenceDate,
            });
        }


        /// <summary>
        /// Search for undefined core data by a defined query
        /// </summary>
        public IList<InsuranceCoreDataResponse> SearchInsuranceCoreData(string query)
        {
            return Framework.CallRestFunction<IList<InsuranceCoreDataResponse>>(RemoteImplementationType.Api, 2, RemoteControllerName, "SearchCoreData", new InsuranceCoreDataSearchRequest()
            {
                Token = Framework.AuthenticationToken,
                Query = query,
            });
        }

        /// <summary>
        /// Gets the insurance print name by KV-NR (for invoices)
        /// </summary>
        public string GetInsurancePrintName(string vknr)
        {
            // Blocking twin of GetInsurancePrintNameAsync. Only Vknr is filled in.
            return Framework.CallRestFunction<string>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetInsurancePrintName", new InsuranceCoreDataRequest()
            {
                Token = Framework.AuthenticationToken,
                Vknr = vknr
            });
        }

        /// <summary>
        /// Returns all available InsuranceCoreData informations for a specific id
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceCoreDataId = id
            });
        }

        /// <summary>
        /// Returns all available InsuranceCoreData informations for a specific print name
        /// </summary>
        public GetBillingAreaByPrintNameResponse GetBillingAreaByPrintName(string printName)
        {
            return Framework.CallRestFunction<GetBillingAreaByPrintNameResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetBillingAreaByPrintName", new GetBillingAreaByPrintNameRequest()
            {
                Token = Framework.AuthenticationToken,
                PrintName = printName
            });
        }

        /// <summary>
        /// Retrieves the defined insurance ident (KVNA) list for a specific insurance core data id
        /// </summary>
        public GetInsuranceIdentListByInsuranceCoreDataIdResponse GetInsuranceIdentListByInsuranceCoreDataId(int insuranceCoreDataId)
        {
            return Framework.CallRestFunction<GetInsuranceIdentListByInsuranceCoreDataIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetInsuranceIdentListByInsuranceCoreDataId", new GetInsuranceIdentListByInsuranceCoreDataIdRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceCoreDataId = insuranceCoreDataId
            });
        }

        /// <summary>
        /// Returns all available InsuranceCoreData informations for a specific billing KV-NR
        /// </summary>
        public GetByBillingVknrResponse GetByBillingVknr(string billingVknr)
        {
            return Framework.CallRestFunction<GetByBillingVknrResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByBillingVknr", new GetByBillingVknrRequest()
            {
                Token = Framework.AuthenticationToken,
                BillingVknr = billingVknr
            });
        }

        /// <summary>
        /// Returns all available Zip informations for a zipCode
        /// </summary>
        public GetZipInformationByZipCodeResponse GetZipInformationByZipCode(string zipCode)
        {
            return Framework.CallRestFunction<GetZipInformationByZipCodeResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetZipInformationByZipCode", new GetZipInformationByZipCodeRequest()
            {
                Token = Framework.AuthenticationToken,
                ZipCode = zipCode
            });
        }

        /// <summary>
        /// Inserts or updates Zip information
        /// </summary>
        public ImportZipInformationResponse ImportZipInformation(ImportZipInformationRequest.ZipInformation[] entries)
        {
            // Always throws NotImplementedException directly at the call, since this variant is
            // not async.
            throw new NotImplementedException("Das scheint unvollständig zu sein. Hier fehlt die Möglichkeit der Authenzifierung via Parametern. Oder diese Funktion ist nur für die Nutzung durch die Webseite selbst gedacht.");
        }

        /// <summary>
        /// Returns all available InsuranceIdent informations for a specific id
        /// </summary>
        public GetInsuranceIdentByIdResponse GetInsuranceIdentById(int id)
        {
            return Framework.CallRestFunction<GetInsuranceIdentByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetInsuranceIdentById", new GetInsuranceIdentByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceIdentId = id
            });
        }

        /// <summary>
        /// Returns all available InsuranceIdent informations for a specific insurance ident (KVNA)
        /// </summary>
        public GetByInsuranceIdentResponse GetByInsuranceIdent(string insuranceIdent)
        {
            // Service version 1 lookup by ident string. It differs from GetInsuranceCoreData,
            // which uses Api version 2 and also takes a billing area and date.
            return Framework.CallRestFunction<GetByInsuranceIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByInsuranceIdent", new GetByInsuranceIdentRequest()
            {
                Token = Framework.AuthenticationToken,
                InsuranceIdent = insuranceIdent
            });
        }
    }
}
