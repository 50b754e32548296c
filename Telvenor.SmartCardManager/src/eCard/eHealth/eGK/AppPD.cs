namespace Telvenor.SmartCardManager.eCard.eHealth.eGK
{
    /// <summary>
    /// Persönliche Versichertendaten of an eGK: DF.HCA / EF.PD (SFI 01). The file holds the length of the
    /// gzip-compressed PD (2 bytes) and then the compressed XML.
    /// </summary>
    public class AppPD : ISCApp
    {
        private readonly ISmartCardManager reader;
        private byte[] pd;

        public AppPD(ISmartCardManager reader)
        {
            this.reader = reader;
        }

        /// <summary>The PD XML (read from the card on first use).</summary>
        public byte[] PD => pd ?? (pd = Read());

        private byte[] Read()
        {
            CardCommands.SelectOrThrow(reader, CardTypes.AidHCA);
            var header = CardCommands.ReadBinary(reader, 0x01, 0, 2);
            int length = (header[0] << 8) | header[1];
            return CardCommands.Gunzip(CardCommands.ReadBinary(reader, 0, 2, length));
        }
    }
}
