/*
 * Forwards method records to a remote service through the framework handed to RestBase: fetch by
 * id, update, create from a template, list by request id and delete by id. Each operation has an
 * awaitable method and a blocking twin. The twins build identical requests from
 * Framework.AuthenticationToken and the arguments, then pass the controller name and the blocking
 * method's name to the framework. Responses are returned unchanged, and the token is read again on
 * every call.
 */
using System.Threading.Tasks;

using fenlaNex.Core.Service.V1.Method;


namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// The blocking methods form the Api.IMethod implementation. Every Async method repeats its
    /// twin's request builder, so both must change together.
    /// </summary>
    public class RestMethod : RestBase, Api.IMethod
    {
        
#region Constants (1)

        /// <summary>
        /// Controller argument for all ten methods in this class.
        /// </summary>
        private const string RemoteControllerName = "Method";

#endregion
        
#region Methods (5)

// Public Methods (5) 

        /// <summary>
        /// Get all information from specific method
        /// </summary>
        /// <returns>Method information</returns>
        public async Task<GetByIdResponse> GetByIdAsync(int methodId)
        {
            // The methodId goes into a field named just Id. nameof(GetById) sends "GetById", the
            // blocking method's name, so both variants pass the same function name.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetById),
                                                                          new GetByIdRequest {
                                                                          Token = Framework.AuthenticationToken,
                                                                          Id = methodId
                                                                  });
        }

        public async Task<UpdateResponse> UpdateAsync(GetByIdResponse.MethodInfo method)
        {
            // The function name here is "Update", not "UpdateById" as in the localization and
            // material classes, because nameof follows this class's own method name. Renaming
            // Update changes what is sent. The MethodInfo nested in GetById's response is the
            // payload.
            return await Framework.CallRestFunctionAsync<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(Update),
                                                                        new UpdateRequest { Token = Framework.AuthenticationToken, Method = method });
        }

        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.MethodInfo method)
        {
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(CreateByTemplate),
                                                                                            new CreateByTemplateRequest { Token = Framework.AuthenticationToken, Method = method });
        }

        public async Task<GetListByRequestIdResponse> GetListByRequestIdAsync(int requestId)
        {
            // The int fills RequestId, so this lists by request rather than by method id.
            return await Framework.CallRestFunctionAsync<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetListByRequestId),
                                                                                          new GetListByRequestIdRequest
                                                                                              {
                                                                                                  Token = Framework.AuthenticationToken,
                                                                                                  RequestId = requestId
                                                                                              });
        }

        public async Task<DeleteByIdResponse> DeleteByIdAsync(int methodId)
        {
            // Deletion here takes a plain int sent as Id, unlike the localization class, whose
            // delete sends a whole info object. A zero or negative id is not checked before
            // sending.
            return await Framework.CallRestFunctionAsync<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(DeleteById),
                                                                             new DeleteByIdRequest {
                                                                                                       Token = Framework.AuthenticationToken,
                                                                                                       Id = methodId
                                                                                                   });
        }

#endregion Methods


#region Constructors (1)

        /// <summary>
        /// Internal constructor, so only code in this assembly creates the class; the framework is
        /// handed to RestBase.
        /// </summary>
        internal RestMethod(RestCoreFramework framework)
            : base(framework)
        {
        }

#endregion Constructors

#region Interface implementations (5)

// Api.IMethod (5) 

        public GetByIdResponse GetById(int methodId)
        {
            // Blocking twin of GetByIdAsync, building the same Id request.
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetById),
                                                               new GetByIdRequest {
                                                                                        Token = Framework.AuthenticationToken,
                                                                                        Id = methodId
                                                                                  });
        }

        public UpdateResponse Update(GetByIdResponse.MethodInfo method)
        {
            // Sends the function name "Update", matching UpdateAsync.
            return Framework.CallRestFunction<UpdateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(Update),
                                                              new UpdateRequest { Token = Framework.AuthenticationToken, Method = method });
        }

        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.MethodInfo method)
        {
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(CreateByTemplate),
                                                                        new CreateByTemplateRequest { Token = Framework.AuthenticationToken, Method = method });
        }

        public GetListByRequestIdResponse GetListByRequestId(int requestId)
        {
            return Framework.CallRestFunction<GetListByRequestIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetListByRequestId),
                                                                          new GetListByRequestIdRequest
                                                                              {
                                                                                  Token = Framework.AuthenticationToken,
                                                                                  RequestId = requestId
                                                                              });
        }

        public DeleteByIdResponse DeleteById(int methodId)
        {
            // Same int-based delete as DeleteByIdAsync.
            return Framework.CallRestFunction<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(DeleteById),
                                                                  new DeleteByIdRequest {
                                                                                            Token = Framework.AuthenticationToken,
                                                                                            Id = methodId
                                                                                        });
        }

#endregion Interface implementations
    }
}
