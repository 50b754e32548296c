/*
 * Card-terminal contract built on the Soap.EventService types, with the same operations as
 * ICardTerminalHandler. Every method here takes an optional CancellationToken that defaults to
 * none.
 */
using fenlaNex.Connect.TI.Services.Soap.EventService;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Services
{
    public interface ICardTerminalHandlerSoap
    {
        Task<CardTerminal> GetCardTerminalAsync(string cardTerminalId, CancellationToken cancellationToken = default);
        Task<List<CardTerminal>> GetCardTerminalsAsync(CancellationToken cancellationToken = default);
        Task<List<Card>> GetCardsAsync(string cardTerminalId, CancellationToken cancellationToken = default);
        /// <summary>
        /// The card type filter here is a plain string, so no enum limits which values callers can
        /// pass.
        /// </summary>
        Task<List<Card>> GetCardsAsync(string cardTerminalId, string cardType, CancellationToken cancellationToken = default);
        Task<PinResult> TryVerifyPinAsync(string cardHandle, string pinType, CancellationToken cancellationToken = default);
        Task<PinStatus> TryGetPinStatusAsync(string cardHandle, string pinType, CancellationToken cancellationToken = default);
        Task<PinResult> TryChangePinAsync(string cardHandle, string pinType, CancellationToken cancellationToken = default);
        Task<PinResult> TryUnblockPinAsync(string cardHandle, string pinType, bool setNewPin, CancellationToken cancellationToken = default);
        /// <summary>
        /// Takes a terminal and a card list as inputs rather than an id, so the caller supplies
        /// data it has already fetched, for example through GetCardTerminalAsync and GetCardsAsync.
        /// </summary>
        Task<string> BuildCardTerminalAndCardsInfoAsync(CardTerminal terminal, List<Card> cards, CancellationToken cancellationToken = default);
    }
}
