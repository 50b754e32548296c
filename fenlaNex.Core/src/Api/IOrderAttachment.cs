#region

using fenlaNex.Core.Service.V1.OrderAttachment;

#endregion

namespace fenlaNex.Core.Api
{
    /// <summary>
    /// Service contract for order attachments: create, read by id and list per order.
    /// </summary>
    public interface IOrderAttachment
    {
        /// <summary>
        /// Erstellt ein Anhang-Objekt entsprechend einer Vorlage.
        /// </summary>
        /// <param name="orderAttachment"></param>
        /// <returns></returns>
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.OrderAttachmentInfo orderAttachment);

        /// <summary>
        /// Liefert ein Bestellungs-Anhang-Objekt mit den Daten, die durch den Datenbankspezifischen Identifier (id) beschrieben werden.
        /// </summary>
        /// <param name="id">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einem Bestellungs-Anhang.</returns>
        GetByIdResponse GetById(int id);

        /// <summary>
        /// Liefert eine Liste mit Bestellungsanhang-Objekten, die durch den Datenbankspezifischen Identifier (id) einer Bestellung beschrieben werden.
        /// </summary>
        /// <param name="orderId">eindeutiger Bezeichner für den Datensatz.</param>
        /// <returns>ein DatenContainer-Objekt mit dem Ausführungsstatus sowie einer Liste mit Bestellungsanhang-Objekten.</returns>
        GetListByOrderIdResponse GetListByOrderId(int orderId);
    }
}
