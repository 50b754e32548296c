/*
 * Routes the remaining paths by their joined, lower-cased segments: order pages and sending,
 * dashboard lists filtered by returnUrl, the result overview and the POST push routes. Sending
 * marks a preparation as sent only once. Only that first send pushes one ReceiveOrderNotification
 * per patient order through the hub.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Response.SignalR;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Components;
using Newtonsoft.Json.Linq;
using static fenlaNex.Core.Service.V1.LaboratoryOrder.GetByIdResponse;

namespace LabServer
{
    /// <summary>
    /// The HTML pages (order page for the order dialog, dashboard lists, result overview), sending an order
    /// to the lab with its push notification, and the stand-in's own push routes under /stub/.
    /// </summary>
    public class Pages
    {
        public const string CloseLink = "fenlanex://main/close";
        private readonly LabState state;
        private readonly Hub hub;

        public Pages(LabState state, Hub hub)
        {
            this.state = state;
            this.hub = hub;
        }

        public static string OrderPage(LabState.Preparation preparation) => "/Order/Page/" + preparation.Id;

        private static string H(string text) => WebUtility.HtmlEncode(text ?? "");

        private static string Link(string href, string text) => $"<p><a href=\"{H(href)}\">{H(text)}</a></p>";

        public void Answer(Call call, string[] parts)
        {
            string path = string.Join("/", parts).ToLowerInvariant();
            LabState.Preparation preparation = parts.Length == 3 && int.TryParse(parts[2], out int id) ? state.GetPreparation(id) : null;
            if (path.StartsWith("order/page/") && preparation != null)
                call.Html(Title(preparation), Describe(preparation)
                    + (preparation.Sent == null ? Link("/Order/Send/" + preparation.Id, "Auftrag an das Labor senden") : $"<p>Gesendet am {preparation.Sent:g}.</p>")
                    + Link(CloseLink, "Schließen"));
            else if (path.StartsWith("order/send/") && preparation != null)
            {
                bool sent = state.Send(preparation);
                int reached = sent ? Notify(preparation) : 0;
                call.Html("Auftrag gesendet", $"<p>{H(Title(preparation))} ist beim Labor eingegangen (Laborauftrag {string.Join(", ", preparation.LabOrderIds)}); Benachrichtigung an {reached} Verbindung(en).</p>" + Link(CloseLink, "Schließen"));
            }
            else if (path == "dashboard" || path == "")
                Dashboard(call, call.Query("returnUrl") ?? "/Home");
            else if (path == "result/overview")
            {
                var ids = (call.Query("orders") ?? "").Split(',');
                var shown = state.Preparations.Where(p => ids.Contains(p.Id.ToString())).ToList();
                call.Html("Befundübersicht", string.Concat(shown.Select(p => $"<h2>{H(Title(p))}</h2>" + Describe(p)
                    + string.Concat(state.ExportDocuments.Where(d => p.LabOrderIds.Contains(d.LabOrderId)).Select(d => $"<p>Befund im AIS: {H(d.Title)} ({H(Path.GetFileName(d.Path))})</p>"))))
                    + Link(CloseLink, "Schließen"));
            }
            else if (path.StartsWith("stub/push/") && call.Method == "POST")
                call.Json(200, new { Connections = hub.Push(null, parts[2], JArray.Parse(call.Body).Cast<object>().ToArray()) });
            else if (path == "stub/print" && call.Method == "POST")
                call.Json(200, new { Connections = PushPrintDocuments() });
            else
                call.Html("Seite nicht gefunden", Link(CloseLink, "Schließen"));
        }

        private static string Title(LabState.Preparation p) => (p.Kind == "Screening" ? "Screening-Auftrag " : "Auftrag ") + p.Id;

        private static string Describe(LabState.Preparation p)
        {
            var html = new StringBuilder($"<p>Einsender: {H(p.Sender?.Name)}{(p.Doctor != null ? ", Arzt: " + H(p.Doctor.Name) : "")}</p>");
            foreach (JObject order in p.Orders)
            {
                var patient = (JObject)order["Patient"];
                html.Append($"<p>Patient: {H((string)patient?["Lastname"])}, {H((string)patient?["Firstname"])} ({H(DateText(patient?["DateOfBirth"]))})");
                var insurance = order["Order"]?["Insurance"] as JObject;
                if (insurance != null) html.Append($", {H((string)insurance["AccountType"])} {H((string)insurance["HealthInsuranceName"])}");
                html.Append("</p>");
                foreach (var request in order["Order"]?["OrderRequests"] as JArray ?? new JArray())
                    html.Append($"<p>{H((string)request["Form"])}: {H(string.Join(", ", Strings(request["Requests"])))}</p>");
            }
            return html.ToString();
        }

        private static IEnumerable<string> Strings(JToken list) => list is JArray array ? array.Values<string>() : new string[0];

        private static string DateText(JToken date) =>
            date == null || date.Type == JTokenType.Null ? "" : (date.Type == JTokenType.Date ? (DateTime)date : DateTime.Parse((string)date)).ToString("dd.MM.yyyy");

        private void Dashboard(Call call, string returnUrl)
        {
            IEnumerable<LabState.Preparation> list = state.Preparations.ToList();
            string title = "Startseite";
            switch (returnUrl)
            {
                case "/Order/ListOpen": list = list.Where(p => p.Sent == null); title = "Vorbereitete Aufträge"; break;
                case "/Order/ListSentAndDone": list = list.Where(p => p.Sent != null); title = "Gesendete Aufträge"; break;
                case "/Result/Today": list = list.Where(p => p.Sent?.Date == DateTime.Today); title = "Befunde von Heute"; break;
            }
            call.Html(title, string.Concat(list.Select(p => Link(OrderPage(p), Title(p) + (p.Sent == null ? " (vorbereitet)" : " (gesendet)")))) + "<p>" + list.Count() + " Auftrag/Aufträge</p>");
        }

        /// <summary>
        /// Tells the practice that the lab took the order: one ReceiveOrderNotification per patient order, to
        /// the push connection that logged in for it (all connections when that one is gone).
        /// </summary>
        private int Notify(LabState.Preparation p)
        {
            int reached = 0;
            for (int i = 0; i < p.Orders.Count; i++)
            {
                var order = (JObject)p.Orders[i];
                var patient = (JObject)order["Patient"] ?? new JObject();
                var details = (JObject)order["Order"] ?? new JObject();
                int labOrderId = p.LabOrderIds[i];
                Enum.TryParse((string)patient["Gender"], out Gender gender);
                string dateOfBirth = DateText(patient["DateOfBirth"]);
                var requests = (details["OrderRequests"] as JArray ?? new JArray()).Select((r, n) => new RequestInformation
                {
                    OrdnerNo = $"{labOrderId}-{n + 1}",
                    FormularName = (string)r["Form"],
                    Entries = Strings(r["Requests"]).Select(ident => new RequestEntryInformation { Ident = ident, Name = ident }).ToList(),
                    Documents = new List<RequestDocument>()
                }).ToList();
                if (requests.Count == 0)
                    requests.Add(new RequestInformation { OrdnerNo = labOrderId.ToString(), FormularName = p.Kind, Entries = new List<RequestEntryInformation>(), Documents = new List<RequestDocument>() });
                var notification = new ReceiveOrderNotificationInformation
                {
                    Order = new OrderInformation
                    {
                        CreationDateTime = p.Sent,
                        Diagnosis = string.Join("; ", Strings(details["Diagnosis"])),
                        ExclusionNumber = (string)details["ExclusionNumber"]
                    },
                    OrderInfo = new ReceiveOrderNotificationOrder { TakingDateTime = (DateTime?)details["TakingDateTime"] },
                    Patient = new PatientInformation
                    {
                        DateOfBirth = dateOfBirth == "" ? null : DateZero.Parse(dateOfBirth, new System.Globalization.CultureInfo("de-DE")),
                        ExternalId = (string)patient["ExternalPatientId"],
                        Firstname = (string)patient["Firstname"],
                        Lastname = (string)patient["Lastname"],
                        Gender = gender
                    },
                    Requests = requests,
                    LaboratoryOrder = new LaboratoryOrderInfo { Id = labOrderId, OrderNo = labOrderId.ToString(), SettlementType = Settlement((string)(details["Insurance"] as JObject)?["AccountType"]) },
                    Attachments = (order["Attachments"] as JArray ?? new JArray()).Select(a => new OrderAttachment { Name = (string)a["Name"], Data = a["Data"]?.Type == JTokenType.String ? Convert.FromBase64String((string)a["Data"]) : null }).ToArray()
                };
                reached += hub.Push(p.PushConnectionId, "ReceiveOrderNotification", notification);
            }
            return reached;
        }

        private static SettlementType Settlement(string accountType)
        {
            switch (accountType)
            {
                case "PanelPatient": return SettlementType.HealthInsuranceLg;
                case "PrivatePatient": return SettlementType.PrivateGoae;
                case "Sender": return SettlementType.CollectiveInvoice;
                case "OtherInvoiceRecipient": return SettlementType.PrivateLg;
                default: return SettlementType.Unknown;
            }
        }

        /// <summary>Pushes the print documents of the data folder not yet marked as printed (PrintDocuments).</summary>
        private int PushPrintDocuments()
        {
            var documents = state.GetPrintDocuments().Where(d => !d.Printed).Select(d => new RequestDocument
            {
                Id = d.Id,
                Usage = RequestDocumentUsage.ForPrinting,
                Type = d.TypeName.StartsWith("Etikett", StringComparison.OrdinalIgnoreCase) || d.TypeName.StartsWith("Label", StringComparison.OrdinalIgnoreCase) ? RequestDocumentType.Label : RequestDocumentType.Formular,
                DocumentTypeId = d.TypeId,
                Data = File.ReadAllBytes(d.Path)
            }).ToArray();
            return hub.Push(null, "PrintDocuments", new object[] { documents });
        }
    }
}
