#region

using fenlaNex.Core.Service.V1.InvestigationType;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Read-only service contract for investigation types, looked up per laboratory or by id.
    /// </summary>
    public interface IInvestigationType
    {
        /// <summary>
        /// Erstellt eine Liste von Investigation Type Strings, die dem Labor ausgegeben werden können.
        /// </summary>
        /// <param name="laboratoryId"></param>
        /// <returns></returns>
        GetListByLaboratoryIdResponse GetListByLaboratoryId(int laboratoryId);

        /// <summary>
        /// Erstellt die Investigation Type Ausgabe entsprechend der ID
        /// </summary>
        /// <param name="id">lhp_investigation_type.id</param>
        /// <returns></returns>
        GetByIdResponse GetById(int id);
    }
}
