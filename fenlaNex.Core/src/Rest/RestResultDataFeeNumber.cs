/*
 * Gives typed access to the remote ResultDataFeeNumber controller. Every method wraps its
 * arguments and the framework's current token in a request object. It then calls the framework
 * with Service, the literal 1, the fixed controller name and a function-name string, and returns
 * the typed response unchanged. Lookups, listing and deletion are keyed by ResultDataId, which
 * ties these entries to the records handled by RestResultData. Each operation has an awaited and a
 * blocking form that send identical requests.
 */
using System;


namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Holds no fields apart from the controller name; transport and token both come from the base
    /// class's Framework.
    /// </summary>
    public class RestResultDataFeeNumber :
        RestBase,
        fenlaNex.Core.Api.IResultDataFeeNumber
    {
        /// <summary>
        /// Shared by all twelve calls in this class, so it must match the remote controller for
        /// every one of them.
        /// </summary>
        private const string RemoteControllerName = "ResultDataFeeNumber";

        /// <summary>
        /// The template is a ResultDataFeeNumberInfo, the type nested in GetByIdResponse, so an
        /// entry fetched by id can be adjusted and sent back as a template.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDataFeeNumber.CreateByTemplateResponse> CreateByTemplateAsync(
            fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdResponse.ResultDataFeeNumberInfo resultDataFeeNumber)
        {
            // The token is taken from Framework when the request is built, so each call uses
            // whatever token the framework holds at that moment.
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDataFeeNumber.CreateByTemplateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "CreateByTemplate",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.CreateByTemplateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataFeeNumber = resultDataFeeNumber
                });
        }

        /// <summary>
        /// The id parameter is sent as ResultDataFeeNumberId, not as ResultDataId; passing a
        /// ResultData id here would ask for a different record.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdResponse> GetByIdAsync(
            int id)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataFeeNumberId = id
                });
        }

        /// <summary>
        /// Lists by ResultDataId, the parent key, rather than by a fee-number id; this is the same
        /// key DeleteByResultDataIdAsync sends.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetListByResultDataIdResponse> GetListByResultDataIdAsync(
            int resultDataId)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetListByResultDataIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByResultDataId",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetListByResultDataIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataId = resultDataId
                });
        }

        /// <summary>
        /// Sends the complete ResultDataFeeNumberInfo object under the function name Update; there
        /// is no separate field list, so the object is the whole update.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDataFeeNumber.UpdateResponse> UpdateAsync(
            fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdResponse.ResultDataFeeNumberInfo resultDataFeeNumber)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDataFeeNumber.UpdateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "Update",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.UpdateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataFeeNumber = resultDataFeeNumber
                });
        }

        /// <summary>
        /// Carries only the parent ResultDataId, so the request names no single fee-number entry.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultDataFeeNumber.DeleteByResultDataIdResponse> DeleteByResultDataIdAsync(
            int resultDataId)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultDataFeeNumber.DeleteByResultDataIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "DeleteByResultDataId",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.DeleteByResultDataIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataId = resultDataId
                });
        }

        /// <summary>
        /// Internal constructor: only code in this assembly creates instances, and it only forwards
        /// the framework to RestBase.
        /// </summary>
        internal RestResultDataFeeNumber(
            RestCoreFramework framework) :
            base(framework)
        {
        }

        /// <summary>
        /// Blocking twin of CreateByTemplateAsync, with the same request and function name, so the
        /// calling thread waits for the reply.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDataFeeNumber.CreateByTemplateResponse CreateByTemplate(
            fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdResponse.ResultDataFeeNumberInfo resultDataFeeNumber)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDataFeeNumber.CreateByTemplateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "CreateByTemplate",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.CreateByTemplateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataFeeNumber = resultDataFeeNumber
                });
        }

        /// <summary>
        /// Blocking lookup that maps id to ResultDataFeeNumberId exactly as GetByIdAsync does.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdResponse GetById(
            int id)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataFeeNumberId = id
                });
        }

        /// <summary>
        /// Blocking list keyed by the parent ResultDataId.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetListByResultDataIdResponse GetListByResultDataId(
            int resultDataId)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetListByResultDataIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByResultDataId",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetListByResultDataIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataId = resultDataId
                });
        }

        /// <summary>
        /// Blocking update that must keep the function name Update in step with UpdateAsync.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDataFeeNumber.UpdateResponse Update(
            fenlaNex.Core.Service.V1.ResultDataFeeNumber.GetByIdResponse.ResultDataFeeNumberInfo resultDataFeeNumber)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDataFeeNumber.UpdateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "Update",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.UpdateRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataFeeNumber = resultDataFeeNumber
                });
        }

        /// <summary>
        /// Blocking form of DeleteByResultDataIdAsync, sending only the parent ResultDataId.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultDataFeeNumber.DeleteByResultDataIdResponse DeleteByResultDataId(
            int resultDataId)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultDataFeeNumber.DeleteByResultDataIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "DeleteByResultDataId",
                new fenlaNex.Core.Service.V1.ResultDataFeeNumber.DeleteByResultDataIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultDataId = resultDataId
                });
        }
    }
}
