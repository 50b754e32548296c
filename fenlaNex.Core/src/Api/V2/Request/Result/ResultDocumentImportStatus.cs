/*
 * Reports the outcome of importing a result document; Unhandled is zero, so a status never set
 * reads as Unhandled rather than Successful.
 */
namespace fenlaNex.Core.Api.V2.Request.Result
{
    public enum ResultDocumentImportStatus
    {
        Unhandled = 0,
        Successful = 1,
        ResultNotFound = 2,
        InvalidData = 3,
        FileAlreadyExists = 4,
        ResultNotClearlyIdentifiable = 5
    }
}
