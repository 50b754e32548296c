/*
 * Carries the SettlementType whose information changed, so that event handlers receive it along
 * with the standard EventArgs.
 */
using System;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Connect.GDT.Mac.Export.Configuration
{
    public class SettlementTypeInformationChangedEventArgs : EventArgs
    {
		public SettlementType SettlementType { get; }

	    public SettlementTypeInformationChangedEventArgs(SettlementType settlementType)
		{
			SettlementType = settlementType;
		}
    }
}
