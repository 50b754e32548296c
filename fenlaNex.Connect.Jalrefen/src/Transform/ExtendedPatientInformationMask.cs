/*
 * Combinable bit flags for optional patient details; Diagnosis | Pregnancy gives 3.
 */
namespace fenlaNex.Connect.Jalrefen.Transform
{
    public enum ExtendedPatientInformationMask
    {
        None = 0,
        Diagnosis = 1,
        Pregnancy = 2,
        ExclusionNumber = 4,
        TransferWithoutMainWindow = 8
    }
}
