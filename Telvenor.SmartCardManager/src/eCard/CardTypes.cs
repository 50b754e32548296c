/*
 * Decides the card type by trying SELECT in a fixed order, DF.HCA first and then DF.QES. It builds
 * a SmartCard whose application objects share the same reader and read nothing yet. Each of them
 * selects its DF again when first used. A card that answers both SELECTs counts as an eGK. When
 * neither is selectable, the result is null.
 */
using System.Collections.Generic;
using System.Linq;
using Telvenor.SmartCardManager.eCard.eHealth.eGK;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA;

namespace Telvenor.SmartCardManager.eCard
{
    /// <summary>
    /// Tells the card type by the applications the card lets select: DF.HCA makes an eGK, DF.QES an eHBA.
    /// </summary>
    public static class CardTypes
    {
        internal static readonly byte[] AidHCA = { 0xD2, 0x76, 0x00, 0x00, 0x01, 0x02 };
        internal static readonly byte[] AidQES = { 0xD2, 0x76, 0x00, 0x00, 0x66, 0x01 };

        public static ISCard Find(ISmartCardManager reader)
        {
            if (CardCommands.Select(reader, AidHCA))
            {
                return new SmartCard("eGK", new AppPD(reader), new AppVD(reader));
            }
            if (CardCommands.Select(reader, AidQES))
            {
                return new SmartCard("eHBA", new AppQES(reader));
            }
            return null;
        }
    }

    internal class SmartCard : ISCard
    {
        public SmartCard(string type, params ISCApp[] apps)
        {
            Type = type;
            Apps = apps.ToList();
        }

        public string Type { get; }

        public List<ISCApp> Apps { get; }

        /// <summary>
        /// Returns only the type name, such as "eHBA".
        /// </summary>
        public override string ToString() => Type;
    }
}
