#region

using fenlaNex.Core.Service.V1.OrderMicrobiologyItem;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for microbiology items of an order.
    /// </summary>
    public interface IOrderMicrobiologyItem
    {
        /// <summary>
        ///     Liefert ein Mikrobiologien-Anforderung-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Labor-Anforderung-Objekt.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert eine Liste an Mikrobiologie Anforderungen zu einer Bestellung.
        /// </summary>
        /// <param name="orderId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>
        ///     ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an Mikrobiologie Anforderungen zu einer
        ///     Bestellung.
        /// </returns>
        GetListByOrderIdResponse GetListByOrderId(int orderId);

        /// <summary>
        /// Returns the microbiology items of one laboratory order.
        /// </summary>
        GetListByLaboratoryOrderIdResponse GetListByLaboratoryOrderId(int laboratoryOrderId);
        /// <summary>
        /// Deletes all microbiology items of the given order.
        /// </summary>
        DeleteByOrderIdResponse DeleteByOrderId(int orderId);
        /// <summary>
        /// Deletes a single microbiology item by its id.
        /// </summary>
        DeleteByIdResponse DeleteById(int id);
        /// <summary>
        /// Creates a microbiology item from the passed template values.
        /// </summary>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.OrderMicrobiologyItemInfo orderMicrobiologyItem);
    }
}
