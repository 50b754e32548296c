/*
 * Two small holders each pair a card-service PIN outcome or PIN state with the try count left. The
 * outcome is fixed once built, but TriesLeft stays writable.
 */
namespace fenlaNex.Connect.TI.Services
{
    public class PinResult
    {
        public PinResult(CardService.PinResultEnum result, int triesLeft)
        {
            Result = result;
            TriesLeft = triesLeft;
        }

        public CardService.PinResultEnum Result { get; private set; }
        public int TriesLeft { get; set; }
    }

    public class PinStatus
    {
        public PinStatus(CardService.PinStatusEnum result, int triesLeft)
        {
            Status = result;
            TriesLeft = triesLeft;
        }

        public CardService.PinStatusEnum Status { get; private set; }
        public int TriesLeft { get; set; }
    }
}
