/*
 * Request and response for reading one result data row by id, plus the ResultDataInfo shape that
 * the other ResultData messages reuse as payload or list entry. A row points to its result through
 * ResultId and, optionally, to a laboratory request through LaboratoryRequestId.
 */
using System;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.ResultData;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.ResultData
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int ResultDataId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public enum StatusCode
        {
            Success = 0,
            ResultDataNotFound = 1
        }

        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public ResultDataInfo ResultData { get; set; }

        public class ResultDataInfo
        {
            public int Id { get; set; }
            public string LaboratorySection { get; set; }
            public string LaboratoryRequestIdent { get; set; }
            public string LaboratoryRequestName { get; set; }
            public string LaboratoryTestIdent { get; set; }
            public string LaboratoryTestMaterialIdent { get; set; }
            public string LaboratoryTestMaterialName { get; set; }
            public string LaboratoryTestName { get; set; }
            /// <summary>
            /// The two bounds and Value are nullable doubles, so an absent number is sent as null
            /// rather than 0; NormalText and ValueText are separate text fields alongside them.
            /// </summary>
            public double? NormalHigh { get; set; }
            public double? NormalLow { get; set; }
            public string NormalText { get; set; }
            public string Notes { get; set; }
            public string PathoFlag { get; set; }
            public int ResultId { get; set; }
            public string State { get; set; }
            public DateTime? TakingDate { get; set; }
            public string Unit { get; set; }
            public double? Value { get; set; }
            public string ValueText { get; set; }
            public DateTime Created { get; set; }
            public int? LaboratoryRequestId { get; set; }
            /// <summary>
            /// These three enum fields are nullable, so they can show that no value was given
            /// instead of falling back to the enum's zero member.
            /// </summary>
            public TestStatus? TestStatus { get; set; }
            public DetectionMethod? DetectionMethod { get; set; }
            public BillingInformation? BillingInformation { get; set; }
            /// <summary>
            /// A plain int, so it is 0 on any row built without setting it.
            /// </summary>
            public int SortOrder { get; set; }
            public string ValueImagePath { get; set; }
            public int? NotesChangedBy { get; set; }
            public DateTime? NotesChangedOn { get; set; }
        }
    }
}
