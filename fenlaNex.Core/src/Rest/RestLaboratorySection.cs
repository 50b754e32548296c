/*
 * Gives typed access to the remote laboratory section operations, each offered as an awaitable and
 * a blocking method. Each call builds a request carrying the framework's current authentication
 * token plus its arguments. It forwards that request through Framework to the Section controller
 * under a fixed action name. Nothing is cached between calls; every call returns the response
 * object the framework hands back.
 */
using fenlaNex.Core.Service.V1.LaboratorySection;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public class RestLaboratorySection : RestBase, fenlaNex.Core.Api.ILaboratorySection
    {
        /// <summary>
        /// The remote controller is named Section, not LaboratorySection, so it cannot be derived
        /// from the class name. All eight methods use this value.
        /// </summary>
        private const string RemoteControllerName = "Section";

        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest { Token = Framework.AuthenticationToken, SectionId = id }, default(CancellationToken));
        }

        /// <summary>
        /// The name parameter travels as SectionName, and laboratoryId goes in the same request, so
        /// the name is always sent together with a laboratory.
        /// </summary>
        public async Task<GetByNameResponse> GetByNameAsync(int laboratoryId, string name)
        {
            return await Framework.CallRestFunctionAsync<GetByNameResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByName", new GetByNameRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, SectionName = name }, default(CancellationToken));
        }

        /// <summary>
        /// Finds a section through a laboratory test identifier instead of a section field, again
        /// paired with laboratoryId. No check is made on the string here before sending.
        /// </summary>
        public async Task<GetByLaboratoryTestIdentResponse> GetByLaboratoryTestIdentAsync(int laboratoryId, string laboratoryTestIdent)
        {
            return await Framework.CallRestFunctionAsync<GetByLaboratoryTestIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByLaboratoryTestIdent", new GetByLaboratoryTestIdentRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, LaboratoryTestIdent = laboratoryTestIdent }, default(CancellationToken));
        }

        /// <summary>
        /// The template is a GetByIdResponse.LaboratorySectionInfo, so a section fetched with
        /// GetById can be passed in as the template.
        /// </summary>
        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.LaboratorySectionInfo laboratorySectionInfo)
        {
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest { Token = Framework.AuthenticationToken, LaboratorySection = laboratorySectionInfo }, default(CancellationToken));
        }

        /// <summary>
        /// Internal, so only code in this assembly can construct it. The framework goes to RestBase
        /// and is reached afterwards through Framework.
        /// </summary>
        internal RestLaboratorySection(RestCoreFramework framework) : base(framework) { }

        /// <summary>
        /// Blocking twin of GetByIdAsync; the id is sent as SectionId, and both versions must stay
        /// in step.
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetById", new GetByIdRequest { Token = Framework.AuthenticationToken, SectionId = id });
        }

        public GetByNameResponse GetByName(int laboratoryId, string name)
        {
            return Framework.CallRestFunction<GetByNameResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByName", new GetByNameRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, SectionName = name });
        }

        public GetByLaboratoryTestIdentResponse GetByLaboratoryTestIdent(int laboratoryId, string laboratoryTestIdent)
        {
            return Framework.CallRestFunction<GetByLaboratoryTestIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "GetByLaboratoryTestIdent", new GetByLaboratoryTestIdentRequest { Token = Framework.AuthenticationToken, LaboratoryId = laboratoryId, LaboratoryTestIdent = laboratoryTestIdent });
        }

        /// <summary>
        /// Blocking version of CreateByTemplateAsync, sending the same request with the same action
        /// name.
        /// </summary>
        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LaboratorySectionInfo laboratorySectionInfo)
        {
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, "CreateByTemplate", new CreateByTemplateRequest { Token = Framework.AuthenticationToken, LaboratorySection = laboratorySectionInfo });
        }
    }
}
