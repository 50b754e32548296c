/*
 * Connects a host application to a fenlaNex server and turns its traffic into printing, browser
 * views and order data. A login through the authentication client produces a bearer token, which
 * is kept with the layout engine it was requested for; every later service call reuses that token
 * and logs in again when it is cleared. When ReceiveData is set, Start also opens a SignalR hub
 * connection. Documents pushed over that connection are printed, and order notifications are
 * turned into TransformData and raised through TransformDataReady. Imported patient data is sent
 * either as a prepared order or as screening orders, and the returned Location URL is opened in
 * the host's browser. Settings travel as a flat string dictionary through SetConfiguration and
 * GetConfiguration, and derived classes supply printing, dialogs, proxy handling, password
 * encryption and device details.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.fenlaNex.BL.Services;
using fenlaNex.Connect.fenlaNex.BL.Transform.Configuration;
using fenlaNex.Core.Api.Base;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Api.V2.Response.SignalR;
using fenlaNex.Core.Components;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using OrderPrepareOrder = fenlaNex.Connect.fenlaNex.BL.Services.OrderPrepareOrder;

namespace fenlaNex.Connect.fenlaNex.BL.Transform
{
    /// <summary>
    /// Derived classes implement the abstract members; the constructor fills Workstation and
    /// ReceiveData before any configuration arrives, and Start must be called with an invoker
    /// before anything that reads PluginInvoker without a null check.
    /// </summary>
    [Component("fenlanex")]
    public abstract class TransformPlugin
        : ITransformPlugin, IPluginCommon, IDisposable
    {
        protected const int TempPrintFileTryDeleteCount = 5;

        protected const int TempPrintFileTryDeleteDelayInMilliseconds = 1000;

        protected const string DefaultPrintDocumentName = "fenlaNex - Dokument";

        /// <summary>
        /// These four names must match the hub and client method names the server uses;
        /// InitializeSignalRConnection registers a handler under each callback name, and a mismatch
        /// means the messages are silently never received.
        /// </summary>
        private const string OrderHubName = "OrderHub";

        private const string PrintDocumentsCallbackName = "PrintDocuments";

        private const string ReceiveOrderNotificationCallbackName = "ReceiveOrderNotification";

        private const string ReceiveMessageCallbackName = "ReceiveMessage";

        /// <summary>
        /// Pause before a closed SignalR connection is started again, so a server that cannot be
        /// reached is not asked again at once.
        /// </summary>
        private const int SignalRRestartDelayInMilliseconds = 5000;

        private const string CreatorType = "fenlaNex #connect";

        /// <summary>
        /// Keys of the flat settings dictionary read by SetConfiguration and written by
        /// GetConfiguration; renaming one makes an already stored value look missing, so
        /// SetConfiguration falls back to that setting's default.
        /// </summary>
        private const string ServerAddressKey = "ServerAddress";

        private const string UsernameKey = "Username";

        private const string PasswordKey = "Password";

        private const string WorkstationKey = "Workstation";

        private const string ReceiveDataKey = "ReceiveData";

        private const string DefaultPrinterKey = "DefaultPrinter";

        private const string DefaultPrinterPaperFormatKey = "DefaultPrinterPaperFormat";

        private const string DefaultPrinterForLabelsKey = "DefaultPrinterForLabels";

        private const string EntryPointKey = "EntryPoint";

        private const string DefaultSenderIdKey = "DefaultSenderId";

        private const string DefaultDoctorIdKey = "DefaultDoctorId";

        /// <summary>
        /// A per-document-type printer is stored under this prefix followed by the document type
        /// id, so a key made of this prefix and "42" fills DocumentTypePrinters["42"]. This prefix
        /// and DocumentPrinterPaperFormatKeyPrefix never match the same key, because after
        /// "DocumentPrinter" one continues with '-' and the other with 'P'.
        /// </summary>
        private const string DocumentPrinterKeyPrefix = "DocumentPrinter-";

        /// <summary>
        /// Matched case-insensitively in SetConfiguration, unlike DocumentPrinterKeyPrefix, which
        /// goes through a case-sensitive StartsWith.
        /// </summary>
        private const string DocumentPrinterPaperFormatKeyPrefix = "DocumentPrinterPaperFormat-";

        /// <summary>
        /// The text after this prefix is an investigation type, and the value names a TypeOfResult
        /// member; DetermineTypeOfResult looks these pairs up for incoming order notifications.
        /// </summary>
        private const string TypeOfResultMappingKeyPrefix = "TypeOfResultMapping-";

        private const string SenderIdentKey = "SenderIdent";

        private const string ScreeningTemplateKeyKey = "ScreeningTemplateKey";

        /// <summary>
        /// Used as the property initializer only; SetConfiguration falls back to a literal true
        /// when the key is missing or unparsable, so this constant affects only the value before
        /// configuration is loaded.
        /// </summary>
        protected const bool DefaultOpenScreeningOrderAfterTransmit = true;

        private const string OpenScreeningOrderAfterTransmitKey = "OpenScreeningOrderAfterTransmit";

        private const string LabelFormatKey = "LabelFormat";

        private const string LabelDpiKey = "LabelDpi";

        /// <summary>
        /// Called from the async PrintDocument(RequestDocument) after printer and paper format have
        /// been resolved; by then printerName is never null or empty, because the caller skips
        /// printing in that case.
        /// </summary>
        protected abstract void PrintDocument(byte[] printData, string printerName, RequestDocumentType documentType, PaperFormat paperFormat = PaperFormat.Default);

        /// <summary>
        /// Sent as the creator ident of every prepared order in GetPrepareOrderDataAsync.
        /// </summary>
        public abstract string UniqueFingerPrint { get; }

        /// <summary>
        /// Queried on every login attempt and sent in the LoginRequest.
        /// </summary>
        protected abstract LoginRequestDocumentFormat GetPreferredDocumentFormat();

        /// <summary>
        /// Device details are sent in every LoginRequest.
        /// </summary>
        protected abstract string DeviceKey { get; }

        /// <summary>
        /// Parsed case-insensitively into LoginRequestOperatingSystem at login; any text that names
        /// no member is sent as Unknown.
        /// </summary>
        protected abstract string OperatingSystem { get; }

        protected abstract string OperatingSystemVersion { get; }

        protected abstract string DeviceModel { get; }

        /// <summary>
        /// Not what LoginRequest.DeviceName carries; the login sends the server settings'
        /// Workstation in that field.
        /// </summary>
        protected abstract string DeviceName { get; }

        /// <summary>
        /// SetConfiguration starts from the current value and replaces it only when the LabelFormat
        /// key is present; the value is sent at each login.
        /// </summary>
        protected abstract LoginRequestLabelFormat LabelFormat { get; set; }

        /// <summary>
        /// GetConfiguration stores Crypt(Password), and SetConfiguration passes the stored text
        /// back through Decrypt, so the two must be inverse to each other for a saved password to
        /// survive a reload.
        /// </summary>
        protected abstract string Crypt(string password);

        protected abstract string Decrypt(string cryptedPassword);

        public abstract bool ShowConfigureDialog();

        /// <summary>
        /// Callers read a false result as the user having cancelled the proxy credential prompt,
        /// and they log a warning or stop without raising an error.
        /// </summary>
        protected abstract bool ExecuteWithProxySupport(System.Action action);

        /// <summary>
        /// Same contract as ExecuteWithProxySupport for async work; the lambdas passed in set
        /// captured locals such as resultUrl and cancelSelection, which the caller reads after the
        /// await.
        /// </summary>
        protected abstract Task<bool> ExecuteWithProxySupportAsync(Func<Task> action);

        protected abstract void ShowErrorMessage(string text);

        /// <summary>
        /// Each dialog returns false when the user cancels, and callers use the out values only on
        /// true.
        /// </summary>
        protected abstract bool ShowSelectSenderDialog(IEnumerable<Sender> senders, out string selectedSenderId);

        protected abstract bool ShowSelectSenderAndDoctorDialog(IEnumerable<Sender> senders, string initialSelectedSenderId, string initialSelectedDoctorId, out string selectedSenderId, out string selectedDoctorId);

        /// <summary>
        /// The chosen order id comes back through the caller's selectedSenderId variable and is
        /// sent as the additional identification on the next URL request.
        /// </summary>
        protected abstract bool ShowSelectOrderDialog(IEnumerable<Order> orders, out string selectedOrderId);

        protected abstract void NavigateTo(string url, bool noUserConfirmationOnClose);

        /// <summary>
        /// Called after a 401 during login; on true the loop in LoginV3Async retries with the new
        /// credentials, on false the login ends with false.
        /// </summary>
        protected abstract bool AskUserForUsernameAndPassword(string currentUsername, out string newUsername, out string newPassword);

        protected abstract bool AskUserForTwoFactorCode(out string twoFactorCode, out bool markDeviceAsTrusted);

        /// <summary>
        /// Called from DoOrderPrepareAsync on the main thread for each order whose account type is
        /// Unknown; an order that is still Unknown afterwards stops the whole import.
        /// </summary>
        protected abstract bool ShowAccountTypeSelectionForOrder(OrderPrepareAccountType currentAccountType, out OrderPrepareAccountType newAccountType);

        /// <summary>
        /// Created in InitializeSignalRConnection, stopped in ShutdownSignalRConnection, and
        /// disposed and set to null in Dispose; event handlers and the delayed restart reach it
        /// through this field.
        /// </summary>
        private HubConnection hubConnection = null;

        /// <summary>
        /// Read by the StateChanged and Closed handlers and by the delayed restart, which run on
        /// other threads, hence volatile. It is set to true before Stop so that the close caused by
        /// Stop does not schedule a restart.
        /// </summary>
        private volatile bool signalRConnectionShouldShutdown = false;

        /// <summary>
        /// A null token means not logged in. EnsureAuthenticatedAsync logs in whenever it is null,
        /// and ClearSessionData plus the 401 and 403 handlers reset it to force a new login on the
        /// next attempt.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// A token is bound to the layout engine it was requested with; asking for a different
        /// engine triggers a new login even while a token exists.
        /// </summary>
        public LoginRequestLayoutEngine LayoutEngine { get; private set; }

        /// <summary>
        /// Logs in only when needed, using the stored settings and persisting changed credentials.
        /// For example, a token obtained with Full followed by a call asking for
        /// ExternalApplication causes a second login, because the engines differ.
        /// </summary>
        public Task<bool> EnsureAuthenticatedAsync(LoginRequestLayoutEngine layoutEngine = LoginRequestLayoutEngine.None)
        {
            if (Token == null || LayoutEngine != layoutEngine)
            {
                var fenlaNexServerSettings = new FenlaNexServerSettings
                {
                    Name = string.Empty,
                    ServerAddress = this.ServerAddress,
                    Username = this.Username,
                    Password = this.Password,
                    Workstation = this.Workstation
                };
                // The settings are built from the current properties, so a password changed in the
                // credential dialog is written back to these properties by LoginV3Async and used
                // by later logins.
                return LoginV3Async(fenlaNexServerSettings, layoutEngine, true);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// Unlike the parameterless overload, this one always logs in, even when a token for the
        /// same engine exists, and persists only when asked to.
        /// </summary>
        public Task<bool> EnsureAuthenticatedAsync(
            FenlaNexServerSettings serverSettings,
            LoginRequestLayoutEngine layoutEngine = LoginRequestLayoutEngine.None,
            bool storePersistent = false)
        {
            return this.LoginV3Async(serverSettings, layoutEngine, storePersistent);
        }


        /// <summary>
        /// The token is cleared first, so a failed login leaves the plugin logged out. The loop
        /// repeats only after a 401 for which the user entered new credentials. Other API errors
        /// are logged and give false, and exceptions of other types reach the caller.
        /// </summary>
        protected virtual async Task<bool> LoginV3Async(
          FenlaNexServerSettings serverSettings,
          LoginRequestLayoutEngine layoutEngine,
          bool storePersistent)
        {
            // Local copies that the credential dialog may overwrite; comparing them with the
            // settings afterwards shows whether the user changed anything.
            string username = serverSettings.Username;
            string password = serverSettings.Password;
            Token = null;

            while (true)
            {
                try
                {
                    AuthenticationServiceClient authenticationClient = new AuthenticationServiceClient()
                    {
                        BaseUrl = serverSettings.ServerAddress
                    };

                    // do authorization
                    LoginRequestOperatingSystem operatingSystem;
                    if (!Enum.TryParse(OperatingSystem, true, out operatingSystem))
                    {
                        operatingSystem = LoginRequestOperatingSystem.Unknown;
                    }

                    // PushConnectionId carries the current SignalR connection id, which is null
                    // while the hub is not connected; Start clears the session after connecting,
                    // so the first login after Start can include it.
                    LoginRequest loginRequest = new LoginRequest
                    {
                        Username = username,
                        Password = password,
                        DeviceKey = this.DeviceKey,
                        OperatingSystem = operatingSystem,
                        OperatingSystemVersion = this.OperatingSystemVersion,
                        DeviceModel = this.DeviceModel,
                        DeviceName = serverSettings.Workstation,
                        AdditionalInformation = "",
                        DocumentFormat = GetPreferredDocumentFormat(),
                        LabelFormat = this.LabelFormat,
                        LabelDpi = this.LabelDpi,
                        LayoutEngine = layoutEngine,
                        PushConnectionId = SignalRConnectionId
                    };

                    // Only Result is used; a response without a result would fail at the next line
                    // and reach the caller as a non-API exception.
                    AuthenticationServiceResponse<LoginResponse> authenticationResponse = await authenticationClient.AuthorizeAsync(loginRequest);
                    LoginResponse loginResponse = authenticationResponse.Result;
                    // RequiresSecondFactor is compared with true, so a null value counts as no
                    // second factor. The first response's token is the bearer for the code check,
                    // and that same token is stored afterwards, because the second-factor call
                    // returns nothing that is kept.
                    if (loginResponse.RequiresSecondFactor == true)
                    {
                        await Authenticate2FV3Async(loginResponse.Token, serverSettings);
                    }

                    Token = loginResponse.Token;
                    LayoutEngine = layoutEngine;

                    // Ordinal comparison, so a change in letter case alone also counts as new
                    // credentials; identical credentials skip the property update and the
                    // persistence step.
                    if (!username.Equals(serverSettings.Username, StringComparison.Ordinal)
                        || !password.Equals(serverSettings.Password, StringComparison.Ordinal))
                    {
                        Username = username;
                        Password = password;
                        if (storePersistent)
                        {
                            // Every current setting is written back, not only the two that
                            // changed, and the password goes out encrypted by GetConfiguration;
                            // this needs PluginInvoker, so it must run after Start.
                            var config = GetConfiguration();
                            foreach (var key in config.Keys)
                            {
                                PluginInvoker.AddRuntimeSetting(this, key, config[key]);
                            }
                        }
                    }

                    return true;
                }
                catch (FenlaNexApiException exception)
                {
                    // The dialog is prefilled with the username from the settings, not with the
                    // last one typed. Declining it falls through to logging and returns false.
                    if (exception.StatusCode == 401 // Forbidden / Invalid username and password combination
                        && AskUserForUsernameAndPassword(serverSettings.Username, out username, out password))
                    {
                        continue;
                    }

                    Log.Error(exception);
                    return false;
                }
            }
        }

        /// <summary>
        /// Forces the next EnsureAuthenticatedAsync to log in again, whatever engine it asks for.
        /// </summary>
        public void ClearSessionData()
        {
            Token = null;
            LayoutEngine = LoginRequestLayoutEngine.None;
        }

        /// <summary>
        /// Asks for a code until the server accepts one or the exchange ends with a
        /// TwoFactorAuthenticationException. A cancelled dialog, a 409, a 401 or any other status
        /// ends it, and a 403 asks again with no limit on attempts.
        /// </summary>
        private async Task Authenticate2FV3Async(string token, FenlaNexServerSettings serverSettings)
        {
            while (true)
            {
                try
                {
                    // The device-trust choice travels with each code attempt, so it can differ
                    // between attempts.
                    if (AskUserForTwoFactorCode(out var twoFactorCode, out var markDeviceAsTrusted) == false)
                    {
                        throw new TwoFactorAuthenticationException("Die Authentifizierung wurde abgebrochen.");
                    }
                    var authorizationRequest = new TwoFactorAuthorizationRequest
                    {
                        Code = twoFactorCode,
                        MarkDeviceAsTrusted = markDeviceAsTrusted
                    };
                    AuthenticationServiceClient authenticationClient = new AuthenticationServiceClient
                    {
                        BaseUrl = serverSettings.ServerAddress,
                        BearerToken = token
                    };
                    await authenticationClient.Authorize2FAsync(authorizationRequest);
                    break;
                }
                catch (FenlaNexApiException exception)
                {
                    // Each non-403 status is turned into a TwoFactorAuthenticationException with a
                    // German message for the user; an unknown status keeps the server's message.
                    switch (exception.StatusCode)
                    {
                        case 403:
                            continue;
                        case 409:
                            throw new TwoFactorAuthenticationException("Die Zweifaktorauthentifizierung des Benutzers ist nicht richtig konfiguriert.");
                        case 401:
                            throw new TwoFactorAuthenticationException("Der Benutzer konnte nicht angemeldet werden.");
                        default:
                            throw new TwoFactorAuthenticationException(exception.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the current token without logging in first. It never throws: an error is logged,
        /// and both an error and a null result give an empty list.
        /// </summary>
        protected async Task<ICollection<DocumentType>> GetAvailableDocumentTypesAsync(string serverAddress = null)
        {
            try
            {
                DocumentServiceClient requestClient = new DocumentServiceClient
                {
                    BaseUrl = serverAddress ?? this.ServerAddress,
                    BearerToken = Token
                };
                var response = await requestClient.GetTypesAsync();
                var documentTypes = response.Result ?? new List<DocumentType>();
                return documentTypes;
            }
            catch (Exception exception)
            {
                Log.Error("Error retrieving document types.", exception);
            }

            return new List<DocumentType>();
        }

        /// <summary>
        /// Printing runs synchronously before the first await, so callers that do not await still
        /// print documents in order on their own thread; only marking as printed continues
        /// asynchronously. An empty printer name means nothing is printed and only an info line is
        /// logged.
        /// </summary>
        protected async Task PrintDocument(RequestDocument document)
        {
            string printerName = this.GetPrinterForDocument(document);
            PaperFormat paperFormat = this.GetPaperFormatForDocument(document);

            if (!string.IsNullOrEmpty(printerName))
            {
                this.PrintDocument(document.Data, printerName, document.Type, paperFormat);
                // The document has already been printed here; without an id it just cannot be
                // reported back, so printing can be repeated if the server sends it again.
                if (string.IsNullOrEmpty(document.Id))
                {
                    Log.Warn("Ein Dokument konnte nicht als gedruckt markiert werden. (keine Dokument-Id)");
                    return;
                }

                //MarkAsPrinted
                while (true)
                {
                    try
                    {
                        // Each pass makes sure a token exists and then reports the document id; a
                        // new client is built every time because the token may have been replaced
                        // by the previous pass.
                        bool executionSuccessfully = await ExecuteWithProxySupportAsync(async () =>
                        {
                            await EnsureAuthenticatedAsync();
                            DocumentServiceClient documentClient = new DocumentServiceClient
                            {
                                BaseUrl = this.ServerAddress,
                                BearerToken = Token
                            };
                            await documentClient.MarkAsPrintedAsync(document.Id);
                        });
                        if (!executionSuccessfully)
                        {
                            Log.Warn("Benutzer hat die Eingabe von Proxy-Anmeldedaten abgebrochen. Ein Dokument konnte nicht als gedruckt markiert werden.");
                        }
                    }
                    catch (FenlaNexApiException exception)
                    {
                        // A 401 with a token means the session expired, so it is cleared and the
                        // loop logs in again. If Token is null here, the login inside the lambda
                        // did not succeed, and retrying would repeat the same failure, so the code
                        // falls through to the break.
                        if (exception.StatusCode == 401 // Forbidden
                            && Token != null)
                        {
                            ClearSessionData();
                            continue;
                        }
                        // A 403 clears the session and retries with a fresh login; every other
                        // status ends the loop without logging.
                        if (exception.StatusCode == 403) // Password Expired
                        {
                            ClearSessionData();
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    // Reached after a successful report or a cancelled proxy prompt; either way
                    // the document is not reported twice.
                    break;
                }
            }
            else
            {
                Log.Info($"Dokument (ID: {document.Id} - Typ: {document.Type} - DocumentType-ID: {document.DocumentTypeId}) wurde nicht gedruckt, da kein Drucker konfiguriert wurde.");
            }
        }

        // For display purpose
        protected string SignalRConnectionId { get; set; }

        /// <summary>
        /// Resets the shutdown flag so that a connection created after an earlier Shutdown restarts
        /// itself again. It creates a connection to ServerAddress, registers the callbacks and
        /// starts synchronously. A failed start surfaces as an AggregateException from Wait, which
        /// Start catches when the proxy wrapper passes it on.
        /// </summary>
        private void InitializeSignalRConnection()
        {
            signalRConnectionShouldShutdown = false;

            hubConnection = new HubConnection(this.ServerAddress);

            IHubProxy hubProxy = hubConnection.CreateHubProxy(OrderHubName);
            // Handlers are registered before Start so that no message arriving right after
            // connecting is missed.
            hubProxy.On<RequestDocument[]>(PrintDocumentsCallbackName, PrintDocumentsCallback);
            hubProxy.On<ReceiveOrderNotificationInformation>(ReceiveOrderNotificationCallbackName, ReceiveOrderNotificationCallback);
            // Server messages go straight to the host as information messages.
            hubProxy.On<string>(ReceiveMessageCallbackName, message => PluginInvoker.ShowMessage(message, PluginMessageType.Information));

            // Keeps SignalRConnectionId equal to the id of a live connection and null in every
            // other state, because the login sends it as the push target.
            hubConnection.StateChanged += e =>
            {
                Log.Debug($"SignalR: Connection state changed from '{e.OldState}' to '{e.NewState}'");

                if (e.NewState == ConnectionState.Connected)
                {
                    // The id is read here because the connection gets it only once connected.
                    SignalRConnectionId = hubConnection.ConnectionId;

                    Log.Debug("SignalR: ConnectionId = " + hubConnection.ConnectionId);
                    Log.Debug($"SignalR: Protocol = {hubConnection.Protocol}");
                    Log.Debug("SignalR: Transport = " + hubConnection.Transport.Name);
                }
                else if (e.NewState == ConnectionState.Disconnected && !signalRConnectionShouldShutdown)
                {
                    SignalRConnectionId = null; // for display purpose
                    // A disconnect that Shutdown did not ask for triggers reconnecting, while
                    // during a shutdown only the id is cleared.
                    hubConnection.EnsureReconnecting();
                }
                else
                {
                    SignalRConnectionId = null; // for display purpose
                }
            };
            hubConnection.Reconnecting += () => Log.Debug("SignalR: Try to reconnect");
            hubConnection.Reconnected += () => Log.Debug("SignalR: Reconnected");
            hubConnection.Error += e => Log.Debug($"SignalR: Error: {e}");
            hubConnection.ConnectionSlow += () => Log.Debug("SignalR: Connection is slow");
            hubConnection.Closed += () =>
            {
                Log.Debug("SignalR: Connection closed");
                // Restarts after any close not requested by ShutdownSignalRConnection, once the
                // pause has passed. The pause blocks no thread, and a Shutdown during it prevents
                // the restart. Start is not awaited here.
                if (!signalRConnectionShouldShutdown) // If connection should not be closed: retry!
                {
                    Log.Debug("SignalR: Connection should not be closed. Try to connect again");
                    // The continuation runs on a pool thread after the delay. The null-conditional
                    // covers Dispose having already set the field to null, and the started task is
                    // not observed, so a failed restart raises Closed again and schedules another
                    // attempt.
                    Task.Delay(SignalRRestartDelayInMilliseconds).ContinueWith(_ =>
                    {
                        if (!signalRConnectionShouldShutdown)
                        {
                            hubConnection?.Start();
                        }
                    });
                }
            };
            // Blocks the calling thread, which is Start, until the first connection succeeds or
            // fails; a false result means the proxy prompt was cancelled, and the plugin then runs
            // without push data.
            bool connectSuccessfully = ExecuteWithProxySupport(() => hubConnection.Start().Wait()); // Not async for much simpler control flow
            if (!connectSuccessfully)
            {
                Log.Warn("Benutzer hat die Eingabe von Proxy-Anmeldedaten abgebrochen. Es werden keine Dokumente oder Auftragsdaten von fenlaNex #web via SignalR verarbeitet.");
            }
        }

        /// <summary>
        /// Order matters: the flag must be true before Stop, or the Disconnected and Closed
        /// handlers raised by Stop would reconnect at once.
        /// </summary>
        private void ShutdownSignalRConnection()
        {
            signalRConnectionShouldShutdown = true;
            hubConnection?.Stop();
        }

        /// <summary>
        /// Only documents meant for printing are printed; the others are traced and skipped.
        /// PrintDocument is not awaited, but its printing part runs synchronously, so the documents
        /// print in the order received.
        /// </summary>
        private void PrintDocumentsCallback(RequestDocument[] documents)
        {
            foreach (RequestDocument document in documents)
            {
                Trace.WriteLine($"SignalR: Received document ({document.Type} - {document.Usage})");
                if (document.Usage != RequestDocumentUsage.ForPrinting)
                {
                    continue;
                }
                PrintDocument(document);
            }
        }

        /// <summary>
        /// Looks up the configured mapping by investigation type, with null treated as an empty
        /// key. The lookup is case-sensitive: a mapping stored for "Micro" matches "Micro" but not
        /// "micro", and anything unmapped gives TypeOfResult.Unknown.
        /// </summary>
        private TypeOfResult DetermineTypeOfResult(ReceiveOrderNotificationInformation orderNotificationInformation)
        {
            Debug.Assert(orderNotificationInformation != null);
            TypeOfResult type;
            if (TypeOfResultMapping.TryGetValue(orderNotificationInformation.InvestigationType ?? "", out type))
            {
                return type;
            }
            else
            {
                return TypeOfResult.Unknown;
            }
        }

        /// <summary>
        /// Builds one TransformData per request, and every element shares the order, patient and
        /// attachments of the notification; only the order number, form name and request entries
        /// differ. For two requests the event gets two elements with the same patient and different
        /// order numbers.
        /// </summary>
        private void ReceiveOrderNotificationCallback(ReceiveOrderNotificationInformation result)
        {
            Trace.WriteLine("Got order notification from remote server");

            TransformData[] data = new TransformData[result.Requests.Count];

            // Order.CreationDateTime must have a value, and Order, LaboratoryOrder and Patient
            // must be present, or building the element throws; OrderInfo may be null and leaves
            // TakingDateTime empty.
            for (int i = 0; i < result.Requests.Count; i++)
            {
                data[i] = new TransformData
                {
                    Order = new TransformDataOrder
                    {
                        CreationDateTime = result.Order.CreationDateTime.Value,
                        TakingDateTime = result.OrderInfo?.TakingDateTime,
                        Diagnosis = result.Order.Diagnosis,
                        ExclusionNumber = result.Order.ExclusionNumber,
                        OrderNo = result.Requests[i].OrdnerNo,
                        LabOrderId = result.LaboratoryOrder.Id,
                        Notes = result.Order.Notes,
                        FormularName = result.Requests[i].FormularName,
                        SettlementType = result.LaboratoryOrder.SettlementType.GetValueOrDefault(),
                        Finding = null, // not supported yet
                        TypeOfResult = DetermineTypeOfResult(result)
                    },
                    Patient = new TransformDataPatient
                    {
                        DateOfBirth = result.Patient.DateOfBirth,
                        ExternalId = result.Patient.ExternalId,
                        Firstname = result.Patient.Firstname,
                        Gender = result.Patient.Gender,
                        Lastname = result.Patient.Lastname
                    },
                    Requests = result.Requests[i].Entries.Select(x => new TransformDataRequest
                    {
                        Ident = x.Ident,
                        Name = x.Name
                    }).ToList(),
                    Attachments = result.Attachments
                };

                // Documents attached to each request are printed while the array is built, so
                // printing starts before the subscribers see the data.
                if (result.Requests[i].Documents != null && result.Requests[i].Documents.Count > 0)
                {
                    foreach (RequestDocument document in result.Requests[i].Documents)
                    {
                        Trace.WriteLine($"SignalR: Received document ({document.Type} - {document.Usage})");
                        if (document.Usage != RequestDocumentUsage.ForPrinting)
                        {
                            continue;
                        }
                        PrintDocument(document);
                    }
                }
            }

            // The event is raised once for the whole notification and on the thread that delivered
            // the hub message, not on the main thread.
            OnTransformDataReady(data);
        }

        /// <summary>
        /// Uses the current token as it is, so the caller must have logged in. The empty sender and
        /// doctor ids are what the first attempt in GetPrepareOrderDataAsync sends; a selection
        /// reply then supplies ids for the retry.
        /// </summary>
        protected Task<OrderServiceResponse<OrderPrepareResponse>> PrepareOrderAsync(
            string creatorIdent,
            string creatorFriendlyName,
            OrderPrepareOrder[] orderData,
            string senderId = "",
            string doctorId = "",
            OrderPrepareRequestInitStep entryPoint = OrderPrepareRequestInitStep.Patient)
        {
            OrderServiceClient requestClient = GetOrderClientInstance();

            var data = new OrderPrepareRequest
            {
                CreatorIdent = creatorIdent,
                CreatorFriendlyName = creatorFriendlyName,
                Orders = orderData,
                DoctorIdentifier = doctorId,
                SenderIdentifier = senderId,
                InitStep = entryPoint
            };

            // The task is returned without awaiting, so request errors surface where the caller
            // awaits it.
            return requestClient.PrepareAsync(data);
        }

        /// <summary>
        /// Patient must be set. Contact and id fields are filled only when the patient is a
        /// ScreeningPatient; otherwise they stay null and the id type is Unknown. The birth date is
        /// formatted as "yyyy-MM-dd", so 7 March 1980 becomes "1980-03-07".
        /// </summary>
        protected Task<ScreeningServiceResponse> ScreeningOrderAsync(OrderPrepare orderData, System.Threading.CancellationToken cancellationToken)
        {
            ScreeningServiceClient screeningClient = new ScreeningServiceClient
            {
                BaseUrl = this.ServerAddress,
                BearerToken = this.Token
            };

            var patient = orderData.Patient as ScreeningPatient;
            ScreeningPrepareItem screeningPrepareItem = new ScreeningPrepareItem
            {
                City = orderData.Patient.Address?.City,
                CountryCode = orderData.Patient.Address?.CountryCode,
                DateOfBirth = orderData.Patient.DateOfBirth?.ToString("yyyy-MM-dd"),
                Department = null,
                Email = patient?.EmailAddress,
                Firstname = orderData.Patient.Firstname,
                Gender = orderData.Patient.Gender,
                IdNumber = patient?.IdNumber,
                IdType = patient != null ? this.MapDocumentTypeToService(patient.IdDocumentType) : ScreeningPrepareItemIdType.Unknown,
                Lastname = orderData.Patient.Lastname,
                Number = orderData.Patient.Address?.Number,
                PhoneNumber = patient?.PhoneNumber,
                Street = orderData.Patient.Address?.Street,
                Title = orderData.Patient.Title,
                Zip = orderData.Patient.Address?.Zip
            };

            // Sender ident and template key come from configuration and default to empty strings
            // when not configured.
            return screeningClient.CreateScreeningOrderAsync(this.SenderIdent, this.ScreeningTemplateKey,
                                                             screeningPrepareItem, cancellationToken);
        }

        /// <summary>
        /// Maps the three known id document kinds one-to-one; every other value, including Unknown,
        /// gives Unknown, and in debug builds any value other than Unknown trips the assertion.
        /// </summary>
        protected ScreeningPrepareItemIdType MapDocumentTypeToService(IdDocumentType idDocumentType)
        {
            switch (idDocumentType)
            {
                case IdDocumentType.IdCard: return ScreeningPrepareItemIdType.IdCard;
                case IdDocumentType.Passport: return ScreeningPrepareItemIdType.Passport;
                case IdDocumentType.CompanyCard: return ScreeningPrepareItemIdType.CompanyCard;
                default:
                    Debug.Assert(idDocumentType == IdDocumentType.Unknown);
                    return ScreeningPrepareItemIdType.Unknown;
            }
        }

        /// <summary>
        /// Raised only from ReceiveOrderNotificationCallback, on the SignalR thread.
        /// </summary>
        public event TransformDataReadyEvent TransformDataReady;

        private void OnTransformDataReady(params TransformData[] data)
        {
            TransformDataReady?.Invoke(this, new TransformDataReadyEventArgs(data));
        }

        /// <summary>
        /// These helpers do nothing once Shutdown has set PluginInvoker to null, so late callbacks
        /// cannot reach a detached host.
        /// </summary>
        private void ShowInfo(string message)
        {
            PluginInvoker?.ShowMessage(message, PluginMessageType.Information);
        }

        private void ShowNotice(string message)
        {
            PluginInvoker?.ShowMessage(message, PluginMessageType.Notice);
        }

        protected void ShowError(string message)
        {
            PluginInvoker?.ShowMessage(message, PluginMessageType.Error);
        }

        /// <summary>
        /// Shows the full exception text, stack trace included, not only the message.
        /// </summary>
        protected void ShowError(Exception exception)
        {
            ShowError(exception.ToString());
        }

        private void InvokeOnMainThread(System.Action action)
        {
            PluginInvoker?.InvokeOnMainThread(action);
        }

        /// <summary>
        /// Read from configuration, 0 when the key is missing or not an integer, and sent at each
        /// login.
        /// </summary>
        protected int LabelDpi { get; set; }

        /// <summary>
        /// Used only together with View.Dashboard and null data, to swap the returnUrl of the
        /// dashboard URL; Dashboard itself leaves the URL unchanged. Values start at 1.
        /// </summary>
        private enum ViewType
        {
            OrdersPrepared = 1,
            Dashboard,
            ResultsToday,
            OrdersSent
        }

        /// <summary>
        /// Loops until a URL is known or the user cancels. Each pass logs in with the Full layout
        /// and asks for the URL, and the answer comes back through exceptions: a 201 carries the
        /// URL in its Location header, a list of identifications asks for a choice, 401 and 403
        /// force a new login, and 404 ends with an error message.
        /// </summary>
        private async Task OpenViewInBrowser(
            OrderPrepare data,
            View view,
            ViewType? viewType = null)
        {
            try
            {
                // Filled only by the 201 branch; the loop condition keeps asking while it is
                // blank.
                string url = "";
                bool canceled = false;
                // Empty on the first pass; after a selection dialog it carries the chosen sender
                // or order id into the next request.
                string selectedSenderId = "";

                do
                {
                    try
                    {
                        AuthenticationServiceResponse<object> response = null;

                        var result = await ExecuteWithProxySupportAsync(async () =>
                        {
                            // Logs in again whenever the token is missing or was requested for
                            // another layout engine.
                            await EnsureAuthenticatedAsync(LoginRequestLayoutEngine.Full);
                            RequestUrlForViewPatientInformation patientFilter = null;
                            // The patient filter is built only when there is patient data, so menu
                            // calls with null data ask for the plain view URL.
                            if (data != null && data.Patient != null)
                            {
                                Gender genderOriginal = data.Patient.Gender;
                                // Gender is converted by member name, so a Gender member without a
                                // namesake in the request enum becomes Unknown. The birth date
                                // uses the sortable format, for example "1980-03-07T00:00:00".
                                if (!Enum.TryParse(genderOriginal.ToString(), out RequestUrlForViewPatientInformationGender gender))
                                {
                                    gender = RequestUrlForViewPatientInformationGender.Unknown;
                                }

                                patientFilter = new RequestUrlForViewPatientInformation
                                {
                                    Id = data.Patient.ExternalPatientId,
                                    Firstname = data.Patient.Firstname,
                                    Lastname = data.Patient.Lastname,
                                    DateOfBirth = data.Patient.DateOfBirth?.ToString("s"),
                                    Gender = gender
                                };
                            }
                            response = await DoRequestUrlForView(view, patientFilter, selectedSenderId);
                        });
                        // False here means the proxy prompt was cancelled, which ends the loop.
                        canceled = !result;
                    }
                    catch (FenlaNexApiException<ICollection<RequestUrlForViewAdditionalIdentification>> exception)
                    {
                        {
                            // A reply carrying identifications means the server needs a choice
                            // before it can return a URL; the chosen id is sent as the additional
                            // identification on the next pass.
                            ICollection<RequestUrlForViewAdditionalIdentification> additionalIdentifications = exception.Result;
                            if (additionalIdentifications != null && additionalIdentifications.Any())
                            {
                                // The dialogs run on the main thread, and their results are
                                // written into the captured canceled and selectedSenderId
                                // variables that the loop condition reads.
                                PluginInvoker.InvokeOnMainThread(() =>
                                {
                                    switch (view)
                                    {
                                        case View.ResultOverview:
                                            url = "";
                                            // Senders are built without doctors because only a
                                            // sender is chosen for the result overview.
                                            IEnumerable<Sender> senders = additionalIdentifications.Select(x => new Sender(id: x.Identifier, name: x.Name, doctors: null));
                                            canceled = !ShowSelectSenderDialog(senders, out selectedSenderId);
                                            break;
                                        case View.OpenOrder:
                                            url = "";
                                            IEnumerable<Order> orders = additionalIdentifications.Select(x => new Order(id: x.Identifier, name: x.Name));
                                            // The selected order id is stored in selectedSenderId,
                                            // since that variable is what the next request sends.
                                            canceled = !ShowSelectOrderDialog(orders, out selectedSenderId);
                                            break;
                                        default:
                                            throw new NotImplementedException();
                                    }
                                });
                            }
                            else
                            {
                                // An empty or missing list leaves nothing to choose from, so the
                                // loop ends.
                                ShowErrorMessage("Es konnte keine Auswahl getroffen werden. Auswahldaten wurden nicht geliefert.");
                                canceled = true;
                            }
                        }
                    }
                    catch (FenlaNexApiException exception)
                    {
                        switch (exception.StatusCode)
                        {
                            // The client reports a 201 as an exception; its Location header holds
                            // the view URL. Without that header url stays blank and the loop asks
                            // again.
                            case 201: // SingleEntry
                                if (exception.Headers.TryGetValue(HttpResponseHeader.Location.ToString(), out IEnumerable<string> value) && value.Any())
                                {
                                    url = value.First();
                                }
                                canceled = false;
                                break;
                            case 401: // 401 Unauthorized, Forbidden, e.g. Invalid username and password combination, permissions missing
                                // With a token the session had expired, so it is cleared and the
                                // loop logs in again. Without one the login itself failed, and
                                // retrying would fail the same way.
                                if (Token != null)
                                {
                                    ClearSessionData();
                                    canceled = false;
                                    break;
                                }
                                else
                                {
                                    ShowErrorMessage("Die Anmeldung ist fehlgeschlagen." + Environment.NewLine + "Der Benutzer konnte nicht angemeldet werden.");
                                    canceled = true;
                                    break;
                                }
                            // Clears the session so that the next pass logs in again.
                            case 403: // Password Expired
                                ClearSessionData();
                                canceled = false;
                                break;
                            case 404:
                                {
                                    if (data?.Patient == null)
                                    {
                                        ShowErrorMessage("Die Seite wurde nicht gefunden!");
                                    }
                                    else
                                    {
                                        // Names the patient in the message, for example "#123"
                                        // when only an external id of 123 is known.
                                        string patientName = GetPatientNameForDisplay(data.Patient);
                                        ShowErrorMessage("Der Patient " + patientName + " wurde nicht gefunden.");
                                    }
                                    canceled = true;
                                }
                                break;
                            default:
                                // Any other status ends the whole operation; the outer catch logs
                                // it and shows it to the user.
                                throw new ArgumentOutOfRangeException("exception.StatusCode", exception);
                        }
                    }
                } while (string.IsNullOrWhiteSpace(url) && !canceled);

                // Nothing is opened after a cancellation.
                if (!canceled)
                {
                    // url might be relative
                    if (Uri.IsWellFormedUriString(url, UriKind.Relative))
                    {
                        // The base loses one trailing slash in GetServerAddressAsUri, so a server
                        // address ending in "/app/" becomes ".../app". A relative "Order/Edit"
                        // then replaces the "app" segment, while "/Order/Edit" resolves from the
                        // host root.
                        url = new Uri(GetServerAddressAsUri(this.ServerAddress), url).ToString();
                    }

                    // Without data only the dashboard is opened, and it goes to the system's
                    // default browser through the shell. With data the URL opens in the host's
                    // browser on the main thread without a confirmation on close.
                    if (data == null)
                    {
                        // no data, just open external browser
                        if (data == null && view == View.Dashboard)
                        {
                            switch (viewType)
                            {
                                case ViewType.OrdersPrepared:
                                    {
                                        // The new return paths are already URL-encoded, because
                                        // ReplaceReturnUrl inserts them unchanged.
                                        UriBuilder uri = new UriBuilder(url);
                                        ReplaceReturnUrl(uri, "%2FOrder%2FListOpen");
                                        url = uri.ToString();
                                    }
                                    break;
                                case ViewType.OrdersSent:
                                    {
                                        UriBuilder uri = new UriBuilder(url);
                                        ReplaceReturnUrl(uri, "%2FOrder%2FListSentAndDone");
                                        url = uri.ToString();
                                    }
                                    break;
                                case ViewType.ResultsToday:
                                    {
                                        UriBuilder uri = new UriBuilder(url);
                                        ReplaceReturnUrl(uri, "%2FResult%2FToday");
                                        url = uri.ToString();
                                    }
                                    break;
                                default:
                                    break;
                            }
                            Log.DebugFormat($"Executing '{url}'");
                            Process.Start(url);
                        }
                    }
                    else
                    {
                        PluginInvoker.InvokeOnMainThread(() =>
                        {
                            NavigateTo(url, true);
                        });
                    }
                }
            }
            catch (WebException exception)
            {
                // For a WebException the log includes the server's response body when one can be
                // read.
                Log.Error(GetDetailedWebExceptionText(exception), exception);
                ShowError("Fehler beim Öffnen des Browsers!" + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                Log.Error("Fehler beim Öffnen des Browsers.", exception);
                ShowError("Fehler beim Öffnen des Browsers!" + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Replaces the value of the returnUrl parameter up to the next '&amp;' or the end. For
        /// "?a=1&amp;returnUrl=%2FHome&amp;b=2" the kept start is "?a=1&amp;returnUrl=" and the
        /// kept end "&amp;b=2", giving "a=1&amp;returnUrl=" plus the new value plus "&amp;b=2". A
        /// query without returnUrl stays unchanged.
        /// </summary>
        private void ReplaceReturnUrl(UriBuilder uri, string encodedNewValue)
        {
            int indexOfReturnUrl = uri.Query?.IndexOf("returnUrl=") ?? -1;
            int indexOfParameterEnd = (indexOfReturnUrl >= 0) ? uri.Query.IndexOf('&', indexOfReturnUrl) : -1;
            if (indexOfReturnUrl >= 0)
            {
                string beginning = uri.Query.Substring(0, indexOfReturnUrl + "returnUrl=".Length);
                string ending = indexOfParameterEnd > 0 ? uri.Query.Substring(indexOfParameterEnd) : "";
                // The leading '?' is trimmed because the UriBuilder Query setter adds one itself,
                // so keeping it would produce "??".
                uri.Query = (beginning.TrimStart('?') + encodedNewValue + ending);
            }
        }

        /// <summary>
        /// Without a patient filter the plain view URL is requested. With one, View is cast by
        /// number to View2, so both enums must hold the same names with the same numeric values;
        /// the debug assertions check this in both directions with case-sensitive names, so
        /// "ADClient" and "AdClient" count as different.
        /// </summary>
        private async Task<AuthenticationServiceResponse<object>> DoRequestUrlForView(View view, RequestUrlForViewPatientInformation patientFilter, string additionalIdentification)
        {
            AuthenticationServiceClient authenticationClient = new AuthenticationServiceClient
            {
                BaseUrl = this.ServerAddress,
                BearerToken = Token
            };
            if (patientFilter == null)
            {
                return await authenticationClient.GetUrlAsync(view, additionalIdentification);
            }
            else
            {
                Debug.Assert(Enum.GetNames(typeof(View2)).All(view2Value => Enum.GetNames(typeof(View)).Any(viewValue => viewValue.Equals(view2Value, StringComparison.Ordinal) // .Equals() compares ordinal -> "ADClient" != "AdClient" -> Bugfix 15506
                && (int)Enum.Parse(typeof(View2), viewValue) == (int)Enum.Parse(typeof(View), view2Value))), "View2 enthält Werte die View nicht hat");
                Debug.Assert(Enum.GetNames(typeof(View)).All(viewValue => Enum.GetNames(typeof(View2)).Any(view2Value => view2Value.Equals(viewValue, StringComparison.Ordinal) // .Equals() compares ordinal -> "ADClient" != "AdClient" -> Bugfix 15506
                && (int)Enum.Parse(typeof(View), view2Value) == (int)Enum.Parse(typeof(View2), viewValue))), "View enthält Werte die View2 nicht hat");
                return await authenticationClient.GetUrlForPatientAsync((View2)view, patientFilter, additionalIdentification);
            }
        }

        /// <summary>
        /// The command is compared in upper case, so "fenlanex:show_open_order" also matches, and a
        /// null command throws. Both view commands use only the first patient and expect exactly
        /// one.
        /// </summary>
        public void HandleImportData(OrderPrepare[] data, string transformerCommand = "")
        {
            // The view commands start OpenViewInBrowser on a pool thread and return at once;
            // data.First() runs inside that task, and OpenViewInBrowser catches its own errors.
            // Every other command, including an empty one, prepares orders from all entries, and
            // that call runs synchronously up to its first await on the caller's thread.
            switch (transformerCommand.ToUpper())
            {
                case "FENLANEX:SHOW_RESULT_OVERVIEW":
                    Debug.Assert(data.Length == 1, "Befunde von mehr als einem Patienten anzeigen? Das geht nicht.");
                    Task.Factory.StartNew(() => OpenViewInBrowser(data.First(), View.ResultOverview));
                    break;
                case "FENLANEX:SHOW_OPEN_ORDER":
                    Debug.Assert(data.Length == 1, "Offene Aufträge von mehr als einem Patienten anzeigen? Das geht nicht.");
                    Task.Factory.StartNew(() => OpenViewInBrowser(data.First(), View.OpenOrder));
                    break;
                default:
                    DoOrderPrepareAsync(data);
                    break;
            }
        }

        // ReSharper disable once InconsistentNaming
        protected string GetPatientNameForDisplay(OrderPreparePatient patient)
        {
            // Builds the most specific label the data allows: "Lastname, Firstname (date)" needs
            // all three, with the date in the current culture's short format. A first name without
            // a last name is never shown, so first name plus external id 123 gives "#123", and no
            // usable data gives an empty string.
            bool hasLastname = !string.IsNullOrWhiteSpace(patient.Lastname);
            bool hasFirstname = !string.IsNullOrWhiteSpace(patient.Firstname);
            bool hasDateOfBirthWithContent = (patient.DateOfBirth != null);
            bool hasExternalPatientId = !string.IsNullOrWhiteSpace(patient.ExternalPatientId);
            if (hasLastname && hasFirstname && hasDateOfBirthWithContent)
            {
                return $"{ patient.Lastname}, {patient.Firstname} ({patient.DateOfBirth:d})";
            }
            else if (hasLastname && hasFirstname)
            {
                return patient.Lastname + ", " + patient.Firstname;
            }
            else if (hasLastname)
            {
                return patient.Lastname;
            }
            else if (hasExternalPatientId)
            {
                return "#" + patient.ExternalPatientId;
            }
            else
            {
                return "";
            }
        }


        [Obsolete("Einstellungen sollten nicht über AddRuntimeSetting manipuliert werden." +
                  "Eigentlich weiß das Plugin ja nicht, unter welchem Namen die Einstellungen abgelegt werden geschweige denn," +
                  "dass die alle an einem zentralen Ort gehalten werden.")]
        // ReSharper disable once UnusedMember.Local
        protected virtual void ChangeUsernameAndPassword(string username, string password)
        {
            // Persists the username and the encrypted password through the invoker's runtime
            // settings, so it needs PluginInvoker to be set.
            Debug.Assert(username != null);
            Debug.Assert(password != null);
            Username = username;
            Password = password;
            string cryptedPassword = CryptPassword();
            PluginInvoker.AddRuntimeSetting(this, UsernameKey, Username);
            PluginInvoker.AddRuntimeSetting(this, PasswordKey, cryptedPassword);
        }

        /// <summary>
        /// Returns true only when the response body could be read and parsed as ApiErrorResult.
        /// Without a response, or on any read or parse error, the result is a generic Unknown error
        /// with an empty message.
        /// </summary>
        protected static bool TryGetApiExceptionFromWebException(WebException exception, out ApiErrorResult apiErrorResult)
        {
            // A null exception throws instead of returning false. A body that is just the JSON
            // literal null deserializes to null, which returns true with a null apiErrorResult.
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }
            if (exception.Response == null)
            {
                apiErrorResult = new ApiErrorResult(ApiErrorCode.Unknown, "");
                return false;
            }
            try
            {
                using (StreamReader reader = new StreamReader(exception.Response.GetResponseStream()))
                {
                    string errorResultText = reader.ReadToEnd();
                    apiErrorResult = JsonConvert.DeserializeObject<ApiErrorResult>(errorResultText);
                    return true;
                }
            }
            catch
            {
                apiErrorResult = new ApiErrorResult(ApiErrorCode.Unknown, "");
                return false;
            }
        }

        /// <summary>
        /// Every order needs a known account type before anything is sent. For each Unknown one the
        /// user is asked on the main thread, and if it is still Unknown afterwards the import stops
        /// without a message. A null URL from GetPrepareOrderDataAsync means cancelled and only
        /// traces.
        /// </summary>
        private async Task DoOrderPrepareAsync(OrderPrepare[] data)
        {
            try
            {
                foreach (OrderPrepare order in data)
                {
                    if (order.Order.Insurance.AccountType == OrderPrepareAccountType.Unknown)
                    {
                        PluginInvoker.InvokeOnMainThread(() =>
                        {
                            if (ShowAccountTypeSelectionForOrder(order.Order.Insurance.AccountType, out OrderPrepareAccountType newAccountType))
                            {
                                order.Order.Insurance.AccountType = newAccountType;
                            }
                        });
                        // Checked again because the dialog may have been cancelled or may have
                        // returned Unknown.
                        if (order.Order.Insurance.AccountType == OrderPrepareAccountType.Unknown)
                        {
                            return;
                        }
                    }
                }

                string resultUrl = await GetPrepareOrderDataAsync(data);
                if (resultUrl != null)
                {
                    // url might be relative
                    if (Uri.IsWellFormedUriString(resultUrl, UriKind.Relative))
                    {
                        // Relative URLs are resolved against the server address as in
                        // OpenViewInBrowser; the order page then opens in the host's browser, with
                        // a confirmation requested on close.
                        resultUrl = new Uri(GetServerAddressAsUri(this.ServerAddress), resultUrl).ToString();
                    }

                    Trace.WriteLine("Open URL " + resultUrl + " in internal browser.");
                    InvokeOnMainThread(() =>
                    {
                        NavigateTo(resultUrl, false);
                    });
                }
                else
                {
                    Trace.WriteLine("DoOrderPrepareAsync cancelled.");
                }
            }
            catch (WebException exception)
            {
                Log.Error(GetDetailedWebExceptionText(exception), exception);
                ShowError("Fehler beim Erstellen des Auftrags." + Environment.NewLine + exception.Message);
            }
            catch (Exception exception)
            {
                Log.Error("Fehler beim Erstellen des Auftrags.", exception);
                ShowError("Fehler beim Erstellen des Auftrags." + Environment.NewLine + exception.Message);
            }
        }

        /// <summary>
        /// Loops until a URL exists or the work is cancelled. Each pass logs in with the
        /// ExternalApplication layout and then either sends screening orders or prepares one order
        /// for all entries. A selection reply asks for sender and doctor, which are sent on the
        /// next pass. A cancellation returns null even when a URL was already set.
        /// </summary>
        protected async Task<string> GetPrepareOrderDataAsync(OrderPrepare[] data)
        {
            bool cancelSelection = false;
            string resultUrl = null;
            string senderId = "";
            string doctorId = "";
            OrderPrepareSelectionResponse selectionResponse = null;

            while (resultUrl == null && !cancelSelection)
            {
                try
                {
                    bool executionSuccessfully = await ExecuteWithProxySupportAsync(async () =>
                    {
                        await EnsureAuthenticatedAsync(LoginRequestLayoutEngine.ExternalApplication);
                        // The mapping runs on every pass, before the entry point is checked.
                        OrderPrepareOrder[] orderData = OrderDataMapper.Map(data);

                        // Screening sends one request per patient, awaited one after another, and
                        // each successful reply overwrites resultUrl. With three patients the URL
                        // of the third is the one opened.
                        if (this.EntryPoint == OrderEntryInitStep.Screening)
                        {
                            foreach (OrderPrepare orderPrepare in data)
                            {
                                ScreeningServiceResponse screeningServiceResponse = await this.ScreeningOrderAsync(orderPrepare, System.Threading.CancellationToken.None);
                                // When screening orders are not to be opened, the info message
                                // appears once per patient and the method ends with null.
                                if (!this.OpenScreeningOrderAfterTransmit)
                                {
                                    this.ShowInfo("Daten erfolgreich übermittelt.");
                                    cancelSelection = true;
                                }
                                else
                                {
                                    if (screeningServiceResponse.Headers.TryGetValue(HttpResponseHeader.Location.ToString(), out var value) && value.Any())
                                    {
                                        resultUrl = value.First();
                                    }
                                    else
                                    {
                                        TransformPlugin.Log.Error("Nach ScreeningOrderAsync-Aufruf keine URL im Location-Header erhalten.");
                                        // A missing Location header throws out of the lambda; the
                                        // loop does not catch it, so DoOrderPrepareAsync reports
                                        // it as an order error.
                                        throw new KeyNotFoundException("Keine URL von fenlaNex #web für den Auftrag erhalten. Breche Auftragserstellung ab.");
                                    }
                                }
                            }
                            // Without any order there is no URL to wait for, so the loop would
                            // otherwise never end.
                            if (!data.Any())
                            {
                                cancelSelection = true;
                            }
                        }
                        else
                        {
                            // EntryPoint is cast by number to the request's step enum, so both
                            // enums must give the same numbers to the same steps.
                            OrderServiceResponse<OrderPrepareResponse> orderServiceResponse = await this.PrepareOrderAsync(this.UniqueFingerPrint, this.Workstation, orderData, senderId, doctorId, (OrderPrepareRequestInitStep)this.EntryPoint);
                            if (orderServiceResponse.Headers.TryGetValue(HttpResponseHeader.Location.ToString(), out var value) && value.Any())
                            {
                                resultUrl = value.First();
                            }
                            else
                            {
                                TransformPlugin.Log.Error("Nach PrepareOrderAsync-Aufruf keine URL im Location-Header erhalten. Breche Auftragserstellung ab.");
                                throw new KeyNotFoundException("Keine URL von fenlaNex #web für den Auftrag erhalten. Breche Auftragserstellung ab.");
                            }
                        }
                    });
                    // A cancelled proxy prompt ends the loop with null.
                    if (!executionSuccessfully)
                    {
                        cancelSelection = true;
                    }
                }
                catch (FenlaNexApiException<OrderPrepareSelectionResponse> exception)
                {
                    // The server needs a sender, and possibly a doctor, before it can prepare the
                    // order; the reply lists the choices, including the doctors of each sender.
                    selectionResponse = exception.Result;
                    Sender[] senders = selectionResponse.Senders
                        .Select(sender => new Sender(sender.Identifier, sender.Name, sender.Doctors.Select(doctor => new Doctor(doctor.Identifier, doctor.Name)).ToArray()))
                        .ToArray();
                    PluginInvoker.InvokeOnMainThread(() =>
                    {
                        // Preselection uses the server's flags first and the user's last choice
                        // second.
                        OrderPrepareSelectionSender preselectedSender = GetPreselectedSender(selectionResponse.Senders);
                        OrderPrepareSelectionDoctor preselectedDoctor = preselectedSender != null ? GetPreselectedDoctor(preselectedSender.Doctors) : null;
                        if (ShowSelectSenderAndDoctorDialog(senders, preselectedSender?.Identifier, preselectedDoctor?.Identifier, out string selectedSenderId, out string selectedDoctorId))
                        {
                            LastSelectedSenderId = selectedSenderId;
                            LastSelectedDoctorId = selectedDoctorId;
                            senderId = LastSelectedSenderId;
                            // A missing doctor becomes an empty string because the request expects
                            // text; the chosen ids are remembered for the next preselection within
                            // this instance.
                            doctorId = LastSelectedDoctorId ?? "";
                        }
                        else
                        {
                            cancelSelection = true;
                        }
                    });
                }
            }
            // Cancellation wins over a URL already received.
            return (!cancelSelection) ? resultUrl : null;
        }

        /// <summary>
        /// Candidates are the senders the server flags as preselected, or, when there are none,
        /// those whose id equals the last selected one. Among candidates the last selected wins,
        /// otherwise the first. With A and B flagged and B chosen last, B is returned; with C
        /// chosen last, A is. No candidates give null.
        /// </summary>
        protected OrderPrepareSelectionSender GetPreselectedSender(ICollection<OrderPrepareSelectionSender> senders)
        {
            IEnumerable<OrderPrepareSelectionSender> selectableSenders = senders.Where(x => x.Attributes.HasFlag(OrderPrepareSelectionSenderAttributes.Preselected));
            if (!selectableSenders.Any() && !string.IsNullOrWhiteSpace(LastSelectedSenderId))
            {
                Debug.WriteLine(
@"Got no information of preselected senders from remote service. Select all matching senders with same Id as last selected sender (" + LastSelectedSenderId + ").");
                // This fallback can still find nothing when the last sender is no longer offered,
                // which ends in null.
                selectableSenders = senders.Where(x => x.Identifier == LastSelectedSenderId);
            }

            if (selectableSenders.Any())
            {
                Debug.WriteLine($"Got {selectableSenders.Count()} senders marked as preselected:");
                foreach (OrderPrepareSelectionSender sender in selectableSenders)
                {
                    Debug.WriteLine(" Available sender: " + sender.Identifier + " (" + sender.Name + ")");
                }

                OrderPrepareSelectionSender lastSelectedSender = null;
                if (!string.IsNullOrWhiteSpace(LastSelectedSenderId))
                {
                    lastSelectedSender = selectableSenders.FirstOrDefault(sender => sender.Identifier == LastSelectedSenderId);
                }
                if (lastSelectedSender != null)
                {
                    Debug.WriteLine("Using last selected as preselected sender.");
                    selectableSenders = new[] { lastSelectedSender };
                }
                else
                {
                    Debug.WriteLine("Last selected Sender not found... using first one as preselected sender.");
                    // Narrowing to one element is what keeps SingleOrDefault below from throwing
                    // on several candidates.
                    selectableSenders = new[] { selectableSenders.First() };
                }
            }
            OrderPrepareSelectionSender selectedSenderToPreselect = selectableSenders.SingleOrDefault();
            return selectedSenderToPreselect;
        }

        /// <summary>
        /// Works like GetPreselectedSender except that among several flagged doctors the first is
        /// always taken, even when the last selected one is among them: with D1 and D2 flagged and
        /// D2 chosen last, D1 is returned.
        /// </summary>
        private OrderPrepareSelectionDoctor GetPreselectedDoctor(ICollection<OrderPrepareSelectionDoctor> doctors)
        {
            IEnumerable<OrderPrepareSelectionDoctor> selectableDoctors = doctors.Where(x => x.Attributes.HasFlag(OrderPrepareSelectionDoctorAttributes.Preselected));
            // The last selected doctor is only a fallback when the server flags none.
            if (selectableDoctors.Count() == 0 && !string.IsNullOrWhiteSpace(LastSelectedDoctorId))
            {
                Debug.WriteLine(
@"Got no information of preselected doctor from remote service. Select all matching doctors with same Id as last selected doctor (" + LastSelectedDoctorId + ").");
                selectableDoctors = doctors.Where(x => x.Identifier == LastSelectedDoctorId);
            }

            if (selectableDoctors.Count() > 1)
            {
                Debug.WriteLine($"Got {selectableDoctors.Count()} doctors marked as preselected:");
                foreach (OrderPrepareSelectionDoctor doctor in selectableDoctors)
                {
                    Debug.WriteLine(" Available doctor: " + doctor.Identifier + " (" + doctor.Name + ")");
                }
                Debug.WriteLine("Using first one as preselected doctor.");
                selectableDoctors = new[] { selectableDoctors.First() };
            }
            // At most one candidate is left here, so SingleOrDefault gives it or null.
            OrderPrepareSelectionDoctor selectedDoctorToPreselect = selectableDoctors.SingleOrDefault();
            return selectedDoctorToPreselect;
        }

        /// <summary>
        /// Prefers the server's response body for the log. A missing or unreadable response throws
        /// inside the try, and the fallback is the exception's full text.
        /// </summary>
        protected string GetDetailedWebExceptionText(WebException exception)
        {
            try
            {
                using (StreamReader reader = new StreamReader(exception.Response.GetResponseStream()))
                {
                    return "Got error code " + exception.Status + " from remote server. Response: " + reader.ReadToEnd();
                }
            }
            catch
            {
                return exception.ToString();
            }
        }

        /// <summary>
        /// A printer configured for the document's type id wins. A missing or empty entry falls
        /// back to the defaults for the document kind, and the result can still be empty, in which
        /// case the caller skips printing.
        /// </summary>
        protected virtual string GetPrinterForDocument(RequestDocument document)
        {
            Debug.Assert(document != null);
            if (!DocumentTypePrinters.TryGetValue(document.DocumentTypeId, out string printerName) || string.IsNullOrEmpty(printerName))
            {
                printerName = GetDefaultPrinterForDocumentType(document.Type);
            }
            return printerName;
        }

        /// <summary>
        /// Labels prefer the label printer and fall back to the general default when it is null or
        /// empty; every other kind uses the general default.
        /// </summary>
        protected virtual string GetDefaultPrinterForDocumentType(RequestDocumentType type)
        {
            string printerName = null;

            if (type == RequestDocumentType.Label)
            {
                printerName = DefaultPrinterForLabels; // may be null
            }

            if (string.IsNullOrEmpty(printerName))
            {
                printerName = DefaultPrinter;
            }

            return printerName;
        }

        /// <summary>
        /// A paper format configured for the type id wins; otherwise only form documents use the
        /// configured default format, and every other kind prints with PaperFormat.Default.
        /// </summary>
        protected virtual PaperFormat GetPaperFormatForDocument(RequestDocument document)
        {
            Debug.Assert(document != null);
            if (!DocumentTypePrinterFormats.TryGetValue(document.DocumentTypeId, out PaperFormat paperFormat))
            {
                paperFormat = GetDefaultPaperFormatForDocumentType(document.Type);
            }
            return paperFormat;
        }

        protected virtual PaperFormat GetDefaultPaperFormatForDocumentType(RequestDocumentType type)
        {
            if (type == RequestDocumentType.Formular)
            {
                return this.DefaultPrinterPaperFormat;
            }
            return PaperFormat.Default;
        }

        public string CryptPassword()
        {
            return Crypt(Password);
        }

        public string DecryptPassword(string v)
        {
            return Decrypt(v);
        }

        /// <summary>
        /// Replaces every setting from the dictionary. Missing string keys give empty strings,
        /// ReceiveData and OpenScreeningOrderAfterTransmit give true, and the label printer falls
        /// back to DefaultPrinter. For an enum key that is present but unparsable, Enum.TryParse
        /// leaves the field at the enum's zero value, not at the preset.
        /// </summary>
        public void SetConfiguration(IDictionary<string, string> configuration)
        {
            this.ServerAddress = (configuration.ContainsKey(TransformPlugin.ServerAddressKey) ? configuration[TransformPlugin.ServerAddressKey] : "");
            this.Username = (configuration.ContainsKey(TransformPlugin.UsernameKey) ? configuration[TransformPlugin.UsernameKey] : "");
            // A missing password key still goes through Decrypt, with an empty string.
            this.Password = this.DecryptPassword(configuration.ContainsKey(TransformPlugin.PasswordKey) ? configuration[TransformPlugin.PasswordKey] : "");
            this.Workstation = (configuration.ContainsKey(TransformPlugin.WorkstationKey) ? configuration[TransformPlugin.WorkstationKey] : "");
            bool parsed;
            // An unparsable value counts like a missing one, so "yes" gives true just as an absent
            // key does.
            this.ReceiveData = (configuration.ContainsKey(TransformPlugin.ReceiveDataKey) && bool.TryParse(configuration[TransformPlugin.ReceiveDataKey], out parsed) ? parsed : true);
            this.DefaultPrinter = (configuration.ContainsKey(TransformPlugin.DefaultPrinterKey) ? configuration[TransformPlugin.DefaultPrinterKey] : "");
            PaperFormat defaultPrinterPaperFormat;
            if (!configuration.ContainsKey(TransformPlugin.DefaultPrinterPaperFormatKey) || !Enum.TryParse<PaperFormat>(configuration[TransformPlugin.DefaultPrinterPaperFormatKey], out defaultPrinterPaperFormat))
            {
                defaultPrinterPaperFormat = PaperFormat.Default;
            }
            this.DefaultPrinterPaperFormat = defaultPrinterPaperFormat;
            // Only a missing key inherits DefaultPrinter; a stored empty value stays empty and is
            // resolved later by GetDefaultPrinterForDocumentType.
            this.DefaultPrinterForLabels = (configuration.ContainsKey(TransformPlugin.DefaultPrinterForLabelsKey) ? configuration[TransformPlugin.DefaultPrinterForLabelsKey] : this.DefaultPrinter);
            OrderEntryInitStep entryPoint = OrderEntryInitStep.Patient;
            if (configuration.ContainsKey(TransformPlugin.EntryPointKey))
            {
                // The result of TryParse is ignored, so an unknown step name sets entryPoint to
                // the enum's zero value and not to Patient.
                Enum.TryParse<OrderEntryInitStep>(configuration[TransformPlugin.EntryPointKey], out entryPoint);
            }
            this.EntryPoint = entryPoint;
            this.DefaultSenderId = (configuration.ContainsKey(TransformPlugin.DefaultSenderIdKey) ? configuration[TransformPlugin.DefaultSenderIdKey] : "");
            this.DefaultDoctorId = (configuration.ContainsKey(TransformPlugin.DefaultDoctorIdKey) ? configuration[TransformPlugin.DefaultDoctorIdKey] : "");
            // The three per-type collections are cleared first, so entries missing from the new
            // configuration disappear instead of lingering.
            this.DocumentTypePrinters.Clear();
            foreach (string text in configuration.Keys)
            {
                if (text.StartsWith(TransformPlugin.DocumentPrinterKeyPrefix))
                {
                    // Replace removes the prefix wherever it occurs in the key, which for a normal
                    // key is just its start.
                    string documentTypeId = text.Replace(TransformPlugin.DocumentPrinterKeyPrefix, "");
                    string value = configuration[text];
                    this.DocumentTypePrinters.Add(documentTypeId, value);
                }
            }
            this.DocumentTypePrinterFormats.Clear();
            // Because this prefix is matched case-insensitively, two keys differing only in the
            // case of the prefix map to the same type id, and the second Add then throws.
            IEnumerable<KeyValuePair<string, string>> paperFormatEntries = configuration.Where((KeyValuePair<string, string> entry) => entry.Key.StartsWith(TransformPlugin.DocumentPrinterPaperFormatKeyPrefix, StringComparison.OrdinalIgnoreCase));
            foreach (KeyValuePair<string, string> entry in paperFormatEntries)
            {
                string documentTypeId = entry.Key.Substring(TransformPlugin.DocumentPrinterPaperFormatKeyPrefix.Length);
                PaperFormat paperFormat;
                // Entries with an empty type id or a value that is neither a member name nor a
                // number are skipped, since Enum.TryParse also accepts numeric text.
                if (documentTypeId.Length > 0 && Enum.TryParse<PaperFormat>(entry.Value, out paperFormat))
                {
                    this.DocumentTypePrinterFormats.Add(documentTypeId, paperFormat);
                }
            }
            this.TypeOfResultMapping.Clear();
            IEnumerable<KeyValuePair<string, string>> typeOfResultEntries = configuration.Where((KeyValuePair<string, string> entry) => entry.Key.StartsWith(TransformPlugin.TypeOfResultMappingKeyPrefix, StringComparison.OrdinalIgnoreCase));
            foreach (KeyValuePair<string, string> entry in typeOfResultEntries)
            {
                // The investigation type keeps its case, and DetermineTypeOfResult matches it
                // case-sensitively.
                string investigationType = entry.Key.Substring(TransformPlugin.TypeOfResultMappingKeyPrefix.Length);
                TypeOfResult typeOfResult;
                if (investigationType.Length > 0 && Enum.TryParse<TypeOfResult>(entry.Value, out typeOfResult))
                {
                    this.TypeOfResultMapping.Add(investigationType, typeOfResult);
                }
            }
            this.SenderIdent = (configuration.ContainsKey(TransformPlugin.SenderIdentKey) ? configuration[TransformPlugin.SenderIdentKey] : "");
            this.ScreeningTemplateKey = (configuration.ContainsKey(TransformPlugin.ScreeningTemplateKeyKey) ? configuration[TransformPlugin.ScreeningTemplateKeyKey] : "");
            this.OpenScreeningOrderAfterTransmit = (configuration.ContainsKey(TransformPlugin.OpenScreeningOrderAfterTransmitKey) && bool.TryParse(configuration[TransformPlugin.OpenScreeningOrderAfterTransmitKey], out parsed) ? parsed : true);
            LoginRequestLabelFormat loginRequestLabelFormat = LabelFormat;
            if (configuration.ContainsKey(TransformPlugin.LabelFormatKey))
            {
                // The result of TryParse is ignored, so a value that does not parse replaces the
                // current format with the enum's zero value.
                Enum.TryParse<LoginRequestLabelFormat>(configuration[TransformPlugin.LabelFormatKey], out loginRequestLabelFormat);
            }
            this.LabelFormat = loginRequestLabelFormat;
            int labelDpi = 0;
            if (configuration.ContainsKey(TransformPlugin.LabelDpiKey))
            {
                // A non-numeric value leaves 0, the same as a missing key.
                int.TryParse(configuration[TransformPlugin.LabelDpiKey], out labelDpi);
            }
            this.LabelDpi = labelDpi;
        }

        /// <summary>
        /// Writes every setting under the keys SetConfiguration reads, with the password encrypted
        /// and the enums and booleans as their names. The per-type maps are added under their
        /// prefixes, so loading this dictionary restores them.
        /// </summary>
        public IDictionary<string, string> GetConfiguration()
        {
            var config = new Dictionary<string, string>
            {
                { ServerAddressKey, ServerAddress },
                { UsernameKey, Username},
                { PasswordKey, CryptPassword() },
                { WorkstationKey, Workstation },
                { ReceiveDataKey, ReceiveData.ToString() },
                { DefaultPrinterKey, DefaultPrinter },
                { DefaultPrinterPaperFormatKey, DefaultPrinterPaperFormat.ToString() },
                { DefaultPrinterForLabelsKey, DefaultPrinterForLabels },
                { EntryPointKey, EntryPoint.ToString() },
                { DefaultSenderIdKey, DefaultSenderId },
                { DefaultDoctorIdKey, DefaultDoctorId },
                { SenderIdentKey, SenderIdent },
                { ScreeningTemplateKeyKey, ScreeningTemplateKey },
                { OpenScreeningOrderAfterTransmitKey, OpenScreeningOrderAfterTransmit.ToString() },
                { LabelFormatKey, LabelFormat.ToString() },
                { LabelDpiKey, LabelDpi.ToString() }
            };

            // Prefix plus id cannot collide with the fixed keys above, so Add does not throw here.
            foreach (var printer in DocumentTypePrinters)
            {
                config.Add(DocumentPrinterKeyPrefix + printer.Key, printer.Value);
            }

            foreach (KeyValuePair<string, PaperFormat> pair in DocumentTypePrinterFormats)
            {
                config.Add(DocumentPrinterPaperFormatKeyPrefix + pair.Key, pair.Value.ToString());
            }

            foreach (KeyValuePair<string, TypeOfResult> pair in TypeOfResultMapping)
            {
                config.Add(TypeOfResultMappingKeyPrefix + pair.Key, pair.Value.ToString());
            }

            return config;
        }

        public virtual string Vendor { get; } = "telvenor software solutions GmbH & Co. KG";

        public virtual string Name { get; } = "fenlaNex";

        /// <summary>
        /// Tells the host that this plugin offers a configuration dialog and menu items.
        /// </summary>
        public PluginCapabilityMask Capabilities { get; } = PluginCapabilityMask.ConfigurationDialog | PluginCapabilityMask.MenuItems;

        public string ServerAddress { get; protected set; }

        public string Username { get; protected set; }

        public string Password { get; protected set; }

        public string Workstation { get; protected set; }

        public bool ReceiveData { get; protected set; }

        public string DefaultPrinter { get; protected set; }

        public PaperFormat DefaultPrinterPaperFormat { get; protected set; }

        /// <summary>
        /// Publicly settable, unlike the other printer settings, and may be null;
        /// GetDefaultPrinterForDocumentType then uses DefaultPrinter.
        /// </summary>
        public string DefaultPrinterForLabels { get; set; }

        /// <summary>
        /// Keyed by the document type id that GetPrinterForDocument looks up.
        /// </summary>
        public Dictionary<string, string> DocumentTypePrinters { get; private set; }

        public Dictionary<string, PaperFormat> DocumentTypePrinterFormats { get; private set; }

        /// <summary>
        /// Uses the default case-sensitive comparer, and it is filled and cleared only by
        /// SetConfiguration.
        /// </summary>
        public IDictionary<string, TypeOfResult> TypeOfResultMapping { get; } = new Dictionary<string, TypeOfResult>();

        public OrderEntryInitStep EntryPoint { get; protected set; }

        public string SenderIdent { get; protected set; }

        public string ScreeningTemplateKey { get; protected set; }

        /// <summary>
        /// True until SetConfiguration runs.
        /// </summary>
        public bool OpenScreeningOrderAfterTransmit { get; protected set; } = TransformPlugin.DefaultOpenScreeningOrderAfterTransmit;

        /// <summary>
        /// Remembered only for this instance and not stored in configuration; GetPreselectedSender
        /// and GetPreselectedDoctor use them when the server flags nothing.
        /// </summary>
        protected string LastSelectedSenderId = null;
        protected string LastSelectedDoctorId = null;

        /// <summary>
        /// Loaded by SetConfiguration and saved by GetConfiguration.
        /// </summary>
        public string DefaultSenderId { get; private set; }

        public string DefaultDoctorId { get; private set; }

        /// <summary>
        /// Sets the defaults used before configuration is loaded. The two printer dictionaries must
        /// exist before SetConfiguration, which clears them first.
        /// </summary>
        public TransformPlugin()
        {
            // The machine name stays the workstation when configuration has no Workstation key,
            // although SetConfiguration then sets it to an empty string.
            Workstation = System.Environment.MachineName;
            ReceiveData = true;
            this.DocumentTypePrinters = new Dictionary<string, string>();
            this.DocumentTypePrinterFormats = new Dictionary<string, PaperFormat>();
        }

        /// <summary>
        /// Stops and releases the hub connection even when Stop throws. The shutdown flag is not
        /// set here, so a restart scheduled by Closed meets a field that is already null and does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (hubConnection != null)
                {
                    try
                    {
                        hubConnection.Stop();
                    }
                    catch
                    {
                    }
                    hubConnection.Dispose();
                    hubConnection = null;
                }
            }
        }

        /// <summary>
        /// Suppresses finalization because the class defines no finalizer work beyond
        /// Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set true by Start even when the SignalR connection failed, and false by Shutdown.
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Set by Start and null after Shutdown; members using it with a null check become no-ops
        /// afterwards, while login persistence, the view dialogs and order preparation need it set.
        /// </summary>
        protected IPluginInvoker PluginInvoker { get; set; }

        #region Menu Items

        /// <summary>
        /// The parent item is enabled only while a server address is configured and the plugin is
        /// started. Each sub item opens the dashboard URL in the system browser with null data,
        /// with a returnUrl chosen by its ViewType.
        /// </summary>
        public IEnumerable<PluginMenuItem> GetMenuItems()
        {
            var menu = new PluginMenuItem("fenlaNex im Browser öffnen...",
                null,
                () => !string.IsNullOrEmpty(ServerAddress) && PluginInvoker != null);

            menu.SubItems.Add(new PluginMenuItem("Startseite",
                () => OpenViewInBrowser(null, View.Dashboard, ViewType.Dashboard)));
            // A null entry stands for a separator in the host's menu.
            menu.SubItems.Add(null); // separator
            menu.SubItems.Add(new PluginMenuItem("Vorbereitete Aufträge",
                () => OpenViewInBrowser(null, View.Dashboard, ViewType.OrdersPrepared)));
            menu.SubItems.Add(new PluginMenuItem("Gesendete Aufträge",
                () => OpenViewInBrowser(null, View.Dashboard, ViewType.OrdersSent)));
            menu.SubItems.Add(new PluginMenuItem("Befunde von Heute",
                () => OpenViewInBrowser(null, View.Dashboard, ViewType.ResultsToday)));

            return new[] { menu };
        }

        #endregion

        #region Start/Stop

        /// <summary>
        /// Order matters: the invoker must be set before connecting, because hub messages use it.
        /// The session is cleared after connecting, so the first login is sent with the fresh
        /// connection id. Connection errors are shown to the user but do not stop the plugin from
        /// starting.
        /// </summary>
        public virtual void Start(IPluginInvoker invoker)
        {
            this.PluginInvoker = invoker;
            // Every generated output file is reported to the server while the plugin is running.
            this.PluginInvoker.OutputFileGenerated += this.HandleGeneratedOutputFileAsync;

            if (ReceiveData)
            {
                try
                {
                    InitializeSignalRConnection();
                }
                catch (AggregateException aggException)
                {
                    StringBuilder exceptionMessage = new StringBuilder();
                    // Flattened so that nested task failures each contribute one line to the user
                    // message.
                    foreach (Exception exception in aggException.Flatten().InnerExceptions)
                    {
                        exceptionMessage.AppendLine(exception.Message);
                    }
                    Log.Error(aggException.InnerException);
                    PluginInvoker.ShowMessage("Beim Herstellen der SignalR-Verbindung zu fenlaNex (" + this.ServerAddress + ") ist ein Fehler aufgetreten.\n" + exceptionMessage.ToString(), PluginMessageType.Error);
                }
                catch (Exception exception)
                {
                    Log.Error(exception);
                    PluginInvoker.ShowMessage($"Beim Herstellen der SignalR-Verbindung zu fenlaNex ({this.ServerAddress}) ist ein Fehler aufgetreten.\n{exception}", PluginMessageType.Error);
                }
            }
            ClearSessionData();
            IsRunning = true;
        }

        /// <summary>
        /// Removes a single trailing slash and requires an absolute address; an empty or relative
        /// address throws a UriFormatException.
        /// </summary>
        protected virtual Uri GetServerAddressAsUri(string serverAddress)
        {
            return new Uri(serverAddress.EndsWith("/") ? serverAddress.Substring(0, serverAddress.Length - 1) : serverAddress, UriKind.Absolute);
        }

        /// <summary>
        /// Reverses Start. The hub is stopped only when ReceiveData is set, because only then was
        /// it started. Afterwards PluginInvoker is null, which silences the helper messages.
        /// </summary>
        public virtual void Shutdown()
        {
            PluginInvoker.OutputFileGenerated -= this.HandleGeneratedOutputFileAsync;
            if (ReceiveData)
            {
                ShutdownSignalRConnection();
            }

            IsRunning = false;
            this.PluginInvoker = null;
        }

        #endregion

        /// <summary>
        /// One logger shared by this class and every derived class, named after TransformPlugin.
        /// </summary>
        protected static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(TransformPlugin));

        #region Notification

        /// <summary>
        /// Builds a new client with the token as it is now; virtual so that derived classes can
        /// provide their own client.
        /// </summary>
        protected virtual OrderServiceClient GetOrderClientInstance()
        {
            return new OrderServiceClient
            {
                BaseUrl = this.ServerAddress,
                BearerToken = Token
            };
        }

        /// <summary>
        /// Async void event handler, so every exception is caught and logged here instead of
        /// reaching the host. The lab order id comes from the first TransformData, so empty data
        /// throws and is logged. It uses the current token without logging in first.
        /// </summary>
        private async void HandleGeneratedOutputFileAsync(object sender, PluginOutputFileGeneratedEventArgs args)
        {
            try
            {
                SaveExportOrderNotificationDocumentRequest request = CreateRequest(args);
                int labOrderId = args.Data.First().Order.LabOrderId;
                OrderServiceClient requestClient = GetOrderClientInstance();
                OrderServiceResponse response = await requestClient.SaveExportOrderNotificationDocumentAsync(labOrderId, request);
            }
            catch (Exception exception)
            {
                Log.Error("Error notifying export document...", exception);
            }
        }

        /// <summary>
        /// The extension includes the dot, so "report.pdf" gives ".pdf"; the time stamp is local
        /// time at the moment the request is built.
        /// </summary>
        private SaveExportOrderNotificationDocumentRequest CreateRequest(PluginOutputFileGeneratedEventArgs args)
        {
            return new SaveExportOrderNotificationDocumentRequest
            {
                Path = args.FilePath,
                Extension = Path.GetExtension(args.FilePath),
                File = args.Content,
                TimeStamp = DateTime.Now,
                Title = args.Title
            };
        }

        #endregion
    }
}
