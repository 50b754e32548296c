#region

using fenlaNex.Core.Service.V1.LaboratorySection;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for laboratory sections, looked up by id, by name or by test ident.
    /// </summary>
    public interface ILaboratorySection
    {
        /// <summary>
        /// Liefert ein Sektion-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns></returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        /// Sucht nach einer Untersuchungsbereich, die beiden angegebenen Parameter X2S_LABOR_ID und LHP_CODE haben.
        /// </summary>
        /// <param name="laboratoryId"> X2S_LABOR_ID</param>
        /// <param name="name"> LHP_CODE</param>
        /// <returns></returns>
        GetByNameResponse GetByName(int laboratoryId, string name);

        /// <summary>
        /// Finds the section of a test ident. The ident is scoped to the given laboratory.
        /// </summary>
        GetByLaboratoryTestIdentResponse GetByLaboratoryTestIdent(int laboratoryId, string laboratoryTestIdent);
        /// <summary>
        /// Creates a section from the passed template values.
        /// </summary>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LaboratorySectionInfo laboratorySectionInfo);
    }
}
