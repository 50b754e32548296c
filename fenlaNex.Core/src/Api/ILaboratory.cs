#region

using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Response.Laboratory;
using fenlaNex.Core.Service.V1.Laboratory;
using System;
using System.Collections.Generic;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for laboratories and their sections, materials, request directory, messages
    /// and inquiries.
    /// </summary>
    public interface ILaboratory
    {
        /// <summary>
        /// [obsolete] don't use this!
        /// Anschrift des Labors mit Angabe der Kontaktmöglichkeiten ermitteln
        /// </summary>
        /// <param name="laboratoryId">Die Labor Id</param>
        /// <returns></returns>
        [Obsolete("Zugriff auf Laborkontakte sollte in Zukunft über IContacts erfolgen.")]
        IList<GetLaboratoryContactResponse> GetLaboratoryContacts(int laboratoryId);

        /// <summary>
        /// Returns all laboratories as a list of V2 responses, with no status container.
        /// </summary>
        IList<GetLaboratoriesResponse> Get();

        /// <summary>
        ///     Liefert ein Laboratory-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Laboarty.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert ein Laboratory-Objekt mit den Daten, die durch die Labor Ident beschrieben werden.
        /// </summary>
        /// <param name="ident">Eine beliebige Labor Ident</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Labor.</returns>
        GetByIdentResponse GetByIdent(string ident);

        /// <summary>
        ///     Liefert eine Liste aller Labore.
        /// </summary>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an Laboren.</returns>
        GetListResponse GetList();

        /// <summary>
        ///     Das übergebene Laboratory-Objekt wird in der Datenbank aktualisiert.
        /// </summary>
        /// <param name="laboratory">Objekt mit allen zu verwendenden Werten.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Labor.</returns>
        UpdateByIdResponse UpdateById(GetByIdResponse.LaboratoryInfo laboratory);

        /// <summary>
        /// Returns the sections of the laboratory whose id is given.
        /// </summary>
        GetSectionsByLaboratoryIdResponse GetSectionsByLaboratoryId(int id);

        /// <summary>
        ///     Alle Materialien eines Labors anhand der Labor-Id abrufen (lhp_retail_items an dieses Labor)
        /// </summary>
        /// <param name="id">Die Labor Id</param>
        /// <returns></returns>
        GetMaterialsByLaboratoryIdResponse GetMaterialsByLaboratoryId(int id);

        /// <summary>
        ///     Ruft das Anforderungsverzeichnis eines Labors seitenweise ab.
        /// </summary>
        /// <param name="LaboratoryId"></param>
        /// <param name="SkipRequests"></param>
        /// <param name="RequestCount"></param>
        /// <param name="Query"></param>
        /// <returns></returns>
        GetRequestDirectoryResponse GetRequestDirectory(int LaboratoryId, int SkipRequests, int RequestCount,
            string Query = null);

        /// <summary>
        /// Returns the details of one request directory entry, looked up by its request id.
        /// </summary>
        GetRequestDirectoryRequestDetailsResponse GetRequestDirectoryRequestDetails(int RequestId);

        /// <summary>
        /// Looks the same details up by ident instead. An ident is resolved within one laboratory,
        /// so the laboratory id is required as well.
        /// </summary>
        GetRequestDirectoryRequestDetailsResponse GetRequestDirectoryRequestDetailsByIdent(string Ident,
            int laboratoryId);

        /// <summary>
        /// Returns the laboratory messages for a result id.
        /// </summary>
        GetLaboratoryMessageResponse GetMessages(int resultId);

        /// <summary>
        /// Submits an user requested inquiry for a certain request or lab to the server.
        /// </summary>
        /// <param name="senderId">The sender id of the requesting user.</param>
        /// <param name="message">The actual request message.</param>
        /// <param name="mail">The contact email address of the user (if not otherwise available).</param>
        /// <param name="phone">Phone number of the user (if not otherwise available).</param>
        /// <param name="name">Name (first and last name) of the user (if not otherwise available)</param>
        void SendInquiry(int senderId, string message, string mail = "", string phone = "", string name = "");
    }
}
