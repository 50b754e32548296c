using fenlaNex.Core.Service.V1.Common;
namespace fenlaNex.Core.Service.V1.RequestDirectory
{
    /// <summary>
    /// Result of creating a request directory.
    /// </summary>
    public class CreateResponse : IStatusCodeResponse<CreateResponse.StatusCode>
    {
        public CreateResponse.StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Nullable, so it stays empty when the status is LaboratoryNotFound or NameAlreadyInUse.
        /// </summary>
        public int? DirectoryId { get; set; }

        public enum StatusCode
        {
            /// <summary>
            /// Der Request wurde erfolgreich abgearbeitet - Result: Response model requested (good)
            /// </summary>
            Success = 0,
            /// <summary>
            /// Ungültige Labor Id angegeben
            /// </summary>
            LaboratoryNotFound = 1,
            /// <summary>
            /// Name bereits in Verwendung
            /// </summary>
            NameAlreadyInUse = 2
        }
    }
}
