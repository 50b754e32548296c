/*
 * Extension methods on IAdditionalCommunication that give callers the by-id lookup, the by-order
 * list and the remove-by-order call. Each one downcasts the interface to
 * RestAdditionalCommunication and awaits that class's method of the same name, passing the id
 * through unchanged.
 */
using fenlaNex.Core.Api;
using fenlaNex.Core.Service.V1.AdditionalCommunication;
using System.Threading.Tasks;

namespace fenlaNex.Core.Rest
{
    public static class RestAdditionalCommunicationExtensions
    {
        public static async Task<GetByIdResponse> GetByIdAsync(this IAdditionalCommunication additionalCommunication,
            int id)
        {
            // The explicit cast throws InvalidCastException when the instance is any other
            // implementation of the interface.
            return await ((RestAdditionalCommunication)additionalCommunication).GetByIdAsync(id);
        }

        public static async Task<GetListByOrderIdResponse> GetListByOrderIdAsync(
            this IAdditionalCommunication additionalCommunication, int orderId)
        {
            return await ((RestAdditionalCommunication)additionalCommunication).GetListByOrderIdAsync(orderId);
        }

        public static async Task<RemoveByOrderIdResponse> RemoveByOrderIdAsync(
            this IAdditionalCommunication additionalCommunication, int orderId)
        {
            return await ((RestAdditionalCommunication)additionalCommunication).RemoveByOrderIdAsync(orderId);
        }
    }
}
