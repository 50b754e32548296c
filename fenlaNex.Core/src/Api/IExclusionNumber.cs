/*
 * Declares lookups of exclusion numbers by record id, by number string, or as one full list.
 */
#region

using fenlaNex.Core.Service.V1.ExclusionNumber;

#endregion

namespace fenlaNex.Core.Api
{
    public interface IExclusionNumber
    {
        GetByIdResponse GetById(int id);

        GetByNumberResponse GetByNumber(string number);

        GetListResponse GetList();
    }
}
