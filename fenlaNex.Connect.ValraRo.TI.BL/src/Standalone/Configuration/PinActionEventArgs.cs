using System;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone.Configuration
{
    /// <summary>
    /// A PIN action asked for in a sign window: the card handle and the PIN type ("PIN.CH",
    /// "PIN.QES").
    /// </summary>
    public class PinActionEventArgs : EventArgs
    {
        public string CardHandle { get; private set; }

        public string PinType { get; private set; }

        public PinActionEventArgs(string cardHandle, string pinType)
        {
            this.CardHandle = cardHandle;
            this.PinType = pinType;
        }
    }
}
