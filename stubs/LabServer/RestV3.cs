/*
 * Serves the version-3 routes over the same LabState. The JSON body is parsed once, authorize and
 * authorize2f run without a session, and every other route needs a session for the bearer token or
 * answers 401. Order/Prepare and screening orders record a preparation through AddPreparation and
 * answer 201 with its Pages.OrderPage link. The view routes pick preparations, either all of them
 * or those FindByPatient matches, and answer 201, 300 or 404 depending on how many fit.
 * SaveExportDocument writes the Base64 File under DataFolder/Export/<labOrderId>, and only when
 * some preparation carries that lab order id; a missing File writes an empty file. Printed marks
 * are set under a lock on the state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace LabServer
{
    /// <summary>
    /// The routes api/v3/{Controller}/{Action} of the fenlaNex transform's client (bearer token; enums by
    /// name). A page URL comes as 201 Created with a relative Location; 300 Multiple Choices asks the client
    /// to choose (sender and doctor for Order/Prepare, [{Identifier, Name}] for the view URLs).
    /// </summary>
    public class RestV3
    {
        private readonly LabState state;
        private readonly Pages pages;

        public RestV3(LabState state, Pages pages)
        {
            this.state = state;
            this.pages = pages;
        }

        public void Answer(Call call, string controller, string action)
        {
            string route = (controller + "/" + action).ToLowerInvariant();
            JObject body = string.IsNullOrWhiteSpace(call.Body) ? new JObject() : JObject.Parse(call.Body);
            if (route == "authentication/authorize")
            {
                var result = state.Login((string)body["Username"], (string)body["Password"], (string)body["PushConnectionId"], out string token);
                if (result == LabState.LoginResult.Invalid) call.Json(401, new { Message = "Benutzername oder Passwort ist falsch." });
                else call.Json(200, new { Token = token, RequiresSecondFactor = result == LabState.LoginResult.SecondFactorRequired });
                return;
            }
            if (route == "authentication/authorize2f")
            {
                int status = state.SecondFactor(call.BearerToken, (string)body["Code"]);
                call.Json(status, status == 200 ? null : new { Message = "Zweiter Faktor abgelehnt." });
                return;
            }
            LabState.Session session = state.GetSession(call.BearerToken);
            if (session == null)
            {
                call.Json(401, new { Message = "Nicht angemeldet." });
                return;
            }

            switch (route)
            {
                case "authentication/geturl":
                    ViewUrl(call, call.Query("view"), null, call.Query("additionalIdentification"));
                    break;
                case "authentication/geturlforpatient":
                    ViewUrl(call, call.Query("view"), body, call.Query("additionalIdentification"));
                    break;
                case "document/gettypes":
                    call.Json(200, state.GetDocumentTypes().Select(t => new { t.Id, t.Name }));
                    break;
                case "document/markasprinted":
                    var document = state.GetPrintDocuments().FirstOrDefault(d => d.Id == call.Query("uniqueDocumentId"));
                    if (document == null) call.Json(404, new { Message = "Dokument unbekannt." });
                    else
                    {
                        lock (state) document.Printed = true;
                        Console.WriteLine($"Document {document.Id} ({Path.GetFileName(document.Path)}) printed.");
                        call.Json(204, null);
                    }
                    break;
                case "order/prepare":
                    Prepare(call, body, session);
                    break;
                case "order/saveexportordernotificationdocument":
                    SaveExportDocument(call, body);
                    break;
                case "screening/createscreeningorder":
                    string customerNo = call.Query("customerNo");
                    var sender = string.IsNullOrEmpty(customerNo) && state.Senders.Count == 1 ? state.Senders[0] : state.Senders.FirstOrDefault(s => s.Id.ToString() == customerNo);
                    if (sender == null || string.IsNullOrEmpty(call.Query("screeningKey")))
                    {
                        call.Json(404, new { Message = "Einsender oder Screening-Vorlage unbekannt." });
                        break;
                    }
                    body["ScreeningKey"] = call.Query("screeningKey");
                    var screening = state.AddPreparation("Screening", body, sender, sender.Doctors.FirstOrDefault(), session.PushConnectionId);
                    call.Json(201, new { OrderId = screening.Id.ToString() }, Pages.OrderPage(screening));
                    break;
                default:
                    call.Json(404, new { Message = "Unbekannte Funktion " + route });
                    break;
            }
        }

        /// <summary>
        /// Takes the order once sender and doctor are clear: the given ones, or the only ones there are.
        /// Otherwise it answers 300 with all senders and their doctors, the ones given flagged Preselected.
        /// </summary>
        private void Prepare(Call call, JObject request, LabState.Session session)
        {
            if (!(request["Orders"] is JArray orders) || orders.Count == 0)
            {
                call.Json(400, new { Message = "Keine Aufträge übergeben." });
                return;
            }
            string senderId = (string)request["SenderIdentifier"], doctorId = (string)request["DoctorIdentifier"];
            var sender = state.Senders.FirstOrDefault(s => s.Id.ToString() == senderId) ?? (state.Senders.Count == 1 ? state.Senders[0] : null);
            var doctor = sender?.Doctors.FirstOrDefault(d => d.Id == doctorId) ?? (sender?.Doctors.Count == 1 ? sender.Doctors[0] : null);
            if (sender == null || (doctor == null && sender.Doctors.Count > 1))
            {
                call.Json(300, new
                {
                    Senders = state.Senders.Select(s => new
                    {
                        Identifier = s.Id.ToString(),
                        s.Name,
                        Attributes = s == sender ? "Preselected" : "None",
                        Doctors = s.Doctors.Select(d => new { Identifier = d.Id, d.Name, Attributes = d == doctor ? "Preselected" : "None" })
                    })
                });
                return;
            }
            var preparation = state.AddPreparation("Order", request, sender, doctor, session.PushConnectionId);
            Console.WriteLine($"Order {preparation.Id} prepared for sender {sender.Id}, doctor {doctor?.Id}: {orders.Count} patient order(s).");
            call.Json(201, new { OrderId = preparation.Id.ToString(), DetailsUrl = Pages.OrderPage(preparation) }, Pages.OrderPage(preparation));
        }

        /// <summary>Dashboard always; result overview and open order for a patient the server has orders of.</summary>
        private void ViewUrl(Call call, string view, JObject patientFilter, string additionalIdentification)
        {
            List<LabState.Preparation> found = patientFilter == null ? state.Preparations.ToList() : state.FindByPatient(patientFilter);
            switch (view)
            {
                case "Dashboard":
                    call.Json(201, null, "/Dashboard?returnUrl=%2FHome");
                    return;
                case "ResultOverview":
                    if (found.Count == 0)
                        call.Json(404, new { Message = "Patient nicht gefunden." });
                    else if (state.Senders.Count > 1 && string.IsNullOrEmpty(additionalIdentification))
                        call.Json(300, state.Senders.Select(s => new { Identifier = s.Id.ToString(), s.Name }));
                    else
                    {
                        string senderId = additionalIdentification ?? state.Senders.FirstOrDefault()?.Id.ToString();
                        call.Json(201, null, "/Result/Overview?sender=" + senderId + "&orders=" + string.Join(",", found.Where(p => p.Sender?.Id.ToString() == senderId).Select(p => p.Id)));
                    }
                    return;
                case "OpenOrder":
                    var open = found.Where(p => p.Sent == null).ToList();
                    if (!string.IsNullOrEmpty(additionalIdentification))
                        open = open.Where(p => p.Id.ToString() == additionalIdentification).ToList();
                    if (open.Count == 0)
                        call.Json(404, new { Message = "Kein offener Auftrag." });
                    else if (open.Count > 1)
                        call.Json(300, open.Select(p => new { Identifier = p.Id.ToString(), Name = $"Auftrag {p.Id} vom {p.Created:g}" }));
                    else
                        call.Json(201, null, Pages.OrderPage(open[0]));
                    return;
                default:
                    call.Json(404, new { Message = "Unbekannte Ansicht " + view });
                    return;
            }
        }

        /// <summary>Keeps a document the practice software wrote for a lab order, in Export/&lt;labOrderId&gt;/.</summary>
        private void SaveExportDocument(Call call, JObject document)
        {
            int.TryParse(call.Query("labOrderId"), out int labOrderId);
            if (!state.Preparations.Any(p => p.LabOrderIds.Contains(labOrderId)))
            {
                call.Json(404, new { Message = "Laborauftrag unbekannt." });
                return;
            }
            string folder = Path.Combine(state.DataFolder, "Export", labOrderId.ToString());
            Directory.CreateDirectory(folder);
            string name = Path.GetFileName(((string)document["Path"] ?? "").Replace('\\', '/'));
            if (string.IsNullOrEmpty(name)) name = ((string)document["Title"] ?? "Dokument") + (string)document["Extension"];
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, document["File"]?.Type == JTokenType.String ? Convert.FromBase64String((string)document["File"]) : new byte[0]);
            state.AddExportDocument(new LabState.ExportDocument { LabOrderId = labOrderId, Title = (string)document["Title"], Path = path, TimeStamp = (DateTime?)document["TimeStamp"] });
            Console.WriteLine($"Export document for lab order {labOrderId} saved: {path}");
            call.Json(204, null);
        }
    }
}
