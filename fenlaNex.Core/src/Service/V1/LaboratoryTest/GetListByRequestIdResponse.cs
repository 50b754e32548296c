/*
 * Lists the tests attached to a request as Entry records, each with its own
 * LaboratoryTestRequestId. Success is the only declared status code.
 */
using System;
using fenlaNex.Core.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.LaboratoryTest
{
    public class GetListByRequestIdResponse : IStatusCodeResponse<GetListByRequestIdResponse.StatusCode>
    {
        public enum StatusCode { Success = 0 }
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public Entry[] Entries { get; set; }

        public class Entry
        {
            public int TestId { get; set; }
            /// <summary>
            /// This is a nested object holding only a non-nullable SectionId. LaboratoryTestInfo
            /// exposes a nullable LaboratorySectionId instead.
            /// </summary>
            public SectionInfo Section { get; set; }
            public string Ident { get; set; }
            public string Name { get; set; }
            public int Order { get; set; }
            public DateTime CreatedOn { get; set; }
            /// <summary>
            /// This is nullable, unlike LaboratoryTestInfo.Modified.
            /// </summary>
            public DateTime? ModifiedOn { get; set; }
            public int LaboratoryTestRequestId { get; set; }
        }

        public class SectionInfo
        {
            public int SectionId { get; set; }
        }
    }
}
