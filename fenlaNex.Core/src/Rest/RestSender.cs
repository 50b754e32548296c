/*
 * Wraps the operations of the remote "Sender" controller, each offered as an async method and as a
 * blocking method. Each method builds its own request object with the authentication token and its
 * arguments. It passes that request, RemoteImplementationType.Service, the literal 1, the
 * controller name and an operation name string to Framework. The typed response is returned
 * unchanged, with no processing here. The operations read senders by id, customer number,
 * laboratory or BSNR, list them, create and update senders, add doctors and maintain localization
 * restrictions.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Sender;

namespace fenlaNex.Core.Rest
{
    public class RestSender : RestBase, ISender
    {
        /// <summary>
        /// Controller name sent with every call of this class; operation names are passed as
        /// literals beside it, so renaming a C# method does not change the remote operation.
        /// </summary>
        private const string RemoteControllerName = "Sender";

        /// <summary>
        /// The doctorId array goes into DoctorIds as given, so one call carries several doctor ids.
        /// Because the method is async, an exception from building the request or from
        /// CallRestFunctionAsync is stored in the returned task and surfaces when it is awaited.
        /// </summary>
        public async Task<AddDoctorsByIdResponse> AddDoctorsByIdAsync(int senderId, int[] doctorId)
        {
            return await Framework.CallRestFunctionAsync<AddDoctorsByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "AddDoctorsById", new AddDoctorsByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderId = senderId,
                    DoctorIds = doctorId
                });
        }

        /// <summary>
        /// The sender data travels in the request's SenderInfo property; Update sends the same type
        /// under the name Sender.
        /// </summary>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.SenderInfo sender)
        {
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "CreateByTemplate",
                new CreateByTemplateRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderInfo = sender
                });
        }

        /// <summary>
        /// The token is read from Framework at each call, so every request carries the token
        /// current at that moment.
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            return
                await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service,
                    1, RemoteControllerName, "GetById",
                    new GetByIdRequest
                    {
                        Token = Framework.AuthenticationToken,
                        SenderId = id
                    });
        }

        /// <summary>
        /// Both the laboratory id and the customer number are sent; the customer number string is
        /// forwarded without trimming.
        /// </summary>
        public async Task<GetByLaboratoryCustomerNumberResponse> GetByLaboratoryCustomerNumberAsync(int laboratoryId,
            string customerNumber)
        {
            return
                await Framework.CallRestFunctionAsync<GetByLaboratoryCustomerNumberResponse>(
                    RemoteImplementationType.Service, 1, RemoteControllerName,
                    "GetByLaboratoryCustomerNumber", new GetByLaboratoryCustomerNumberRequest
                    {
                        Token = Framework.AuthenticationToken,
                        LaboratoryId = laboratoryId,
                        CustomerNumber = customerNumber
                    });
        }

        /// <summary>
        /// Sends only the token; GetListVeterinaryAsync uses the same request and response types
        /// and differs only in the operation name.
        /// </summary>
        public async Task<GetListResponse> GetListAsync()
        {
            return
                await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service,
                    1, RemoteControllerName, "GetList",
                    new GetListRequest
                    {
                        Token = Framework.AuthenticationToken
                    });
        }

        /// <summary>
        /// Has its own request type with SenderIds but shares GetListResponse with GetList, so
        /// callers read both results the same way.
        /// </summary>
        public async Task<GetListResponse> GetListByMultipleIdsAsync(int[] ids)
        {
            return
                await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service,
                    1, RemoteControllerName, "GetListByMultipleIds",
                    new GetListByMultipleIdsRequest
                    {
                        Token = Framework.AuthenticationToken,
                        SenderIds = ids
                    });
        }

        /// <summary>
        /// The response type is specific to this operation, unlike the list calls that share
        /// GetListResponse.
        /// </summary>
        public async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(int laboratoryId)
        {
            return await Framework.CallRestFunctionAsync<GetListByLaboratoryIdResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "GetListByLaboratoryId", new GetListByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                });
        }

        public async Task<GetListForLaboratoryByBSNRResponse> GetListForLaboratoryByBSNRAsync(int laboratoryId,
            string bsnr)
        {
            return await Framework.CallRestFunctionAsync<GetListForLaboratoryByBSNRResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "GetListForLaboratoryByBSNR", new GetListForLaboratoryByBSNRRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId,
                    Bsnr = bsnr
                });
        }

        /// <summary>
        /// Read counterpart of the Add and Remove restriction calls below, each of which takes one
        /// localization id per call.
        /// </summary>
        public async Task<GetRestrictedLocalizationsBySenderIdResponse> GetRestrictedLocalizationsBySenderIdAsync(
            int id)
        {
            return await Framework.CallRestFunctionAsync<GetRestrictedLocalizationsBySenderIdResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "GetRestrictedLocalizationsBySenderId", new GetRestrictedLocalizationsBySenderIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderId = id
                });
        }

        /// <summary>
        /// Sends the sender id and one localization id; the Remove request carries the same two
        /// fields.
        /// </summary>
        public async Task<AddLocalizationRestrictionBySenderIdResponse> AddLocalizationRestrictionBySenderIdAsync(
            int id, int localizationId)
        {
            return await Framework.CallRestFunctionAsync<AddLocalizationRestrictionBySenderIdResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "AddLocalizationRestrictionBySenderId", new AddLocalizationRestrictionBySenderIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderId = id,
                    LocalizationId = localizationId
                });
        }

        public async Task<RemoveLocalizationRestrictionBySenderIdResponse>
            RemoveLocalizationRestrictionBySenderIdAsync(int id, int localizationId)
        {
            return await Framework.CallRestFunctionAsync<RemoveLocalizationRestrictionBySenderIdResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "RemoveLocalizationRestrictionBySenderId", new RemoveLocalizationRestrictionBySenderIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderId = id,
                    LocalizationId = localizationId
                });
        }

        /// <summary>
        /// Sends the whole SenderInfo object in the Sender property.
        /// </summary>
        public async Task<UpdateResponse> UpdateAsync(GetByIdResponse.SenderInfo sender)
        {
            return await Framework.CallRestFunctionAsync<UpdateResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "Update",
                new UpdateRequest
                {
                    Token = Framework.AuthenticationToken,
                    Sender = sender
                });
        }

        /// <summary>
        /// Here the two list calls differ only in the operation name string.
        /// </summary>
        public async Task<GetListResponse> GetListVeterinaryAsync()
        {
            return
                await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service,
                    1, RemoteControllerName, "GetListVeterinary",
                    new GetListRequest
                    {
                        Token = Framework.AuthenticationToken
                    });
        }

        /// <summary>
        /// Internal, so instances are created only inside this assembly. The framework is handed to
        /// RestBase, and every method reads Framework for the token and for the call itself.
        /// </summary>
        internal RestSender(RestCoreFramework framework) : base(framework)
        {
        }

        /// <summary>
        /// Blocking counterpart of AddDoctorsByIdAsync: same request and operation name, but it
        /// calls CallRestFunction and returns the response directly. Each method builds its own
        /// request, so a change to an operation name or field must be made in both forms.
        /// </summary>
        public AddDoctorsByIdResponse AddDoctorsById(int senderId, int[] doctorId)
        {
            return Framework.CallRestFunction<AddDoctorsByIdResponse>(RemoteImplementationType.Service, 1,
                RemoteControllerName, "AddDoctorsById", new AddDoctorsByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderId = senderId,
                    DoctorIds = doctorId
                });
        }

        /// <summary>
        /// Blocking form of CreateByTemplateAsync; the sender goes out under the same SenderInfo
        /// property.
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.SenderInfo sender)
        {
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "CreateByTemplate",
                new CreateByTemplateRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderInfo = sender
                });
        }

        /// <summary>
        /// Blocking form of GetByIdAsync, sending the id as SenderId.
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetById",
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderId = id
                });
        }

        /// <summary>
        /// Blocking form of GetByLaboratoryCustomerNumberAsync with the same two fields.
        /// </summary>
        public GetByLaboratoryCustomerNumberResponse GetByLaboratoryCustomerNumber(int laboratoryId,
            string customerNumber)
        {
            return Framework.CallRestFunction<GetByLaboratoryCustomerNumberResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "GetByLaboratoryCustomerNumber", new GetByLaboratoryCustomerNumberRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId,
                    CustomerNumber = customerNumber
                });
        }

        /// <summary>
        /// Blocking form of GetListAsync; the request carries nothing but the token.
        /// </summary>
        public GetListResponse GetList()
        {
            return Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetList",
                new GetListRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }

        /// <summary>
        /// Blocking form of GetListByMultipleIdsAsync; the ids array is put into SenderIds as
        /// given.
        /// </summary>
        public GetListResponse GetListByMultipleIds(int[] ids)
        {
            return Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetListByMultipleIds",
                new GetListByMultipleIdsRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderIds = ids
                });
        }

        /// <summary>
        /// Blocking form of GetListByLaboratoryIdAsync.
        /// </summary>
        public GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId)
        {
            return Framework.CallRestFunction<GetListByLaboratoryIdResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "GetListByLaboratoryId", new GetListByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                });
        }

        /// <summary>
        /// Blocking form of GetListForLaboratoryByBSNRAsync; bsnr is forwarded unchanged.
        /// </summary>
        public GetListForLaboratoryByBSNRResponse GetListForLaboratoryByBSNR(int laboratoryId, string bsnr)
        {
            return Framework.CallRestFunction<GetListForLaboratoryByBSNRResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "GetListForLaboratoryByBSNR", new GetListForLaboratoryByBSNRRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId,
                    Bsnr = bsnr
                });
        }

        /// <summary>
        /// Blocking form of GetRestrictedLocalizationsBySenderIdAsync.
        /// </summary>
        public GetRestrictedLocalizationsBySenderIdResponse GetRestrictedLocalizationsBySenderId(int id)
        {
            return Framework.CallRestFunction<GetRestrictedLocalizationsBySenderIdResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "GetRestrictedLocalizationsBySenderId", new GetRestrictedLocalizationsBySenderIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderId = id
                });
        }

        /// <summary>
        /// Blocking form of AddLocalizationRestrictionBySenderIdAsync; one localization id per
        /// call.
        /// </summary>
        public AddLocalizationRestrictionBySenderIdResponse AddLocalizationRestrictionBySenderId(int id,
            int localizationId)
        {
            return Framework.CallRestFunction<AddLocalizationRestrictionBySenderIdResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "AddLocalizationRestrictionBySenderId", new AddLocalizationRestrictionBySenderIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderId = id,
                    LocalizationId = localizationId
                });
        }

        /// <summary>
        /// Blocking form of RemoveLocalizationRestrictionBySenderIdAsync, with the same request
        /// fields as the Add call.
        /// </summary>
        public RemoveLocalizationRestrictionBySenderIdResponse RemoveLocalizationRestrictionBySenderId(int id,
            int localizationId)
        {
            return Framework.CallRestFunction<RemoveLocalizationRestrictionBySenderIdResponse>(
                RemoteImplementationType.Service, 1, RemoteControllerName,
                "RemoveLocalizationRestrictionBySenderId", new RemoveLocalizationRestrictionBySenderIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    SenderId = id,
                    LocalizationId = localizationId
                });
        }

        /// <summary>
        /// Blocking form of UpdateAsync; unlike CreateByTemplate, the sender goes into the Sender
        /// property.
        /// </summary>
        public UpdateResponse Update(GetByIdResponse.SenderInfo sender)
        {
            return Framework.CallRestFunction<UpdateResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "Update",
                new UpdateRequest
                {
                    Token = Framework.AuthenticationToken,
                    Sender = sender
                });
        }

        /// <summary>
        /// Blocking form of GetListVeterinaryAsync, reusing GetListRequest and GetListResponse from
        /// GetList.
        /// </summary>
        public GetListResponse GetListVeterinary()
        {
            return Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service,
                1, RemoteControllerName, "GetListVeterinary",
                new GetListRequest
                {
                    Token = Framework.AuthenticationToken
                });
        }
    }
}
