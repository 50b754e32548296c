#region

using fenlaNex.Core.Service.V1.Method;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for methods of a request. Update and create use MethodInfo; delete takes
    /// only the id.
    /// </summary>
    public interface IMethod
    {
        /// <summary>
        /// Liefert ein Methode-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="methodId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns></returns>
        GetByIdResponse GetById(int methodId);

        /// <summary>
        /// Das übergebene Methode-Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="method">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie dem Methode mit allen neuen Werten.</returns>
        UpdateResponse Update(GetByIdResponse.MethodInfo method);

        /// <summary>
        /// Liefert eine Nachricht mit den Daten des übergebenen Methode-Objektes auf Basis der vorhanden Template-Einträge.
        /// </summary>
        /// <param name="method">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Nachricht.</returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.MethodInfo method);

        /// <summary>
        /// Liefert alle Methoden zur Anforderung mit den requestId assoziierten Daten von der Server-DB.
        /// </summary>
        /// <param name="requestId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie r Liste an Methode-Objekten.</returns>
        GetListByRequestIdResponse GetListByRequestId(int requestId);

        /// <summary>
        /// Deletes by id alone, unlike Update and CreateByTemplate, which take a MethodInfo.
        /// </summary>
        DeleteByIdResponse DeleteById(int methodId);
    }
}
