/*
 * Forwards localization and localization-position operations to a remote service through the
 * framework object handed in at construction. Each operation comes as an awaitable method and a
 * blocking twin. Both build the same request from Framework.AuthenticationToken and the caller's
 * ids or info object. They then pass it, with the controller name,
 * RemoteImplementationType.Service, the literal 1 and the blocking method's name, to
 * CallRestFunctionAsync or CallRestFunction. Responses are returned unchanged, with no checks or
 * error handling in this class, and the token is read again on every call rather than kept here.
 */
using System.Threading.Tasks;

using fenlaNex.Core.Service.V1.Localization;


namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// The blocking methods are grouped as the Api.ILocalization implementation, and the Async
    /// methods mirror them one for one. Each pair builds its request in two places. A field added
    /// or renamed in one builder has to be repeated in its twin, or the two paths will send
    /// different requests for the same operation.
    /// </summary>
    public class RestLocalization : RestBase, Api.ILocalization
    {
        
#region Constants (1)

        /// <summary>
        /// Passed as the controller argument by all twenty-four methods here, so changing it
        /// changes what every operation sends; the function name beside it comes from nameof, not
        /// from this constant.
        /// </summary>
        private const string RemoteControllerName = "Localization";

#endregion
        
#region Methods (12)

// Public Methods (12) 

        public async Task<CreateByTemplateResponse> CreateByTemplateAsync(GetByIdResponse.LocalizationInfo localization)
        {
            // nameof(CreateByTemplate) becomes the string "CreateByTemplate" at compile time,
            // which is the blocking method's name without the Async suffix. Both variants
            // therefore send the same function name, and renaming the blocking method silently
            // changes what is sent. The token is taken from the framework at this moment, so a
            // token replaced on the framework applies from the next call on. Awaiting lets an
            // exception from the framework call reach this method's caller.
            return await Framework.CallRestFunctionAsync<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(CreateByTemplate),
                                                                                   new CreateByTemplateRequest {
                                                                                                                   Token = Framework.AuthenticationToken,
                                                                                                                   Localization = localization
                                                                                                               });
        }

        public async Task<GetByIdResponse> GetByIdAsync(int id)
        {
            // The int goes into LocalizationId, the request's only key; no range check is made
            // here, so zero or negative ids reach the framework as given.
            return await Framework.CallRestFunctionAsync<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetById),
                                                                          new GetByIdRequest {
                                                                                                 Token = Framework.AuthenticationToken,
                                                                                                 LocalizationId = id
                                                                                             });
        }

        public async Task<UpdateByIdResponse> UpdateByIdAsync(GetByIdResponse.LocalizationInfo localization)
        {
            // Create, update and delete all take GetByIdResponse.LocalizationInfo, the type nested
            // in GetById's response, so a record read with GetById can be changed and sent
            // straight back. The reference is placed in the request as given, with no null check
            // in this method.
            return await Framework.CallRestFunctionAsync<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(UpdateById),
                                                                                      new UpdateByIdRequest {
                                                                                                                Token = Framework.AuthenticationToken,
                                                                                                                Localization = localization
                                                                                                            });
        }

        public async Task<DeleteByIdResponse> DeleteByIdAsync(GetByIdResponse.LocalizationInfo localization)
        {
            // Deletion sends a whole LocalizationInfo rather than an id, unlike the lookups. A
            // caller holding only an id has to supply an info object, for example the one GetById
            // returned for that id.
            return await Framework.CallRestFunctionAsync<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(DeleteById),
                                                                                new DeleteByIdRequest {
                                                                                                          Token = Framework.AuthenticationToken,
                                                                                                          Localization = localization
                                                                                                      });
        }

        public async Task<GetListByLaboratoryIdResponse> GetListByLaboratoryIdAsync(int id)
        {
            // Here the int fills LaboratoryId, not LocalizationId: parameters all named id stand
            // for different keys. GetListByLaboratoryIdAsync(7) asks under laboratory 7, while
            // GetByIdAsync(7) asks for localization 7. Passing the wrong kind of id is not caught
            // here.
            return await Framework.CallRestFunctionAsync<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetListByLaboratoryId),
                                                                                               new GetListByLaboratoryIdRequest {
                                                                                                                                    Token = Framework.AuthenticationToken,
                                                                                                                                    LaboratoryId = id
                                                                                                                                });
        }

        public async Task<GetPositionByIdResponse> GetPositionByIdAsync(int id)
        {
            // This id fills LocalizationPositionId, the key of one position, and is not the
            // LocalizationId that GetPositionsByLocalizationIdAsync expects.
            return await Framework.CallRestFunctionAsync<GetPositionByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetPositionById),
                                                                                         new GetPositionByIdRequest {
                                                                                                                        Token = Framework.AuthenticationToken,
                                                                                                                        LocalizationPositionId = id
                                                                                                                    });
        }

        public async Task<UpdatePositionByIdResponse> UpdatePositionByIdAsync(GetPositionByIdResponse.PositionInfo position)
        {
            // Position writes follow the localization pattern with
            // GetPositionByIdResponse.PositionInfo as payload, so a position fetched with
            // GetPositionByIdAsync can be edited and sent back in the same shape.
            return await Framework.CallRestFunctionAsync<UpdatePositionByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(UpdatePositionById),
                                                                                             new UpdatePositionByIdRequest {
                                                                                                                               Token = Framework.AuthenticationToken,
                                                                                                                               Position = position
                                                                                                                           });
        }

        public async Task<DeletePositionByIdResponse> DeletePositionByIdAsync(GetPositionByIdResponse.PositionInfo position)
        {
            // As with DeleteByIdAsync, the whole position object is sent, not just its id.
            return await Framework.CallRestFunctionAsync<DeletePositionByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(DeletePositionById),
                                                                                       new DeletePositionByIdRequest {
                                                                                                                         Token = Framework.AuthenticationToken,
                                                                                                                         Position = position
                                                                                                                     });
        }

        public async Task<GetPositionsByLocalizationIdResponse> GetPositionsByLocalizationIdAsync(int id)
        {
            // Single-key form of the position query, where the id is a LocalizationId. For several
            // localizations, GetPositionsByLocalizationIdsAsync takes an array in one request
            // instead of one call per id.
            return await Framework.CallRestFunctionAsync<GetPositionsByLocalizationIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetPositionsByLocalizationId),
                                                                                                     new GetPositionsByLocalizationIdRequest {
                                                                                                                                                 Token = Framework.AuthenticationToken,
                                                                                                                                                 LocalizationId = id
                                                                                                                                             });
        }

        public async Task<GetPositionsByLocalizationIdsResponse> GetPositionsByLocalizationIdsAsync(int[] ids)
        {
            // The array reference goes into LocalizationIds as is, with no copy, no null or empty
            // check and no removal of duplicates in this method. So { 3, 3 } is sent with both
            // entries, and a null array reaches the framework unchanged.
            return await Framework.CallRestFunctionAsync<GetPositionsByLocalizationIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetPositionsByLocalizationIds),
                                                                                                      new GetPositionsByLocalizationIdsRequest {
                                                                                                                                                   Token = Framework.AuthenticationToken,
                                                                                                                                                   LocalizationIds = ids
                                                                                                                                               });
        }

        public async Task<CreatePositionByTemplateResponse> CreatePositionByTemplateAsync(GetPositionByIdResponse.PositionInfo position)
        {
            // Creates from a PositionInfo template, the position counterpart of
            // CreateByTemplateAsync; the object is sent as given.
            return await Framework.CallRestFunctionAsync<CreatePositionByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(CreatePositionByTemplate),
                                                                                                 new CreatePositionByTemplateRequest {
                                                                                                                                         Token = Framework.AuthenticationToken,
                                                                                                                                         Position = position
                                                                                                                                     });
        }
        
        public async Task<GetByIdentResponse> GetByIdentAsync(int laboratoryId, string ident)
        {
            // The only lookup with two keys: the ident string is sent together with laboratoryId
            // in one request. Neither is trimmed, validated or null-checked here, so the exact
            // string given is what the framework receives.
            return await Framework.CallRestFunctionAsync<GetByIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetByIdent),
                                                                             new GetByIdentRequest {
                                                                                                       Token = Framework.AuthenticationToken,
                                                                                                       LaboratoryId = laboratoryId,
                                                                                                       Ident = ident
                                                                                                   });
        }

#endregion Methods
        
#region Constructors (1)

        /// <summary>
        /// Internal, so only code in the same assembly can create this class. The framework goes to
        /// RestBase and is reached afterwards through the inherited Framework member that every
        /// method here uses.
        /// </summary>
        internal RestLocalization(RestCoreFramework framework)
            : base(framework)
        {
        }

#endregion Constructors

#region Interface implementations (12)

// Api.ILocalization (12) 

        public CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LocalizationInfo localization)
        {
            // Blocking twin of CreateByTemplateAsync: the same request, controller and function
            // name go to CallRestFunction, whose response is returned directly. The Async method
            // reuses this method's name through nameof, so this name is what both send.
            return Framework.CallRestFunction<CreateByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(CreateByTemplate),
                                                                        new CreateByTemplateRequest {
                                                                                                        Token = Framework.AuthenticationToken,
                                                                                                        Localization = localization
                                                                                                    });
        }

        public GetByIdResponse GetById(int id)
        {
            // Same LocalizationId request as GetByIdAsync; the two builders have to stay matched.
            return Framework.CallRestFunction<GetByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetById),
                                                               new GetByIdRequest {
                                                                                      Token = Framework.AuthenticationToken,
                                                                                      LocalizationId = id
                                                                                  });
        }

        public UpdateByIdResponse UpdateById(GetByIdResponse.LocalizationInfo localization)
        {
            // Sends the LocalizationInfo as given, exactly as UpdateByIdAsync does.
            return Framework.CallRestFunction<UpdateByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(UpdateById),
                                                                  new UpdateByIdRequest {
                                                                                            Token = Framework.AuthenticationToken,
                                                                                            Localization = localization
                                                                                        });
        }

        public DeleteByIdResponse DeleteById(GetByIdResponse.LocalizationInfo localization)
        {
            // Deletes by whole object, like DeleteByIdAsync; no id-only form exists in this class.
            return Framework.CallRestFunction<DeleteByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(DeleteById),
                                                                  new DeleteByIdRequest {
                                                                                            Token = Framework.AuthenticationToken,
                                                                                            Localization = localization
                                                                                        });
        }

        public GetListByLaboratoryIdResponse GetListByLaboratoryId(int id)
        {
            // The int again means LaboratoryId here, not LocalizationId.
            return Framework.CallRestFunction<GetListByLaboratoryIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetListByLaboratoryId),
                                                                             new GetListByLaboratoryIdRequest {
                                                                                                                  Token = Framework.AuthenticationToken,
                                                                                                                  LaboratoryId = id
                                                                                                              });
        }

        public GetPositionByIdResponse GetPositionById(int id)
        {
            // The int fills LocalizationPositionId, matching GetPositionByIdAsync.
            return Framework.CallRestFunction<GetPositionByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetPositionById),
                                                                       new GetPositionByIdRequest {
                                                                                                      Token = Framework.AuthenticationToken,
                                                                                                      LocalizationPositionId = id
                                                                                                  });
        }

        public UpdatePositionByIdResponse UpdatePositionById(GetPositionByIdResponse.PositionInfo position)
        {
            // Same PositionInfo payload as UpdatePositionByIdAsync, sent without checks.
            return Framework.CallRestFunction<UpdatePositionByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(UpdatePositionById),
                                                                          new UpdatePositionByIdRequest {
                                                                                                            Token = Framework.AuthenticationToken,
                                                                                                            Position = position
                                                                                                        });
        }

        public DeletePositionByIdResponse DeletePositionById(GetPositionByIdResponse.PositionInfo position)
        {
            // Sends the whole position object, mirroring DeletePositionByIdAsync.
            return Framework.CallRestFunction<DeletePositionByIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(DeletePositionById),
                                                                          new DeletePositionByIdRequest {
                                                                                                            Token = Framework.AuthenticationToken,
                                                                                                            Position = position
                                                                                                        });
        }

        public GetPositionsByLocalizationIdResponse GetPositionsByLocalizationId(int id)
        {
            // Single LocalizationId form of the position query; the array form follows.
            return Framework.CallRestFunction<GetPositionsByLocalizationIdResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetPositionsByLocalizationId),
                                                                                    new GetPositionsByLocalizationIdRequest {
                                                                                                                                Token = Framework.AuthenticationToken,
                                                                                                                                LocalizationId = id
                                                                                                                            });
        }

        public GetPositionsByLocalizationIdsResponse GetPositionsByLocalizationIds(int[] ids)
        {
            // The array is passed on unchanged, as in the Async version, including a null, empty
            // or repeated set of ids.
            return Framework.CallRestFunction<GetPositionsByLocalizationIdsResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetPositionsByLocalizationIds),
                                                                                     new GetPositionsByLocalizationIdsRequest {
                                                                                                                                  Token = Framework.AuthenticationToken,
                                                                                                                                  LocalizationIds = ids
                                                                                                                              });
        }

        public CreatePositionByTemplateResponse CreatePositionByTemplate(GetPositionByIdResponse.PositionInfo position)
        {
            // Blocking form of CreatePositionByTemplateAsync, building the same request.
            return Framework.CallRestFunction<CreatePositionByTemplateResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(CreatePositionByTemplate),
                                                                                new CreatePositionByTemplateRequest {
                                                                                                                        Token = Framework.AuthenticationToken,
                                                                                                                        Position = position
                                                                                                                    });
        }

        public GetByIdentResponse GetByIdent(int laboratoryId, string ident)
        {
            
            // Sends laboratoryId and ident together in one request, as GetByIdentAsync does, with
            // no checks on the string.
            return Framework.CallRestFunction<GetByIdentResponse>(RemoteImplementationType.Service, 1, RemoteControllerName, nameof(GetByIdent),
                                                                  new GetByIdentRequest {
                                                                                            Token = Framework.AuthenticationToken,
                                                                                            LaboratoryId = laboratoryId,
                                                                                            Ident = ident
                                                                                        });
        }

#endregion Interface implementations
    }
}
