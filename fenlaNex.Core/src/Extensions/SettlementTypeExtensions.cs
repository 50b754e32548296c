/*
 * Maps each SettlementType value to the German label shown in the UI through a single switch. Most
 * labels are fixed, the collective-invoice label can come from the caller, and an unhandled value
 * throws. Several values share a label, e.g. the Mibi and Patho patient, sender, invoice-recipient
 * and IGeL variants, so a label cannot be mapped back to one type.
 */
using System;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Core.Extensions
{
    /// <summary>
    /// Zur Transformation von <see cref="SettlementType"/> in TreeView-Items.
    /// </summary>
    public static class SettlementTypeExtensions
    {
        /// <summary>
        /// Liefert für einen <see cref="SettlementType"/>-Wert die Anzeige-Bezeichnung.
        /// </summary>
        /// <param name="settlementType"><see cref="SettlementType"/>-Wert.</param>
        /// <param name="collectiveInvoiceOrHzvContractName">
        /// Falls der Abrechnungstyp <see cref="SettlementType.CollectiveInvoice"/> ist, ist hier der Name des
        /// Abrechnungsmodells anzugeben. Ist kein Name angegeben, wird 'Sammelrechnung' geliefert.
        /// Ist der Abrechnungstyp <see cref="SettlementType.HzvContractComplexService"/> ist hier die Anzeigebezeichnung
        /// des Abrechnungsmodells anzugeben.
        /// </param>
        /// <returns>Anzeige-Bezeichnung. Wird im UI angezeigt und darf für die Einsendung nicht ausgewertet werden!</returns>
        public static string GetDisplayName(this SettlementType settlementType,
            string collectiveInvoiceOrHzvContractName = "")
        {
            // Any value added to SettlementType needs its own case here, otherwise the default
            // branch throws at runtime.
            switch (settlementType)
            {
                case SettlementType.Unknown:
                    return "Unbekannt";
                case SettlementType.PrivateLg:
                    return "Privat LG";
                case SettlementType.PrivateGoae:
                    return "Privat (GOÄ)";
                case SettlementType.HealthInsuranceLg:
                    return "Kassen LG";
                // Returns a fixed label; the name argument is read only in the CollectiveInvoice
                // case.
                case SettlementType.HzvContractComplexService:
                    return "HzV / Komplexleistungen";
                case SettlementType.HealthInsuranceEbm:
                    return "Kasse (EBM)";
                case SettlementType.CollectiveInvoice:
                    // A null, empty or whitespace-only name falls back to the generic label;
                    // otherwise the name comes back exactly as passed, since the interpolation
                    // adds nothing around it.
                    return string.IsNullOrWhiteSpace(collectiveInvoiceOrHzvContractName)
                        ? "Sammelrechnung"
                        : $"{collectiveInvoiceOrHzvContractName}";
                case SettlementType.IgelInPrivateLg:
                    return "IGeL in Privat LG";
                case SettlementType.Igel:
                    return "IGeL";
                case SettlementType.IgelPvs:
                    return "IGeL PVS";
                case SettlementType.MibiPanelPatient:
                    return "Kassenpatient";
                case SettlementType.MibiPrivatePatient:
                    return "Privatpatient";
                case SettlementType.MibiSender:
                    return "Einsender";
                case SettlementType.MibiOtherInvoiceRecipient:
                    return "Anderer Rechnungsempfänger";
                case SettlementType.HealthInsuranceEbmPreventive:
                    return "Kasse (EBM) präventiv";
                case SettlementType.HealthInsuranceEbmPattern6:
                    return "Kasse (EBM) - Muster 06";
                case SettlementType.HealthInsuranceEbmPattern39:
                    return "Kasse (EBM) - Muster 39";
                // MibiIgel and MiBiIgelPVS reuse the labels of Igel and IgelPvs.
                case SettlementType.MibiIgel:
                    return "IGeL";
                case SettlementType.MiBiIgelPVS:
                    return "IGeL PVS";
                // The Patho cases repeat the labels of the matching Mibi cases one for one.
                case SettlementType.PathoPanelPatient:
                    return "Kassenpatient";
                case SettlementType.PathoPrivatePatient:
                    return "Privatpatient";
                case SettlementType.PathoSender:
                    return "Einsender";
                case SettlementType.PathoOtherInvoiceRecipient:
                    return "Anderer Rechnungsempfänger";
                case SettlementType.PathoIgel:
                    return "IGeL";
                case SettlementType.PathoIgelPVS:
                    return "IGeL PVS";
                default:
                    // Also reached by integers cast to SettlementType that match no member; the
                    // message names the enum and the value.
                    throw new NotImplementedException(string.Format("{0} mit Wert '{1}' ist nicht implementiert!",
                        nameof(SettlementType), settlementType));
            }
        }
    }
}
