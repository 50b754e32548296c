/*
 * Two ways to close a form; AskAndHide is 0 and so the default value.
 */
namespace fenlaNex.Connect.fenlaNex.BL.Transform.Forms
{
    public enum FormCloseType
    {
        AskAndHide,
        ForceClose
    }
}
