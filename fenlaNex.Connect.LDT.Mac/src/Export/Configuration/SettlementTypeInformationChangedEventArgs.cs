/*
 * Event data that carries a SettlementType, set once in the constructor and read-only afterwards.
 */
using System;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Connect.LDT.Mac.Export.Configuration
{
    public class SettlementTypeInformationChangedEventArgs : EventArgs
    {
        public SettlementType SettlementType { get; }

        public SettlementTypeInformationChangedEventArgs(SettlementType settlementType)
        {
            this.SettlementType = settlementType;
        }
    }
}
