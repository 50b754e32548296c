/*
 * Answers the version-2 JSON routes against a shared LabState. The route is lowercased, and the
 * two authorize routes are handled before any token check. Every other route first needs the
 * body's Token to name a live session, or it answers 401. A switch then maps each route to
 * LabState reads or writes: the data-box list and message export, the sender list, and signing
 * documents. The document list keeps only unsigned, failed or aborted documents of the requested
 * senders, and each document is served from its file on disk. Signing feedback is written to the
 * documents under a lock on the state. Unknown routes give 404.
 */
using System;
using System.IO;
using System.Linq;
using fenlaNex.Core.Api.Base;
using fenlaNex.Core.Api.V2.Request;
using fenlaNex.Core.Api.V2.Request.Authentication;
using fenlaNex.Core.Api.V2.Request.DataBox;
using fenlaNex.Core.Api.V2.Request.Order;
using fenlaNex.Core.Api.V2.Response;
using fenlaNex.Core.Api.V2.Response.DataBox;
using fenlaNex.Core.Api.V2.Response.Order;
using fenlaNex.Core.Common.PrintedDocument;
using Newtonsoft.Json.Linq;
using SenderGetByIdResponse = fenlaNex.Core.Service.V1.Sender.GetByIdResponse;
using SenderGetListResponse = fenlaNex.Core.Service.V1.Sender.GetListResponse;

namespace LabServer
{
    /// <summary>
    /// The JSON POST routes {api/v2|service/v1}/{Controller}/{Action} of fenlaNex.Core's RestCoreFramework and
    /// of the data-box client: the token travels in the body, errors carry an ApiErrorResult.
    /// </summary>
    public class RestV2
    {
        private readonly LabState state;

        public RestV2(LabState state)
        {
            this.state = state;
        }

        public void Answer(Call call, string area, string controller, string action)
        {
            string route = $"{area}/{controller}/{action}".ToLowerInvariant();
            if (route == "api/v2/authentication/authorize")
            {
                var request = call.Read<LoginRequest>();
                var result = state.Login(request.Username, request.Password, request.PushConnectionId, out string newToken);
                if (result == LabState.LoginResult.Invalid)
                    call.Json(401, new ApiErrorResult(ApiErrorCode.InvalidUsernameOrPassword, "Benutzername oder Passwort ist falsch."));
                else
                    call.Json(200, new LoginResponse { Token = newToken, RequiresSecondFactor = result == LabState.LoginResult.SecondFactorRequired });
                return;
            }
            if (route == "api/v2/authentication/authorize2f")
            {
                var request = call.Read<TwoFactorAuthorizationRequest>();
                int status = state.SecondFactor(request.Token, request.Code);
                if (status == 200) call.Json(200, new LoginResponse { Token = request.Token });
                else call.Json(status, new ApiErrorResult(status == 403 ? ApiErrorCode.RequiresSecondFactor : ApiErrorCode.Unknown, "Zweiter Faktor abgelehnt."));
                return;
            }

            string token = (string)JObject.Parse(string.IsNullOrEmpty(call.Body) ? "{}" : call.Body)["Token"];
            if (state.GetSession(token) == null)
            {
                call.Json(401, new ApiErrorResult(ApiErrorCode.Unknown, "Nicht angemeldet."));
                return;
            }

            switch (route)
            {
                case "api/v2/authentication/logout":
                    state.Logout(token);
                    call.Json(200, new LogoutResponse());
                    break;
                case "api/v2/authentication/ping":
                    call.Json(200, new PingResponse());
                    break;
                case "api/v2/databox/getavailabledataboxes":
                    call.Json(200, new GetAvailableDataBoxesResponse
                    {
                        Entries = state.GetDataBoxes().Select(box => new GetAvailableDataBoxesResponse.GetAvailableDataBoxesEntry { Id = box.Id, Name = box.Name, Filename = box.Name }).ToArray()
                    });
                    break;
                case "api/v2/databox/getmessagesforexport":
                    call.Json(200, GetMessagesForExport(call.Read<GetMessagesForExportRequest>()));
                    break;
                case "service/v1/sender/getlist":
                    call.Json(200, new SenderGetListResponse
                    {
                        Status = SenderGetListResponse.StatusCode.Success,
                        Entries = state.Senders.Select(s => new SenderGetByIdResponse.SenderInfo { Id = s.Id, Lastname = s.Name, CustomerNo = s.Id.ToString() }).ToArray()
                    });
                    break;
                case "api/v2/order/getunsignedsoldaviadocumentlist":
                    var senderIds = call.Read<GetUnsignedSoldaviaDocumentListRequest>().SenderIds ?? new int[0];
                    call.Json(200, new GetUnsignedSoldaviaDocumentListResponse
                    {
                        Documents = state.GetSoldaviaDocuments()
                            .Where(d => senderIds.Contains(d.SenderId) && (d.Status == SigningStatus.Unsigned || d.Status == SigningStatus.Failed || d.Status == SigningStatus.Aborted))
                            .Select(d => new GetUnsignedSoldaviaDocumentListResponse.DocumentInfo { Id = d.Id, Created = d.Created, KvConnectAddress = d.KvConnectAddress, KimAddress = d.KimAddress, SigningStatus = d.Status })
                            .ToList()
                    });
                    break;
                case "api/v2/order/fetchdocument":
                    int documentId = call.Read<FetchDocumentRequest>().DocumentId;
                    var document = state.GetSoldaviaDocuments().FirstOrDefault(d => d.Id == documentId);
                    if (document == null || !File.Exists(document.Path))
                        call.Json(document == null ? 404 : 410, new ApiErrorResult(ApiErrorCode.Unknown, "Dokument nicht vorhanden."));
                    else
                        call.Json(200, new FetchDocumentResponse { Document = File.ReadAllBytes(document.Path) });
                    break;
                case "api/v2/order/soldaviadocumentsigningfeedback":
                    var documents = state.GetSoldaviaDocuments();
                    foreach (var feedback in call.Read<SoldaviaDocumentSigningFeedbackRequest>().DocumentFeedbacks ?? new SoldaviaDocumentSigningFeedbackRequest.DocumentFeedbackInfo[0])
                    {
                        var found = documents.FirstOrDefault(d => d.Id == feedback.DocumentId);
                        if (found != null)
                        {
                            lock (state) found.Status = feedback.SigningStatus;
                            Console.WriteLine($"SoldaVia document {found.Id} ({Path.GetFileName(found.Path)}): {feedback.SigningStatus} {feedback.SigningStatusDescription}");
                        }
                    }
                    call.Json(200, new SoldaviaDocumentSigningFeedbackResponse());
                    break;
                default:
                    call.Json(404, new ApiErrorResult(ApiErrorCode.Unknown, "Unbekannte Funktion " + route));
                    break;
            }
        }

        /// <summary>
        /// Hands out the not yet fetched messages of the boxes, at most RetrievalLimit (0: all) per box after
        /// skipping Offset, and marks them fetched. DataBoxEntries tells how many stay behind.
        /// </summary>
        private GetMessagesForExportResponse GetMessagesForExport(GetMessagesForExportRequest request)
        {
            var entries = new System.Collections.Generic.List<GetMessagesForExportResponse.GetMessagesForExportResponseEntry>();
            var remaining = new System.Collections.Generic.List<GetMessagesForExportResponse.GetMessagesForExportDataBoxResponseEntry>();
            foreach (var box in state.GetDataBoxes().Where(b => (request.DataBoxIds ?? new int[0]).Contains(b.Id)))
            {
                string[] files = state.GetMessageFiles(box);
                var taken = files.Skip(request.Offset ?? 0).Take(request.RetrievalLimit > 0 ? request.RetrievalLimit : files.Length).ToArray();
                foreach (string file in taken)
                {
                    entries.Add(new GetMessagesForExportResponse.GetMessagesForExportResponseEntry { DataBoxId = box.Id, Filename = Path.GetFileName(file), Content = File.ReadAllBytes(file) });
                    state.MarkExported(box, file);
                }
                remaining.Add(new GetMessagesForExportResponse.GetMessagesForExportDataBoxResponseEntry { DataBoxId = box.Id, NumberOfRemainingDataboxMessages = files.Length - taken.Length });
            }
            return new GetMessagesForExportResponse { Entries = entries.ToArray(), DataBoxEntries = remaining.ToArray() };
        }
    }
}
