#region

using fenlaNex.Core.Service.V1.LaboratoryTest;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for laboratory tests and how they link to requests.
    /// </summary>
    public interface ILaboratoryTest
    {
        /// <summary>
        /// Liefert ein Labortest-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns></returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        /// Liefert ein Labortest-Objekt mit den Daten, die durch den Untersuchungsparameter und Labor-Id identifiziert werden.
        /// </summary>
        /// <param name="laboratoryId">Die Labor-Id des gewünschten Labors</param>
        /// <param name="ident">Der Untersuchungsparameter der Untersuchung.</param>
        /// <returns></returns>
        GetByIdentResponse GetByIdent(int laboratoryId, string ident);

        /// <summary>
        /// Creates a test from the passed template values.
        /// </summary>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LaboratoryTestInfo laboratoryTest);
        /// <summary>
        /// Links an existing test to a laboratory request; both ids must refer to existing records.
        /// </summary>
        AddLaboratoryRequestResponse AddLaboratoryRequest(int laboratoryTestId, int laboratoryRequestId);
        /// <summary>
        /// Returns the tests linked to the given request id.
        /// </summary>
        GetListByRequestIdResponse GetListByRequestId(int requestId);
        /// <summary>
        /// Writes the passed test back by its id.
        /// </summary>
        UpdateByIdResponse UpdateById(GetByIdResponse.LaboratoryTestInfo laboratoryTest);
    }
}
