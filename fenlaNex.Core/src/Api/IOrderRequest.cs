#region

using fenlaNex.Core.Service.V1.OrderRequest;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for order requests, grouped per order or per microbiology item.
    /// </summary>
    public interface IOrderRequest
    {
        /// <summary>
        ///     Liefert ein Bestellung-Mikrobiologien-Anforderung-Objekt mit den Daten, die durch den Datenbankspezifischen
        ///     Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Labor-Anforderung-Objekt.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert eine Liste an Mikrobiologie-Anforderungen zu einer Bestellung.
        /// </summary>
        /// <param name="orderId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>
        ///     ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste an Mikrobiologie Anforderungen zu einer
        ///     Bestellung.
        /// </returns>
        GetListByOrderIdResponse GetListByOrderId(int orderId);

        /// <summary>
        ///     Liefert eine Liste an Bestellung-Labor-Anforderungen zu mehreren Bestellungen.
        /// </summary>
        /// <param name="orderIds">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns></returns>
        GetListByMultipleOrderIdResponse GetListByMultipleOrderId(int[] orderIds);

        /// <summary>
        ///     Liefert eine Liste an Mikrobiologie-Anforderungen mit den Daten, die durch den
        ///     Datenbankspezifischen Identifier (order_microbiology_item_id) der Mikrobiologie Untersuchungsgruppe beschrieben
        ///     werden.
        /// </summary>
        /// <param name="orderMicrobiologyItemId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns></returns>
        GetListByOrderMicrobiologyItemIdResponse GetListByOrderMicrobiologyItemId(int orderMicrobiologyItemId);

        /// <summary>
        /// Deletes all requests of the given order.
        /// </summary>
        DeleteByOrderIdResponse DeleteByOrderId(int orderId);
        /// <summary>
        /// Deletes all requests under one microbiology item.
        /// </summary>
        DeleteByOrderMicrobiologyItemIdResponse DeleteByOrderMicrobiologyItemId(int orderMicrobiologyItemId);
        /// <summary>
        /// Creates a request from the passed template values.
        /// </summary>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.OrderRequestInfo orderRequest);
        /// <summary>
        /// Deletes every request whose id is in the array.
        /// </summary>
        DeleteByMultipleIdResponse DeleteByMultipleIds(int[] ids);
        /// <summary>
        /// Updates the import status of the request with the given id; only the id is passed.
        /// </summary>
        UpdateImportStatusByIdResponse UpdateImportStatusById(int id);
    }
}
