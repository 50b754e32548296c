/*
 * Lists, under a token, the investigation types of one laboratory as an array of Entry objects
 * with Id and Name. The status enum defines only Success.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.InvestigationType
{
    public class GetListByLaboratoryIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int LaboratoryId { get; set; }
    }

    public class GetListByLaboratoryIdResponse : IStatusCodeResponse<GetListByLaboratoryIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public Entry[] Entries { get; set; }

        /// <summary>
        /// Entry has the same two fields as InvestigationTypeInfo in GetById but is a distinct
        /// type.
        /// </summary>
        public class Entry
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        public enum StatusCode
        {
            Success,
        }
    }
}
