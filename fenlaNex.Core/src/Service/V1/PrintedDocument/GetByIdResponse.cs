/*
 * Answers a single printed document lookup with a Status, its description and the document record.
 * The create, update and list messages in this namespace reuse the PrintedDocumentInfo shape.
 * Status starts at 0, which is Success, until it is assigned.
 */
using System;
using fenlaNex.Core.Common.Document;
using fenlaNex.Core.Common.PrintedDocument;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.PrintedDocument
{
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public GetByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public PrintedDocumentInfo PrintedDocument { get; set; }

        public class PrintedDocumentInfo
        {
            public int Id { get; set; }
            public int LaboratoryOrderId { get; set; }
            public DocumentType TypeOfDocument { get; set; }
            public string OrderNumber { get; set; }
            public string FormName { get; set; }
            public string Path { get; set; }
            public string XpsPath { get; set; }
            public DateTime Created { get; set; }
            /// <summary>
            /// A nullable time, so a record can leave it empty, while InvalidReason is a separate
            /// string.
            /// </summary>
            public DateTime? Invalid { get; set; }
            public string InvalidReason { get; set; }
            public SigningStatus SigningStatus { get; set; }
            /// <summary>
            /// SignedAt and SignedBy are both nullable, so either one can be absent.
            /// </summary>
            public DateTime? SignedAt { get; set; }
            public int? SignedBy { get; set; }

            /// <summary>
            /// A plain settable text next to the SigningStatus value. Nothing in this class derives
            /// one from the other or keeps the two in step.
            /// </summary>
            public string SigningStatusDescription { get; set; }
        }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Dokument- Auftrags- Info nicht gefunden
            /// </summary>
            PrintedDocumentNotFound = 1
        }
    }
}
