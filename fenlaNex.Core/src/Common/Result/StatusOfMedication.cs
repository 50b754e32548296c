// ReSharper disable CheckNamespace
namespace fenlaNex.Core.Common.Result
{
    /// <summary>
    /// Zero is Unknown and the default; medication statuses run from 1 to 4.
    /// </summary>
    public enum StatusOfMedication
    {
        Unknown = 0,
        AcuteMedication = 1,
        DemandMedication = 2,
        LongTermMedication = 3,
        SelfMedication = 4
    }
}
