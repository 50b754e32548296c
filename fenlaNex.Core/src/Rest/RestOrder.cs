using System.Threading.Tasks;
using System.Threading;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Request.Authentication;
using fenlaNex.Core.Api.V2.Request.Order;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Response.Order;
using fenlaNex.Core.Service.V1.Order;

namespace fenlaNex.Core.Rest
{
  /// <summary>
  /// 	Order
  /// </summary>
  public class RestOrder : RestBase, Api.IOrder
  {
    /// <summary>
    /// Remote controller name
    /// </summary>
    private const string RemoteControllerName = "Order";
    /// <summary>
    /// RestOrder
    /// </summary>
    /// <param name="framework">
    /// Remote framework instance
    /// </param>
    internal RestOrder(RestCoreFramework framework) : base(framework)
    {
    }
    /// <summary>
    /// <para>
    /// PrepareAsync
    /// </para>
    /// <para>
    /// 	Logs in and prepares orders
    /// </para>
    /// </summary>
    /// <param name="username">
    /// 	User login name
    /// </param>
    /// <param name="password">
    /// 	User password (security information); will be erased after successfully logged in
    /// </param>
    /// <param name="deviceKey">
    /// 	Key 
    ///     required for identify the (unknown) device
    /// </param>
    /// <param name="deviceName">
    /// 	Name of the device
    /// </param>
    /// <param name="deviceModel">
    /// 	Model of the device
    /// </param>
    /// <param name="operatingSystem">
    /// 	Operating system of the device
    /// </param>
    /// <param name="operatingSystemVersion">
    /// 	Version of the operating system of the device (optional)
    /// </param>
    /// <param name="additionalInformation">
    /// 	Additional information e.g. to support otherwise non-supported device more detailed (optional)
    /// </param>
    /// <param name="creatorIdent">
    /// 	Creator application/module identification to ensure compatability with deprecated protocol (optional)
    /// </param>
    /// <param name="creatorType">
    /// 	Creator application type to ensure compatability with deprecated protocol (optional)
    /// </param>
    /// <param name="creatorFriendlyName">
    /// 	User friendly creator application name to ensure compatability with deprecated protocol
    ///     (optional)
    /// </param>
    /// <param name="orderData">
    /// 	List of orders that should be prepared
    /// </param>
    /// <param name="layoutEngine">
    /// 	Estimated layout engine if device/software has an embedded browser capable to process
    ///     (results) documents (optional)
    /// </param>
    /// <param name="senderId">
    /// 	Required sender identification key; see GetListBySender to get a list of senders 
    ///     with identification keys (optional)
    /// </param>
    /// <param name="doctorId">
    /// 	Required doctor identification key; see GetListByDoctor to get a list of doctors 
    ///     with identification keys (optional)
    /// </param>
    /// <param name="entryPoint">
    /// 	Selects the initial registration step (default = CollectingSamples) (optional)
    /// </param>
    /// <param name="pushConnectionId">
    /// 	Connection identifier for push signalr notifications (optional; default = null)
    /// </param>
    /// <param name="documentFormat">
    /// 	If set the desired document format is provided; 
    ///     (fallback if loginInformation.LayoutEngine not set/supported) (optional; default = null)
    /// </param>
    /// <param name="userAgent">
    /// 	User agent identification
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns OrderPrepareResponse
    /// </returns>
    public async Task<OrderPrepareResponse> PrepareAsync(
      string username,
      string password,
      string deviceKey,
      string deviceName,
      string deviceModel,
      string operatingSystem,
      string operatingSystemVersion,
      string additionalInformation,
      string creatorIdent,
      string creatorType,
      string creatorFriendlyName,
      OrderPrepare[] orderData,
      Core.Api.V2.Common.LayoutEngine layoutEngine,
      string senderId,
      string doctorId,
      InitStep entryPoint,
      string pushConnectionId,
      Core.Api.V2.Common.DocumentFormat documentFormat,
      string userAgent,
      CancellationToken cancellationToken)
    {
      OrderPrepareRequest request = new OrderPrepareRequest();
      // Unlike the token-based calls in these wrappers, Prepare carries the full login data inside
      // the request body and never sets Framework.AuthenticationToken. The call therefore works
      // without an existing session. The password is copied into the request as given. Every
      // optional device and creator field is forwarded unchanged, including null, so the service
      // decides which ones it needs.
      request.Authentication = new OrderPrepareAuthentication() {Username = username, Password = password, DeviceKey = deviceKey, DeviceName = deviceName, DeviceModel = deviceModel, OperatingSystem = operatingSystem, OperatingSystemVersion = operatingSystemVersion, AdditionalInformation = additionalInformation, CreatorIdent = creatorIdent, CreatorType = creatorType, CreatorFriendlyName = creatorFriendlyName, LayoutEngine = layoutEngine, PushConnectionId = pushConnectionId, DocumentFormat = documentFormat, UserAgent = userAgent};
      // The doctor and sender keys are forwarded as given. Null is passed through unchanged, which
      // matches their optional status in the parameter docs.
      request.DoctorIdentifier = doctorId;
      request.SenderIdentifier = senderId;
      // The entry point is always sent, even when the caller leaves it at its default value. The
      // service receives an explicit initial registration step on every call.
      request.InitStep = entryPoint;
      // A single order travels in the Order field, and this field is set only when exactly one
      // entry is passed. For null or an empty array, orderData?.Length is null or 0, so Order
      // becomes null. For example, one entry fills Order and leaves Orders empty, while three
      // entries leave Order null.
      request.Order = orderData?.Length == 1 ? orderData[0] : null;
      // Orders is filled only when more than one entry is passed; otherwise it is an empty array,
      // never null. A null orderData makes the comparison false, so null input also yields an
      // empty array. As a result, exactly one of Order and Orders carries data, or neither does.
      // For example, three entries give Orders all three and Order null.
      request.Orders = orderData?.Length > 1 ? orderData : new OrderPrepare[0];
      // Prepare targets the version 2 API endpoint rather than the version 1 service used by the
      // token-based order calls. Changing either the implementation type or the version number
      // would route the request to a different remote function. The caller's cancellation token is
      // passed through, so cancelling it aborts the pending remote call.
      return await Framework.CallRestFunctionAsync<OrderPrepareResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "Prepare", request, cancellationToken);
    }
    /// <summary>
    /// <para>
    /// MarkDocumentAsPrintedAsync
    /// </para>
    /// <para>
    /// 	Mark the given result document as printed (as specified by functions que). No operations will be performed if the document has been marked as printed previously.
    /// </para>
    /// </summary>
    /// <param name="username">
    /// 	User login name
    /// </param>
    /// <param name="password">
    /// 	User password (security information); will be erased after successfully logged in
    /// </param>
    /// <param name="deviceKey">
    /// 	Key 
    ///     required for identify the (unknown) device
    /// </param>
    /// <param name="deviceName">
    /// 	Name of the device
    /// </param>
    /// <param name="deviceModel">
    /// 	Model of the device
    /// </param>
    /// <param name="operatingSystem">
    /// 	Operating system of the device
    /// </param>
    /// <param name="operatingSystemVersion">
    /// 	Version of the operating system of the device (optional)
    /// </param>
    /// <param name="layoutEngine">
    /// 	Estimated layout engine if device/software has an embedded browser capable to process
    ///     (results) documents (optional)
    /// </param>
    /// <param name="additionalInformation">
    /// 	Additional information e.g. to support otherwise non-supported device more detailed (optional)
    /// </param>
    /// <param name="documentId">
    /// 	Id of the document to be marked as printed
    /// </param>
    /// <param name="userAgent">
    /// 	User agent identification
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns MarkDocumentAsPrintedResponse
    /// </returns>
    public async Task<MarkDocumentAsPrintedResponse> MarkDocumentAsPrintedAsync(
      string username,
      string password,
      string deviceKey,
      string deviceName,
      string deviceModel,
      string operatingSystem,
      string operatingSystemVersion,
      Core.Api.V2.Common.LayoutEngine layoutEngine,
      string additionalInformation,
      string documentId,
      string userAgent,
      CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<MarkDocumentAsPrintedResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "MarkDocumentAsPrinted", new MarkDocumentAsPrintedRequest() {Authentication = new LoginRequest() {Username = username, Password = password, DeviceKey = deviceKey, DeviceName = deviceName, DeviceModel = deviceModel, OperatingSystem = operatingSystem, OperatingSystemVersion = operatingSystemVersion, AdditionalInformation = additionalInformation, LayoutEngine = layoutEngine, UserAgent = userAgent}, DocumentId = documentId}, cancellationToken);
    /// <summary>
    /// <para>
    /// GetAvailableDocumentTypesAsync
    /// </para>
    /// <para>
    /// 	Returns document types available for download.
    /// </para>
    /// </summary>
    /// <param name="username">
    /// 	User login name
    /// </param>
    /// <param name="password">
    /// 	User password (security information); will be erased after successfully logged in
    /// </param>
    /// <param name="deviceKey">
    /// 	Key 
    ///     required for identify the (unknown) device
    /// </param>
    /// <param name="deviceName">
    /// 	Name of the device
    /// </param>
    /// <param name="deviceModel">
    /// 	Model of the device
    /// </param>
    /// <param name="operatingSystem">
    /// 	Operating system of the device
    /// </param>
    /// <param name="operatingSystemVersion">
    /// 	Version of the operating system of the device (optional)
    /// </param>
    /// <param name="additionalInformation">
    /// 	Additional information e.g. to support otherwise non-supported device more detailed (optional)
    /// </param>
    /// <param name="userAgent">
    /// 	User agent identification
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns GetAvailableDocumentTypesResponse
    /// </returns>
    public async Task<GetAvailableDocumentTypesResponse> GetAvailableDocumentTypesAsync(
      string username,
      string password,
      string deviceKey,
      string deviceName,
      string deviceModel,
      string operatingSystem,
      string operatingSystemVersion,
      string additionalInformation,
      string userAgent,
      CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<GetAvailableDocumentTypesResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetAvailableDocumentTypes", new GetAvailableDocumentTypesRequest() {Authentication = new LoginRequest() {Username = username, Password = password, DeviceKey = deviceKey, DeviceName = deviceName, DeviceModel = deviceModel, OperatingSystem = operatingSystem, OperatingSystemVersion = operatingSystemVersion, AdditionalInformation = additionalInformation, LayoutEngine = Core.Api.V2.Common.LayoutEngine.None, UserAgent = userAgent}}, cancellationToken);
    /// <summary>
    /// <para>
    /// GetByIdAsync
    /// </para>
    /// <para>
    /// 	Returns one specific order with variable specific information.
    /// </para>
    /// </summary>
    /// <param name="id">
    /// 	Order identification
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns GetByIdResponse
    /// </returns>
    public async Task<GetByIdResponse> GetByIdAsync(int id, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest() {Token = Framework.AuthenticationToken, OrderId = id}, cancellationToken);
    /// <summary>
    /// <para>
    /// GetListAsync
    /// </para>
    /// <para>
    /// 	Returns a list of orders
    /// </para>
    /// </summary>
    /// <param name="filter">
    /// 	Optional filter
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns GetListResponse
    /// </returns>
    public async Task<GetListResponse> GetListAsync(ListFilter filter, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<GetListResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetList", new GetListRequest() {Token = Framework.AuthenticationToken, Filter = filter}, cancellationToken);
    /// <summary>
    /// <para>
    /// GetListBySenderIdAsync
    /// </para>
    /// <para>
    /// 	Returns a list of orders with the same sender
    /// </para>
    /// </summary>
    /// <param name="senderId">
    /// 	Sender identification
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns GetListBySenderIdResponse
    /// </returns>
    public async Task<GetListBySenderIdResponse> GetListBySenderIdAsync(int senderId, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<GetListBySenderIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListBySenderId", new GetListBySenderIdRequest() {Token = Framework.AuthenticationToken, SenderId = senderId}, cancellationToken);
    /// <summary>
    /// <para>
    /// GetListByPatientIdAsync
    /// </para>
    /// <para>
    /// 	Required patient identification key; returns a list of orders with the same patient
    ///     (=patient bundling)
    /// </para>
    /// </summary>
    /// <param name="patientId">
    /// 	Patient identification
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns GetListByPatientIdResponse
    /// </returns>
    public async Task<GetListByPatientIdResponse> GetListByPatientIdAsync(int patientId, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<GetListByPatientIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByPatientId", new GetListByPatientIdRequest() {Token = Framework.AuthenticationToken, PatientId = patientId}, cancellationToken);
    /// <summary>
    /// <para>
    /// CreateByTemplateAsync
    /// </para>
    /// <para>
    /// 	Creates an order according to the given template
    /// </para>
    /// </summary>
    /// <param name="order">
    /// 	Order
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns CreateByTemplateResponse
    /// </returns>
    public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.OrderInfo order, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest() {Token = Framework.AuthenticationToken, Order = order}, cancellationToken);
    /// <summary>
    /// <para>
    /// UpdateByIdAsync
    /// </para>
    /// <para>
    /// 	Updates an existing order with the given attributes
    /// </para>
    /// </summary>
    /// <param name="order">
    /// 	Order
    /// </param>
    /// <param name="ignoreModification">
    /// 	Denotes whether a possible record modification should be ignored
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns UpdateByIdResponse
    /// </returns>
    public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.OrderInfo order, bool ignoreModification, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "UpdateById", new UpdateByIdRequest() {Token = Framework.AuthenticationToken, Order = order, IgnoreModification = ignoreModification}, cancellationToken);
    /// <summary>
    /// <para>
    /// ApproveByIdAsync
    /// </para>
    /// <para>
    /// 	Approves a specific order
    /// </para>
    /// </summary>
    /// <param name="orderId">
    /// 	Order identification
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns ApproveByIdResponse
    /// </returns>
    public async Task<ApproveByIdResponse> ApproveByIdAsync(int orderId, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<ApproveByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "ApproveById", new ApproveByIdRequest() {Token = Framework.AuthenticationToken, OrderId = orderId}, cancellationToken);
    /// <summary>
    /// <para>
    /// SetArchivedStateByIdAsync
    /// </para>
    /// <para>
    /// 	Sets or clears the archievd flag of one or more orders
    /// </para>
    /// </summary>
    /// <param name="orderIds">
    /// 	Order identification numbers
    /// </param>
    /// <param name="isArchived">
    /// 	Indicates whether the archive flag is being set or cleared
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns SetArchivedStateByIdResponse
    /// </returns>
    public async Task<SetArchivedStateByIdResponse> SetArchivedStateByIdAsync(int[] orderIds, bool isArchived, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<SetArchivedStateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "SetArchivedStateById", new SetArchivedStateByIdRequest() {Token = Framework.AuthenticationToken, OrderIds = orderIds, IsArchived = isArchived}, cancellationToken);
    /// <summary>
    /// <para>
    /// GetListByMultipleOrderGuidAsync
    /// </para>
    /// <para>
    /// 	Returns a list of orders belonging to the same multiple order identifier.
    /// </para>
    /// </summary>
    /// <param name="multipleOrderGuid">
    /// 	Multiple order identifier
    /// </param>
    /// <param name="cancellationOption">
    /// 	Option how to handle multiple orders with cancelled orders
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns GetListByMultipleOrderGuidResponse
    /// </returns>
    public async Task<GetListByMultipleOrderGuidResponse> GetListByMultipleOrderGuidAsync(string multipleOrderGuid, GetListByMultipleOrderGuidRequest.CancellationOptionType cancellationOption, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<GetListByMultipleOrderGuidResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleOrderGuid", new GetListByMultipleOrderGuidRequest() {Token = Framework.AuthenticationToken, MultipleOrderGuid = multipleOrderGuid, CancellationOption = cancellationOption}, cancellationToken);
    /// <summary>
    /// <para>
    /// GetUnsignedSoldaviaDocumentListAsync
    /// </para>
    /// <para>
    /// 	Returns a list of unsigned result documents ready for signing (only supported in Soldavia v7.10
    ///     to v8.0)
    /// </para>
    /// </summary>
    /// <param name="senderIds">
    /// 	Identification numbers of the senders to be returned
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns GetUnsignedSoldaviaDocumentListResponse
    /// </returns>
    public async Task<GetUnsignedSoldaviaDocumentListResponse> GetUnsignedSoldaviaDocumentListAsync(int[] senderIds, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<GetUnsignedSoldaviaDocumentListResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "GetUnsignedSoldaviaDocumentList", new GetUnsignedSoldaviaDocumentListRequest() {Token = Framework.AuthenticationToken, SenderIds = senderIds}, cancellationToken);
    /// <summary>
    /// <para>
    /// FetchDocumentAsync
    /// </para>
    /// <para>
    /// 	Fetches a result document (only supported in Soldavia v7.10 to v8.0)
    /// </para>
    /// </summary>
    /// <param name="documentId">
    /// 	Document identifier (as provided by GetUnsignedSoldaviaDocumentList)
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns FetchDocumentResponse
    /// </returns>
    public async Task<FetchDocumentResponse> FetchDocumentAsync(int documentId, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<FetchDocumentResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "FetchDocument", new FetchDocumentRequest() {Token = Framework.AuthenticationToken, DocumentId = documentId}, cancellationToken);
    /// <summary>
    /// <para>
    /// SoldaviaDocumentSigningFeedbackAsync
    /// </para>
    /// <para>
    /// 	Provides feedback whether a result document was successfully signed in SOLDAVIA or the signing
    ///     failed (only supported in Soldavia v7.10 to v8.0)
    /// </para>
    /// </summary>
    /// <param name="documentFeedbacks">
    /// 	List of documents signature results
    /// </param>
    /// <param name="cancellationToken">
    /// 	Cancellation token
    /// </param>
    /// <returns>
    /// 	Returns SoldaviaDocumentSigningFeedbackResponse
    /// </returns>
    public async Task<SoldaviaDocumentSigningFeedbackResponse> SoldaviaDocumentSigningFeedbackAsync(SoldaviaDocumentSigningFeedbackRequest.DocumentFeedbackInfo[] documentFeedbacks, CancellationToken cancellationToken) => await Framework.CallRestFunctionAsync<SoldaviaDocumentSigningFeedbackResponse>(RemoteImplementationType.Api, 2, RemoteControllerName, "SoldaviaDocumentSigningFeedback", new SoldaviaDocumentSigningFeedbackRequest() {Token = Framework.AuthenticationToken, DocumentFeedbacks = documentFeedbacks}, cancellationToken);
  }
}
