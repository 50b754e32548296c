/*
 * Exposes the remote Patient controller as paired async and blocking methods that all follow one
 * pattern. Each method builds a request object holding the framework's current authentication
 * token plus its own arguments. It passes that request to the framework's REST call together with
 * the Service implementation type, the number 1, the controller name and an action name, and
 * returns the typed response as received. No state is kept here beyond the controller name; the
 * token and transport come from the RestCoreFramework given at construction. GetById returns the
 * same PatientInfo type that CreateByTemplate and UpdateById send.
 */
using System.Threading.Tasks;
using fenlaNex.Core.Api;
using fenlaNex.Core.Components;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Service.V1.Patient;

namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Implements IPatient on top of RestBase; the async and blocking regions below mirror each
    /// other, so a change to an action name, argument or request field has to be made in both.
    /// </summary>
    public class RestPatient : RestBase, IPatient
    {
        #region Fields

        /// <summary>
        /// Controller segment shared by all twelve calls; each method adds its own action string,
        /// and both are passed as-is with no mapping or check here.
        /// </summary>
        private const string RemoteControllerName = "Patient";

        #endregion

        #region Constructor

        /// <summary>
        /// Internal, so only code in this assembly can create one; the framework is handed to
        /// RestBase and reached through the inherited Framework property by every call below.
        /// </summary>
        internal RestPatient(RestCoreFramework framework) : base(framework) { }

        #endregion

        #region Members

        /// <summary>
        /// Sends the given PatientInfo inside a CreateByTemplateRequest to the CreateByTemplate
        /// action; the patient is not validated, so a null patient goes into the request as null.
        /// </summary>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.PatientInfo patient)
        {
            // The token is read once, while the request object is built, so the call carries
            // whatever token the framework holds at that moment; any exception from the framework
            // call surfaces through the awaited task.
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "CreateByTemplate",
                       new CreateByTemplateRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           Patient = patient
                       });
        }

        /// <summary>
        /// Looks up one patient by id; there is no range check, so zero or negative ids are sent as
        /// given.
        /// </summary>
        public async Task<GetByIdResponse> GetByIdAsync(int patientId)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetById",
                       new GetByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           PatientId = patientId
                       });
        }

        /// <summary>
        /// Searches patients by the given details; every filter, including null strings, is copied
        /// into the request unchanged. Because senderIds is params, a call that names no sender ids
        /// sends an empty array, while an explicit null sends null.
        /// </summary>
        public async Task<GetListDetectResponse> GetListDetectAsync(string firstname, string lastname, DateZero dateOfBirth, Gender gender, string insurantIdent, params int[] senderIds)
        {
            return await Framework.CallRestFunctionAsync<GetListDetectResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListDetect",
                       new GetListDetectRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           Firstname = firstname,
                           Lastname = lastname,
                           DateOfBirth = dateOfBirth,
                           Gender = gender,
                           InsurantIdent = insurantIdent,

                           SenderIds = senderIds
                       });
        }


        /// <summary>
        /// Takes the same PatientInfo type that GetById returns, so a patient read there can be
        /// modified and passed back here unchanged in shape.
        /// </summary>
        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.PatientInfo patient)
        {
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "UpdateById",
                       new UpdateByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           Patient = patient
                       });
        }

        /// <summary>
        /// Lists patients for one sender id, sent without any check on its value.
        /// </summary>
        public async Task<GetListBySenderIdResponse> GetListBySenderIdAsync(int senderId)
        {
            return await Framework.CallRestFunctionAsync<GetListBySenderIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListBySenderId",
                       new GetListBySenderIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           SenderId = senderId
                       });
        }

        /// <summary>
        /// Lists patients for one client id, sent without any check on its value.
        /// </summary>
        public async Task<GetListByClientIdResponse> GetListByClientIdAsync(int clientId)
        {
            return await Framework.CallRestFunctionAsync<GetListByClientIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByClientId",
                       new GetListByClientIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           ClientId = clientId
                       });
        }
        #endregion

        #region Members

        /// <summary>
        /// Blocking twin of CreateByTemplateAsync with the identical action and request; it returns
        /// only once CallRestFunction completes instead of handing back a task.
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.PatientInfo patient)
        {
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "CreateByTemplate",
                       new CreateByTemplateRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           Patient = patient
                       });
        }

        public GetByIdResponse GetById(int patientId)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetById",
                       new GetByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           PatientId = patientId
                       });
        }

        /// <summary>
        /// Same params rule as GetListDetectAsync: naming no sender ids sends an empty array, not
        /// null.
        /// </summary>
        public GetListDetectResponse GetListDetect(string firstname, string lastname, DateZero dateOfBirth, Gender gender, string insurantIdent, params int[] senderIds)
        {
            return Framework.CallRestFunction<GetListDetectResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListDetect",
                       new GetListDetectRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           Firstname = firstname,
                           Lastname = lastname,
                           DateOfBirth = dateOfBirth,
                           Gender = gender,
                           InsurantIdent = insurantIdent,

                           SenderIds = senderIds
                       });
        }


        /// <summary>
        /// Blocking form of UpdateByIdAsync; keep the action string and request fields identical to
        /// it.
        /// </summary>
        public UpdateByIdResponse UpdateById(GetByIdResponse.PatientInfo patient)
        {
            return Framework.CallRestFunction<UpdateByIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "UpdateById",
                       new UpdateByIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           Patient = patient
                       });
        }

        public GetListBySenderIdResponse GetListBySenderId(int senderId)
        {
            return Framework.CallRestFunction<GetListBySenderIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListBySenderId",
                       new GetListBySenderIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           SenderId = senderId
                       });
        }

        /// <summary>
        /// Last of the blocking twins; like the others it reads the token at call time and returns
        /// the framework's response directly.
        /// </summary>
        public GetListByClientIdResponse GetListByClientId(int clientId)
        {
            return Framework.CallRestFunction<GetListByClientIdResponse>(RemoteImplementationType.Service,
                       1,
                       RemoteControllerName, "GetListByClientId",
                       new GetListByClientIdRequest()
                       {
                           Token = Framework.AuthenticationToken,
                           ClientId = clientId
                       });
        }
        #endregion
    }
}
