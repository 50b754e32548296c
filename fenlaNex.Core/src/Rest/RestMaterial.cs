/*
 * Forwards material operations to a remote service through the framework handed to RestBase, in
 * the same shape as the other Rest classes here. Each of the six operations exists as an awaitable
 * method and a blocking twin. The twins build identical requests from
 * Framework.AuthenticationToken and the caller's arguments, then pass the controller name and the
 * blocking method's name to the framework. Responses come back unchanged, and the token is read
 * anew on every call.
 */
using System.Threading.Tasks;

using fenlaNex.Core.Service.V1.Material;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// The blocking methods form the Api.IMaterial implementation. Each Async method duplicates its
    /// twin's request builder, so changes must be made in both.
    /// </summary>
    public class RestMaterial : RestBase, Api.IMaterial
    {
        #region Constants (1)

        /// <summary>
        /// Controller argument for all twelve methods in this class; function names come from
        /// nameof, not from here.
        /// </summary>
        private const string RemoteControllerName = "Material";

        #endregion

        #region Methods (6)

        // Public Methods (6) 

        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.MaterialInfo material)
        {
            // nameof(CreateByTemplate) yields "CreateByTemplate", so this Async method sends the
            // blocking method's name. The MaterialInfo is placed in the request as given, without
            // a null check.
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(CreateByTemplate),
                new CreateByTemplateRequest
                {
                    Token = Framework.AuthenticationToken,
                    Material = material
                });
        }

        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetById),
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    MaterialId = id
                });
        }

        public async Task<GetByIdentResponse> GetByIdentAsync(int laboratoryId, string materialIdent)
        {
            // Unlike the localization lookup, whose request field is Ident, the string here goes
            // into MaterialIdent. It is paired with laboratoryId and sent untrimmed and unchecked.
            return await Framework.CallRestFunctionAsync<GetByIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetByIdent),
                new GetByIdentRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId,
                    MaterialIdent = materialIdent
                });
        }

        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.MaterialInfo material)
        {
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(UpdateById),
                new UpdateByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    Material = material
                });
        }

        public async Task<GetListByMultipleRequestIdsResponse> GetListByMultipleRequestIdsAsync(int[] requestIds)
        {
            // The array reference is sent as RequestIds without copying or null, empty or
            // duplicate checks. The ids fill a request-id field, not a material-id field, despite
            // the material controller.
            return await Framework.CallRestFunctionAsync<GetListByMultipleRequestIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetListByMultipleRequestIds),
                new GetListByMultipleRequestIdsRequest
                {
                    Token = Framework.AuthenticationToken,
                    RequestIds = requestIds
                });
        }

        public async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(int laboratoryId)
        {
            // The int fills LaboratoryId; no range check is made here.
            return await Framework.CallRestFunctionAsync<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetListByLaboratoryId),
                new GetListByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                });
        }

        #endregion Methods

        #region Constructors (1)

        /// <summary>
        /// Internal constructor, so only code in this assembly creates the class; the framework is
        /// handed to RestBase.
        /// </summary>
        internal RestMaterial(RestCoreFramework framework)
            : base(framework)
        {
        }

        #endregion Constructors

        #region Interface implementations (6)

        // Api.IMaterial (6) 

        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.MaterialInfo material)
        {
            // Blocking twin of CreateByTemplateAsync, building the same request.
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(CreateByTemplate),
                new CreateByTemplateRequest
                {
                    Token = Framework.AuthenticationToken,
                    Material = material
                });
        }

        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetById),
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    MaterialId = id
                });
        }

        public GetByIdentResponse GetByIdent(int laboratoryId, string materialIdent)
        {
            // Same LaboratoryId and MaterialIdent pair as GetByIdentAsync.
            return Framework.CallRestFunction<GetByIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetByIdent),
                new GetByIdentRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId,
                    MaterialIdent = materialIdent
                });
        }

        public UpdateByIdResponse UpdateById(GetByIdResponse.MaterialInfo material)
        {
            return Framework.CallRestFunction<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(UpdateById),
                new UpdateByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    Material = material
                });
        }

        public GetListByMultipleRequestIdsResponse GetListByMultipleRequestIds(int[] requestIds)
        {
            // Passes the requestIds array on unchanged, as the Async version does.
            return Framework.CallRestFunction<GetListByMultipleRequestIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetListByMultipleRequestIds),
                new GetListByMultipleRequestIdsRequest
                {
                    Token = Framework.AuthenticationToken,
                    RequestIds = requestIds
                });
        }

        public GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId)
        {
            return Framework.CallRestFunction<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetListByLaboratoryId),
                new GetListByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                });
        }

        #endregion Interface implementations
    }
}
