/*
 * Holds the configurable field ids the writers use for diagnosis, test status and order number; a
 * blank or empty setting makes them skip those lines.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class LdtFieldIdentificators
    {
        public const string DefaultDiagnosis = "4207";
        public const string DefaultTestStatus = "8418";

        public static readonly string[] DefaultOrderNo = new[] { "8311" };

        public string Diagnosis { get; set; } = DefaultDiagnosis;

        public string TestStatus { get; set; } = DefaultTestStatus;

        public string[] OrderNo { get; set; } = DefaultOrderNo;
    }
}
