using System;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    /// <summary>
    /// Response for <see cref="V1.LaboratoryTest.LaboratoryTestService.GetById(GetByIdRequest)"/>
    /// </summary>
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        /// <summary>
        /// Enumeration of possible status codes for this instance.
        /// All possible status codes have to be explicitly noted with a value.
        /// </summary>
        public enum StatusCode { 
            /// <summary>
            /// Returned when the request has been completed successfully.
            /// Such instance's <see cref="GetByIdResponse.LaboratoryTest"/>
            /// is guaranteed to be initialized.
            /// </summary>
            Success = 0, 

            /// <summary>
            /// Returned if the requested <see cref="LaboratoryTest"/> could not be found.
            /// In such a case the caller should probably stop processing any data
            /// and assume that no laboratory test exists.
            /// </summary>
            TestNotFound = 1 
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
        /// Retrieved information of the laboratory test. This 
        /// property is guaranteed to be initialized if 
        /// <see cref="Status"/> is equal to <see cref="StatusCode.Success"/>
        /// </summary>
        public LaboratoryTestInfo LaboratoryTest { get; set; }

        /// <summary>
        /// Shared shape for reading, creating and updating a test.
        /// </summary>
        public class LaboratoryTestInfo
        {
            public int Id { get; set; }
            public string Ident { get; set; }
            /// <summary>
            /// Null means the test is not assigned to a section.
            /// </summary>
            public int? LaboratorySectionId { get; set; }
            public string Name { get; set; }
            public int Order { get; set; }
            public DateTime Created { get; set; }
            public DateTime Modified { get; set; }
        }
    }
}
