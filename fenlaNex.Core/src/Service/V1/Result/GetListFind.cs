/*
 * Request and response for searching results by sender, patient, laboratory number, laboratory
 * date and TypeOfResult, returning the matches in the ResultInfo shape.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.Result
{
    public class GetListFindRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int SenderId { get; set; }
        public int PatientId { get; set; }
        public string LaboratoryNumber { get; set; }
        /// <summary>
        /// LaboratoryDate and LaboratoryNumber can be null, while the int ids default to 0 and
        /// TypeOfResult to its zero member when a request is built without them.
        /// </summary>
        public DateTime? LaboratoryDate { get; set; }
        public TypeOfResult TypeOfResult { get; set; }
    }

    public class GetListFindResponse : IStatusCodeResponse<GetListFindResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public IEnumerable<GetByIdResponse.ResultInfo> Entries { get; set; }
    }
}
