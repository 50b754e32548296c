/*
 * Exposes the remote laboratory order operations as typed calls, each in an awaitable and a
 * blocking form. Every method packs its arguments and the framework's current authentication token
 * into a request object. It then hands that request to Framework along with the fixed controller
 * name and an action string. Because the token is read on each call and not stored, a token change
 * on the framework takes effect on the next call. Each sync/async pair sends the same action and
 * request fields and differs only in which framework method it calls.
 */
using fenlaNex.Core.Service.V1.LaboratoryOrder;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public class RestLaboratoryOrder : RestBase, fenlaNex.Core.Api.ILaboratoryOrder
    {
        /// <summary>
        /// Controller name sent with every call in this class, so changing it redirects all
        /// fourteen methods at once; it has to match the name the remote side expects.
        /// </summary>
        private const string RemoteControllerName = "LaboratoryOrder";

        /// <summary>
        /// The id is sent in the LaboratoryOrderId field. Passing default(CancellationToken) means
        /// a caller cannot cancel the request through this method, and any fault in the framework's
        /// task surfaces at the await.
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest { Token = Framework.AuthenticationToken, LaboratoryOrderId = id }, default(CancellationToken));
        }

        public async Task<GetListResponse> GetListAsync(ListFilter filter)
        {
            return await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", new GetListRequest { Token = Framework.AuthenticationToken, Filter = filter }, default(CancellationToken));
        }

        public async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(int orderId)
        {
            return await Framework.CallRestFunctionAsync<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest { Token = Framework.AuthenticationToken, OrderId = orderId }, default(CancellationToken));
        }

        /// <summary>
        /// All three values go into one request, so the lookup by order number also carries the
        /// laboratory and the patient. Compare GetListByOrderNoAsync, which sends only the
        /// laboratory and the order number.
        /// </summary>
        public async Task<GetByOrderNoResponse> GetByOrderNoAsync(int laboratoryId, string orderNo, int patientId)
        {
            return await Framework.CallRestFunctionAsync<GetByOrderNoResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByOrderNo", new GetByOrderNoRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, OrderNo = orderNo, PatientId = patientId }, default(CancellationToken));
        }

        /// <summary>
        /// Takes the same LaboratoryOrderInfo type that GetById returns inside its response, so a
        /// record that was read and then edited can be passed back without conversion.
        /// </summary>
        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.LaboratoryOrderInfo laboratoryOrder)
        {
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateById", new UpdateByIdRequest { Token = Framework.AuthenticationToken, LaboratoryOrder = laboratoryOrder }, default(CancellationToken));
        }

        /// <summary>
        /// Sends the same LaboratoryOrderInfo type as UpdateByIdAsync. Only the action string,
        /// CreateByTemplate rather than UpdateById, tells the two requests apart.
        /// </summary>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.LaboratoryOrderInfo laboratoryOrder)
        {
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest { Token = Framework.AuthenticationToken, LaboratoryOrder = laboratoryOrder }, default(CancellationToken));
        }

        public async Task<GetListByOrderNoResponse> GetListByOrderNoAsync(int laboratoryId, string orderNo)
        {
            return await Framework.CallRestFunctionAsync<GetListByOrderNoResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderNo", new GetListByOrderNoRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, OrderNo = orderNo }, default(CancellationToken));
        }

        /// <summary>
        /// Internal, so only code in this assembly can construct it. The framework passed in goes
        /// to RestBase, and every method later reaches it through Framework.
        /// </summary>
        internal RestLaboratoryOrder(RestCoreFramework framework) : base(framework) { }

        /// <summary>
        /// Blocking twin of GetByIdAsync. Keep its action string and request fields in step with
        /// the async version, because both must reach the same remote action.
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest { Token = Framework.AuthenticationToken, LaboratoryOrderId = id });
        }

        public GetListResponse GetList(ListFilter filter)
        {
            return Framework.CallRestFunction<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", new GetListRequest { Token = Framework.AuthenticationToken, Filter = filter });
        }

        public GetListByOrderIdResponse GetListByOrderId(int orderId)
        {
            return Framework.CallRestFunction<GetListByOrderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderId", new GetListByOrderIdRequest { Token = Framework.AuthenticationToken, OrderId = orderId });
        }

        /// <summary>
        /// Blocking version of GetByOrderNoAsync. It sends laboratory, order number and patient
        /// together in one request.
        /// </summary>
        public GetByOrderNoResponse GetByOrderNo(int laboratoryId, string orderNo, int patientId)
        {
            return Framework.CallRestFunction<GetByOrderNoResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByOrderNo", new GetByOrderNoRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, OrderNo = orderNo, PatientId = patientId });
        }

        public UpdateByIdResponse UpdateById(GetByIdResponse.LaboratoryOrderInfo laboratoryOrder)
        {
            return Framework.CallRestFunction<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateById", new UpdateByIdRequest { Token = Framework.AuthenticationToken, LaboratoryOrder = laboratoryOrder });
        }

        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LaboratoryOrderInfo laboratoryOrder)
        {
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest { Token = Framework.AuthenticationToken, LaboratoryOrder = laboratoryOrder });
        }

        /// <summary>
        /// Unlike GetByOrderNo, this sends no patient id, only the laboratory and the order number.
        /// </summary>
        public GetListByOrderNoResponse GetListByOrderNo(int laboratoryId, string orderNo)
        {
            return Framework.CallRestFunction<GetListByOrderNoResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByOrderNo", new GetListByOrderNoRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, OrderNo = orderNo });
        }
    }
}
