using fenlaNex.Connect.TI.Services;
using fenlaNex.Connect.TI.Services.Soap.EventService;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone.Configuration
{
    /// <summary>
    /// One HBA of the sign windows' card choice: the card as the Konnektor lists it and the states
    /// of its PIN.CH and PIN.QES (null where the Konnektor gave none).
    /// </summary>
    public class CardSelection
    {
        public CardSelection(Card cardInfo, PinStatus pinStatusCH, PinStatus pinStatusQES)
        {
            CardInfo = cardInfo;
            PinStatusCH = pinStatusCH;
            PinStatusQES = pinStatusQES;
        }

        public Card CardInfo { get; }

        public PinStatus PinStatusCH { get; }

        public PinStatus PinStatusQES { get; }

        public override string ToString() => $"{CardInfo.CardHolderName} ({CardInfo.Iccsn})";
    }
}
