namespace fenlaNex.Connect.GDT.BL.Export.Configuration
{
    /// <summary>
    /// Enumeration, die zur Auswahl dient, ob das Auftragsnummerierungsbeachtung einer
    /// Ziffer ein Pre-, oder Suffix ist.
    /// </summary>
    public enum SettlementTypeExtensionType
    {
        /// <summary>
        /// Chooses whether the extension is put before or after the number.
        /// </summary>
        Prefix,
        Suffix,
    }
}
