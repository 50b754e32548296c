/*
 * Paper size choice; default(PaperFormat) is Default, because it is numbered 0.
 */
namespace fenlaNex.Connect.fenlaNex.BL.Transform
{
    public enum PaperFormat
    {
        Default,
        A5,
    }
}
