/*
 * Values 0, 1 and 2; the plugin defaults to FK8410_8411 and stores the number.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public enum RequestFieldFlags
    {
        None = 0,
        FK4205 = 1,
        FK8410_8411 = 2
    }
}
