/*
 * Bundles what an order notification carries: the order, the reason it was sent, the patient, the
 * requests, the laboratory order, the order requests and the attachments. Order and Patient are
 * marked obsolete, and their messages point to OrderInfo as the replacement. Collections use
 * IList, except Attachments, which is an array.
 */
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Order;
using static fenlaNex.Core.Service.V1.LaboratoryOrder.GetByIdResponse;
using static fenlaNex.Core.Service.V1.OrderRequest.GetByIdResponse;
using System.Collections.Generic;
using fenlaNex.Core.Common.PrintedDocument;

namespace fenlaNex.Core.Api.V2.Response.SignalR
{
    public class ReceiveOrderNotificationInformation
    {
        [System.Obsolete("Siehe OrderInfo.")]
        public OrderInformation Order { get; set; }

        public ReceiveOrderNotificationOrder OrderInfo { get; set; }

        public SendOrderNotificationReason NotificationReason { get; set; }

        [System.Obsolete("Siehe OrderInfo.Patient.")]
        public PatientInformation Patient { get; set; }

        public IList<RequestInformation> Requests { get; set; }
        public LaboratoryOrderInfo LaboratoryOrder { get; set; }
        public IList<OrderRequestInfo> OrderRequests { get; set; }
        public OrderAttachment[] Attachments { get; set; }
        public string InvestigationType { get; set; }
    }
}
