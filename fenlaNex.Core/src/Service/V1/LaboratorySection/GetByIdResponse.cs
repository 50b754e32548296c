using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.LaboratorySection
{
    /// <summary>
    /// Response for <see cref="V1.LaboratorySection.LaboratorySectionService.GetById(GetByIdRequest)"/>
    /// </summary>
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        /// <summary>
        /// Enumeration of possible status codes for this instance.
        /// All possible status codes have to be explicitly noted with a value.
        /// </summary>
        public enum StatusCode
        {
            Success = 0,
            SectionNotFound = 1,
        }

        /// <summary>
        /// Details status information of the 
        /// execution of this operation. Expect
        /// StatusCode.Success on conventional
        /// execution.
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Description of the one of the possible
        /// error codes.
        /// This property is informative and has not to
        /// be used for verification. Altering
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// Expected to be set only when Status is Success.
        /// </summary>
        public LaboratorySectionInfo Section { get; set; }

        /// <summary>
        /// Shared section shape for id, name and test-ident lookups.
        /// </summary>
        public class LaboratorySectionInfo
        {
            /// <summary>
            /// ID of the section.
            /// </summary>
            public int Id { get; set; }
            public int LaboratoryId { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Nullable here, unlike SectionInfo.Order, so a template may leave the position unset.
            /// </summary>
            public int? Order { get; set; }

        }
    }
}
