using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.PrintedDocument
{
    /// <summary>
    /// Result of creating a printed document.
    /// </summary>
    public class CreateByTemplateResponse: IStatusCodeResponse<CreateByTemplateResponse.StatusCode>
    {
        /// <summary>
        /// Not nullable, so it is 0 whenever creation does not succeed.
        /// </summary>
        public int NewPrintedDocumentId { get; set; }
        public CreateByTemplateResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Has no summary; by its name it is returned when the laboratory order cannot be
            /// found.
            /// </summary>
            LaboratoryOrderNotFound =1
        }
    }
}
