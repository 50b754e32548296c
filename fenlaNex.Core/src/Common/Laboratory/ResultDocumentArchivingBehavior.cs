/*
 * What is done with a result document on archiving, with Keep as the zero default.
 */
namespace fenlaNex.Core.Common.Laboratory
{
    public enum ResultDocumentArchivingBehavior
    {
        Keep = 0,
        Move = 1,
        Delete = 2
    }
}
