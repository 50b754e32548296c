/*
 * Actions for a constraint's limit; LockLicense is its only value.
 */
namespace Zenlabex.Core.PoctGate
{
    public enum LimitAction
    {
        LockLicense
    }
}
