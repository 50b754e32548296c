/*
 * Selects when the preprocessor requests extended insurance data; Description attributes hold the
 * German display labels.
 */
using System.ComponentModel;

namespace fenlaNex.Connect.App.InsuranceData
{
    public enum ExtendInsuranceDataMode
    {
        [Description("Immer anzeigen")]
        Always,
        [Description("Nur SKT-Fälle")]
        OnlyIfSkt,
        [Description("Nur bei fehlenden Daten")]
        OnlyIfDataMissing,
        [Description("Nie anzeigen")]
        Never
    }
}
