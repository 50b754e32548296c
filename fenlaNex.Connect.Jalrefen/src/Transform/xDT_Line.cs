/*
 * Pairs a tag string with its content string; both default to null.
 */
namespace fenlaNex.Connect.Jalrefen.Transform
{
    internal struct xDT_Line
    {
        public string Tag;
        public string Content;
    }
}
