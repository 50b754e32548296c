/*
 * Picks the normal or archive list area; Normal is zero and the default.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum ResultListArea
    {
        Normal,
        Archiv,
    }
}
