/*
 * Offers lookup-only access to the remote ResultMaterial controller: one fetch by id and one list
 * by parent result, each in an awaited and a blocking form. Every method puts the framework's
 * current token and its argument into a request and calls the framework with Service, the literal
 * 1, the controller name and a function-name string.
 */
using System;


namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Unlike the other result wrappers, this class exposes no create, update or delete calls.
    /// </summary>
    public class RestResultMaterial :
        RestBase,
        fenlaNex.Core.Api.IResultMaterial
    {
        /// <summary>
        /// The controller name shared by all four calls here.
        /// </summary>
        private const string RemoteControllerName = "ResultMaterial";

        /// <summary>
        /// Sends id as ResultMaterialId, with the token read from Framework at call time.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultMaterial.GetByIdResponse> GetByIdAsync(
            int id)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultMaterial.GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new fenlaNex.Core.Service.V1.ResultMaterial.GetByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultMaterialId = id
                });
        }

        /// <summary>
        /// Lists materials by the parent ResultId rather than by a material id.
        /// </summary>
        public async System.Threading.Tasks.Task<fenlaNex.Core.Service.V1.ResultMaterial.GetListByResultIdResponse> GetListByResultIdAsync(
            int resultId)
        {
            return await Framework.CallRestFunctionAsync<fenlaNex.Core.Service.V1.ResultMaterial.GetListByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByResultId",
                new fenlaNex.Core.Service.V1.ResultMaterial.GetListByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        /// <summary>
        /// Internal, so only this assembly can create an instance; it only hands the framework to
        /// RestBase.
        /// </summary>
        internal RestResultMaterial(
            RestCoreFramework framework) :
            base(framework)
        {
        }

        /// <summary>
        /// Blocking form of GetByIdAsync with the same request.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultMaterial.GetByIdResponse GetById(
            int id)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultMaterial.GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new fenlaNex.Core.Service.V1.ResultMaterial.GetByIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultMaterialId = id
                });
        }

        /// <summary>
        /// Blocking form of GetListByResultIdAsync with the same request.
        /// </summary>
        public fenlaNex.Core.Service.V1.ResultMaterial.GetListByResultIdResponse GetListByResultId(
            int resultId)
        {
            return Framework.CallRestFunction<fenlaNex.Core.Service.V1.ResultMaterial.GetListByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByResultId",
                new fenlaNex.Core.Service.V1.ResultMaterial.GetListByResultIdRequest() {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }
    }
}
