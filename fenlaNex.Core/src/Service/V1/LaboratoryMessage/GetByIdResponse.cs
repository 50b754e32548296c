/*
 * A response carrying one laboratory message as LaboratoryMessageInfo, with Status set to Success
 * or LaboratoryMessageNotFound.
 */
using fenlaNex.Core.Common.LaboratoryMessage;
using fenlaNex.Core.Service.V1.Common;
using System;

namespace fenlaNex.Core.Service.V1.LaboratoryMessage
{
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public LaboratoryMessageInfo LaboratoryMessage { get; set; }

        public class LaboratoryMessageInfo
        {
            public DateTime Created { get; set; }
            public bool Deleted { get; set; }
            public int DeviceId { get; set; }
            public string EMail { get; set; }
            public int Id { get; set; }
            public string Message { get; set; }
            public DateTime Modified { get; set; }
            public string Name { get; set; }
            public string Phone { get; set; }
            /// <summary>
            /// ProcessedBy and ProcessedOn, and ResolvedBy and ResolvedOn, are nullable, so a
            /// message can carry neither step. The by and on halves of each pair are separate
            /// values that can be set independently.
            /// </summary>
            public int? ProcessedBy { get; set; }
            public DateTime? ProcessedOn { get; set; }
            public int? ResolvedBy { get; set; }
            public DateTime? ResolvedOn { get; set; }
            public int? ResultId { get; set; }
            public int SenderId { get; set; }
            /// <summary>
            /// State is the message's own MessageState and is distinct from the response-level
            /// Status.
            /// </summary>
            public MessageState State { get; set; }
            /// <summary>
            /// ParentId is nullable, so a message may carry no parent id.
            /// </summary>
            public int? ParentId { get; set; }
        }

        public enum StatusCode
        {
            Success,
            LaboratoryMessageNotFound,
        }
    }
}
