/*
 * Tells order forms apart from all other forms; Order is 0, the default.
 */
namespace fenlaNex.Connect.fenlaNex.BL.Transform.Forms
{
    public enum FormType
    {
        Order,
        Other
    }
}
