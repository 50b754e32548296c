#region

using fenlaNex.Core.Service.V1.LaboratoryOrder;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for laboratory orders, the per-laboratory parts of an order.
    /// </summary>
    public interface ILaboratoryOrder
    {
        /// <summary>
        ///     Liefert ein LaboratoryOrder-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben
        ///     werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Bestellung.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        ///     Liefert eine Liste mit LaboratoryOrder-Objekten zu einer Order.
        /// </summary>
        /// <param name="orderId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste mit Bestellungen.</returns>
        GetListByOrderIdResponse GetListByOrderId(int orderId);

        /// <summary>
        /// Returns the laboratory orders that match the given filter.
        /// </summary>
        GetListResponse GetList(ListFilter filter);

        /// <summary>
        /// An order number is matched within one laboratory, so the laboratory id is passed
        /// alongside it.
        /// </summary>
        GetListByOrderNoResponse GetListByOrderNo(int laboratoryId, string orderNo);
        /// <summary>
        /// Narrows the order-number lookup further to one patient and returns a single order.
        /// </summary>
        GetByOrderNoResponse GetByOrderNo(int laboratoryId, string orderNo, int patientId);
        /// <summary>
        /// Writes the passed laboratory order back by its id.
        /// </summary>
        UpdateByIdResponse UpdateById(GetByIdResponse.LaboratoryOrderInfo laboratoryOrder);
        /// <summary>
        /// Creates a laboratory order from the passed template values.
        /// </summary>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.LaboratoryOrderInfo laboratoryOrder);
    }
}
