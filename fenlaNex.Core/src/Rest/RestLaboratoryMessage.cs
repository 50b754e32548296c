/*
 * Gives ILaboratoryMessage its remote form: fetching one laboratory message by id, and deleting by
 * result id. Both are version 1 Service calls to the "LaboratoryMessage" controller and carry the
 * current authentication token. Each operation has an awaitable and a blocking method, and both
 * send the same request to the function named by nameof of the blocking method.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.LaboratoryMessage;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public class RestLaboratoryMessage : RestBase, ILaboratoryMessage
    {
        const string RemoteControllerName = "LaboratoryMessage";

        /// <summary>
        /// The id is sent as LaboratoryMessageId, the message's own id.
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetById),
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryMessageId = id
                });
        }

        /// <summary>
        /// Deletion is keyed by resultId rather than by a message id as in GetByIdAsync. The
        /// outcome comes back as DeleteByResultIdResponse.
        /// </summary>
        public async Task<DeleteByResultIdResponse> DeleteByResultIdAsync(int resultId)
        {
            return await Framework.CallRestFunctionAsync<DeleteByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(DeleteByResultId),
                new DeleteByResultIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }

        internal RestLaboratoryMessage(RestCoreFramework framework) : base(framework) { }

        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetById),
                new GetByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryMessageId = id
                });
        }

        /// <summary>
        /// Blocking form that sends the same ResultId request as DeleteByResultIdAsync.
        /// </summary>
        public DeleteByResultIdResponse DeleteByResultId(int resultId)
        {
            return Framework.CallRestFunction<DeleteByResultIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(DeleteByResultId),
                new DeleteByResultIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    ResultId = resultId
                });
        }
    }
}
