namespace Telvenor.SmartCardManager.eCard.eHealth.eGK
{
    /// <summary>
    /// Allgemeine (VD) and geschützte (GVD) Versichertendaten of an eGK: DF.HCA / EF.VD (SFI 02). The file
    /// starts with four 2-byte offsets (start VD, end VD, start GVD, end GVD; an end is the offset of the
    /// last byte), each part being gzip-compressed XML.
    /// </summary>
    public class AppVD : ISCApp
    {
        private readonly ISmartCardManager reader;
        private byte[] vd;
        private byte[] gvd;

        public AppVD(ISmartCardManager reader)
        {
            this.reader = reader;
        }

        /// <summary>The VD XML (read from the card on first use).</summary>
        public byte[] VD
        {
            get
            {
                Read();
                return vd;
            }
        }

        /// <summary>The GVD XML (read from the card on first use).</summary>
        public byte[] GVD
        {
            get
            {
                Read();
                return gvd;
            }
        }

        private void Read()
        {
            if (vd != null)
            {
                return;
            }
            CardCommands.SelectOrThrow(reader, CardTypes.AidHCA);
            var offsets = CardCommands.ReadBinary(reader, 0x02, 0, 8);
            int Offset(int i) => (offsets[i] << 8) | offsets[i + 1];
            gvd = CardCommands.Gunzip(CardCommands.ReadBinary(reader, 0, Offset(4), Offset(6) - Offset(4) + 1));
            vd = CardCommands.Gunzip(CardCommands.ReadBinary(reader, 0, Offset(0), Offset(2) - Offset(0) + 1));
        }
    }
}
