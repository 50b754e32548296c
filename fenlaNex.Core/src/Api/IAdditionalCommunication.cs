/*
 * Contract to fetch additional communication entries by id or by order, and to remove an order's
 * entries.
 */
using fenlaNex.Core.Service.V1.AdditionalCommunication;

namespace fenlaNex.Core.Api
{
    public interface IAdditionalCommunication
    {
        GetByIdResponse GetById(int id);

        GetListByOrderIdResponse GetListByOrderId(int orderId);

        RemoveByOrderIdResponse RemoveByOrderId(int orderId);
    }
}
