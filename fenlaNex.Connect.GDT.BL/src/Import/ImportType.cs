namespace fenlaNex.Connect.GDT.BL.Import
{
    /// <summary>
    /// Enamuration, die zur Auswahl der Datenquelle dient.
    /// </summary>
    public enum ImportType
    {
        /// <summary>
        /// Chooses whether the import reads a single file or a path.
        /// </summary>
        File,
        Path
    }
}
