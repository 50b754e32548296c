// ReSharper disable CheckNamespace
namespace fenlaNex.Core.Common.ResultData
{
    /// <summary>
    /// Zero is Other rather than an unknown value, so an unset field reads as Other.
    /// </summary>
    public enum DetectionMethod
    {
        Other = 0,
        AntigenDetection = 1,
        Pcr = 2,
        Microscopy = 3,
        Agglutination = 4,
        Culture = 5,
        BiochemicalIdentification = 6,
        MaldiTof = 7
    }
}
