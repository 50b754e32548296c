/*
 * Actions at a constraint's warning value: notify user or sales.
 */
namespace Zenlabex.Core.PoctGate
{
    public enum WarnAction
    {
        NotifyUser,
        NotifySales
    }
}
