/*
 * Exposes the laboratory operations of ILaboratory as remote calls. Each method builds a request
 * object, puts the current Framework.AuthenticationToken into it where the request has a Token,
 * and hands it to CallRestFunction or CallRestFunctionAsync. The call also carries an
 * implementation type, a version number, the "Laboratory" controller name and a function name.
 * Every operation exists twice, as an awaitable form and a blocking form, and each pair sends the
 * same request to the same function, so a change to one must be mirrored in the other. No state is
 * kept here beyond the framework given at construction, and the token is read afresh at every
 * call.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Laboratory;
using System.Collections.Generic;
using System.Threading.Tasks;
using fenlaNex.Core.Api.V2.Response.Laboratory;
using fenlaNex.Core.Api.V2.Request.Laboratory;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Response;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// In this class, Api calls go with version 2 and Service calls with version 1. The pairing is
    /// written out in each call rather than derived, so a new method must pick both values itself.
    /// </summary>
    public class RestLaboratory : RestBase, ILaboratory
    {
        /// <summary>
        /// Controller segment passed as the third argument of every call in this class, so changing
        /// it redirects all of them at once.
        /// </summary>
        const string RemoteControllerName = "Laboratory";

        /// <summary>
        /// Uses the literal "GetContacts" as the function name rather than nameof, so the remote
        /// name does not follow this method's name. The synchronous GetLaboratoryContacts must keep
        /// the same literal.
        /// </summary>
        public async Task<IList<GetLaboratoryContactResponse>> GetLaboratoryContactsAsync(int laboratoryId)
        {
            return await Framework.CallRestFunctionAsync<IList<GetLaboratoryContactResponse>>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "GetContacts",
                new GetLaboratoryContactRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                });
        }

        /// <summary>
        /// nameof(Get) yields "Get", the name of the synchronous twin, so both forms reach the same
        /// remote function. Renaming Get would also change the function this method calls.
        /// </summary>
        public async Task<IList<GetLaboratoriesResponse>> GetAsync()
        {
            return await Framework.CallRestFunctionAsync<IList<GetLaboratoriesResponse>>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(Get),
                new GetLaboratoriesRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }

        /// <summary>
        /// Sends the id as LaboratoryId on a version 1 Service call. The returned GetByIdResponse
        /// nests the LaboratoryInfo type that UpdateByIdAsync takes, which allows a fetch, edit and
        /// send-back sequence.
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetById),
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = id
                });
        }

        /// <summary>
        /// Looks a laboratory up by its string ident instead of its numeric id. The ident is placed
        /// in the request exactly as given, with no check for null or empty.
        /// </summary>
        public async Task<GetByIdentResponse> GetByIdentAsync(string ident)
        {
            return await Framework.CallRestFunctionAsync<GetByIdentResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetByIdent),
                new GetByIdentRequest
                {
                    Token = Framework.AuthenticationToken,
                    Ident = ident
                });
        }

        /// <summary>
        /// Takes the LaboratoryInfo shape from GetByIdResponse, such as one returned by
        /// GetByIdAsync and then edited. The whole object goes into the request, not single changed
        /// fields.
        /// </summary>
        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.LaboratoryInfo laboratory)
        {
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(UpdateById),
                new UpdateByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    Laboratory = laboratory
                });
        }

        /// <summary>
        /// The sections call and the materials call below share one layout: the numeric id is sent
        /// as LaboratoryId to a version 1 Service function named after the synchronous method. Only
        /// the request type, the response type and the function name differ.
        /// </summary>
        public async Task<GetSectionsByLaboratoryIdResponse> GetSectionsByLaboratoryIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetSectionsByLaboratoryIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetSectionsByLaboratoryId),
                new GetSectionsByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = id
                });
        }

        public async Task<GetMaterialsByLaboratoryIdResponse> GetMaterialsByLaboratoryIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetMaterialsByLaboratoryIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetMaterialsByLaboratoryId),
                new GetMaterialsByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = id
                });
        }

        /// <summary>
        /// Calls the remote function "ExportRequestDirectory", a name that differs from this method
        /// and is written as a literal. skipRequests and requestCount are forwarded without any
        /// checking, so zero or negative values reach the remote side unchanged. query defaults to
        /// null and is sent as null when omitted.
        /// </summary>
        public async Task<GetRequestDirectoryResponse> GetRequestDirectoryAsync(int laboratoryId, int skipRequests, int requestCount, string query = null)
        {
            return await Framework.CallRestFunctionAsync<GetRequestDirectoryResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "ExportRequestDirectory",
                new GetRequestDirectoryRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId,
                    SkipRequests = skipRequests,
                    RequestCount = requestCount,
                    Query = query,
                });
        }

        /// <summary>
        /// Fetches details for one request by its numeric id.
        /// GetRequestDirectoryRequestDetailsByIdentAsync returns the same response type for a
        /// lookup by ident.
        /// </summary>
        public async Task<GetRequestDirectoryRequestDetailsResponse> GetRequestDirectoryRequestDetailsAsync(int requestId)
        {
            return await Framework.CallRestFunctionAsync<GetRequestDirectoryRequestDetailsResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(GetRequestDirectoryRequestDetails),
                new GetRequestDirectoryRequestDetailsRequest
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = requestId,
                });
        }

        /// <summary>
        /// The ident lookup also carries laboratoryId, unlike the id lookup above, and uses its own
        /// request type GetRequestDirectoryRequestDetailsRequestByIdent.
        /// </summary>
        public async Task<GetRequestDirectoryRequestDetailsResponse> GetRequestDirectoryRequestDetailsByIdentAsync(string ident, int laboratoryId)
        {
            return await Framework.CallRestFunctionAsync<GetRequestDirectoryRequestDetailsResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(GetRequestDirectoryRequestDetailsByIdent),
                new GetRequestDirectoryRequestDetailsRequestByIdent
                {
                    Token = Framework.AuthenticationToken,
                    Ident = ident,
                    LaboratoryId = laboratoryId
                });
        }

        /// <summary>
        /// Messages are requested by a result id rather than a laboratory id, through the version 2
        /// Api path.
        /// </summary>
        public async Task<GetLaboratoryMessageResponse> GetMessagesAsync(int resultId)
        {
            return await Framework.CallRestFunctionAsync<GetLaboratoryMessageResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(GetMessages),
                new GetLaboratoryMessagesRequest
                {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        /// <summary>
        /// Awaits the call but discards the SendInquiryResponse, so nothing the remote side returns
        /// reaches the caller. The request is built without a Token, so this call does not read
        /// Framework.AuthenticationToken. The optional fields default to empty strings, not null,
        /// so an omitted field is sent as an empty value.
        /// </summary>
        public async Task SendInquiryAsync(int senderId, string message, string mail = "", string phone = "", string name = "")
        {
            await Framework.CallRestFunctionAsync<SendInquiryResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(SendInquiry),
                new SendInquiryRequest
                {
                    EMail = mail,
                    SenderId = senderId,
                    Message = message,
                    Phone = phone,
                    Name = name,
                });
        }

        /// <summary>
        /// Like GetAsync, this sends only a token. Unlike GetAsync, it goes to the version 1
        /// Service path and returns GetListResponse rather than a list of GetLaboratoriesResponse,
        /// so the two results are not interchangeable.
        /// </summary>
        public async Task<GetListResponse> GetListAsync()
        {
            return await Framework.CallRestFunctionAsync<GetListResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetList),
                new GetListRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly that holds a
        /// RestCoreFramework can create this client. The framework is handed to the RestBase
        /// constructor, and the methods here reach it only through Framework.
        /// </summary>
        internal RestLaboratory(RestCoreFramework framework) : base(framework) { }

        /// <summary>
        /// Blocking twin of GetLaboratoryContactsAsync; its literal "GetContacts" must match the
        /// one used there.
        /// </summary>
        public IList<GetLaboratoryContactResponse> GetLaboratoryContacts(int laboratoryId)
        {
            return Framework.CallRestFunction<IList<GetLaboratoryContactResponse>>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "GetContacts",
                new GetLaboratoryContactRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                });
        }

        /// <summary>
        /// Returns only once CallRestFunction has produced the list, so the calling thread waits
        /// for the remote round trip.
        /// </summary>
        public IList<GetLaboratoriesResponse> Get()
        {
            return Framework.CallRestFunction<IList<GetLaboratoriesResponse>>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(Get),
                new GetLaboratoriesRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }

        /// <summary>
        /// Builds the same request as GetByIdAsync, and nameof(GetById) supplies the function name
        /// both forms share.
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetById),
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = id
                });
        }

        public GetByIdentResponse GetByIdent(string ident)
        {
            return Framework.CallRestFunction<GetByIdentResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetByIdent),
                new GetByIdentRequest
                {
                    Token = Framework.AuthenticationToken,
                    Ident = ident
                });
        }

        /// <summary>
        /// Sends the full LaboratoryInfo, such as one returned by GetById, to the version 1
        /// UpdateById function.
        /// </summary>
        public UpdateByIdResponse UpdateById(GetByIdResponse.LaboratoryInfo laboratory)
        {
            return Framework.CallRestFunction<UpdateByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(UpdateById),
                new UpdateByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    Laboratory = laboratory
                });
        }

        public GetSectionsByLaboratoryIdResponse GetSectionsByLaboratoryId(int id)
        {
            return Framework.CallRestFunction<GetSectionsByLaboratoryIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetSectionsByLaboratoryId),
                new GetSectionsByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = id
                });
        }

        public GetMaterialsByLaboratoryIdResponse GetMaterialsByLaboratoryId(int id)
        {
            return Framework.CallRestFunction<GetMaterialsByLaboratoryIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetMaterialsByLaboratoryId),
                new GetMaterialsByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = id
                });
        }

        /// <summary>
        /// Parameters here are capitalised, unlike those of the async twin, so callers using named
        /// arguments must write LaboratoryId:, SkipRequests: and so on. The values go to
        /// "ExportRequestDirectory" exactly as in GetRequestDirectoryAsync.
        /// </summary>
        public GetRequestDirectoryResponse GetRequestDirectory(int LaboratoryId, int SkipRequests, int RequestCount, string Query = null)
        {
            return Framework.CallRestFunction<GetRequestDirectoryResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                "ExportRequestDirectory",
                new GetRequestDirectoryRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = LaboratoryId,
                    SkipRequests = SkipRequests,
                    RequestCount = RequestCount,
                    Query = Query,
                });
        }

        /// <summary>
        /// RequestId is copied into the request's RequestId field, and nameof gives the function
        /// name GetRequestDirectoryRequestDetails to both forms.
        /// </summary>
        public GetRequestDirectoryRequestDetailsResponse GetRequestDirectoryRequestDetails(int RequestId)
        {
            return Framework.CallRestFunction<GetRequestDirectoryRequestDetailsResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(GetRequestDirectoryRequestDetails),
                new GetRequestDirectoryRequestDetailsRequest
                {
                    Token = Framework.AuthenticationToken,
                    RequestId = RequestId,
                });
        }

        /// <summary>
        /// Like SendInquiryAsync, sends no Token and drops the SendInquiryResponse. The void return
        /// leaves callers nothing to inspect.
        /// </summary>
        public void SendInquiry(int senderId, string message, string mail = "", string phone = "", string name = "")
        {
            Framework.CallRestFunction<SendInquiryResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(SendInquiry),
                new SendInquiryRequest
                {
                    EMail = mail,
                    SenderId = senderId,
                    Message = message,
                    Phone = phone,
                    Name = name,
                });
        }

        /// <summary>
        /// Ident is capitalised here but not in the async twin, which matters only to callers using
        /// named arguments.
        /// </summary>
        public GetRequestDirectoryRequestDetailsResponse GetRequestDirectoryRequestDetailsByIdent(string Ident, int laboratoryId)
        {
            return Framework.CallRestFunction<GetRequestDirectoryRequestDetailsResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(GetRequestDirectoryRequestDetailsByIdent),
                new GetRequestDirectoryRequestDetailsRequestByIdent
                {
                    Token = Framework.AuthenticationToken,
                    Ident = Ident,
                    LaboratoryId = laboratoryId
                });
        }

        /// <summary>
        /// Blocking form of GetMessagesAsync, also keyed by resultId.
        /// </summary>
        public GetLaboratoryMessageResponse GetMessages(int resultId)
        {
            return Framework.CallRestFunction<GetLaboratoryMessageResponse>(
                RemoteImplementationType.Api,
                2,
                RemoteControllerName,
                nameof(GetMessages),
                new GetLaboratoryMessagesRequest
                {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        /// <summary>
        /// Version 1 Service list call; GetListAsync describes how it differs from Get.
        /// </summary>
        public GetListResponse GetList()
        {
            return Framework.CallRestFunction<GetListResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetList),
                new GetListRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }
    }
}
