/*
 * Declares the order operations, all asynchronous and each taking a CancellationToken. The
 * prepare, mark-as-printed and document-type calls take user credentials and a device description
 * on every call. The remaining methods address orders, documents and senders by numeric ids, a
 * list filter or a multiple-order GUID string.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Request.Order;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Response.Order;
using fenlaNex.Core.Service.V1.Order;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Core.Api
{
    public interface IOrder
    {
        /// <summary>
        /// Besides credentials and device fields, the call carries creator details, the order
        /// entries, the layout engine and document format, sender and doctor ids as strings, an
        /// InitStep entry point and a push connection id.
        /// </summary>
        Task<OrderPrepareResponse> PrepareAsync(string username, string password, string deviceKey, string deviceName,
            string deviceModel, string operatingSystem, string operatingSystemVersion, string additionalInformation,
            string creatorIdent, string creatorType, string creatorFriendlyName, OrderPrepare[] orderData,
            LayoutEngine layoutEngine, string senderId, string doctorId, InitStep entryPoint, string pushConnectionId,
            DocumentFormat documentFormat, string userAgent, CancellationToken cancellationToken);

        /// <summary>
        /// Here layoutEngine comes before additionalInformation, the reverse of PrepareAsync, so
        /// positional arguments cannot simply be copied between the two calls.
        /// </summary>
        Task<MarkDocumentAsPrintedResponse> MarkDocumentAsPrintedAsync(string username, string password, string deviceKey, 
            string deviceName, string deviceModel, string operatingSystem, string operatingSystemVersion, LayoutEngine layoutEngine, 
            string additionalInformation, string documentId, string userAgent, CancellationToken cancellationToken);

        Task<GetAvailableDocumentTypesResponse> GetAvailableDocumentTypesAsync(string username, string password,
            string deviceKey, string deviceName, string deviceModel, string operatingSystem, string operatingSystemVersion,
            string additionalInformation, string userAgent, CancellationToken cancellationToken);

        Task<GetByIdResponse> GetByIdAsync(int id, CancellationToken cancellationToken);

        Task<GetListResponse> GetListAsync(ListFilter filter, CancellationToken cancellationToken);

        Task<GetListBySenderIdResponse> GetListBySenderIdAsync(int senderId, CancellationToken cancellationToken);

        Task<GetListByPatientIdResponse> GetListByPatientIdAsync(int patientId, CancellationToken cancellationToken);

        Task<CreateByTemplateResponse> CreateByTemplateAsync(
            GetByIdResponse.OrderInfo order,
            CancellationToken cancellationToken);

        Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.OrderInfo order, bool ignoreModification,
            CancellationToken cancellationToken);

        Task<ApproveByIdResponse> ApproveByIdAsync(int orderId, CancellationToken cancellationToken);

        /// <summary>
        /// A single isArchived value is given for the whole orderIds array.
        /// </summary>
        Task<SetArchivedStateByIdResponse> SetArchivedStateByIdAsync(int[] orderIds, bool isArchived,
            CancellationToken cancellationToken);

        /// <summary>
        /// Besides the GUID, callers pass a CancellationOptionType from the request type, which is
        /// separate from the CancellationToken that aborts the call.
        /// </summary>
        Task<GetListByMultipleOrderGuidResponse> GetListByMultipleOrderGuidAsync(string multipleOrderGuid,
            GetListByMultipleOrderGuidRequest.CancellationOptionType cancellationOption,
            CancellationToken cancellationToken);

        /// <summary>
        /// Lists the unsigned SoldaVia documents of the given senders.
        /// </summary>
        Task<GetUnsignedSoldaviaDocumentListResponse> GetUnsignedSoldaviaDocumentListAsync(int[] senderIds,
            CancellationToken cancellationToken);

        Task<FetchDocumentResponse> FetchDocumentAsync(int documentId, CancellationToken cancellationToken);

        /// <summary>
        /// Takes feedback for several documents at once as an array of DocumentFeedbackInfo.
        /// </summary>
        Task<SoldaviaDocumentSigningFeedbackResponse> SoldaviaDocumentSigningFeedbackAsync(
            SoldaviaDocumentSigningFeedbackRequest.DocumentFeedbackInfo[] documentFeedbacks,
            CancellationToken cancellationToken);
    }
}
