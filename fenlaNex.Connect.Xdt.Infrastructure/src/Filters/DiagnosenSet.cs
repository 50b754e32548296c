/*
 * One diagnosis being assembled: long name, ICD10 code and security value, each possibly null.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Filters
{
    public class DiagnosenSet
    {
        public string FieldLongName { get; set; }
        public string FieldIcd10 { get; set; }
        public string FieldSecurity { get; set; }
    }
}
