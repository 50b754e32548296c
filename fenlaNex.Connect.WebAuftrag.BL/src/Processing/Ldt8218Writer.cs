/*
 * Builds the line list of an LDT export from one or more order-preparation requests. The list has
 * an opening block with sender data, character set, doctor number and the current date, then one
 * block per order with patient, insurance, pregnancy, diagnosis and treatment fields, then a
 * closing block. Each line pairs a field code with a value. Many fields are added unconditionally
 * with a value that may be null, while others are added only when their source is set or an enum
 * case matches. The inherited CharacterSet and Arztnummer feed the opening block, and the
 * inherited size calculation runs once the whole list is built.
 */
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;
using System;
using System.Collections.Generic;
using System.Linq;

namespace fenlaNex.Connect.WebAuftrag.BL.Processing
{
    /// <summary>
    /// Specialises the generic writer base for OrderPrepare requests by supplying the line list.
    /// </summary>
    public class Ldt8218Writer : LdtWriterBase<OrderPrepare>
    {
        /// <summary>
        /// All orders passed in share one opening block and one closing block, and each order
        /// contributes its own block in between, in the order of the array.
        /// </summary>
        protected override List<LdtLine> GetLines(params OrderPrepare[] data)
        {
            List<LdtLine> lines = new List<LdtLine>();
            // The opening block starts with these three fixed lines. Each per-order block and the
            // closing block begin with the same two codes, each with its own values.
            lines.Add(new LdtLine("8000", "8230", true));
            lines.Add(new LdtLine("8100", "00000", true));
            lines.Add(new LdtLine("9212", "LDT1014.01", true));
            // Only the first order supplies the Bsnr for the whole export. With no orders this
            // indexing throws IndexOutOfRangeException, and nothing is returned.
            lines.Add(new LdtLine("0201", data[0].Order.Bsnr, true));

            // Maps the inherited CharacterSet to the digits 1 to 4. Any other value throws, so an
            // unsupported setting stops the export before a single order is written.
            switch (CharacterSet)
            {
                case LdtCharacterSet.Ascii:
                    lines.Add(new LdtLine("9106", "1", true));
                    break;

                case LdtCharacterSet.Ibm:
                    lines.Add(new LdtLine("9106", "2", true));
                    break;

                case LdtCharacterSet.Iso8859_1:
                    lines.Add(new LdtLine("9106", "3", true));
                    break;

                case LdtCharacterSet.Iso8859_15:
                    lines.Add(new LdtLine("9106", "4", true));
                    break;

                default:
                    throw new InvalidOperationException("Character set not supported.");
            }

            // A null, empty or whitespace-only Arztnummer is replaced by "000".
            lines.Add(new LdtLine("8312", String.IsNullOrWhiteSpace(Arztnummer) ? "000" : Arztnummer, true));
            // Stamps the local date at build time as eight digits: year, month, day.
            lines.Add(new LdtLine("9103", String.Format("{0:yyyyMMdd}", DateTime.Now), true));

            foreach (OrderPrepare order in data)
            {
                lines.Add(new LdtLine("8000", "8218", true));
                lines.Add(new LdtLine("8100", "00000", true));
                // This code is written with a null value at the head of every block. A second line
                // with the same code and a letter follows further down when the account type
                // matches one of four cases.
                lines.Add(new LdtLine("8609", null, true));

                // The inducer's Bsnr is added only when it is present and not blank. A missing
                // FirstInducer is tolerated through the null-conditional access.
                if (!String.IsNullOrWhiteSpace(order.Order.FirstInducer?.Bsnr))
                {
                    lines.Add(new LdtLine("4218", order.Order.FirstInducer?.Bsnr, true));
                }

                lines.Add(new LdtLine("4242", order.Order.Lanr, true));
                lines.Add(new LdtLine("3101", order.Patient.Lastname, true));
                lines.Add(new LdtLine("3102", order.Patient.Firstname, true));

                // When this check fails, the date line is still written as eight zeros, so the
                // field is always present.
                if (order.Patient.DateOfBirth != null && order.Patient.DateOfBirth.Year > 0)
                {
                    lines.Add(new LdtLine("3103", String.Format("{0:yyyyMMdd}", order.Patient.DateOfBirth), true));
                }
                else
                {
                    lines.Add(new LdtLine("3103", "00000000", true));
                }

                lines.Add(new LdtLine("3104", order.Patient?.Title, true));

                // The insurant number is routed by shape. Seven characters get the prefix "10"
                // under 3105, so "1234567" becomes "101234567". Other numbers starting with a
                // digit go to 3105 unchanged, and numbers starting with any other character go to
                // 3119.
                if (!String.IsNullOrWhiteSpace(order.Order.Insurance?.InsurantNumber))
                {
                    if (order.Order.Insurance.InsurantNumber.Length == 7)
                    {
                        lines.Add(new LdtLine("3105", "10" + order.Order.Insurance.InsurantNumber, true));
                    }
                    else if (Char.IsDigit(order.Order.Insurance.InsurantNumber[0]))
                    {
                        lines.Add(new LdtLine("3105", order.Order.Insurance.InsurantNumber, true));
                    }
                    else
                    {
                        lines.Add(new LdtLine("3119", order.Order.Insurance.InsurantNumber, true));
                    }
                }

                // This is added independently of the branch above. A number starting with a
                // non-digit plus a set InsurantId therefore yields two 3119 lines.
                if (!String.IsNullOrWhiteSpace(order.Order.Insurance?.InsurantId))
                {
                    lines.Add(new LdtLine("3119", order.Order.Insurance.InsurantId, true));

                }

                // These address lines, and the post-box lines below, are always written. A missing
                // Address or PostBox just leaves their values null.
                lines.Add(new LdtLine("3107", order.Patient.Address?.Street, true));
                lines.Add(new LdtLine("3109", order.Patient.Address?.Number, true));
                lines.Add(new LdtLine("3112", order.Patient.Address?.Zip, true));
                lines.Add(new LdtLine("3114", order.Patient.Address?.CountryCode, true));
                lines.Add(new LdtLine("3113", order.Patient.Address?.City, true));

                lines.Add(new LdtLine("3121", order.Patient.PostBox?.Zip, true));
                lines.Add(new LdtLine("3122", order.Patient.PostBox?.City, true));
                lines.Add(new LdtLine("3123", order.Patient.PostBox?.PostBox, true));
                lines.Add(new LdtLine("3124", order.Patient.PostBox?.CountryCode, true));

                // Insurance types other than the three mapped ones, and a missing Insurance,
                // produce no 3108 line.
                if (order.Order.Insurance != null)
                {
                    switch (order.Order.Insurance.InsuranceType)
                    {
                        case OrderPrepareInsuranceType.Member:
                            lines.Add(new LdtLine("3108", "1", true));
                            break;

                        case OrderPrepareInsuranceType.FamilyInsurance:
                            lines.Add(new LdtLine("3108", "3", true));
                            break;

                        case OrderPrepareInsuranceType.Pensioneer:
                            lines.Add(new LdtLine("3108", "5", true));
                            break;
                    }
                }
                // IsPregnant has three states: true writes "1" and false writes "0", while null
                // omits both this line and the duration line below.
                if (order.Order.Pregnancy?.IsPregnant != null)
                {
                    lines.Add(new LdtLine("8510", order.Order.Pregnancy.IsPregnant.Value ? "1" : "0", true));

                }
                
                if (order.Order.Pregnancy?.IsPregnant == true)
                {
                    // Weeks are padded to two digits and days follow with at least one digit. For
                    // example, 7 weeks 3 days gives "073" and 12 weeks 5 days gives "125"; a days
                    // value of 10 or more makes the result longer.
                    lines.Add(new LdtLine("8511", String.Format("{0:00}{1:0}", order.Order.Pregnancy.DurationInWeeks, 
                        order.Order.Pregnancy.DurationInDays), true));

                }
                

                // The cycle date is written only when it has a value.
                if (order.Order.FirstDayOfLastCycle != null)
                {
                    lines.Add(new LdtLine("8512", order.Order.FirstDayOfLastCycle.Value.ToString("yyyyMMdd"), true));
                }

                // Gender values outside the four mapped cases produce no 3110 line.
                switch (order.Patient.Gender)
                {
                    case Gender.Male:
                        lines.Add(new LdtLine("3110", "M", true));
                        break;

                    case Gender.Female:
                        lines.Add(new LdtLine("3110", "W", true));
                        break;

                    case Gender.Unknown:
                        lines.Add(new LdtLine("3110", "U", true));
                        break;

                    case Gender.Diverse:
                        lines.Add(new LdtLine("3110", "X", true));
                        break;
                }

                // The external patient id fills two fields, 8405 and 3000, with the same value.
                lines.Add(new LdtLine("8405", order.Patient.ExternalPatientId, true));
                lines.Add(new LdtLine("3000", order.Patient.ExternalPatientId, true));

                if (order.Order.Insurance != null)
                {
                    // Panel patients also get 4239 with "28". Account types outside these four add
                    // no second 8609 line.
                    switch (order.Order.Insurance.AccountType)
                    {
                        case OrderPrepareAccountType.PanelPatient:
                            lines.Add(new LdtLine("8609", "K", true));
                            lines.Add(new LdtLine("4239", "28", true));
                            break;

                        case OrderPrepareAccountType.PrivatePatient:
                            lines.Add(new LdtLine("8609", "P", true));
                            break;
                        
                        case OrderPrepareAccountType.OtherInvoiceRecipient:
                            lines.Add(new LdtLine("8609", "X", true));
                            break;
                        
                        case OrderPrepareAccountType.Sender:
                            lines.Add(new LdtLine("8609", "E", true));
                            break;
                    }
                }

                // This check reads Insurance without a null guard, so an order without one throws
                // NullReferenceException here. The billing section is chosen in this order: an
                // explicit CostCarrierBillingSection first. Failing that, panel patients get "01"
                // when the insurer name contains "SVA" (matched case-sensitively) and "00"
                // otherwise. Other account types without an explicit section get no 4106 line.
                if (!String.IsNullOrWhiteSpace(order.Order.Insurance.CostCarrierBillingSection))
                {
                    lines.Add(new LdtLine("4106", order.Order.Insurance.CostCarrierBillingSection, true));
                }
                else if (order.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient &&
                    !String.IsNullOrWhiteSpace(order.Order.Insurance.HealthInsuranceName) &&
                    order.Order.Insurance.HealthInsuranceName.Contains("SVA"))
                {
                    lines.Add(new LdtLine("4106", "01", true));
                }
                else if (order.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient)
                {
                    lines.Add(new LdtLine("4106", "00", true));
                }
                // Unknown, and any group not listed below, adds no 4131 line.
                if (order.Order.SpecialPersonGroup != SpecialPersonGroup.Unknown)
                {
                    switch (order.Order.SpecialPersonGroup)
                    {
                        case SpecialPersonGroup.SozialhilfeEmpfaenger:
                            lines.Add(new LdtLine("4131", "4", true));
                            break;

                        case SpecialPersonGroup.Bvg:
                            lines.Add(new LdtLine("4131", "6", true));
                            break;

                        case SpecialPersonGroup.Sva:
                            lines.Add(new LdtLine("4131", "7", true));
                            break;

                        case SpecialPersonGroup.SvaPauschal:
                            lines.Add(new LdtLine("4131", "8", true));
                            break;

                        case SpecialPersonGroup.Asylbewerber:
                            lines.Add(new LdtLine("4131", "9", true));
                            break;
                    }

                }

                // The insurer name is always written. The VKNR below is written for every account
                // type except private patients.
                lines.Add(new LdtLine("2002", order.Order.Insurance.HealthInsuranceName, true));
                
                if (order.Order.Insurance.AccountType != OrderPrepareAccountType.PrivatePatient)
                {
                    lines.Add(new LdtLine("4104", order.Order.Insurance.BillingVKNR, true));
                }

                

                // A seven-character insurer number gets the prefix "10", so "1234567" becomes
                // "101234567". For panel patients without a Wop, a 3116 line with "00" is added
                // first.
                if (order.Order.Insurance?.HealthInsuranceNumber?.Length == 7)
                {
                    if (order.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient &&
                        String.IsNullOrWhiteSpace(order.Order.Insurance.Wop))
                    {
                        lines.Add(new LdtLine("3116", "00", true));
                    }

                    lines.Add(new LdtLine("4111", "10" + order.Order.Insurance.HealthInsuranceNumber, true));
                }
                else
                {
                    // Other numbers are written unchanged, and the "00" line is added only for
                    // numbers of at least five characters. A null number fails this comparison and
                    // is still written as a null 4111 value.
                    if (order.Order.Insurance?.HealthInsuranceNumber?.Length >= 5 &&
                        order.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient &&
                        String.IsNullOrWhiteSpace(order.Order.Insurance.Wop))
                    {
                        lines.Add(new LdtLine("3116", "00", true));
                    }

                    lines.Add(new LdtLine("4111", order.Order.Insurance.HealthInsuranceNumber, true));
                }

                // DMP identifiers map to 1 through 6; any other value writes no 4132 line.
                switch (order.Order.DmpIdentifier)
                {
                    case DmpIdentifier.DiabetesType2:
                        lines.Add(new LdtLine("4132", "1", true));
                        break;

                    case DmpIdentifier.BreastCancer:
                        lines.Add(new LdtLine("4132", "2", true));
                        break;

                    case DmpIdentifier.CoronaryHeartDisease:
                        lines.Add(new LdtLine("4132", "3", true));
                        break;

                    case DmpIdentifier.DiabetesType1:
                        lines.Add(new LdtLine("4132", "4", true));
                        break;

                    case DmpIdentifier.Asthma:
                        lines.Add(new LdtLine("4132", "5", true));
                        break;

                    case DmpIdentifier.Copd:
                        lines.Add(new LdtLine("4132", "6", true));
                        break;
                }

                // The Wop is written only when it is set, which is exactly when the "00" lines
                // above are skipped, so an order never gets two 3116 lines.
                if (!String.IsNullOrWhiteSpace(order.Order.Insurance?.Wop))
                {
                    lines.Add(new LdtLine("3116", order.Order.Insurance.Wop, true));
                }

                // ICD-10 codes are written twice: each once under 6001 here, and again under 4207
                // after the diagnosis entries.
                foreach (string icd in order.Order.Icd10Codes)
                {
                    lines.Add(new LdtLine("6001", icd, true));
                }

                foreach (string pregCond in order.Order.Diagnosis)
                {
                    lines.Add(new LdtLine("4207", pregCond, true));
                }

                foreach (string pregCond in order.Order.Icd10Codes)
                {
                    lines.Add(new LdtLine("4207", pregCond, true));
                }

                // Treatment types map to 1 through 4; other values write no 4221 line.
                switch (order.Order.TreatmentType)
                {
                    case OrderPrepareTreatmentType.Curative:
                        lines.Add(new LdtLine("4221", "1", true));
                        break;

                    case OrderPrepareTreatmentType.Preventive:
                        lines.Add(new LdtLine("4221", "2", true));
                        break;

                    case OrderPrepareTreatmentType.Abortion:
                        lines.Add(new LdtLine("4221", "3", true));
                        break;

                    case OrderPrepareTreatmentType.EvidenceMedicalTreatment:
                        lines.Add(new LdtLine("4221", "4", true));
                        break;
                }

                // ExclusionNumber is written for every order, whether or not it is null.
                lines.Add(new LdtLine("4229", order.Order.ExclusionNumber, true));
                
            }

            // The closing block is written once, after all orders.
            lines.Add(new LdtLine("8000", "8231", true));
            lines.Add(new LdtLine("8100", "00000", true));
            lines.Add(new LdtLine("9202", "00000000", true));

            // This runs only after the closing block is in place, so the calculation covers every
            // line of the finished list.
            CalculatePacketSizesAndTotalSize(lines);
            return lines;
        }
    }
}
