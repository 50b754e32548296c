/*
 * Classifies an insurant number string as None, Id or Number by its characters alone; no length or
 * checksum test is made.
 */
using System.Linq;

namespace fenlaNex.Connect.Core.Utilities
{
    public enum InsurantNumberType
    {
        None
        , Number    // Versichertenkartennummer
        , Id        // Krankenkassen-Versichertennummer
    }

    public static class InsurantNumber
    {
        public static InsurantNumberType GetInsurantNumberType(string insurantNumberOrId)
        {
            if (string.IsNullOrWhiteSpace(insurantNumberOrId)) return InsurantNumberType.None;
            // One letter anywhere is enough: "A123456789" gives Id, whereas "123-456", with digits
            // and punctuation only, gives Number.
            if (insurantNumberOrId.Any(x => char.IsLetter(x))) return InsurantNumberType.Id;
            
            return InsurantNumberType.Number;
        }
    }
}
