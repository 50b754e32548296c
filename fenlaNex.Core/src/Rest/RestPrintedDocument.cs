/*
 * Wraps the remote PrintedDocument controller in async and blocking methods that create, read,
 * list and update printed documents. Each method copies the framework's current authentication
 * token and its own arguments into a request object. It hands that request to the framework's REST
 * call with the Service implementation type, the number 1, the controller name and an action name,
 * and returns the typed response as received. The only state here is the controller name. The
 * PrintedDocumentInfo that GetById returns is the same type CreateByTemplate and UpdateById send.
 */
using System.Threading.Tasks;

using fenlaNex.Core.Api;

using fenlaNex.Core.Common.PrintedDocument;

using fenlaNex.Core.Service.V1.PrintedDocument;
using GetByIdResponse = fenlaNex.Core.Service.V1.PrintedDocument.GetByIdResponse;


namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Implements IPrintedDocument; the GetByIdResponse alias above pins that name to the
    /// Service.V1.PrintedDocument type, so the nested PrintedDocumentInfo parameters and the
    /// GetById return type all mean that type. The async and blocking regions mirror each other and
    /// have to be changed together.
    /// </summary>
    public class RestPrintedDocument : RestBase, IPrintedDocument
    {
        #region Fields

        /// <summary>
        /// Controller segment used by all ten calls; the action strings beside it are passed
        /// unchanged.
        /// </summary>
        private const string RemoteControllerName = "PrintedDocument";

        #endregion

        #region Constructor

        /// <summary>
        /// Internal, so only code in this assembly can construct one; the framework goes to
        /// RestBase and is read back through Framework on every call.
        /// </summary>
        internal RestPrintedDocument(RestCoreFramework framework) : base(framework) { }

        #endregion

        #region Members

        /// <summary>
        /// Sends the document inside a CreateByTemplateRequest; no validation is done, so a null
        /// document is forwarded as null.
        /// </summary>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.PrintedDocumentInfo printedDocument)
        {
            // The token is read while the request is built, so a token replaced on the framework
            // later is not used by this call.
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "CreateByTemplate",
                       new CreateByTemplateRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           PrintedDocument = printedDocument
                       });
        }

        /// <summary>
        /// Fetches one printed document by id, with no range check on the id.
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int printedDocumentId)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetById",
                       new GetByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           PrintedDocumentId = printedDocumentId
                       });
        }

        /// <summary>
        /// Lists printed documents belonging to one laboratory order id, sent as given.
        /// </summary>
        public async Task<GetListByLaboratoryOrderIdResponse> GetListByLaboratoryOrderIdAsync(int laboratoryOrderId)
        {
            return await Framework.CallRestFunctionAsync<GetListByLaboratoryOrderIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByLaboratoryOrderId",
                       new GetListByLaboratoryOrderIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           LaboratoryOrderId = laboratoryOrderId
                       });
        }

        /// <summary>
        /// Both arrays are forwarded exactly as passed; a null or empty array reaches the request
        /// unchanged, since nothing here filters or defaults them.
        /// </summary>
        public async Task<GetListByMultipleSenderIdsResponse> GetListByMultipleSenderIdsAsync(int[] senderIds, SigningStatus[] signingStatus)
        {
            return await Framework.CallRestFunctionAsync<GetListByMultipleSenderIdsResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByMultipleSenderIds",
                       new GetListByMultipleSenderIdsRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           SenderIds = senderIds,
                           SigningStatus = signingStatus
                       });
        }

        /// <summary>
        /// Accepts the PrintedDocumentInfo type that GetById returns, so a read document can be
        /// edited and sent back.
        /// </summary>
        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.PrintedDocumentInfo printedDocument)
        {
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "UpdateById",
                       new UpdateByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           PrintedDocument = printedDocument
                       });
        }
        #endregion

        #region Members

        /// <summary>
        /// Blocking twin of CreateByTemplateAsync; it returns only after CallRestFunction
        /// completes.
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.PrintedDocumentInfo printedDocument)
        {
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "CreateByTemplate",
                       new CreateByTemplateRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           PrintedDocument = printedDocument
                       });
        }

        public GetByIdResponse GetById(int printedDocumentId)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetById",
                       new GetByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           PrintedDocumentId = printedDocumentId
                       });
        }

        public GetListByLaboratoryOrderIdResponse GetListByLaboratoryOrderId(int laboratoryOrderId)
        {
            return Framework.CallRestFunction<GetListByLaboratoryOrderIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByLaboratoryOrderId",
                       new GetListByLaboratoryOrderIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           LaboratoryOrderId = laboratoryOrderId
                       });
        }

        /// <summary>
        /// Blocking form of the multi-sender query, with the same pass-through rule for null or
        /// empty arrays.
        /// </summary>
        public GetListByMultipleSenderIdsResponse GetListByMultipleSenderIds(int[] senderIds, SigningStatus[] signingStatus)
        {
            return Framework.CallRestFunction<GetListByMultipleSenderIdsResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByMultipleSenderIds",
                       new GetListByMultipleSenderIdsRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           SenderIds = senderIds,
                           SigningStatus = signingStatus
                       });
        }

        /// <summary>
        /// Blocking form of UpdateByIdAsync; keep its action and request fields identical to it.
        /// </summary>
        public UpdateByIdResponse UpdateById(GetByIdResponse.PrintedDocumentInfo printedDocument)
        {
            return Framework.CallRestFunction<UpdateByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "UpdateById",
                       new UpdateByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           PrintedDocument = printedDocument
                       });
        }
        #endregion
    }
}
