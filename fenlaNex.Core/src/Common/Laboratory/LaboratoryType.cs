/*
 * Laboratory kind: HumanMedicine as the zero default, or VeterinaryMedicine.
 */
namespace fenlaNex.Core.Common.Laboratory
{
    public enum LaboratoryType
    {
        HumanMedicine = 0,
        VeterinaryMedicine = 1
    }
}
