namespace fenlaNex.Connect.GDT.BL.Import
{
    /// <summary>
    /// Definiert, wie mit nicht korrekt verarbeiteten Anforderungen umgegangen wird.
    /// </summary>
    public enum ErrorHandlingType
    {
        /// <summary>
        /// Delete removes a request that failed processing, Move moves it elsewhere.
        /// </summary>
        Delete,
        Move
    }
}
