/*
 * Wraps the remote LaboratoryTest controller in typed methods, with an async and a sync version of
 * each operation. Each method builds a request from the framework's current authentication token
 * and its arguments, then calls Framework with a fixed action name. The async versions pass
 * default(CancellationToken), so they cannot be cancelled from here.
 * GetByIdResponse.LaboratoryTestInfo serves as the payload for both template creation and update.
 * AddLaboratoryRequest sends a test id together with a laboratory request id.
 */
using fenlaNex.Core.Service.V1.LaboratoryTest;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public class RestLaboratoryTest : RestBase, fenlaNex.Core.Api.ILaboratoryTest
    {
        /// <summary>
        /// Controller name shared by all twelve methods; it has to match the remote controller.
        /// </summary>
        private const string RemoteControllerName = "LaboratoryTest";

        /// <summary>
        /// The request id is sent in the RequestId field. AddLaboratoryRequestAsync sends a request
        /// id too, but in a field named LaboratoryRequestId.
        /// </summary>
        public async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(int requestId)
        {
            return await Framework.CallRestFunctionAsync<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest { Token = Framework.AuthenticationToken, RequestId = requestId }, default(CancellationToken));
        }

        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest { Token = Framework.AuthenticationToken, LaboratoryTestId = id }, default(CancellationToken));
        }

        /// <summary>
        /// The ident travels as TestIdent together with laboratoryId, so the same ident is always
        /// sent with a laboratory.
        /// </summary>
        public async Task<GetByIdentResponse> GetByIdentAsync(int laboratoryId, string ident)
        {
            return await Framework.CallRestFunctionAsync<GetByIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByIdent", new GetByIdentRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, TestIdent = ident }, default(CancellationToken));
        }

        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.LaboratoryTestInfo laboratoryTest)
        {
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest { Token = Framework.AuthenticationToken, LaboratoryTest = laboratoryTest }, default(CancellationToken));
        }

        /// <summary>
        /// Both parameters are ints, so swapping them still compiles but sends each id in the
        /// other's field. Keep the argument order.
        /// </summary>
        public async Task<AddLaboratoryRequestResponse> AddLaboratoryRequestAsync(int laboratoryTestId, int laboratoryRequestId)
        {
            return await Framework.CallRestFunctionAsync<AddLaboratoryRequestResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "AddLaboratoryRequest", new AddLaboratoryRequestRequest { Token = Framework.AuthenticationToken, LaboratoryTestId = laboratoryTestId, LaboratoryRequestId = laboratoryRequestId }, default(CancellationToken));
        }

        /// <summary>
        /// Same payload type as CreateByTemplateAsync; only the action name UpdateById makes this
        /// an update.
        /// </summary>
        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.LaboratoryTestInfo laboratoryTest)
        {
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateById", new UpdateByIdRequest { Token = Framework.AuthenticationToken, LaboratoryTest = laboratoryTest }, default(CancellationToken));
        }

        /// <summary>
        /// Internal, so only code in this assembly can construct it. The framework goes to RestBase
        /// and is reached later through Framework.
        /// </summary>
        internal RestLaboratoryTest(RestCoreFramework framework) : base(framework) { }

        public GetListByRequestIdResponse GetListByRequestId(int requestId)
        {
            return Framework.CallRestFunction<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest { Token = Framework.AuthenticationToken, RequestId = requestId });
        }

        /// <summary>
        /// Blocking twin of GetByIdAsync; the id goes into LaboratoryTestId.
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest { Token = Framework.AuthenticationToken, LaboratoryTestId = id });
        }

        public GetByIdentResponse GetByIdent(int laboratoryId, string ident)
        {
            return Framework.CallRestFunction<GetByIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByIdent", new GetByIdentRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, TestIdent = ident });
        }

        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LaboratoryTestInfo laboratoryTest)
        {
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest { Token = Framework.AuthenticationToken, LaboratoryTest = laboratoryTest });
        }

        /// <summary>
        /// Blocking version of AddLaboratoryRequestAsync. The same argument-order care applies,
        /// because both ids are ints.
        /// </summary>
        public AddLaboratoryRequestResponse AddLaboratoryRequest(int laboratoryTestId, int laboratoryRequestId)
        {
            return Framework.CallRestFunction<AddLaboratoryRequestResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "AddLaboratoryRequest", new AddLaboratoryRequestRequest { Token = Framework.AuthenticationToken, LaboratoryTestId = laboratoryTestId, LaboratoryRequestId = laboratoryRequestId });
        }

        /// <summary>
        /// Blocking version of UpdateByIdAsync. Its action string must stay identical to the async
        /// one.
        /// </summary>
        public UpdateByIdResponse UpdateById(GetByIdResponse.LaboratoryTestInfo laboratoryTest)
        {
            return Framework.CallRestFunction<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateById", new UpdateByIdRequest { Token = Framework.AuthenticationToken, LaboratoryTest = laboratoryTest });
        }
    }
}
