/*
 * Wraps the remote Container controller: reading, creating from a template, updating and deleting
 * containers, listing them by laboratory, managing their materials, and getting or setting a
 * picture, each in awaitable and blocking form. Every method builds one request object that
 * includes Framework.AuthenticationToken as read at call time. It passes that request to the
 * framework with the Service implementation type, the literal 1 and an action name, and returns
 * the typed response unchanged. The class keeps no state of its own and relies on the token stored
 * on the shared framework instance, which RestAuthentication's login sets and its logout clears.
 * Calls made after a logout therefore carry a null token.
 */
using System;
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.Container;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// The blocking members are declared in a different order from the awaitable ones. Each of the
    /// eleven actions still has exactly one method of each kind, with matching request contents.
    /// </summary>
    public class RestContainer : RestBase, IContainer
	{
		/// <summary>
		/// Passed as the controller argument of every call in this class.
		/// </summary>
		const string RemoteControllerName = "Container";

        #region SYNC CONSTRUCTOR

        /// <summary>
        /// Internal, like RestAuthentication's constructor. RestBase throws ArgumentNullException
        /// for a null framework, so Framework is never null inside the methods.
        /// </summary>
        internal RestContainer(RestCoreFramework framework)
            : base(framework)
        {
        }

        #endregion

        #region V1 ASYNC

        /// <summary>
        /// Sends the laboratory id as given, with no range check here, so zero or negative ids go
        /// into the request unchanged.
        /// </summary>
        async public Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(int laboratoryId)
        {
            return await Framework.CallRestFunctionAsync<GetListByLaboratoryIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByLaboratoryId",
                new GetListByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                }
            );
        }

        /// <summary>
        /// Sends a whole ContainerInfo as the template. The object is placed in the request as is,
        /// so all of its fields go along.
        /// </summary>
        async public Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.ContainerInfo containerTemplate)
        {
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "CreateByTemplate",
                new CreateByTemplateRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerTemplate = containerTemplate
                }
            );
        }

        /// <summary>
        /// The id argument becomes the request's ContainerId field.
        /// </summary>
        async public Task<GetByIdResponse> GetByIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = id
                }
            );
        }

        /// <summary>
        /// Sends the full ContainerInfo, not only the fields that changed. The parameter type is
        /// the one nested in GetByIdResponse, so an object returned by GetByIdAsync can be edited
        /// and sent back.
        /// </summary>
        async public Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.ContainerInfo container)
        {
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "UpdateById",
                new UpdateByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    Container = container
                }
            );
        }

        /// <summary>
        /// Adds several materials to one container in a single call. The array is put into the
        /// request unchanged, so null, empty or repeated ids are passed on as they are.
        /// </summary>
        async public Task<AddMaterialsByIdResponse> AddMaterialsByIdAsync(int containerId, int[] materialId)
        {
            return await Framework.CallRestFunctionAsync<AddMaterialsByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "AddMaterialsById",
                new AddMaterialsByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId,
                    MaterialId = materialId
                }
            );
        }

        /// <summary>
        /// Counterpart of AddMaterialsByIdAsync with the same request shape. The id array is not
        /// checked here.
        /// </summary>
        async public Task<RemoveMaterialsByIdResponse> RemoveMaterialsByIdAsync(int containerId, int[] materialId)
        {
            return await Framework.CallRestFunctionAsync<RemoveMaterialsByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "RemoveMaterialsById",
                new RemoveMaterialsByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId,
                    MaterialId = materialId
                }
            );
        }

        /// <summary>
        /// Sends only the token and the container id and returns the materials response unchanged.
        /// </summary>
        async public Task<GetMaterialsByContainerIdResponse> GetMaterialsByContainerIdAsync(int containerId)
        {
            return await Framework.CallRestFunctionAsync<GetMaterialsByContainerIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetMaterialsByContainerId",
                new GetMaterialsByContainerIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId
                }
            );
        }

        /// <summary>
        /// Takes the whole ContainerInfo rather than an id, unlike GetByIdAsync, and the request
        /// field is Container, not ContainerId.
        /// </summary>
        async public Task<DeleteByIdResponse> DeleteByIdAsync(GetByIdResponse.ContainerInfo container)
        {
            return await Framework.CallRestFunctionAsync<DeleteByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "DeleteById",
                new DeleteByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    Container = container
                }
            );
        }

        /// <summary>
        /// searchTerm defaults to null and is sent as given. This method does no filtering of its
        /// own.
        /// </summary>
        async public Task<GetAvailableMaterialsByContainerIdResponse> GetAvailableMaterialsByContainerIdAsync(int containerId, string searchTerm = null)
        {
            return await Framework.CallRestFunctionAsync<GetAvailableMaterialsByContainerIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetAvailableMaterialsByContainerId",
                new GetAvailableMaterialsByContainerIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId,
                    SearchTerm = searchTerm
                }
            );
        }

        /// <summary>
        /// Puts the picture bytes into the request object in one call. The array is not checked for
        /// null and not split, so its full size goes into a single request.
        /// </summary>
        async public Task<SetPictureByContainerIdResponse> SetPictureByContainerIdAsync(int containerId, byte[] pictureData)
        {
            return await Framework.CallRestFunctionAsync<SetPictureByContainerIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "SetPictureByContainerId",
                new SetPictureByContainerIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId,
                    PictureData = pictureData
                }
            );
        }

        /// <summary>
        /// Returns the response as is. Any picture data is read from it by the caller.
        /// </summary>
        async public Task<GetPictureByContainerIdResponse> GetPictureByContainerIdAsync(int containerId)
        {
            return await Framework.CallRestFunctionAsync<GetPictureByContainerIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetPictureByContainerId",
                new GetPictureByContainerIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId
                }
            );
        }

        #endregion

        #region V1 SYNC

        /// <summary>
        /// Blocking twin of CreateByTemplateAsync. The calling thread waits until CallRestFunction
        /// returns.
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.ContainerInfo containerTemplate)
        {
            return Framework.CallRestFunction<CreateByTemplateResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "CreateByTemplate",
                new CreateByTemplateRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerTemplate = containerTemplate
                }
            );
        }

        /// <summary>
        /// Blocking twin of GetByIdAsync, with the same ContainerId mapping.
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetById",
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = id
                }
            );
        }

        /// <summary>
        /// Performs the same full-object update as UpdateByIdAsync.
        /// </summary>
        public UpdateByIdResponse UpdateById(GetByIdResponse.ContainerInfo container)
        {
            return Framework.CallRestFunction<UpdateByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "UpdateById",
                new UpdateByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    Container = container
                }
            );
        }

        /// <summary>
        /// Declared after UpdateById here, but its request is identical to that of
        /// GetListByLaboratoryIdAsync.
        /// </summary>
        public GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId)
        {
            return Framework.CallRestFunction<GetListByLaboratoryIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetListByLaboratoryId",
                new GetListByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                }
            );
        }

        /// <summary>
        /// The material ids are passed on unchecked, as in the awaitable version.
        /// </summary>
        public AddMaterialsByIdResponse AddMaterialsById(int containerId, int[] materialId)
        {
            return Framework.CallRestFunction<AddMaterialsByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "AddMaterialsById",
                new AddMaterialsByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId,
                    MaterialId = materialId
                }
            );
        }

        /// <summary>
        /// Same request shape as AddMaterialsById, sent to the RemoveMaterialsById action.
        /// </summary>
        public RemoveMaterialsByIdResponse RemoveMaterialsById(int containerId, int[] materialId)
        {
            return Framework.CallRestFunction<RemoveMaterialsByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "RemoveMaterialsById",
                new RemoveMaterialsByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId,
                    MaterialId = materialId
                }
            );
        }

        /// <summary>
        /// Blocking twin of GetMaterialsByContainerIdAsync.
        /// </summary>
        public GetMaterialsByContainerIdResponse GetMaterialsByContainerId(int containerId)
        {
            return Framework.CallRestFunction<GetMaterialsByContainerIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetMaterialsByContainerId",
                new GetMaterialsByContainerIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId
                }
            );
        }

        /// <summary>
        /// Like DeleteByIdAsync, takes the whole ContainerInfo rather than an id.
        /// </summary>
        public DeleteByIdResponse DeleteById(GetByIdResponse.ContainerInfo container)
        {
            return Framework.CallRestFunction<DeleteByIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "DeleteById",
                new DeleteByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    Container = container
                }
            );
        }

        /// <summary>
        /// searchTerm again defaults to null and is sent unchanged.
        /// </summary>
        public GetAvailableMaterialsByContainerIdResponse GetAvailableMaterialsByContainerId(int containerId, string searchTerm = null)
        {
            return Framework.CallRestFunction<GetAvailableMaterialsByContainerIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetAvailableMaterialsByContainerId",
                new GetAvailableMaterialsByContainerIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId,
                    SearchTerm = searchTerm
                }
            );
        }

        /// <summary>
        /// Sends the whole byte array in one blocking request.
        /// </summary>
        public SetPictureByContainerIdResponse SetPictureByContainerId(int containerId, byte[] pictureData)
        {
            return Framework.CallRestFunction<SetPictureByContainerIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "SetPictureByContainerId",
                new SetPictureByContainerIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId,
                    PictureData = pictureData
                }
            );
        }

        /// <summary>
        /// Blocking twin of GetPictureByContainerIdAsync, and the last of the eleven blocking
        /// methods.
        /// </summary>
        public GetPictureByContainerIdResponse GetPictureByContainerId(int containerId)
        {
            return Framework.CallRestFunction<GetPictureByContainerIdResponse>
            (
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                "GetPictureByContainerId",
                new GetPictureByContainerIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ContainerId = containerId
                }
            );
        }

        #endregion
    }
}
