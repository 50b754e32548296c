namespace fenlaNex.Connect.GDT.BL.Processing
{
    /// <summary>
    /// Enumeration definiert inwieweit die Anforderung in der GDT-Datei übertragen wird.
    /// </summary>
    public enum GdtRequestExportType
    {
        /// <summary>
        /// IdentAndName writes both ident and name of a request.
        /// </summary>
        Ident,
        Name,
        IdentAndName
    }
}
