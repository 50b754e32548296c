namespace fenlaNex.Core.Api {
    using fenlaNex.Core;
    using fenlaNex.Core.Service.V1.SenderGroup;

    /// <summary>
    /// Interface for SenderGroup related API endpoints.
    /// </summary>
    public interface ISenderGroup {

        /// <summary>
        /// Gets the sender group information by ID.
        /// </summary>
        /// <param name="id">The ID of SenderGroup.</param>
        /// <returns>The detail information about sender group.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        /// Gets the information about the sender group based on laboratory ID.
        /// </summary>
        /// <param name="laboratoryId">The ID of the laboratory.</param>
        /// <returns>The simple information about sender group.</returns>
        GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId);

        /// <summary>
        /// Updates information about sender group.
        /// </summary>
        /// <param name="senderGroup">Information about sender group.</param>
        /// <returns>The information about updating sender group.</returns>
        UpdateResponse Update(GetByIdResponse.SenderGroupInfo senderGroup);

        /// <summary>
        /// Creates information about sender group.
        /// </summary>
        /// <param name="senderGroup">Sender group based on template.</param>
        /// <returns>The information about created senderGroup.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.SenderGroupInfo senderGroup);

        /// <summary>
        /// Appends senders to senderGroup.
        /// </summary>
        /// <param name="senderGroupId">The sender group id.</param>
        /// <param name="senderIds">The sender ids.</param>
        /// <returns>Information about senders appended to sender group</returns>
        SetAssignedSendersByIdResponse AddSendersById(int senderGroupId, int[] senderIds);

        /// <summary>
        /// Deletes the sender group by ID.
        /// </summary>
        /// <param name="senderGroupId">The ID of the sender group.</param>
        /// <returns>The information about deleting a sender group.</returns>
        DeleteByIdResponse DeleteById(int senderGroupId);
    }
}
