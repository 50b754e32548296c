using System.Threading.Tasks;
using fenlaNex.Core.Service.V1.NormalRange;

namespace fenlaNex.Core.Rest
{
  /// <summary>
  /// 	Normal-/abnormal range information of orders
  /// </summary>
  public class RestNormalRange : RestBase, Api.INormalRange
  {
    /// <summary>
    /// Remote controller name
    /// </summary>
    private const string RemoteControllerName = "NormalRange";
    /// <summary>
    /// <para>
    /// GetListByRequestIdAsync
    /// </para>
    /// <para>
    ///     Get Range normal/abnormal by request identifier
    /// </para>
    /// </summary>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns GetListByRequestIdResponse
    /// </returns>
    public async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(int requestId) => await Framework.CallRestFunctionAsync<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest() {Token = Framework.AuthenticationToken, RequestId = requestId});
    /// <summary>
    /// <para>
    /// DeleteByRequestIdAsync
    /// </para>
    /// <para>
    /// 	Delete Range normal/abnormal by request identifier
    /// </para>
    /// </summary>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns DeleteByRequestIdResponse
    /// </returns>
    public async Task<DeleteByRequestIdResponse> DeleteByRequestIdAsync(int requestId) => await Framework.CallRestFunctionAsync<DeleteByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteByRequestId", new DeleteByRequestIdRequest() {Token = Framework.AuthenticationToken, RequestId = requestId});
    /// <summary>
    /// <para>
    /// UpdateAsync
    /// </para>
    /// <para>
    /// 	Update Range normal/abnormal
    /// </para>
    /// </summary>
    /// <param name="normalRange">
    /// 	Normalrange
    /// </param>
    /// <returns>
    /// 	Returns UpdateResponse
    /// </returns>
    public async Task<UpdateResponse> UpdateAsync(GetByIdResponse.NormalRangeInfo normalRange) => await Framework.CallRestFunctionAsync<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update", new UpdateRequest() {Token = Framework.AuthenticationToken, NormalRange = normalRange});
    /// <summary>
    /// <para>
    /// CreateByTemplateAsync
    /// </para>
    /// <para>
    /// 	Create Range normal/abnormal with values from template
    /// </para>
    /// </summary>
    /// <param name="normalRange">
    /// 	Normalrange
    /// </param>
    /// <returns>
    /// 	Returns CreateByTemplateResponse
    /// </returns>
    public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.NormalRangeInfo normalRange) => await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest() {Token = Framework.AuthenticationToken, NormalRange = normalRange});
    /// <summary>
    /// <para>
    /// DeleteByIdAsync
    /// </para>
    /// <para>
    /// 	Deletes Range normal/abnormal by identifier
    /// </para>
    /// </summary>
    /// <param name="id">
    /// 	Identification number
    /// </param>
    /// <returns>
    /// 	Returns DeleteByIdResponse
    /// </returns>
    public async Task<DeleteByIdResponse> DeleteByIdAsync(int id) => await Framework.CallRestFunctionAsync<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteById", new DeleteByIdRequest() {Token = Framework.AuthenticationToken, Id = id});

    /// <summary>
    /// RestNormalRange
    /// </summary>
    /// <param name="framework">
    /// Remote framework instance
    /// </param>
    internal RestNormalRange(RestCoreFramework framework) : base(framework)
    {
    }

    /// <summary>
    ///     Get Range normal/abnormal by request identifier
    /// </summary>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns GetListByRequestIdResponse
    /// </returns>
    public GetListByRequestIdResponse GetListByRequestId(int requestId) => Framework.CallRestFunction<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByRequestId", new GetListByRequestIdRequest() {Token = Framework.AuthenticationToken, RequestId = requestId});
    /// <summary>
    /// 	Delete Range normal/abnormal by request identifier
    /// </summary>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns DeleteByRequestIdResponse
    /// </returns>
    public DeleteByRequestIdResponse DeleteByRequestId(int requestId) => Framework.CallRestFunction<DeleteByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteByRequestId", new DeleteByRequestIdRequest() {Token = Framework.AuthenticationToken, RequestId = requestId});
    /// <summary>
    /// 	Update Range normal/abnormal
    /// </summary>
    /// <param name="normalRange">
    /// 	Normalrange
    /// </param>
    /// <returns>
    /// 	Returns UpdateResponse
    /// </returns>
    public UpdateResponse Update(GetByIdResponse.NormalRangeInfo normalRange) => Framework.CallRestFunction<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "Update", new UpdateRequest() {Token = Framework.AuthenticationToken, NormalRange = normalRange});
    /// <summary>
    /// 	Create Range normal/abnormal with values from template
    /// </summary>
    /// <param name="normalRange">
    /// 	Normalrange
    /// </param>
    /// <returns>
    /// 	Returns CreateByTemplateResponse
    /// </returns>
    public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.NormalRangeInfo normalRange) => Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest() {Token = Framework.AuthenticationToken, NormalRange = normalRange});
    /// <summary>
    /// 	Deletes Range normal/abnormal by identifier
    /// </summary>
    /// <param name="id">
    /// 	Identification number
    /// </param>
    /// <returns>
    /// 	Returns DeleteByIdResponse
    /// </returns>
    public DeleteByIdResponse DeleteById(int id) => Framework.CallRestFunction<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteById", new DeleteByIdRequest() {Token = Framework.AuthenticationToken, Id = id});
  }
}
