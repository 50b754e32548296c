/*
 * Size units from B to Tb with implicit values 0 to 4, so inserting a member shifts every later
 * value.
 */
namespace fenlaNex.Core.Common
{
    public enum SizeUnit
    {
        B = 0,
        Kb,
        Mb,
        Gb,
        Tb
    }
}
