/*
 * Client-side proxy for the remote FormBlockItem service. Each method copies its arguments and the
 * framework's current authentication token into a typed request. It passes that request to
 * RestCoreFramework with the Service implementation type, version 1 and this controller's name.
 * Four operations exist, each in an awaited and a blocking form that send identical requests, so
 * both forms must be kept in step. Items are addressed either by their own id or by the id of the
 * block that contains them.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.FormBlockItem;
using System.Threading.Tasks;
namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Implements IFormBlockItem. The Service.V1.FormBlockItem using makes GetByIdResponse and
    /// CreateByTemplateResponse here the item variants, which are distinct from the same-named
    /// FormBlock types.
    /// </summary>
    public class RestFormBlockItem : RestBase, IFormBlockItem
    {
        /// <summary>
        /// Controller name sent with every call; the action strings passed alongside it must match
        /// that remote controller.
        /// </summary>
        private const string RemoteControllerName = "FormBlockItem";

        /// <summary>
        /// Internal constructor; the framework given here provides the transport and the token that
        /// each method reads at call time.
        /// </summary>
        internal RestFormBlockItem(RestCoreFramework framework)
            : base(framework)
        {            
        }

        /// <summary>
        /// Internal use only for duplication of webservers
        /// </summary>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.FormBlockItemInfo formBlockItemTemplate)
        {
            // Takes the item info nested in GetByIdResponse, so an item read with GetById can be
            // sent back to create a copy; it travels in FormBlockItem together with the token.
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockItem = formBlockItemTemplate
            });
        }

        /// <summary>
        /// Returns all available FormBlockItem informations for a specific id
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            // The id travels as FormBlockItemId.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockItemId = id
            });
        }

        /// <summary>
        /// Retrieves a defined FormBlockItem list for a specific form block id
        /// </summary>
        public async Task<GetListByFormBlockIdResponse> GetListByFormBlockIdAsync(int formBlockId)
        {
            // Filters by the parent block's id, sent as FormBlockId.
            return await Framework.CallRestFunctionAsync<GetListByFormBlockIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByFormBlockId", new GetListByFormBlockIdRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockId = formBlockId
            });
        }

        /// <summary>
        /// Retrieves a FormBlockItem list for multiple FormBlockId
        /// </summary>
        public async Task<GetListByMultipleFormBlockIdsResponse> GetListByMultipleFormBlockIdsAsync(int[] formBlockIds)
        {
            // The id array goes into FormBlockIds unchanged; null or empty arrays are not checked
            // here and are passed on as given.
            return await Framework.CallRestFunctionAsync<GetListByMultipleFormBlockIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleFormBlockIds", new GetListByMultipleFormBlockIdsRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockIds = formBlockIds
            });
        }
        /// <summary>
        /// Internal use only for duplication of webservers
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.FormBlockItemInfo formBlockItemTemplate)
        {
            // Blocking form of CreateByTemplateAsync, sending the same request through
            // CallRestFunction.
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockItem = formBlockItemTemplate
            });
        }

        /// <summary>
        /// Returns all available FormBlockItem informations for a specific id
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            // Blocking form of GetByIdAsync.
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockItemId = id
            });
        }

        /// <summary>
        /// Retrieves a defined FormBlockItem list for a specific form block id
        /// </summary>
        public GetListByFormBlockIdResponse GetListByFormBlockId(int formBlockId)
        {
            // Blocking form of GetListByFormBlockIdAsync.
            return Framework.CallRestFunction<GetListByFormBlockIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByFormBlockId", new GetListByFormBlockIdRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockId = formBlockId
            });
        }

        /// <summary>
        /// Retrieves a FormBlockItem list for multiple FormBlockId
        /// </summary>
        public GetListByMultipleFormBlockIdsResponse GetListByMultipleFormBlockIds(int[] formBlockIds)
        {
            // Blocking form of GetListByMultipleFormBlockIdsAsync; the array is likewise passed
            // unchecked.
            return Framework.CallRestFunction<GetListByMultipleFormBlockIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetListByMultipleFormBlockIds", new GetListByMultipleFormBlockIdsRequest()
            {
                Token = Framework.AuthenticationToken,
                FormBlockIds = formBlockIds
            });
        }
    }
}
