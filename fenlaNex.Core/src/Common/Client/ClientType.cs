/*
 * Marks a client as working in human or veterinary medicine.
 */
namespace fenlaNex.Core.Common.Client
{
    public enum ClientType
    {
        /// <summary>
        /// Implicitly 0, so an unset ClientType defaults to this value.
        /// </summary>
        HumanMedicine,
        VeterinaryMedicine,
    }
}
