/*
 * Exposes the remote "Doctor" operations as typed C# methods. Each operation exists twice, as an
 * awaited async method and a blocking twin, and both build the same request. Every method fills a
 * request object with Framework.AuthenticationToken and its own arguments. It then passes that
 * object to Framework.CallRestFunctionAsync or CallRestFunction together with
 * RemoteImplementationType.Service, the literal 1, RemoteControllerName and a function name equal
 * to the method name without "Async". The token is read while each request is built, so a token
 * replaced on the framework applies to the next call. Arguments are passed on unchanged, with no
 * local check for null strings, null DoctorInfo or non-positive ids.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Service.V1.Doctor;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Rest implementation for IDoctor interface.
    /// Use RestCoreFramework.Doctor to access.
    /// </summary>
    public class RestDoctor : RestBase, IDoctor
    {
        /// <summary>
        /// Controller segment shared by all sixteen calls in this class: eight async, eight
        /// blocking. Changing it retargets every one of them at once, while the function names stay
        /// separate string literals in each method. If a method is renamed, its literal must still
        /// match the remote function name. For example, GetListByLanrAsync still sends
        /// "GetListByLanr" and puts the lanr string in the Lanr field. CreateByTemplate and Update
        /// both send a GetByIdResponse.DoctorInfo, the same nested type that GetById returns, in
        /// the DoctorInfo field.
        /// </summary>
        private const string RemoteControllerName = "Doctor";

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="doctor"></param>
        /// <returns></returns>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.DoctorInfo doctor)
        => await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest()
        { 
            Token = Framework.AuthenticationToken,
            DoctorInfo = doctor
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        => await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            DoctorId = id
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="doctorId"></param>
        /// <param name="senderId"></param>
        /// <returns></returns>
        public async Task<GetDoctorStampByDoctorIdAndSenderIdResponse> GetDoctorStampByDoctorIdAndSenderIdAsync(int doctorId, int senderId)
        => await Framework.CallRestFunctionAsync<GetDoctorStampByDoctorIdAndSenderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetDoctorStampByDoctorIdAndSenderId", new GetDoctorStampByDoctorIdAndSenderIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            DoctorId = doctorId,
            SenderId = senderId,
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <returns></returns>
        public async Task<GetListResponse> GetListAsync()
        => await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", new GetListRequest()
        { 
            Token = Framework.AuthenticationToken,
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="lanr"></param>
        /// <returns></returns>
        public async Task<GetListByLanrResponse> GetListByLanrAsync(string lanr)
        => await Framework.CallRestFunctionAsync<GetListByLanrResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLanr", new GetListByLanrRequest()
        { 
            Token = Framework.AuthenticationToken,
            Lanr = lanr
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="senderId"></param>
        /// <returns></returns>
        public async Task<GetListBySenderIdResponse> GetListBySenderIdAsync(int senderId)
        => await Framework.CallRestFunctionAsync<GetListBySenderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListBySenderId", new GetListBySenderIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            SenderId = senderId
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public async Task<GetListByClientIdResponse> GetListByClientIdAsync(int clientId)
        => await Framework.CallRestFunctionAsync<GetListByClientIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByClientId", new GetListByClientIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            ClientId = clientId
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="doctor"></param>
        /// <returns></returns>
        public async Task<UpdateResponse> UpdateAsync(GetByIdResponse.DoctorInfo doctor)
        => await Framework.CallRestFunctionAsync<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update", new UpdateRequest()
        { 
            Token = Framework.AuthenticationToken,
            DoctorInfo = doctor
        });

        /// <summary>
        /// Internal, so only code in this assembly can create the object, and callers outside reach
        /// it through RestCoreFramework.Doctor. The framework is handed to RestBase, and every
        /// method in this class calls through the inherited Framework member. That member supplies
        /// both the authentication token and the CallRestFunction and CallRestFunctionAsync calls.
        /// The constructor stores nothing of its own. Adding a new operation means writing both an
        /// async and a blocking method that build the same request type. Each needs the Token
        /// assignment, or the request goes out without the framework's current token. The pairs
        /// here all keep that Token line.
        /// </summary>
        internal RestDoctor(RestCoreFramework framework) : base(framework) { }
        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="doctor"></param>
        /// <returns></returns>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.DoctorInfo doctor)
        => Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest()
        { 
            Token = Framework.AuthenticationToken,
            DoctorInfo = doctor
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GetByIdResponse GetById(int id)
        => Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            DoctorId = id
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="doctorId"></param>
        /// <param name="senderId"></param>
        /// <returns></returns>
        public GetDoctorStampByDoctorIdAndSenderIdResponse GetDoctorStampByDoctorIdAndSenderId(int doctorId, int senderId)
        => Framework.CallRestFunction<GetDoctorStampByDoctorIdAndSenderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetDoctorStampByDoctorIdAndSenderId", new GetDoctorStampByDoctorIdAndSenderIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            DoctorId = doctorId,
            SenderId = senderId,
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <returns></returns>
        public GetListResponse GetList()
        => Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", new GetListRequest()
        { 
            Token = Framework.AuthenticationToken,
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="lanr"></param>
        /// <returns></returns>
        public GetListByLanrResponse GetListByLanr(string lanr)
        => Framework.CallRestFunction<GetListByLanrResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLanr", new GetListByLanrRequest()
        { 
            Token = Framework.AuthenticationToken,
            Lanr = lanr
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="senderId"></param>
        /// <returns></returns>
        public GetListBySenderIdResponse GetListBySenderId(int senderId)
        => Framework.CallRestFunction<GetListBySenderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListBySenderId", new GetListBySenderIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            SenderId = senderId
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public GetListByClientIdResponse GetListByClientId(int clientId)
        => Framework.CallRestFunction<GetListByClientIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByClientId", new GetListByClientIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            ClientId = clientId
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="doctor"></param>
        /// <returns></returns>
        public UpdateResponse Update(GetByIdResponse.DoctorInfo doctor)
        => Framework.CallRestFunction<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update", new UpdateRequest()
        { 
            Token = Framework.AuthenticationToken,
            DoctorInfo = doctor
        });

    }
}
