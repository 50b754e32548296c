/*
 * Type of a requested document: Unknown as zero, then Formular or Label.
 */
namespace fenlaNex.Core.Api.V2.Response.SignalR
{
    public enum RequestDocumentType
    {
        Unknown = 0,
        Formular = 1,
        Label = 2
    }
}
