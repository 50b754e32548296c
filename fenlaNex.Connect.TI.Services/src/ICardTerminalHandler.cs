/*
 * Card-terminal contract built on the generated EventService types: looking up terminals and their
 * cards, and verifying, querying, changing and unblocking PINs by card handle and PIN type.
 */
using fenlaNex.Connect.TI.Services.EventService;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace fenlaNex.Connect.TI.Services
{
    public interface ICardTerminalHandler
    {
        Task<CardTerminalInfoType> GetCardTerminalAsync(string cardTerminalId);
        Task<List<CardTerminalInfoType>> GetCardTerminalsAsync();
        Task<List<CardInfoType>> GetCardsAsync(string cardTerminalId);
        /// <summary>
        /// This overload filters by a CardTypeType enum value instead of a string.
        /// </summary>
        Task<List<CardInfoType>> GetCardsAsync(string cardTerminalId, CardTypeType cardType);
        Task<PinResult> VerifyPinAsync(string cardHandle, string pinType);
        Task<PinStatus> TryGetPinStatusAsync(string cardHandle, string pinType);
        Task<PinResult> ChangePinAsync(string cardHandle, string pinType);
        Task<PinResult> UnblockPinAsync(string cardHandle, string pinType, bool setNewPin);
        /// <summary>
        /// Takes an already fetched terminal and card list rather than an id.
        /// </summary>
        Task<string> BuildCardTerminalAndCardsInfoAsync(CardTerminalInfoType terminal, List<CardInfoType> cards);
    }
}
