#region

using fenlaNex.Core.Service.V1.Drug;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Read-only service contract that lists drugs.
    /// </summary>
    public interface IDrug
    {
        /// <summary>
        ///     Liefert die Liste aller in der Datenbank gespeicherten Arzneimittel-Objekte zurück
        /// </summary>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowieeiner Liste mit den  Arzneimitteln.</returns>
        GetListResponse GetList();
    }
}
