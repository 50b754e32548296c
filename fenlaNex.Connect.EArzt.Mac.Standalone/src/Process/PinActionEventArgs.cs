/*
 * Event data that carries a card handle and a PIN type, both fixed by the constructor.
 */
using System;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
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
