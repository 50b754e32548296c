/*
 * Wraps the remote ResultData controller as typed calls. Each method builds a request object
 * holding the framework's current authentication token plus its own arguments. It passes that
 * request to the shared framework together with Service, the literal 1, the controller name and a
 * function-name string, and returns the typed response the framework produces. Every operation
 * exists twice, awaited through CallRestFunctionAsync and blocking through CallRestFunction, with
 * identical requests, so a change to one variant must be made to its twin as well.
 */
using System;


namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Keeps no state of its own; every call goes through the base class's Framework, which
    /// supplies both the transport and the token.
    /// </summary>
    public class RestResultData :
        RestBase,
        fenlaNex.Core.Api.IResultData
    {
        /// <summary>
        /// All twelve methods send this one controller name, so changing it redirects every call in
        /// the class at once.
        /// </summary>
        private const string RemoteControllerName = "ResultData";

        /// <summary>
        /// Takes the ResultDataInfo type nested in GetByIdResponse, so a record read with
        /// GetByIdAsync can be edited and passed straight back as the template.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultData.CreateByTemplateResponse> CreateByTemplateAsync(
            fenlaNex.Core.Service.V1.ResultData.GetByIdResponse.ResultDataInfo resultData)
        {
            // The token is read from Framework each time a request is built rather than cached
            // here, so a token changed on the framework between calls is used by the next request.
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultData.CreateByTemplateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "CreateByTemplate",
                new fenlaNex.Core.Service.V1.ResultData.CreateByTemplateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultData = resultData
                });
        }

        /// <summary>
        /// The parameter is called id but travels as ResultDataId; the string GetById is the only
        /// link to the remote function, so a typo still compiles and only fails at run time.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultData.GetByIdResponse> GetByIdAsync(
            int id)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultData.GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new fenlaNex.Core.Service.V1.ResultData.GetByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataId = id
                });
        }

        /// <summary>
        /// Sends two keys in one request, the result id and the laboratory test ident string; this
        /// wrapper does no check on an empty or null ident and forwards it as given.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultData.GetByLaboratoryTestIdentResponse> GetByLaboratoryTestIdentAsync(
            int resultId,
            string laboratoryTestIdent)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultData.GetByLaboratoryTestIdentResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetByLaboratoryTestIdent",
                new fenlaNex.Core.Service.V1.ResultData.GetByLaboratoryTestIdentRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId,
                    LaboratoryTestIdent = laboratoryTestIdent
                });
        }

        /// <summary>
        /// Lists by the parent ResultId, the same key DeleteByResultIdAsync uses, rather than by a
        /// ResultData id.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultData.GetListByResultIdResponse> GetListByResultIdAsync(
            int resultId)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultData.GetListByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByResultId",
                new fenlaNex.Core.Service.V1.ResultData.GetListByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        /// <summary>
        /// Sends the whole ResultDataInfo object as the request body under the function name
        /// Update, whereas the ResultDocument wrapper uses UpdateById for its update.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultData.UpdateResponse> UpdateAsync(
            fenlaNex.Core.Service.V1.ResultData.GetByIdResponse.ResultDataInfo resultData)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultData.UpdateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "Update",
                new fenlaNex.Core.Service.V1.ResultData.UpdateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultData = resultData
                });
        }

        /// <summary>
        /// The request carries only the parent ResultId, not the id of one ResultData record, so
        /// the remote side receives nothing that could single out one entry.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultData.DeleteByResultIdResponse> DeleteByResultIdAsync(
            int resultId)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultData.DeleteByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "DeleteByResultId",
                new fenlaNex.Core.Service.V1.ResultData.DeleteByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        /// <summary>
        /// Internal, so only code inside this assembly can create an instance; the framework is
        /// handed to RestBase and nothing else happens here.
        /// </summary>
        internal RestResultData(
            RestCoreFramework framework) :
            base(framework)
        {
        }

        /// <summary>
        /// Blocking twin of CreateByTemplateAsync: the same function name and request, sent through
        /// CallRestFunction, so the calling thread waits for the response.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultData.CreateByTemplateResponse CreateByTemplate(
            fenlaNex.Core.Service.V1.ResultData.GetByIdResponse.ResultDataInfo resultData)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultData.CreateByTemplateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "CreateByTemplate",
                new fenlaNex.Core.Service.V1.ResultData.CreateByTemplateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultData = resultData
                });
        }

        /// <summary>
        /// Same request as GetByIdAsync, with the id mapped to ResultDataId, but the call blocks
        /// until the response arrives.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultData.GetByIdResponse GetById(
            int id)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultData.GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new fenlaNex.Core.Service.V1.ResultData.GetByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataId = id
                });
        }

        /// <summary>
        /// Blocking form of GetByLaboratoryTestIdentAsync; both keys must stay in the same request
        /// fields as the async version.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultData.GetByLaboratoryTestIdentResponse GetByLaboratoryTestIdent(
            int resultId,
            string laboratoryTestIdent)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultData.GetByLaboratoryTestIdentResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetByLaboratoryTestIdent",
                new fenlaNex.Core.Service.V1.ResultData.GetByLaboratoryTestIdentRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId,
                    LaboratoryTestIdent = laboratoryTestIdent
                });
        }

        /// <summary>
        /// Blocking list call keyed by the parent ResultId, mirroring GetListByResultIdAsync.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultData.GetListByResultIdResponse GetListByResultId(
            int resultId)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultData.GetListByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByResultId",
                new fenlaNex.Core.Service.V1.ResultData.GetListByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        /// <summary>
        /// Blocking update under the function name Update; it must keep the same name string as
        /// UpdateAsync.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultData.UpdateResponse Update(
            fenlaNex.Core.Service.V1.ResultData.GetByIdResponse.ResultDataInfo resultData)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultData.UpdateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "Update",
                new fenlaNex.Core.Service.V1.ResultData.UpdateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultData = resultData
                });
        }

        /// <summary>
        /// Blocking form of DeleteByResultIdAsync, again sending only the parent ResultId.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultData.DeleteByResultIdResponse DeleteByResultId(
            int resultId)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultData.DeleteByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "DeleteByResultId",
                new fenlaNex.Core.Service.V1.ResultData.DeleteByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }
    }
}
