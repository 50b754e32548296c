/*
 * Returns one request profile: its optional laboratory, name, TypeOfTreatment, optional sender,
 * complex service and client ids, and the forms assigned to it, each with a favourite flag. Status
 * defaults to Success and can report RequestProfileNotFound instead. This GetByIdResponse is a
 * different type from the one in the Request namespace. Its RequestProfileInfo is reused by the
 * profile list responses.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.RequestProfile
{
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public GetByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public RequestProfileInfo RequestProfile { get; set; }

        /// <summary>
        /// LaboratoryId, SenderId, ComplexServiceId and ClientId are all nullable and independent,
        /// so a profile can belong to a laboratory, a sender, both or neither, as far as this type
        /// allows.
        /// </summary>
        public class RequestProfileInfo
        {
            public int Id { get; set; }
            public int? LaboratoryId { get; set; }
            public string Name { get; set; }
            public TypeOfTreatment TypeOfTreatment { get; set; }
            public int? SenderId { get; set; }
            /// <remarks>
            /// Memo: Sorted by “order”.
            /// </remarks>
            public IEnumerable<FormAssignmentInfo> AssignedForms { get; set; }
            public int? ComplexServiceId { get; set; }
            public int? ClientId { get; set; }
        }

        /// <summary>
        /// Links a form by FormId and flags whether that form is a favourite within the profile.
        /// </summary>
        public class FormAssignmentInfo
        {
            public int FormId { get; set; }
            public bool IsFavorite { get; set; }
        }

        public enum StatusCode
        {
            Success,
            RequestProfileNotFound,
        }
    }
}
