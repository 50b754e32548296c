/*
 * Wraps the laboratory contact operations of ILaboratoryContact as calls to the
 * "LaboratoryContact" controller over the version 1 Service path. Each operation comes as an
 * awaitable and a blocking method that build the same request, add Framework.AuthenticationToken
 * to it and name the remote function after the blocking method via nameof. Contacts are read with
 * GetById or GetListByLaboratoryId. The LaboratoryContactInfo shape from GetByIdResponse is what
 * the create and update calls send back.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.LaboratoryContact;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public class RestLaboratoryContact : RestBase, ILaboratoryContact
    {
        const string RemoteControllerName = "LaboratoryContact";

        /// <summary>
        /// The id goes into LaboratoryContactId, the contact's own id, not a laboratory id.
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
                    LaboratoryContactId = id
                });
        }

        /// <summary>
        /// This call is where a laboratory id is used: all contacts are requested through
        /// LaboratoryId.
        /// </summary>
        public async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(int laboratoryId)
        {
            return await Framework.CallRestFunctionAsync<GetListByLaboratoryIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetListByLaboratoryId),
                new GetListByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                });
        }

        /// <summary>
        /// Creates a contact from a LaboratoryContactInfo template, the same type GetByIdAsync
        /// returns and UpdateByIdAsync sends. The whole object is placed in the request.
        /// </summary>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.LaboratoryContactInfo laboratoryContact)
        {
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(CreateByTemplate),
                new CreateByTemplateRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryContact = laboratoryContact
                });
        }

        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.LaboratoryContactInfo laboratoryContact)
        {
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(UpdateById),
                new UpdateByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryContact = laboratoryContact
                });
        }

        /// <summary>
        /// The request carries orderedLaboratoryContactIds in the order given. Null or empty arrays
        /// are not checked here.
        /// </summary>
        public async Task<SetOrderByIdsResponse> SetOrderByIdsAsync(int laboratoryId, int[] orderedLaboratoryContactIds)
        {
            return await Framework.CallRestFunctionAsync<SetOrderByIdsResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(SetOrderByIds),
                new SetOrderByIdsRequest
                {
                    Token = Framework.AuthenticationToken,
                    OrderedLaboratoryContactIds = orderedLaboratoryContactIds
                });
        }

        /// <summary>
        /// The constructor is internal, so instances come only from code in this assembly that
        /// holds a RestCoreFramework.
        /// </summary>
        internal RestLaboratoryContact(RestCoreFramework framework) : base(framework) { }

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
                    LaboratoryContactId = id
                });
        }
        
        public GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId)
        {
            return Framework.CallRestFunction<GetListByLaboratoryIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(GetListByLaboratoryId),
                new GetListByLaboratoryIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryId = laboratoryId
                });
        }

        /// <summary>
        /// The parameter is named laboratoryRequest here but laboratoryContact in the async form;
        /// either way it is sent as LaboratoryContact.
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LaboratoryContactInfo laboratoryRequest)
        {
            return Framework.CallRestFunction<CreateByTemplateResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(CreateByTemplate),
                new CreateByTemplateRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryContact = laboratoryRequest
                });
        }
        
        public UpdateByIdResponse UpdateById(GetByIdResponse.LaboratoryContactInfo laboratoryContact)
        {
            return Framework.CallRestFunction<UpdateByIdResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(UpdateById),
                new UpdateByIdRequest
                {
                    Token = Framework.AuthenticationToken,
                    LaboratoryContact = laboratoryContact
                });
        }
            
        /// <summary>
        /// Blocking twin of SetOrderByIdsAsync, building the same request from the id array.
        /// </summary>
        public SetOrderByIdsResponse SetOrderByIds(int laboratoryId, int[] orderedLaboratoryContactIds)
        {
            return Framework.CallRestFunction<SetOrderByIdsResponse>(
                RemoteImplementationType.Service,
                1,
                RemoteControllerName,
                nameof(SetOrderByIds),
                new SetOrderByIdsRequest
                {
                    Token = Framework.AuthenticationToken,
                    OrderedLaboratoryContactIds = orderedLaboratoryContactIds
                });
        }
    }
}
