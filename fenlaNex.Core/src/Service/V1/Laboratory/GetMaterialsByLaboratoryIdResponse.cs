/*
 * Returns a laboratory's materials as an array of MaterialInfo. Each entry stores its creation
 * time directly. Its last change is a UserDateInfo that pairs the id of a user with a timestamp.
 * Success is the only declared status code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.Laboratory
{
    public class GetMaterialsByLaboratoryIdResponse : IStatusCodeResponse<GetMaterialsByLaboratoryIdResponse.StatusCode>
    {
        public enum StatusCode { Success = 0 }
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public MaterialInfo[] Materials { get; set; }

        public class MaterialInfo
        {
            public int Id { get; set; }
            public int LaboratoryId { get; set; }
            public string Ident { get; set; }
            public string Name { get; set; }
            public string Specification { get; set; }
            /// <summary>
            /// UpdateByIdResponse for laboratories declares MaterialsWithoutALabelDetected, so a
            /// missing label here can block a laboratory update.
            /// </summary>
            public string Label { get; set; }
            public DateTime CreatedOn { get; set; }
            public UserDateInfo LastModified { get; set; }
        }

        /// <summary>
        /// Pairs a user id with the moment of that user's change.
        /// </summary>
        public class UserDateInfo
        {
            public int UserId { get; set; }
            public DateTime Timestamp { get; set; }
        }
    }
}
