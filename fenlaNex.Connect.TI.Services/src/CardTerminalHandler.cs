/*
 * Wraps the connector's event-service and card-service SOAP clients, both built once with one
 * client certificate and one shared context. It lists card terminals and cards, runs PIN
 * operations, and renders a German-language text report. Terminal and card queries go to the event
 * service, while PIN status, verify, change and unblock go to the card service. The report path
 * starts at BuildCardTerminalAndCardsInfoAsync, which formats the terminal and then each card in
 * turn, querying up to three PIN states per card. TryGetPinStatusAsync, ChangePinAsync and
 * UnblockPinAsync log any exception and return null. The list queries and VerifyPinAsync let
 * exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using fenlaNex.Connect.TI.Services.EventService;
using log4net;
using CardService = fenlaNex.Connect.TI.Services.CardService;

namespace fenlaNex.Connect.TI.Services
{
    public class CardTerminalHandler : ICardTerminalHandler
    {
        /// <summary>
        /// Sent unchanged with every event-service and card-service request.
        /// </summary>
        private readonly ContextType context;
        private readonly EventServicePortTypeClient eventServiceClient;
        private readonly CardService.CardServicePortTypeClient cardServiceClient;
        private static readonly ILog Log = LogManager.GetLogger(typeof(CardTerminalHandler));

        /// <summary>
        /// Null URLs, context or certificate throw ArgumentNullException. The certificate check
        /// sits inside the event client's initializer, so that client's constructor has already run
        /// when a null certificate is rejected, and the card client is never built.
        /// </summary>
        public CardTerminalHandler(string eventServiceUrl, string cardServiceUrl, ContextType context, X509Certificate2 certificate)
        {
            if (eventServiceUrl == null)
            {
                throw new ArgumentNullException(nameof(eventServiceUrl));
            }

            if (cardServiceUrl == null)
            {
                throw new ArgumentNullException(nameof(cardServiceUrl));
            }

            this.context = context ?? throw new ArgumentNullException(nameof(context));

            // Uses the SSL-certificate endpoint configuration, with the given URL as the remote
            // address.
            eventServiceClient = new EventServicePortTypeClient(EventServicePortTypeClient.EndpointConfiguration.EventServicePortSslCert, eventServiceUrl)
            {
                ClientCredentials = { ClientCertificate = { Certificate = certificate ?? throw new ArgumentNullException(nameof(certificate)) } }
            };

            cardServiceClient = new CardService.CardServicePortTypeClient(CardService.CardServicePortTypeClient.EndpointConfiguration.CardServicePortSslCert, cardServiceUrl);
            // The certificate is already known to be non-null here, because the initializer above
            // throws otherwise.
            cardServiceClient.ClientCredentials.ClientCertificate.Certificate = certificate;
        }

        /// <summary>
        /// Fetches the full terminal list on each call and filters it locally with ordinal string
        /// equality. Returns null when no terminal matches and throws InvalidOperationException
        /// when more than one does.
        /// </summary>
        public async Task<CardTerminalInfoType> GetCardTerminalAsync(string cardTerminalId)
        {
            var cardTerminals = await GetCardTerminalsAsync().ConfigureAwait(false);
            return cardTerminals.SingleOrDefault(ct => ct.CtId.Equals(cardTerminalId));
        }

        /// <summary>
        /// One event-service round trip per call, with nothing cached between calls.
        /// </summary>
        public async Task<List<CardTerminalInfoType>> GetCardTerminalsAsync()
        {
            var request = new GetCardTerminals { Context = context };
            var response = await eventServiceClient.GetCardTerminalsAsync(request).ConfigureAwait(false);

            return response.GetCardTerminalsResponse.CardTerminals.ToList();
        }

        /// <summary>
        /// Returns every card the event service reports for the terminal, with mandantwide set on
        /// the request.
        /// </summary>
        public async Task<List<CardInfoType>> GetCardsAsync(string cardTerminalId)
        {
            var request = new GetCards { Context = context, CtId = cardTerminalId, mandantwide = true };
            var response = await eventServiceClient.GetCardsAsync(request);
            return response.GetCardsResponse.Cards.ToList();
        }

        public async Task<List<CardInfoType>> GetCardsAsync(string cardTerminalId, CardTypeType cardType)
        {
            // CardTypeSpecified must be true, or XmlSerializer omits the optional CardType element
            // and the type filter is not sent.
            var request = new GetCards { Context = context, CtId = cardTerminalId, CardType = cardType, CardTypeSpecified = true, mandantwide = true };
            var response = await eventServiceClient.GetCardsAsync(request);
            return response.GetCardsResponse.Cards.ToList();
        }

        /// <summary>
        /// No try/catch here, so service faults reach the caller instead of becoming null as in the
        /// other PIN methods.
        /// </summary>
        public async Task<PinResult> VerifyPinAsync(string cardHandle, string pinType)
        {

            var request = new CardService.VerifyPin { Context = context, CardHandle = cardHandle, PinTyp = pinType };
            var response = await cardServiceClient.VerifyPinAsync(request);

            var result = response.VerifyPinResponse1.PinResult;
            // LeftTries arrives as a string: "3" yields 3, while null or non-numeric text yields
            // 0.
            var triesLeft = int.TryParse(response.VerifyPinResponse1.LeftTries, out var leftTries) ? leftTries : 0;

            return new PinResult(result, triesLeft);
        }

        /// <summary>
        /// On any exception, logs it with the card handle and PIN type and returns null. Callers
        /// must null-check the result, as GetCardInfoAsync does.
        /// </summary>
        public async Task<PinStatus> TryGetPinStatusAsync(string cardHandle, string pinType)
        {
            try
            {
                var getPinStatus = new CardService.GetPinStatus { Context = context, CardHandle = cardHandle, PinTyp = pinType };
                var response = await cardServiceClient.GetPinStatusAsync(getPinStatus);

                var status = response.GetPinStatusResponse.PinStatus;
                // Same string-to-int rule as in VerifyPinAsync: unparseable text counts as 0
                // tries.
                var leftTries = int.TryParse(response.GetPinStatusResponse.LeftTries, out var triesLeft) ? triesLeft : 0;
                return new PinStatus(status, leftTries);

            }
            catch (Exception e)
            {
                Log.Error($"Fehler bei der Abfrage des PinStatus für Karte: {cardHandle}, PinTyp: {pinType}.", e);
                return null;
            }
        }


        /// <summary>
        /// The request carries only the context, handle and PIN type, and no PIN values. Returns
        /// null after logging if the call fails.
        /// </summary>
        public async Task<PinResult> ChangePinAsync(string cardHandle, string pinType)
        {
            try
            {
                var changePin = new CardService.ChangePin { Context = context, CardHandle = cardHandle, PinTyp = pinType };
                var response = await cardServiceClient.ChangePinAsync(changePin);

                var result = response.ChangePinResponse1.PinResult;
                var triesLeft = int.TryParse(response.ChangePinResponse1.LeftTries, out var leftTries) ? leftTries : 0;

                return new PinResult(result, triesLeft);
            }
            catch (Exception e)
            {
                Log.Error($"Fehler beim Ändern der PIN für Karte: {cardHandle}, PinTyp: {pinType}.", e);
                return null;
            }
        }

        /// <summary>
        /// setNewPin is forwarded as SetNewPin. Like ChangePinAsync, this returns null after
        /// logging any failure.
        /// </summary>
        public async Task<PinResult> UnblockPinAsync(string cardHandle, string pinType, bool setNewPin)
        {
            try
            {
                var unblockPin = new CardService.UnblockPin { Context = context, CardHandle = cardHandle, PinTyp = pinType, SetNewPin = setNewPin };
                var response = await cardServiceClient.UnblockPinAsync(unblockPin);

                var result = response.UnblockPinResponse1.PinResult;
                var triesLeft = int.TryParse(response.UnblockPinResponse1.LeftTries, out var leftTries) ? leftTries : 0;

                return new PinResult(result, triesLeft);
            }
            catch (Exception e)
            {
                Log.Error($"Fehler beim Entsperren der Karte: {cardHandle}, PinTyp: {pinType}.", e);
                return null;
            }
        }

        /// <summary>
        /// Output is the terminal block, then a "Karten:" header, then either "\tkeine" for an
        /// empty list or one block per card in list order. Cards are handled one after another,
        /// each awaiting its PIN queries. A null cards list throws ArgumentNullException from
        /// Any().
        /// </summary>
        public async Task<string> BuildCardTerminalAndCardsInfoAsync(CardTerminalInfoType terminal, List<CardInfoType> cards)
        {
            var strBuilder = new StringBuilder();

            // The block already ends with a newline, so AppendLine leaves an empty line before
            // "Karten:".
            strBuilder.AppendLine(GetTerminalInfo(terminal));

            strBuilder.AppendLine("Karten:");
            if (!cards.Any())
            {
                strBuilder.AppendLine("\tkeine");
            }

            foreach (var card in cards)
            {
                strBuilder.AppendLine(await GetCardInfoAsync(card));
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Expects IPAddress, ProductInformation and its nested parts to be set; a null anywhere in
        /// those chains throws NullReferenceException.
        /// </summary>
        private string GetTerminalInfo(CardTerminalInfoType terminal)
        {
            var strBuilderTerminal = new StringBuilder();
            strBuilderTerminal.AppendLine($"Name: {terminal.Name}");
            strBuilderTerminal.AppendLine($"Ip: {terminal.IPAddress.Item}");
            // Vendor, product type and version share one "Typ:" line, separated by spaces, and the
            // version's AppendLine ends the line.
            strBuilderTerminal.Append($"Typ: {terminal.ProductInformation.ProductIdentification.ProductVendorID} ");
            strBuilderTerminal.Append($"{terminal.ProductInformation.ProductTypeInformation.ProductType} ");
            strBuilderTerminal.AppendLine($"{terminal.ProductInformation.ProductTypeInformation.ProductTypeVersion}");
            var connected = terminal.Connected ? "Ja" : "Nein";
            strBuilderTerminal.AppendLine($"verbunden: {connected}");
            strBuilderTerminal.AppendLine($"Kartenschächte: {terminal.Slots}");
            return strBuilderTerminal.ToString();
        }

        /// <summary>
        /// Writes the card's fields at two tab levels and the PIN try count at three, so that the
        /// text nests under the card line.
        /// </summary>
        private async Task<string> GetCardInfoAsync(CardInfoType card)
        {
            var strBuilderCard = new StringBuilder();
            strBuilderCard.AppendLine($"\tIccsn: {card.Iccsn} ");
            strBuilderCard.AppendLine($"\t\tTyp: {card.CardType} ");
            strBuilderCard.AppendLine($"\t\tInhaber: {card.CardHolderName}");
            strBuilderCard.AppendLine($"\t\tKartenschacht: {card.SlotId}");
            strBuilderCard.AppendLine($"\t\tEinsteckzeit: {card.InsertTime}");
            strBuilderCard.AppendLine($"\t\tZertifikat Ablaufdatum: {card.CertificateExpirationDate}");

            // SMC-KT cards get no PIN queries. Other cards query PIN.CH, PIN.QES and PIN.SMC in
            // that order, each as a separate card-service call. A query that failed and returned
            // null simply leaves out its line.
            if (card.CardType != CardTypeType.SMCKT)
            {
                var pinStatus = await TryGetPinStatusAsync(card.CardHandle, "PIN.CH");
                if (pinStatus != null)
                {
                    strBuilderCard.AppendLine($"\t\tPinStatus: PIN:CH: {CardService.PinStatusEnumExtensions.MapPinStatus(pinStatus.Status)}");
                    CheckPinTriesLeft(pinStatus.Status, strBuilderCard, pinStatus.TriesLeft);
                }

                pinStatus = await TryGetPinStatusAsync(card.CardHandle, "PIN.QES");
                if (pinStatus != null)
                {
                    strBuilderCard.AppendLine($"\t\tPinStatus: PIN.QES: {CardService.PinStatusEnumExtensions.MapPinStatus(pinStatus.Status)}");
                    CheckPinTriesLeft(pinStatus.Status, strBuilderCard, pinStatus.TriesLeft);
                }

                pinStatus = await TryGetPinStatusAsync(card.CardHandle, "PIN.SMC");
                if (pinStatus != null)
                {
                    strBuilderCard.AppendLine($"\t\tPinStatus: PIN.SMC: {CardService.PinStatusEnumExtensions.MapPinStatus(pinStatus.Status)}");
                    CheckPinTriesLeft(pinStatus.Status, strBuilderCard, pinStatus.TriesLeft);
                }
            }
            return strBuilderCard.ToString();
        }

        /// <summary>
        /// Appends the try count only for VERIFIABLE. Any other status prints no count, because the
        /// count is not written in that case.
        /// </summary>
        private void CheckPinTriesLeft(CardService.PinStatusEnum pinStatus, StringBuilder strBuilder, int triesLeft)
        {
            if (pinStatus == CardService.PinStatusEnum.VERIFIABLE)
            {
                strBuilder.AppendLine($"\t\t\t(Pin-Versuche: {triesLeft})");
            }
        }
    }
}
