using System;
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.InvestigationType;
namespace fenlaNex.Core.Rest
{
    /// <summary>
    /// Provide investigation type functions
    /// </summary>
    public class RestInvestigationType : RestBase, IInvestigationType
    {
        /// <summary>
        /// Has no controller name constant, since neither method makes a remote call.
        /// </summary>
        internal RestInvestigationType(RestCoreFramework framework)
            : base(framework)
        {            
        }
        /// <summary>
        /// Retrieves investigation types for a certain laboratory.
        /// </summary>
        public GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId)
        {
            // Always throws NotImplementedException, and no request is made.
            throw new NotImplementedException();
        }
        /// <summary>
        /// Retrieves information about a certain investigation type.
        /// </summary>
        public GetByIdResponse GetById(int id)
        {
            // Always throws NotImplementedException for any id.
            throw new NotImplementedException();
        }
    }
}
