/*
 * Contract for containers: create one from a template, read, update and delete it by container
 * info, and list them per laboratory. It also manages the materials assigned to a container, added
 * or removed in batches by id arrays, and the container's picture. The lookup of available
 * materials can be narrowed by an optional search term.
 */
using fenlaNex.Core.Service.V1.Container;

namespace fenlaNex.Core.Api
{
    public interface IContainer
    {
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.ContainerInfo containerTemplate);

        GetByIdResponse GetById(int id);

        UpdateByIdResponse UpdateById(GetByIdResponse.ContainerInfo container);

        GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId);

        AddMaterialsByIdResponse AddMaterialsById(int containerId, int[] materialId);

        RemoveMaterialsByIdResponse RemoveMaterialsById(int containerId, int[] materialId);

        GetMaterialsByContainerIdResponse GetMaterialsByContainerId(int containerId);

        DeleteByIdResponse DeleteById(GetByIdResponse.ContainerInfo container);

        GetAvailableMaterialsByContainerIdResponse GetAvailableMaterialsByContainerId(int containerId,
            string searchTerm = null);

        SetPictureByContainerIdResponse SetPictureByContainerId(int containerId, byte[] pictureData);

        GetPictureByContainerIdResponse GetPictureByContainerId(int containerId);
    }
}
