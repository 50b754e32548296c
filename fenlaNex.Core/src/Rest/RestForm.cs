/*
 * Exposes the remote "Form" operations: creating from a template, reading one form, listing forms
 * by one laboratory, sender or client id, or by arrays of form, order, sender or client ids, and
 * updating a form. Each operation has an async method and a blocking twin that build the same
 * request object. Every request carries Framework.AuthenticationToken, read at build time. It is
 * sent through the framework with RemoteImplementationType.Service, the literal 1, the controller
 * name below and a function name equal to the method name without "Async". Arguments, including
 * the id arrays, are passed on unchanged; this class does not check them for null, emptiness or
 * duplicates.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Service.V1.Form;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Rest implementation for IForm interface.
    /// Use RestCoreFramework.Form to access.
    /// </summary>
    public class RestForm : RestBase, IForm
    {
        /// <summary>
        /// Controller segment shared by all twenty calls in this class, ten async and ten blocking.
        /// Each function name is a separate string literal, repeated once in the async method and
        /// once in its blocking twin, so a rename has to touch both. For example,
        /// GetListByMultipleSenderIdsAsync sends "GetListByMultipleSenderIds" with its array in
        /// SenderIds. Its one-id counterpart GetListBySenderIdAsync sends "GetListBySenderId" with
        /// a single SenderId. CreateByTemplate puts a GetByIdResponse.FormInfo in FormTemplate.
        /// UpdateById puts the same type in Form, which is also the nested type that GetById
        /// returns.
        /// </summary>
        private const string RemoteControllerName = "Form";

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="formTemplate"></param>
        /// <returns></returns>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.FormInfo formTemplate)
        => await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest()
        { 
            Token = Framework.AuthenticationToken,
            FormTemplate = formTemplate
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
            FormId = id
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="laboratoryId"></param>
        /// <returns></returns>
        public async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(int laboratoryId)
        => await Framework.CallRestFunctionAsync<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryId", new GetListByLaboratoryIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            LaboratoryId = laboratoryId
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="formIds"></param>
        /// <returns></returns>
        public async Task<GetListByMultipleIdsResponse> GetListByMultipleIdsAsync(int[] formIds)
        => await Framework.CallRestFunctionAsync<GetListByMultipleIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleIds", new GetListByMultipleIdsRequest()
        { 
            Token = Framework.AuthenticationToken,
            FormIds = formIds
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public async Task<GetListByMultipleOrderIdsResponse> GetListByMultipleOrderIdsAsync(int[] orderIds)
        => await Framework.CallRestFunctionAsync<GetListByMultipleOrderIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleOrderIds", new GetListByMultipleOrderIdsRequest()
        { 
            Token = Framework.AuthenticationToken,
            OrderIds = orderIds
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
        /// <param name="senderIds"></param>
        /// <returns></returns>
        public async Task<GetListByMultipleSenderIdsResponse> GetListByMultipleSenderIdsAsync(int[] senderIds)
        => await Framework.CallRestFunctionAsync<GetListByMultipleSenderIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleSenderIds", new GetListByMultipleSenderIdsRequest()
        { 
            Token = Framework.AuthenticationToken,
            SenderIds = senderIds
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="clientIds"></param>
        /// <returns></returns>
        public async Task<GetListByMultipleClientIdsResponse> GetListByMultipleClientIdsAsync(int[] clientIds)
        => await Framework.CallRestFunctionAsync<GetListByMultipleClientIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleClientIds", new GetListByMultipleClientIdsRequest()
        { 
            Token = Framework.AuthenticationToken,
            ClientIds = clientIds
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
        /// <param name="form"></param>
        /// <returns></returns>
        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.FormInfo form)
        => await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateById", new UpdateByIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            Form = form
        });

        /// <summary>
        /// Internal, so only this assembly creates the object, and outside callers use
        /// RestCoreFramework.Form. The framework is handed to RestBase. Every method here uses the
        /// inherited Framework member both for the authentication token and for the
        /// CallRestFunction or CallRestFunctionAsync call. The constructor keeps no state of its
        /// own. A new operation needs both an async and a blocking method. Each must set Token in
        /// its request, as all twenty existing methods do, or the call leaves without the
        /// framework's current token.
        /// </summary>
        internal RestForm(RestCoreFramework framework) : base(framework) { }
        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="formTemplate"></param>
        /// <returns></returns>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.FormInfo formTemplate)
        => Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest()
        { 
            Token = Framework.AuthenticationToken,
            FormTemplate = formTemplate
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
            FormId = id
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="laboratoryId"></param>
        /// <returns></returns>
        public GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId)
        => Framework.CallRestFunction<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByLaboratoryId", new GetListByLaboratoryIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            LaboratoryId = laboratoryId
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="formIds"></param>
        /// <returns></returns>
        public GetListByMultipleIdsResponse GetListByMultipleIds(int[] formIds)
        => Framework.CallRestFunction<GetListByMultipleIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleIds", new GetListByMultipleIdsRequest()
        { 
            Token = Framework.AuthenticationToken,
            FormIds = formIds
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public GetListByMultipleOrderIdsResponse GetListByMultipleOrderIds(int[] orderIds)
        => Framework.CallRestFunction<GetListByMultipleOrderIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleOrderIds", new GetListByMultipleOrderIdsRequest()
        { 
            Token = Framework.AuthenticationToken,
            OrderIds = orderIds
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
        /// <param name="senderIds"></param>
        /// <returns></returns>
        public GetListByMultipleSenderIdsResponse GetListByMultipleSenderIds(int[] senderIds)
        => Framework.CallRestFunction<GetListByMultipleSenderIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleSenderIds", new GetListByMultipleSenderIdsRequest()
        { 
            Token = Framework.AuthenticationToken,
            SenderIds = senderIds
        });

        /// <summary>
        /// Implementation by Template
        /// </summary>
        /// <param name="clientIds"></param>
        /// <returns></returns>
        public GetListByMultipleClientIdsResponse GetListByMultipleClientIds(int[] clientIds)
        => Framework.CallRestFunction<GetListByMultipleClientIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleClientIds", new GetListByMultipleClientIdsRequest()
        { 
            Token = Framework.AuthenticationToken,
            ClientIds = clientIds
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
        /// <param name="form"></param>
        /// <returns></returns>
        public UpdateByIdResponse UpdateById(GetByIdResponse.FormInfo form)
        => Framework.CallRestFunction<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateById", new UpdateByIdRequest()
        { 
            Token = Framework.AuthenticationToken,
            Form = form
        });

    }
}
