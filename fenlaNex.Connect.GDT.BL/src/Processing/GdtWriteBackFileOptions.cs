namespace fenlaNex.Connect.GDT.BL.Processing
{
    /// <summary>
    /// Die Optionen zum Exportieren der Befunde aus einem Auftrag.
    /// </summary>
    public enum GdtWriteBackFileOptions
    {
        /// <summary>
        /// Gibt an, dass die Befunde jedes Auftrags in einer eigenen Datei gespeichert werden.
        /// </summary>
        PerOrder,
        /// <summary>
        /// Gibt an, dass die Befunde aller Aufträge in einer Datei gespeichert werden.
        /// </summary>
        SingleFile
    }
}
