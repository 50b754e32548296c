#region

using fenlaNex.Core.Service.V1.OrderItem;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for order items, which belong to a laboratory order.
    /// </summary>
    public interface IOrderItem
    {
        /// <summary>
        /// Erstellt ein Order-Item-Objekt entsprechend einer Vorlage.
        /// </summary>
        /// <param name="orderItem"></param>
        /// <returns></returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.OrderItemInfo orderItem);

        /// <summary>
        /// Liefert ein Bestellungs-Item-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Bestellung.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        /// Liefert eine Liste mit OrderItem-Objekten zu einer LaboratoryOrder.
        /// </summary>
        /// <param name="laboratoryOrderId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste mit Bestellungen.</returns>
        GetListByLaboratoryOrderIdResponse GetListByLaboratoryOrderId(int laboratoryOrderId, bool getMaterialsFromReferenceLabOrder = false);

        /// <summary>
        /// Liefert eine Liste mit OrderItem-Objekten zu einer Liste von LaboratoryOrders.
        /// </summary>
        /// <param name="laboratoryOrderIds">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste mit Bestellungen.</returns>
        GetListByMultipleLaboratoryOrderIdsResponse GetListByMultipleLaboratoryOrderIds(int[] laboratoryOrderIds);
        /// <summary>
        /// Writes the passed order item back.
        /// </summary>
        UpdateResponse Update(GetByIdResponse.OrderItemInfo orderItem);
        /// <summary>
        /// Deletes an order item by id alone.
        /// </summary>
        DeleteResponse Delete(int id);

    }
}
