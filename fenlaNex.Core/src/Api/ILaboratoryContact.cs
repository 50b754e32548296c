#region

using fenlaNex.Core.Service.V1.LaboratoryContact;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for laboratory contacts, including their display order.
    /// </summary>
    public interface ILaboratoryContact
    {
        /// <summary>
        /// Liefert ein Laborkontakt-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns></returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        /// Fragt die die Kontaktliste des Labors ab
        /// </summary>
        /// <param name="laboratoryId">Die Labor Id des Labors dessen Kontaktliste abgefragt werden soll.</param>
        /// <returns></returns>
        GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId);
        /// <summary>
        /// Writes the passed contact back by its id.
        /// </summary>
        UpdateByIdResponse UpdateById(GetByIdResponse.LaboratoryContactInfo laboratoryContact);
        /// <summary>
        /// Creates a contact from the passed template values.
        /// </summary>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LaboratoryContactInfo laboratoryContact);
        /// <summary>
        /// Sets the contact order of a laboratory; the order of the ids in the array gives the
        /// sequence.
        /// </summary>
        SetOrderByIdsResponse SetOrderByIds(int laboratoryId, int[] orderedLaboratoryContactIds);
    }
}
