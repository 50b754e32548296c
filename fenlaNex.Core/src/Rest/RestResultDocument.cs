/*
 * Exposes the remote ResultDocument controller as typed calls. Each method puts the framework's
 * current token and its arguments into a request object and calls the framework with Service, the
 * literal 1, the controller name and a function-name string. The framework's typed response is
 * returned unchanged. Unlike the ResultData and ResultDataFeeNumber wrappers, the update here is
 * sent as UpdateById, so method and function names differ from those siblings. Every operation has
 * an awaited and a blocking form with identical requests.
 */
using System;


namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// No own state; every call relies on the base class's Framework for transport and token.
    /// </summary>
    public class RestResultDocument :
        RestBase,
        fenlaNex.Core.Api.IResultDocument
    {
        /// <summary>
        /// The single controller name used by all twelve calls in this class.
        /// </summary>
        private const string RemoteControllerName = "ResultDocument";

        /// <summary>
        /// Accepts the ResultDocumentInfo nested in GetByIdResponse, so a document fetched with
        /// GetByIdAsync can serve directly as the template.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDocument.CreateByTemplateResponse> CreateByTemplateAsync(
            fenlaNex.Core.Service.V1.ResultDocument.GetByIdResponse.ResultDocumentInfo resultDocument)
        {
            // The token is read from Framework at call time, not stored in this class.
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDocument.CreateByTemplateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "CreateByTemplate",
                new fenlaNex.Core.Service.V1.ResultDocument.CreateByTemplateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDocument = resultDocument
                });
        }

        /// <summary>
        /// Maps the id parameter to ResultDocumentId in the request.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDocument.GetByIdResponse> GetByIdAsync(
            int id)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDocument.GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new fenlaNex.Core.Service.V1.ResultDocument.GetByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDocumentId = id
                });
        }

        /// <summary>
        /// Lists documents by the parent ResultId, the same key the delete call sends.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDocument.GetListByResultIdResponse> GetListByResultIdAsync(
            int resultId)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDocument.GetListByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByResultId",
                new fenlaNex.Core.Service.V1.ResultDocument.GetListByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        /// <summary>
        /// Sent under the function name UpdateById, not Update; the request carries the whole
        /// ResultDocumentInfo object.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDocument.UpdateByIdResponse> UpdateByIdAsync(
            fenlaNex.Core.Service.V1.ResultDocument.GetByIdResponse.ResultDocumentInfo resultDocument)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDocument.UpdateByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "UpdateById",
                new fenlaNex.Core.Service.V1.ResultDocument.UpdateByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDocument = resultDocument
                });
        }

        /// <summary>
        /// The request holds only the parent ResultId, not the id of a single document.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDocument.DeleteByResultIdResponse> DeleteByResultIdAsync(
            int resultId)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDocument.DeleteByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "DeleteByResultId",
                new fenlaNex.Core.Service.V1.ResultDocument.DeleteByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        /// <summary>
        /// Internal, so instances come only from this assembly; it forwards the framework to
        /// RestBase and does nothing more.
        /// </summary>
        internal RestResultDocument(
            RestCoreFramework framework) :
            base(framework)
        {
        }

        /// <summary>
        /// Blocking twin of CreateByTemplateAsync, with the same request and function name.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDocument.CreateByTemplateResponse CreateByTemplate(
            fenlaNex.Core.Service.V1.ResultDocument.GetByIdResponse.ResultDocumentInfo resultDocument)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDocument.CreateByTemplateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "CreateByTemplate",
                new fenlaNex.Core.Service.V1.ResultDocument.CreateByTemplateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDocument = resultDocument
                });
        }

        /// <summary>
        /// Blocking lookup, mapping id to ResultDocumentId as the async form does.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDocument.GetByIdResponse GetById(
            int id)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDocument.GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new fenlaNex.Core.Service.V1.ResultDocument.GetByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDocumentId = id
                });
        }

        /// <summary>
        /// Blocking list by parent ResultId.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDocument.GetListByResultIdResponse GetListByResultId(
            int resultId)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDocument.GetListByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByResultId",
                new fenlaNex.Core.Service.V1.ResultDocument.GetListByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        /// <summary>
        /// Blocking update that must keep the UpdateById string matching the async form.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDocument.UpdateByIdResponse UpdateById(
            fenlaNex.Core.Service.V1.ResultDocument.GetByIdResponse.ResultDocumentInfo resultDocument)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDocument.UpdateByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "UpdateById",
                new fenlaNex.Core.Service.V1.ResultDocument.UpdateByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDocument = resultDocument
                });
        }

        /// <summary>
        /// Blocking delete that sends only the parent ResultId.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDocument.DeleteByResultIdResponse DeleteByResultId(
            int resultId)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDocument.DeleteByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "DeleteByResultId",
                new fenlaNex.Core.Service.V1.ResultDocument.DeleteByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }
    }
}
