using System.Threading.Tasks;
using fenlaNex.Core.Service.V1.Microbiology;

namespace fenlaNex.Core.Rest
{
  /// <summary>
  /// 	Microbiological findings
  /// </summary>
  public class RestMicrobiology : RestBase, Api.IMicrobiology
  {
    /// <summary>
    /// Remote controller name
    /// </summary>
    private const string RemoteControllerName = "Microbiology";
    /// <summary>
    /// <para>
    /// GetItemByIdAsync
    /// </para>
    /// <para>
    /// 	Gets microbial findings by identifier
    /// </para>
    /// </summary>
    /// <param name="id">
    /// 	Identification number
    /// </param>
    /// <returns>
    /// 	Returns GetItemByIdResponse
    /// </returns>
    public async Task<GetItemByIdResponse> GetItemByIdAsync(int id) => await Framework.CallRestFunctionAsync<GetItemByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetItemById", new GetItemByIdRequest() {Token = Framework.AuthenticationToken, Id = id});
    /// <summary>
    /// <para>
    /// UpdateItemByIdAsync
    /// </para>
    /// <para>
    /// 	Updates an existing microbial finding by identifier
    /// </para>
    /// </summary>
    /// <param name="item">
    /// 	Microbial finding
    /// </param>
    /// <returns>
    /// 	Returns UpdateItemByIdResponse
    /// </returns>
    public async Task<UpdateItemByIdResponse> UpdateItemByIdAsync(GetItemByIdResponse.ItemInfo item) => await Framework.CallRestFunctionAsync<UpdateItemByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateItemById", new UpdateItemByIdRequest() {Token = Framework.AuthenticationToken, Item = item});
    /// <summary>
    /// <para>
    /// GetItemListByLaboratoryIdAsync
    /// </para>
    /// <para>
    /// 	Gets all microbial findings from one lab by its identifier
    /// </para>
    /// </summary>
    /// <param name="id">
    /// 	Identification number
    /// </param>
    /// <returns>
    /// 	Returns GetItemListByLaboratoryIdResponse
    /// </returns>
    public async Task<GetItemListByLaboratoryIdResponse> GetItemListByLaboratoryIdAsync(int id) => await Framework.CallRestFunctionAsync<GetItemListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetItemListByLaboratoryId", new GetItemListByLaboratoryIdRequest() {Token = Framework.AuthenticationToken, Id = id});
    /// <summary>
    /// <para>
    /// GetShortcutByUniqueKeysAsync
    /// </para>
    /// <para>
    /// 	Returns a microbial finding by the specified unique keys (laboratory, location, sampling
    ///     material)
    /// </para>
    /// </summary>
    /// <param name="laboratoryId">
    /// 	Laboratory identifier
    /// </param>
    /// <param name="localizationId">
    /// 	Localization identifier
    /// </param>
    /// <param name="materialId">
    /// 	Material identifier
    /// </param>
    /// <returns>
    /// 	Returns GetShortcutByUniqueKeysResponse
    /// </returns>
    public async Task<GetShortcutByUniqueKeysResponse> GetShortcutByUniqueKeysAsync(int laboratoryId, int localizationId, int materialId) => await Framework.CallRestFunctionAsync<GetShortcutByUniqueKeysResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetShortcutByUniqueKeys", new GetShortcutByUniqueKeysRequest() {Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, LocalizationId = localizationId, MaterialId = materialId});
    /// <summary>
    /// <para>
    /// CreateItemByTemplateAsync
    /// </para>
    /// <para>
    /// 	Creates a microbial finding based on a template with the specified values
    /// </para>
    /// </summary>
    /// <param name="item">
    /// 	Microbial finding
    /// </param>
    /// <returns>
    /// 	Returns CreateItemByTemplateResponse
    /// </returns>
    public async Task<CreateItemByTemplateResponse> CreateItemByTemplateAsync(GetItemByIdResponse.ItemInfo item) => await Framework.CallRestFunctionAsync<CreateItemByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateItemByTemplate", new CreateItemByTemplateRequest() {Token = Framework.AuthenticationToken, Item = item});
    /// <summary>
    /// <para>
    /// DeleteItemByIdAsync
    /// </para>
    /// <para>
    /// 	Deletes the specified microbial finding
    /// </para>
    /// </summary>
    /// <param name="item">
    /// 	Microbial finding
    /// </param>
    /// <returns>
    /// 	Returns DeleteItemByIdResponse
    /// </returns>
    public async Task<DeleteItemByIdResponse> DeleteItemByIdAsync(GetItemByIdResponse.ItemInfo item) => await Framework.CallRestFunctionAsync<DeleteItemByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteItemById", new DeleteItemByIdRequest() {Token = Framework.AuthenticationToken, Item = item});
    /// <summary>
    /// <para>
    /// DeleteItemsByRequestIdAsync
    /// </para>
    /// <para>
    /// 	Deletes all microbial finding that related to the specified request
    /// </para>
    /// </summary>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns DeleteItemsByRequestIdResponse
    /// </returns>
    public async Task<DeleteItemsByRequestIdResponse> DeleteItemsByRequestIdAsync(int requestId) => await Framework.CallRestFunctionAsync<DeleteItemsByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteItemsByRequestId", new DeleteItemsByRequestIdRequest() {Token = Framework.AuthenticationToken, RequestId = requestId});
    /// <summary>
    /// <para>
    /// GetRequestsByIdAsync
    /// </para>
    /// <para>
    /// 	Gets all order findings related to the specified microbial finding
    /// </para>
    /// </summary>
    /// <param name="id">
    /// 	Identification number
    /// </param>
    /// <returns>
    /// 	Returns GetRequestsByIdResponse
    /// </returns>
    public async Task<GetRequestsByIdResponse> GetRequestsByIdAsync(int id) => await Framework.CallRestFunctionAsync<GetRequestsByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetRequestsById", new GetRequestsByIdRequest() {Token = Framework.AuthenticationToken, MicrobiologyItemId = id});
    /// <summary>
    /// <para>
    /// GetRequestsByIdsAsync
    /// </para>
    /// <para>
    /// 	Gets all order findings related to the specified microbial findings
    /// </para>
    /// </summary>
    /// <param name="ids">
    /// 	Identification numbers
    /// </param>
    /// <returns>
    /// 	Returns GetRequestsByIdsResponse
    /// </returns>
    public async Task<GetRequestsByIdsResponse> GetRequestsByIdsAsync(int[] ids) => await Framework.CallRestFunctionAsync<GetRequestsByIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetRequestsByIds", new GetRequestsByIdsRequest() {Token = Framework.AuthenticationToken, MicrobiologyItemIds = ids});
    /// <summary>
    /// <para>
    /// AddRequestByIdAsync
    /// </para>
    /// <para>
    /// 	Adds an order finding with the specified identifier to the microbial finding with the
    ///     specified identifier
    /// </para>
    /// </summary>
    /// <param name="id">
    /// 	Microbiology identification number
    /// </param>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns AddRequestByIdResponse
    /// </returns>
    public async Task<AddRequestByIdResponse> AddRequestByIdAsync(int id, int requestId) => await Framework.CallRestFunctionAsync<AddRequestByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "AddRequestById", new AddRequestByIdRequest() {Token = Framework.AuthenticationToken, MicrobiologyItemId = id, RequestId = requestId});
    /// <summary>
    /// <para>
    /// RemoveRequestByIdAsync
    /// </para>
    /// <para>
    /// 	Removes an order finding with the specified identifier from the microbial finding with
    ///     the specified identifier
    /// </para>
    /// </summary>
    /// <param name="id">
    /// 	Microbiology identification number
    /// </param>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns RemoveRequestByIdResponse
    /// </returns>
    public async Task<RemoveRequestByIdResponse> RemoveRequestByIdAsync(int id, int requestId) => await Framework.CallRestFunctionAsync<RemoveRequestByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "RemoveRequestById", new RemoveRequestByIdRequest() {Token = Framework.AuthenticationToken, MicrobiologyItemId = id, RequestId = requestId});

    /// <summary>
    /// RestMicrobiology
    /// </summary>
    /// <param name="framework">
    /// Remote framework instance
    /// </param>
    internal RestMicrobiology(RestCoreFramework framework) : base(framework)
    {
    }

    /// <summary>
    /// 	Gets microbial findings by identifier
    /// </summary>
    /// <param name="id">
    /// 	Identification number
    /// </param>
    /// <returns>
    /// 	Returns GetItemByIdResponse
    /// </returns>
    public GetItemByIdResponse GetItemById(int id) => Framework.CallRestFunction<GetItemByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetItemById", new GetItemByIdRequest() {Token = Framework.AuthenticationToken, Id = id});
    /// <summary>
    /// 	Updates an existing microbial finding by identifier
    /// </summary>
    /// <param name="item">
    /// 	Microbial finding
    /// </param>
    /// <returns>
    /// 	Returns UpdateItemByIdResponse
    /// </returns>
    public UpdateItemByIdResponse UpdateItemById(GetItemByIdResponse.ItemInfo item) => Framework.CallRestFunction<UpdateItemByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateItemById", new UpdateItemByIdRequest() {Token = Framework.AuthenticationToken, Item = item});
    /// <summary>
    /// 	Gets all microbial findings from one lab by its identifier
    /// </summary>
    /// <param name="id">
    /// 	Identification number
    /// </param>
    /// <returns>
    /// 	Returns GetItemListByLaboratoryIdResponse
    /// </returns>
    public GetItemListByLaboratoryIdResponse GetItemListByLaboratoryId(int id) => Framework.CallRestFunction<GetItemListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetItemListByLaboratoryId", new GetItemListByLaboratoryIdRequest() {Token = Framework.AuthenticationToken, Id = id});
    /// <summary>
    /// 	Returns a microbial finding by the specified unique keys (laboratory, location, sampling
    ///     material)
    /// </summary>
    /// <param name="laboratoryId">
    /// 	Laboratory identifier
    /// </param>
    /// <param name="localizationId">
    /// 	Localization identifier
    /// </param>
    /// <param name="materialId">
    /// 	Material identifier
    /// </param>
    /// <returns>
    /// 	Returns GetShortcutByUniqueKeysResponse
    /// </returns>
    public GetShortcutByUniqueKeysResponse GetShortcutByUniqueKeys(int laboratoryId, int localizationId, int materialId) => Framework.CallRestFunction<GetShortcutByUniqueKeysResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetShortcutByUniqueKeys", new GetShortcutByUniqueKeysRequest() {Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, LocalizationId = localizationId, MaterialId = materialId});
    /// <summary>
    /// 	Creates a microbial finding based on a template with the specified values
    /// </summary>
    /// <param name="item">
    /// 	Microbial finding
    /// </param>
    /// <returns>
    /// 	Returns CreateItemByTemplateResponse
    /// </returns>
    public CreateItemByTemplateResponse CreateItemByTemplate(GetItemByIdResponse.ItemInfo item) => Framework.CallRestFunction<CreateItemByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateItemByTemplate", new CreateItemByTemplateRequest() {Token = Framework.AuthenticationToken, Item = item});
    /// <summary>
    /// 	Deletes the specified microbial finding
    /// </summary>
    /// <param name="item">
    /// 	Microbial finding
    /// </param>
    /// <returns>
    /// 	Returns DeleteItemByIdResponse
    /// </returns>
    public DeleteItemByIdResponse DeleteItemById(GetItemByIdResponse.ItemInfo item) => Framework.CallRestFunction<DeleteItemByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteItemById", new DeleteItemByIdRequest() {Token = Framework.AuthenticationToken, Item = item});
    /// <summary>
    /// 	Deletes all microbial finding that related to the specified request
    /// </summary>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns DeleteItemsByRequestIdResponse
    /// </returns>
    public DeleteItemsByRequestIdResponse DeleteItemsByRequestId(int requestId) => Framework.CallRestFunction<DeleteItemsByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "DeleteItemsByRequestId", new DeleteItemsByRequestIdRequest() {Token = Framework.AuthenticationToken, RequestId = requestId});
    /// <summary>
    /// 	Gets all order findings related to the specified microbial finding
    /// </summary>
    /// <param name="id">
    /// 	Identification number
    /// </param>
    /// <returns>
    /// 	Returns GetRequestsByIdResponse
    /// </returns>
    public GetRequestsByIdResponse GetRequestsById(int id) => Framework.CallRestFunction<GetRequestsByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetRequestsById", new GetRequestsByIdRequest() {Token = Framework.AuthenticationToken, MicrobiologyItemId = id});
    /// <summary>
    /// 	Gets all order findings related to the specified microbial findings
    /// </summary>
    /// <param name="ids">
    /// 	Identification numbers
    /// </param>
    /// <returns>
    /// 	Returns GetRequestsByIdsResponse
    /// </returns>
    public GetRequestsByIdsResponse GetRequestsByIds(int[] ids) => Framework.CallRestFunction<GetRequestsByIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetRequestsByIds", new GetRequestsByIdsRequest() {Token = Framework.AuthenticationToken, MicrobiologyItemIds = ids});
    /// <summary>
    /// 	Adds an order finding with the specified identifier to the microbial finding with the
    ///     specified identifier
    /// </summary>
    /// <param name="id">
    /// 	Microbiology identification number
    /// </param>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns AddRequestByIdResponse
    /// </returns>
    public AddRequestByIdResponse AddRequestById(int id, int requestId) => Framework.CallRestFunction<AddRequestByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "AddRequestById", new AddRequestByIdRequest() {Token = Framework.AuthenticationToken, MicrobiologyItemId = id, RequestId = requestId});
    /// <summary>
    /// 	Removes an order finding with the specified identifier from the microbial finding with
    ///     the specified identifier
    /// </summary>
    /// <param name="id">
    /// 	Microbiology identification number
    /// </param>
    /// <param name="requestId">
    /// 	Request identifier
    /// </param>
    /// <returns>
    /// 	Returns RemoveRequestByIdResponse
    /// </returns>
    public RemoveRequestByIdResponse RemoveRequestById(int id, int requestId) => Framework.CallRestFunction<RemoveRequestByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "RemoveRequestById", new RemoveRequestByIdRequest() {Token = Framework.AuthenticationToken, MicrobiologyItemId = id, RequestId = requestId});
  }
}
