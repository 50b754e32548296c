/*
 * Settable field identifiers for diagnosis, finding, order number, exclusion number and request,
 * each starting from its public constant default.
 */
namespace fenlaNex.Connect.GDT.BL.Processing
{
    public class GdtFieldIdentificators
    {
        /// <summary>
        /// A null default leaves the field without an identifier until one is assigned; only the
        /// order number starts with a value.
        /// </summary>
        public const string DefaultDiagnosis = null;
        public const string DefaultFinding = null;
        public const string DefaultOrderNumber = "6228";
        public const string DefaultExclusionNumber = null;
        public const string DefaultRequest = null;
        
        public string Diagnosis { get; set; } = DefaultDiagnosis;
        public string Finding { get; set; } = DefaultFinding;
        public string OrderNumber { get; set; } = DefaultOrderNumber;
        public string ExclusionNumber { get; set; } = DefaultExclusionNumber;

        public string Request { get; set; } = DefaultRequest;
    }
}
