/*
 * Holds the fixed option lists for entering insurance data (account types, insurance types and
 * cost-carrier codes), each entry paired with German display text.
 */
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.fenlaNex.BL.InsuranceData.Types
{
    public static class InsuranceDataTypes { 
        /// <summary>
        /// Every entry here has a description, so ToString shows the German text rather than the
        /// enum name; the array order is the order callers get when they iterate or bind it.
        /// </summary>
        public static AccountTypeSelectionItem[] AccountTypes = {
            new AccountTypeSelectionItem(OrderPrepareAccountType.PanelPatient, "Kassenpatient"),
            new AccountTypeSelectionItem(OrderPrepareAccountType.PrivatePatient, "Privatpatient"),
            new AccountTypeSelectionItem(OrderPrepareAccountType.OtherInvoiceRecipient, "andere Rechnungsempfänger, z.B. BG"),
            new AccountTypeSelectionItem(OrderPrepareAccountType.Sender, "Einsender (persönlich)"),
        };
        
        /// <summary>
        /// These fields are static and writable, so all callers share the same arrays and see any
        /// reassignment or element change.
        /// </summary>
        public static InsuranceTypeSelectionItem[] InsuranceTypes = {
            new InsuranceTypeSelectionItem(OrderPrepareInsuranceType.Member, "Mitglied"),
            new InsuranceTypeSelectionItem(OrderPrepareInsuranceType.FamilyInsurance, "Familienversichert"),
            new InsuranceTypeSelectionItem(OrderPrepareInsuranceType.Pensioneer, "Rentner"),
        };

        /// <summary>
        /// Codes are strings from "00" to "08" with the leading zero kept; "0" or the number 0
        /// would not match "00".
        /// </summary>
        public static CostCarrierSelectionItem[] CostCarrierTypes = {
            new CostCarrierSelectionItem("00", "Primärabrechnung"),
            new CostCarrierSelectionItem("01", "Sozialversicherungsabkommen (SVA)"),
            new CostCarrierSelectionItem("02", "Bundesversorgungsgesetz (BVG)"),
            new CostCarrierSelectionItem("03", "Bundesentschädigungsgesetz (BEG)"),
            new CostCarrierSelectionItem("04", "Grenzgänger (GG)"),
            new CostCarrierSelectionItem("05", "Rheinschiffer (RHS)"),
            new CostCarrierSelectionItem("06", "Sozialhilfeträger ohne Asylstellen (SHT)"),
            new CostCarrierSelectionItem("07", "Bundesvertriebenengesetz (BVFG)"),
            new CostCarrierSelectionItem("08", "Asylstellen (AS)"),
        };
    }
}
