/*
 * Configurable LDT field codes for diagnosis, test status and order numbers; blank diagnosis or
 * test-status codes suppress those lines in the writers.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class LdtFieldIdentificators
    {
        public const string DefaultDiagnosis = "4207";
        public const string DefaultTestStatus = "8418";
        public static readonly string[] DefaultOrderNo = new string[] { "8311" };

        public string Diagnosis { get; set; } = DefaultDiagnosis;
        public string TestStatus { get; set; } = DefaultTestStatus;
        public string[] OrderNo { get; set; } = DefaultOrderNo;
    }
}
