using fenlaNex.Core.Service.V1.Profile;

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for profiles, looked up by id, by sender or by form.
    /// </summary>
    public interface IProfile
    {
        /// <summary>
        /// Liefert ein Profile-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="profileId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Profile.</returns>
        GetByIdResponse GetById(int profileId);

        /// <summary>
        /// Liefert alle Profile zu einem Einsender.
        /// </summary>
        /// <param name="senderIds">eindeutige Bezeichner der Einsender.</param>
        /// <returns></returns>
        GetListByMultipleSenderIdsResponse GetListByMultipleSenderIds(int[] senderIds);

        /// <summary>
        /// Liefert alle Profile die zu den übergenen FormIds passen in der Datenbank.
        /// </summary>
        /// <param name="formIds">eindeutige Bezeichner der Formulare.</param>
        /// <returns></returns>
        GetListByMultipleFormIdsResponse GetListByMultipleFormIds(int[] formIds);
    }
}
