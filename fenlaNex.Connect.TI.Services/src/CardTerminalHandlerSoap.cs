/*
 * Queries a connector's event service for card terminals and inserted cards, and its card service
 * for PIN operations, over SOAP with a client certificate. Every remote call follows the same
 * path: build an envelope from the stored Context, post it through a new SoapRequester with the
 * operation name appended to the service URL as SOAPAction, read the whole reply as a string, and
 * deserialize it with XmlSerializer into that service's response type. The PIN methods share
 * GetPinActionResponseAsync and turn any failure into a logged null, while the terminal and card
 * queries let exceptions propagate. BuildCardTerminalAndCardsInfoAsync combines these calls into a
 * text report with German labels, issuing PIN status queries for each card.
 */
namespace fenlaNex.Connect.TI.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Serialization;

    using log4net;

    using fenlaNex.Connect.TI.Services.CardService;
    using Soap;
    using Soap.CardService;
    using Soap.EventService;

    /// <summary>
    /// Holds only configuration set once in the constructor, and each call creates its own
    /// SoapRequester and XmlSerializer, so one instance can serve repeated calls.
    /// </summary>
    public class CardTerminalHandlerSoap : ICardTerminalHandlerSoap
    {
        /// <summary>
        /// Shared logger for the error reports the PIN methods write before returning null.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(CardTerminalHandler));

        /// <summary>
        /// Base URL of the event service, used both as the HTTP endpoint and as the prefix of the
        /// SOAPAction header for the terminal and card queries.
        /// </summary>
        private readonly string eventServiceUrl;

        /// <summary>
        /// Base URL of the card service, used in the same way for the four PIN operations.
        /// </summary>
        private readonly string cardServiceUrl;

        /// <summary>
        /// Caller identity that is passed into every envelope this class builds.
        /// </summary>
        private readonly Context context;

        /// <summary>
        /// Client certificate that SoapRequester attaches to each outgoing HTTP request.
        /// </summary>
        private readonly X509Certificate2 certificate;

        /// <summary>
        /// Throws ArgumentNullException for any null argument, so the other methods can rely on all
        /// four fields being set; an empty or relative URL is rejected only later, when
        /// SoapRequester is constructed.
        /// </summary>
        public CardTerminalHandlerSoap(string eventServiceUrl, string cardServiceUrl, Context context, X509Certificate2 certificate)
        {
            this.eventServiceUrl = eventServiceUrl ?? throw new ArgumentNullException(nameof(eventServiceUrl));
            this.cardServiceUrl = cardServiceUrl ?? throw new ArgumentNullException(nameof(cardServiceUrl));
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.certificate = certificate ?? throw new ArgumentNullException(nameof(certificate));
        }
        
        /// <summary>
        /// Fetches the full terminal list and filters it locally by CtId using ordinal,
        /// case-sensitive equality. It returns null when no terminal matches and throws
        /// InvalidOperationException when more than one terminal has the ID; a null or empty ID
        /// throws before any request is sent.
        /// </summary>
        public async Task<CardTerminal> GetCardTerminalAsync(string cardTerminalId, CancellationToken cancellationToken = default)
        {
            if (cardTerminalId == null) throw new ArgumentNullException(nameof(cardTerminalId));
            if (cardTerminalId.Length == 0) throw new ArgumentException(nameof(cardTerminalId));

            var cardTerminals = await GetCardTerminalsAsync(cancellationToken).ConfigureAwait(false);

            return cardTerminals.SingleOrDefault(ct => ct.CtId.Equals(cardTerminalId));
        }

        public async Task<List<CardTerminal>> GetCardTerminalsAsync(CancellationToken cancellationToken = default)
        {
            // The SOAPAction value is the base URL plus the operation name, so a base of S gives
            // S/GetCardTerminals, while the HTTP request itself goes to the bare base URL.
            var action = this.eventServiceUrl + "/GetCardTerminals";
            var envelope = EventServiceSoapContracts.BuildGetCardTerminalsEnvelope(this.context);

            var soapRequester = new SoapRequester(this.eventServiceUrl, action, envelope, this.certificate);
            var result = await soapRequester.RequestAsync();

            // The event-service response type is shared with GetCardsAsync, and each call reads a
            // different element of its body.
            var ser = new XmlSerializer(typeof(Soap.EventService.SoapResponse));
            Soap.EventService.SoapResponse response;
            using (var reader = new StringReader(result))
            {
                response = (Soap.EventService.SoapResponse)ser.Deserialize(reader);
            }

            // If any level of this chain is missing from the reply, the caller gets a
            // NullReferenceException; an HTTP error status never reaches this point because
            // RequestAsync throws for it first.
            return response.Body.GetCardTerminalsResponse.CardTerminals.CardTerminal;
        }

        /// <summary>
        /// Delegates to the full overload, passing null as the card type.
        /// </summary>
        public Task<List<Card>> GetCardsAsync(string cardTerminalId, CancellationToken cancellationToken = default)
        {
            return this.GetCardsAsync(cardTerminalId, null, cancellationToken);
        }

        /// <summary>
        /// The terminal ID must be non-empty, but cardType may be null and is passed on unchecked;
        /// the builder's fourth argument is always null when called from this class.
        /// </summary>
        public async Task<List<Card>> GetCardsAsync(string cardTerminalId, string cardType, CancellationToken cancellationToken)
        {
            if (cardTerminalId == null) throw new ArgumentNullException(nameof(cardTerminalId));
            if (cardTerminalId.Length == 0) throw new ArgumentException(nameof(cardTerminalId));

            var action = this.eventServiceUrl + "/GetCards";
            var envelope = EventServiceSoapContracts.BuildGetCardsEnvelope(this.context, cardTerminalId, cardType, null);

            var soapRequester = new SoapRequester(this.eventServiceUrl, action, envelope, this.certificate);
            var result = await soapRequester.RequestAsync();

            var ser = new XmlSerializer(typeof(Soap.EventService.SoapResponse));
            Soap.EventService.SoapResponse response;
            using (var reader = new StringReader(result))
            {
                response = (Soap.EventService.SoapResponse)ser.Deserialize(reader);
            }

            // Returns the deserialized card list as it is, without filtering it here.
            return response.Body.GetCardsResponse.Cards.Card;
        }

        /// <summary>
        /// Argument checks throw to the caller. Everything inside the try block, including
        /// transport errors, SOAP faults, deserialization errors and unknown result names, is
        /// logged with the card handle and PIN type and reported as a null result.
        /// </summary>
        public async Task<PinResult> TryVerifyPinAsync(string cardHandle, string pinType, CancellationToken cancellationToken = default)
        {
            if (cardHandle == null) throw new ArgumentNullException(nameof(cardHandle));
            if (cardHandle.Length == 0) throw new ArgumentException(nameof(cardHandle));
            if (pinType == null) throw new ArgumentNullException(nameof(pinType));
            if (pinType.Length == 0) throw new ArgumentException(nameof(pinType));

            try
            {
                var action = this.cardServiceUrl + "/VerifyPin";
                var envelope = CardServiceSoapContracts.BuildVerifyPinEnvelope(this.context, cardHandle, pinType);

                var response = await this.GetPinActionResponseAsync(action, envelope, cancellationToken);

                // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                // outside PinResultEnum, which the catch below turns into null.
                var result = (PinResultEnum)Enum.Parse(typeof(PinResultEnum), response.Body.VerifyPinResponse.PinResult);
                return new PinResult(result, response.Body.VerifyPinResponse.LeftTries);
            }
            catch (Exception e)
            {
                Log.Error($"Fehler bei der Pinüberprüfung für Karte: {cardHandle}, PinTyp: {pinType}.", e);
                return null;
            }
        }

        /// <summary>
        /// Has the same error contract as TryVerifyPinAsync: bad arguments throw, and remote or
        /// parsing failures return null. GetCardInfoAsync relies on that null to skip a PIN line
        /// instead of aborting the whole report.
        /// </summary>
        public async Task<PinStatus> TryGetPinStatusAsync(string cardHandle, string pinType, CancellationToken cancellationToken = default)
        {
            if (cardHandle == null) throw new ArgumentNullException(nameof(cardHandle));
            if (cardHandle.Length == 0) throw new ArgumentException(nameof(cardHandle));
            if (pinType == null) throw new ArgumentNullException(nameof(pinType));
            if (pinType.Length == 0) throw new ArgumentException(nameof(pinType));

            try
            {
                var action = this.cardServiceUrl + "/GetPinStatus";
                var envelope = CardServiceSoapContracts.BuildGetPinStatusEnvelope(this.context, cardHandle, pinType);

                var response = await this.GetPinActionResponseAsync(action, envelope, cancellationToken);

                // The status string must match a PinStatusEnum name exactly, such as VERIFIABLE;
                // any other value lands in the catch.
                var status = (PinStatusEnum)Enum.Parse(typeof(PinStatusEnum), response.Body.GetPinStatusResponse.PinStatus);
                var leftTries = response.Body.GetPinStatusResponse.LeftTries;
                return new PinStatus(status, leftTries);
            }
            catch (Exception e)
            {
                Log.Error($"Fehler bei der Abfrage des PinStatus für Karte: {cardHandle}, PinTyp: {pinType}.", e);
                return null;
            }
        }

        /// <summary>
        /// The envelope carries only the handle and the PIN type, so no PIN value passes through
        /// this method; the result and remaining tries are read from the ChangePinResponse element.
        /// </summary>
        public async Task<PinResult> TryChangePinAsync(string cardHandle, string pinType, CancellationToken cancellationToken = default)
        {
            if (cardHandle == null) throw new ArgumentNullException(nameof(cardHandle));
            if (cardHandle.Length == 0) throw new ArgumentException(nameof(cardHandle));
            if (pinType == null) throw new ArgumentNullException(nameof(pinType));
            if (pinType.Length == 0) throw new ArgumentException(nameof(pinType));

            try
            {
                var action = this.cardServiceUrl + "/ChangePin";
                var envelope = CardServiceSoapContracts.BuildChangePinEnvelope(this.context, cardHandle, pinType);

                var response = await this.GetPinActionResponseAsync(action, envelope, cancellationToken);

                var result = (PinResultEnum)Enum.Parse(typeof(PinResultEnum), response.Body.ChangePinResponse.PinResult);
                return new PinResult(result, response.Body.ChangePinResponse.LeftTries);
            }
            catch (Exception e)
            {
                Log.Error($"Fehler beim Ändern der PIN für Karte: {cardHandle}, PinTyp: {pinType}.", e);
                return null;
            }
        }

        /// <summary>
        /// Reads the result and remaining tries from the UnblockPinResponse element; failures are
        /// logged with the card handle and return null, like the other PIN methods.
        /// </summary>
        public async Task<PinResult> TryUnblockPinAsync(string cardHandle, string pinType, bool setNewPin, CancellationToken cancellationToken = default)
        {
            if (cardHandle == null) throw new ArgumentNullException(nameof(cardHandle));
            if (cardHandle.Length == 0) throw new ArgumentException(nameof(cardHandle));
            if (pinType == null) throw new ArgumentNullException(nameof(pinType));
            if (pinType.Length == 0) throw new ArgumentException(nameof(pinType));

            try
            {
                var action = this.cardServiceUrl + "/UnblockPin";
                var envelope = CardServiceSoapContracts.BuildUnblockPinEnvelope(this.context, cardHandle, pinType);

                var response = await this.GetPinActionResponseAsync(action, envelope, cancellationToken);

                var result = (PinResultEnum)Enum.Parse(typeof(PinResultEnum), response.Body.UnblockPinResponse.PinResult);
                return new PinResult(result, response.Body.UnblockPinResponse.LeftTries);
            }
            catch (Exception e)
            {
                Log.Error($"Fehler beim Entsperren der Karte: {cardHandle}, PinTyp: {pinType}.", e);
                return null;
            }
        }

        /// <summary>
        /// Produces a multi-line report: the terminal block, a Karten: header, and then either a
        /// single tab-indented keine line for an empty list or one block per card in list order.
        /// Cards are processed one after another, so a list of two regular cards costs six PIN
        /// status round trips in sequence, while SMC-KT cards add none.
        /// </summary>
        public async Task<string> BuildCardTerminalAndCardsInfoAsync(CardTerminal terminal, List<Card> cards, CancellationToken cancellationToken = default)
        {
            if (terminal == null) throw new ArgumentNullException(nameof(terminal));
            if (cards == null) throw new ArgumentNullException(nameof(cards));

            var strBuilder = new StringBuilder();
            strBuilder.AppendLine(GetTerminalInfo(terminal));
            
            strBuilder.AppendLine("Karten:");
            if (!cards.Any())
            {
                strBuilder.AppendLine("\tkeine");
            }

            foreach (var card in cards)
            {
                strBuilder.AppendLine(await this.GetCardInfoAsync(card, cancellationToken));
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Shared transport step for the four PIN operations. It posts to the card service URL with
        /// the given SOAPAction and deserializes the reply into the card-service response type,
        /// leaving each caller to pick its own body element; exceptions are not caught here,
        /// because the Try methods handle them.
        /// </summary>
        private async Task<Soap.CardService.SoapResponse> GetPinActionResponseAsync(string action, string envelope, CancellationToken cancellationToken = default)
        {
            var soapRequester = new SoapRequester(this.cardServiceUrl, action, envelope, this.certificate);
            var result = await soapRequester.RequestAsync();

            var ser = new XmlSerializer(typeof(Soap.CardService.SoapResponse));
            using (var reader = new StringReader(result))
            {
                return (Soap.CardService.SoapResponse)ser.Deserialize(reader);
            }
        }

        /// <summary>
        /// Writes each terminal field on its own line, with vendor, product type and version joined
        /// by spaces on a single Typ line. A null version becomes empty text, and Connected is
        /// compared with the exact string true, so any other value, including True, prints Nein.
        /// </summary>
        private static string GetTerminalInfo(CardTerminal terminal)
        {
            var strBuilder = new StringBuilder();
            strBuilder.AppendLine("Name: " + terminal.Name);
            strBuilder.AppendLine("Ip: " + terminal.IPAddress.IPV4Address);
            strBuilder.Append("Typ: " + terminal.ProductInformation.ProductIdentification.ProductVendorID + " ");
            strBuilder.Append(terminal.ProductInformation.ProductTypeInformation.ProductType + " ");
            strBuilder.AppendLine(terminal.ProductInformation.ProductTypeInformation.ProductTypeVersion ?? "");

            var connected = terminal.Connected.Equals("true") ? "Ja" : "Nein";
            strBuilder.AppendLine("verbunden: " + connected);
            strBuilder.AppendLine("Kartenschächte: " + terminal.Slots);

            return strBuilder.ToString();
        }

        /// <summary>
        /// Writes the fixed card fields first. Then, for every card type except SMC-KT, it queries
        /// three PIN types in a fixed order: PIN.CH, PIN.QES, PIN.SMC. A query that fails returns
        /// null and its line is omitted, so the rest of the report is still produced.
        /// </summary>
        private async Task<string> GetCardInfoAsync(Card card, CancellationToken cancellationToken)
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine("\tIccsn: " + card.Iccsn + " ");
            strBuilder.AppendLine("\t\tTyp: " + card.CardType + " ");
            strBuilder.AppendLine("\t\tInhaber: " + card.CardHolderName);
            strBuilder.AppendLine("\t\tKartenschacht: " + card.SlotId);
            strBuilder.AppendLine("\t\tEinsteckzeit: " + card.InsertTime);
            strBuilder.AppendLine("\t\tZertifikat Ablaufdatum: " + card.CertificateExpirationDate);

            // CardType is a string here, so it is compared with the name of the enum member rather
            // than with its value.
            if (card.CardType != EventService.CardTypeType.SMCKT.ToString())
            {
                var pinStatus = await this.TryGetPinStatusAsync(card.CardHandle, "PIN.CH", cancellationToken);
                if (pinStatus != null)
                {
                    strBuilder.AppendLine("\t\tPinStatus: PIN:CH: " + pinStatus.Status.MapPinStatus());
                    AddPinTriesLeft(pinStatus.Status, strBuilder, pinStatus.TriesLeft);
                }

                pinStatus = await this.TryGetPinStatusAsync(card.CardHandle, "PIN.QES", cancellationToken);
                if (pinStatus != null)
                {
                    strBuilder.AppendLine("\t\tPinStatus: PIN.QES: " + pinStatus.Status.MapPinStatus());
                    AddPinTriesLeft(pinStatus.Status, strBuilder, pinStatus.TriesLeft);
                }

                pinStatus = await this.TryGetPinStatusAsync(card.CardHandle, "PIN.SMC", cancellationToken);
                if (pinStatus != null)
                {
                    strBuilder.AppendLine("\t\tPinStatus: PIN.SMC: " + pinStatus.Status.MapPinStatus());
                    AddPinTriesLeft(pinStatus.Status, strBuilder, pinStatus.TriesLeft);
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Appends the remaining-tries line only for VERIFIABLE status; for example, VERIFIABLE
        /// with 3 prints (Pin-Versuche: 3), while any other status prints nothing.
        /// </summary>
        private static void AddPinTriesLeft(PinStatusEnum pinStatus, StringBuilder strBuilder, int triesLeft)
        {
            if (pinStatus == PinStatusEnum.VERIFIABLE)
            {
                strBuilder.AppendLine($"\t\t\t(Pin-Versuche: {triesLeft})");
            }
        }
    }
}
