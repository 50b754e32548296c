/*
 * Chooses a layout engine; values zero to three are explicit, with None the default.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public enum LayoutEngine
    {
        None = 0,
        Minimalistic = 1,
        Full = 2,
        ExternalApplication = 3
    }
}
