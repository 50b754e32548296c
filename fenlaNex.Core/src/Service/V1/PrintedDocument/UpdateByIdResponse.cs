/*
 * Reports the result of a printed document update with a status code and a description only. It
 * declares no interface.
 */
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.PrintedDocument
{
    public class UpdateByIdResponse
    {
        public UpdateByIdResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet 
            /// </summary>
            Success = 0,
            /// <summary>
            /// These two values are numbered explicitly, so reordering the members does not change
            /// 1 and 2.
            /// </summary>
            NotFound = 1,
            InvalidLaboratorOrder =2,

        }
    }
}
