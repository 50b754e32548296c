/*
 * Returns a laboratory's sections as an array of SectionInfo. Success is the only declared status
 * code.
 */
using System;
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Service.V1.Laboratory
{
    public class GetSectionsByLaboratoryIdResponse : IStatusCodeResponse<GetSectionsByLaboratoryIdResponse.StatusCode>
    {
        public enum StatusCode { Success = 0 }
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public SectionInfo[] Sections { get; set; }

        public class SectionInfo
        {
            public int Id { get; set; }
            public int LaboratoryId { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// This is a non-nullable int used for sorting. LaboratorySectionInfo in the section
            /// service declares its Order as nullable.
            /// </summary>
            public int Order { get; set; }
            public DateTime CreatedOn { get; set; }
            /// <summary>
            /// This is non-nullable, so every section carries a modification time even if it was
            /// never changed after creation.
            /// </summary>
            public DateTime LastModifiedOn { get; set; }
        }
    }
}
