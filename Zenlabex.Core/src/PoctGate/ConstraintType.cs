/*
 * Lists the three kinds a Constraint's Type can hold.
 */
namespace Zenlabex.Core.PoctGate
{
    public enum ConstraintType
    {
        FeatureState, Volume, Instance
    }
}
