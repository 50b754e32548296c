/*
 * Builds the line list for an LDT export of lab orders. It adds one header record, then one 8218
 * record per OrderPrepare, then a closing record. Each line is an LdtLine holding a field code and
 * a value, and each record starts with field 8000 followed by 8100 "00000". The header takes the
 * BSNR from the first order only, plus the writer's CharacterSet and Arztnummer. The finished
 * list, from header to trailer, goes to CalculatePacketSizesAndTotalSize before it is returned.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Connect.LDT.BL.Processing;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using fenlaNex.Core.Common.Order;

namespace fenlaNex.Connect.SyneRio.BL.Processing
{
    public class Ldt8218Writer : LdtWriterBase<OrderPrepare>
    {
        /// <summary>
        /// Needs at least one element, because the header reads data[0].Order.Bsnr and an empty
        /// call fails there. Records come out in the order of the array, and inside each record the
        /// fields are added in the fixed order written below.
        /// </summary>
        protected override List<LdtLine> GetLines(params OrderPrepare[] data)
        {
            var ldtLines = new List<LdtLine>();

            // The header record is opened with 8000 = 8230 and is closed at the end of the method
            // by the 8000 = 8231 record.
            ldtLines.Add(new LdtLine("8000", "8230", true));
            ldtLines.Add(new LdtLine("8100", "00000", true));
            ldtLines.Add(new LdtLine("9212", "LDT1014.01", true));
            ldtLines.Add(new LdtLine("0201", data[0].Order.Bsnr, true));

            // Maps the writer's CharacterSet to field 9106 as 1 to 4. Any other enum value throws
            // InvalidOperationException, so no list is built for an unsupported character set.
            switch (this.CharacterSet)
            {
                case LdtCharacterSet.Ascii:
                    ldtLines.Add(new LdtLine("9106", "1", true));
                    break;
                case LdtCharacterSet.Ibm:
                    ldtLines.Add(new LdtLine("9106", "2", true));
                    break;
                case LdtCharacterSet.Iso8859_1:
                    ldtLines.Add(new LdtLine("9106", "3", true));
                    break;
                case LdtCharacterSet.Iso8859_15:
                    ldtLines.Add(new LdtLine("9106", "4", true));
                    break;
                default:
                    throw new InvalidOperationException("Character set not supported.");
            }

            // A null, empty or whitespace Arztnummer is written as "000", so field 8312 is always
            // present in the header.
            ldtLines.Add(new LdtLine("8312", string.IsNullOrWhiteSpace(this.Arztnummer) ? "000" : this.Arztnummer, true));
            // Uses the local clock at the moment of the call, formatted as yyyyMMdd; for example 5
            // March 2024 becomes "20240305".
            ldtLines.Add(new LdtLine("9103", $"{DateTime.Now:yyyyMMdd}", true));

            foreach (var orderPrepare in data)
            {

                // Each order gets its own 8218 record, so an array of three orders yields three
                // such records between the header and the closing record.
                ldtLines.Add(new LdtLine("8000", "8218", true));
                ldtLines.Add(new LdtLine("8100", "00000", true));

                ldtLines.Add(new LdtLine("8609", null, true)); //type of account

                // The empty branch means no 4218 line is written when the first inducer, or its
                // BSNR, is missing or blank.
                if (string.IsNullOrWhiteSpace(orderPrepare.Order.FirstInducer?.Bsnr))
                {
                }
                else
                {
                    ldtLines.Add(new LdtLine("4218", orderPrepare.Order.FirstInducer?.Bsnr, true)); //BSNR of the requesting doctor
                }
                
                ldtLines.Add(new LdtLine("4242", orderPrepare.Order.Lanr, true)); //LANR of the requesting doctor
                ldtLines.Add(new LdtLine("3101", orderPrepare.Patient.Lastname, true)); //lastname
                ldtLines.Add(new LdtLine("3102", orderPrepare.Patient.Firstname, true)); //firstname
                // When the test passes, the date is formatted as yyyyMMdd. Otherwise eight zeros
                // are written, so field 3103 is always present.
                if (orderPrepare.Patient.DateOfBirth != null && orderPrepare.Patient.DateOfBirth.Year > 0)
                {
                    ldtLines.Add(new LdtLine("3103", $"{orderPrepare.Patient.DateOfBirth:yyyyMMdd}", true)); //date of birth
                }
                else
                {
                    ldtLines.Add(new LdtLine("3103", "00000000", true)); //date of birth
                }

                ldtLines.Add(new LdtLine("3104", orderPrepare.Patient?.Title, true)); //title

                // Routes the insurant number by its shape: exactly 7 characters goes to 3105 with
                // "10" in front, for example "1234567" becomes "101234567". A longer or shorter
                // number that starts with a digit goes to 3105 unchanged. One that starts with a
                // non-digit goes to 3119. Blank numbers are skipped.
                if (!string.IsNullOrWhiteSpace(orderPrepare.Order.Insurance?.InsurantNumber))
                {
                    if (orderPrepare.Order.Insurance.InsurantNumber.Length == 7)
                    {
                        ldtLines.Add(new LdtLine("3105", $"10{orderPrepare.Order.Insurance.InsurantNumber}", true));
                    }
                    else
                    {
                        if (char.IsDigit(orderPrepare.Order.Insurance.InsurantNumber[0]))
                        {
                            ldtLines.Add(new LdtLine("3105", orderPrepare.Order.Insurance.InsurantNumber, true));
                        }
                        else
                        {
                            ldtLines.Add(new LdtLine("3119", orderPrepare.Order.Insurance.InsurantNumber, true));
                        }
                    }
                }

                // Runs independently of the number above, so a record can hold two 3119 lines when
                // the number starts with a letter and an InsurantId is also set.
                if (!string.IsNullOrWhiteSpace(orderPrepare.Order.Insurance?.InsurantId))
                {
                    ldtLines.Add(new LdtLine("3119", orderPrepare.Order.Insurance.InsurantId, true));
                }


                ldtLines.Add(new LdtLine("3107", orderPrepare.Patient.Address?.Street, true)); //street
                ldtLines.Add(new LdtLine("3109", orderPrepare.Patient.Address?.Number, true)); //street number
                ldtLines.Add(new LdtLine("3112", orderPrepare.Patient.Address?.Zip, true)); //zip
                ldtLines.Add(new LdtLine("3114", orderPrepare.Patient.Address?.CountryCode, true)); //country code
                ldtLines.Add(new LdtLine("3113", orderPrepare.Patient.Address?.City, true)); //city
                // The postbox lines read from Patient.PostBox and the lines above read from
                // Patient.Address. A missing object gives null values through the ?. operator
                // rather than an exception.
                ldtLines.Add(new LdtLine("3121", orderPrepare.Patient.PostBox?.Zip, true)); //zip
                ldtLines.Add(new LdtLine("3122", orderPrepare.Patient.PostBox?.City, true)); //city
                ldtLines.Add(new LdtLine("3123", orderPrepare.Patient.PostBox?.PostBox, true)); //PostBox
                ldtLines.Add(new LdtLine("3124", orderPrepare.Patient.PostBox?.CountryCode, true)); //country code

                // Only Member, FamilyInsurance and Pensioneer produce a 3108 line, as 1, 2 and 5.
                // Any other insurance type adds nothing.
                if (orderPrepare.Order.Insurance != null)
                {
                    switch (orderPrepare.Order.Insurance.InsuranceType)
                    {
                        case OrderPrepareInsuranceType.Member:
                            ldtLines.Add(new LdtLine("3108", "1", true));
                            break;
                        case OrderPrepareInsuranceType.FamilyInsurance:
                            ldtLines.Add(new LdtLine("3108", "2", true));
                            break;
                        case OrderPrepareInsuranceType.Pensioneer:
                            ldtLines.Add(new LdtLine("3108", "5", true));
                            break;
                    }
                }

                // 8510 is written whenever pregnancy status is known, as "1" or "0". The
                // gestational age in 8511 follows only when the patient is pregnant.
                if (orderPrepare.Order.Pregnancy?.IsPregnant != null)
                {
                    ldtLines.Add(new LdtLine("8510", (orderPrepare.Order.Pregnancy.IsPregnant.Value ? "1" : "0"), true));
                }

                if (orderPrepare.Order.Pregnancy?.IsPregnant == true)
                {
                    // Weeks are padded to two digits and days written with at least one digit; 12
                    // weeks 3 days gives "123", and 5 weeks 0 days gives "050".
                    ldtLines.Add(new LdtLine("8511", $"{orderPrepare.Order.Pregnancy.DurationInWeeks:00}{orderPrepare.Order.Pregnancy.DurationInDays:0}", true));
                }

                if (orderPrepare.Order.FirstDayOfLastCycle.HasValue)
                {
                    ldtLines.Add(new LdtLine("8512", orderPrepare.Order.FirstDayOfLastCycle.Value.ToString("yyyyMMdd"), true));
                }

                // The four known genders map to M, W, U and X. Any other value leaves field 3110
                // out.
                switch (orderPrepare.Patient.Gender)
                {
                    case Gender.Male:
                        ldtLines.Add(new LdtLine("3110", "M", true)); //gender code
                        break;
                    case Gender.Female:
                        ldtLines.Add(new LdtLine("3110", "W", true)); //gender code
                        break;
                    case Gender.Unknown:
                        ldtLines.Add(new LdtLine("3110", "U", true)); //gender code
                        break;
                    case Gender.Undefined:
                        ldtLines.Add(new LdtLine("3110", "X", true)); //gender code
                        break;
                }

                // The same external patient id is written twice, under 8405 and under 3000.
                ldtLines.Add(new LdtLine("8405", orderPrepare.Patient.ExternalPatientId, true)); //patient id
                ldtLines.Add(new LdtLine("3000", orderPrepare.Patient.ExternalPatientId, true)); //patient id

                if (orderPrepare.Order.Insurance != null)
                {
                    // PanelPatient is the only account type that adds a second line, 4239 = "28",
                    // next to its 8609 = "K". Account types not listed add nothing here.
                    switch (orderPrepare.Order.Insurance.AccountType)
                    {
                        case OrderPrepareAccountType.PanelPatient:
                            ldtLines.Add(new LdtLine("8609", "K", true)); //type of account statutory insurance (blue card)
                            ldtLines.Add(new LdtLine("4239", "28", true));//type of account statutory insurance (blue card)
                            break;
                        case OrderPrepareAccountType.PrivatePatient:
                            ldtLines.Add(new LdtLine("8609", "P", true)); //type of account self-payer patient 
                            break;
                        case OrderPrepareAccountType.OtherInvoiceRecipient:
                            ldtLines.Add(new LdtLine("8609", "X", true)); //type of account private patient
                            break;
                        case OrderPrepareAccountType.Sender:
                            ldtLines.Add(new LdtLine("8609", "E", true)); //type of account another insurance
                            break;
                    }
                }

                // An explicit billing section always wins. Without one, panel patients whose
                // insurance name contains "SVA" (matched case-sensitively) get "01", other panel
                // patients get "00", and every other account type gets no 4106 line.
                if (!string.IsNullOrWhiteSpace(orderPrepare.Order.Insurance.CostCarrierBillingSection))
                {
                    ldtLines.Add(new LdtLine("4106", orderPrepare.Order.Insurance.CostCarrierBillingSection, true));
                }
                else
                {
                    if (orderPrepare.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient && !string.IsNullOrWhiteSpace(orderPrepare.Order.Insurance.HealthInsuranceName) && orderPrepare.Order.Insurance.HealthInsuranceName.Contains("SVA"))
                    {
                        ldtLines.Add(new LdtLine("4106", "01", true));
                    }
                    else if (orderPrepare.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient)
                    {
                        ldtLines.Add(new LdtLine("4106", "00", true));
                    }
                }

                // Only the five listed person groups produce a 4131 line, with codes 4 and 6 to 9.
                switch (orderPrepare.Order.SpecialPersonGroup)
                {
                    case SpecialPersonGroup.SozialhilfeEmpfaenger:
                        ldtLines.Add(new LdtLine("4131", "4", true));
                        break;
                    case SpecialPersonGroup.Bvg:
                        ldtLines.Add(new LdtLine("4131", "6", true));
                        break;
                    case SpecialPersonGroup.Sva:
                        ldtLines.Add(new LdtLine("4131", "7", true));
                        break;
                    case SpecialPersonGroup.SvaPauschal:
                        ldtLines.Add(new LdtLine("4131", "8", true));
                        break;
                    case SpecialPersonGroup.Asylbewerber:
                        ldtLines.Add(new LdtLine("4131", "9", true));
                        break;
                }


                ldtLines.Add(new LdtLine("2002", orderPrepare.Order.Insurance.HealthInsuranceName, true)); //name of the cost carrier

                // Private patients get no 4104 VKNR line; every other account type gets one.
                if (orderPrepare.Order.Insurance.AccountType != OrderPrepareAccountType.PrivatePatient)
                {
                    ldtLines.Add(new LdtLine("4104", orderPrepare.Order.Insurance.BillingVKNR, true)); //VKNR from billing cost carrier
                }


                // A 7-character cost carrier number gets "10" in front, so "1234567" becomes
                // "101234567". A number of 5 or more other characters is written unchanged. A
                // shorter or null number still produces a 4111 line with that value as is.
                if (orderPrepare.Order.Insurance?.HealthInsuranceNumber?.Length == 7)
                {
                    // For panel patients with no Wop, 3116 = "00" is written before 4111, but only
                    // when the number has 5 or more characters. A Wop that is set is written as
                    // 3116 further down instead, so these two 3116 lines never appear together.
                    if (orderPrepare.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient && string.IsNullOrWhiteSpace(orderPrepare.Order.Insurance.Wop))
                    {
                        ldtLines.Add(new LdtLine("3116", "00", true));
                    }

                    ldtLines.Add(new LdtLine("4111", $"10{orderPrepare.Order.Insurance.HealthInsuranceNumber}", true)); //cost carrier id
                }
                else if (orderPrepare.Order.Insurance?.HealthInsuranceNumber?.Length >= 5)
                {
                    if (orderPrepare.Order.Insurance.AccountType == OrderPrepareAccountType.PanelPatient && string.IsNullOrWhiteSpace(orderPrepare.Order.Insurance.Wop))
                    {
                        ldtLines.Add(new LdtLine("3116", "00", true));
                    }
                    ldtLines.Add(new LdtLine("4111", orderPrepare.Order.Insurance.HealthInsuranceNumber, true)); //cost carrier id
                }
                else
                {
                    ldtLines.Add(new LdtLine("4111", orderPrepare.Order.Insurance.HealthInsuranceNumber, true)); //cost carrier id
                }


                // The six listed DMP identifiers map to 4132 codes 1 to 6. Any other value adds
                // nothing.
                switch (orderPrepare.Order.DmpIdentifier)
                {
                    case DmpIdentifier.DiabetesType2:
                        ldtLines.Add(new LdtLine("4132", "1", true));
                        break;
                    case DmpIdentifier.BreastCancer:
                        ldtLines.Add(new LdtLine("4132", "2", true));
                        break;
                    case DmpIdentifier.CoronaryHeartDisease:
                        ldtLines.Add(new LdtLine("4132", "3", true));
                        break;
                    case DmpIdentifier.DiabetesType1:
                        ldtLines.Add(new LdtLine("4132", "4", true));
                        break;
                    case DmpIdentifier.Asthma:
                        ldtLines.Add(new LdtLine("4132", "5", true));
                        break;
                    case DmpIdentifier.Copd:
                        ldtLines.Add(new LdtLine("4132", "6", true));
                        break;
                }


                if (!string.IsNullOrWhiteSpace(orderPrepare.Order.Insurance?.Wop))
                {
                    ldtLines.Add(new LdtLine("3116", orderPrepare.Order.Insurance.Wop, true));
                }

                // Every ICD-10 code goes out as 6001 here. Further down, the diagnosis texts are
                // written as 4207, followed by the same ICD-10 codes again as 4207.
                foreach (var o in orderPrepare.Order.Icd10Codes)
                {
                    ldtLines.Add(new LdtLine("6001", o, true));
                }

                foreach (var o in orderPrepare.Order.Diagnosis)
                {
                    ldtLines.Add(new LdtLine("4207", o, true));
                }

                foreach (var o in orderPrepare.Order.Icd10Codes)
                {
                    ldtLines.Add(new LdtLine("4207", o, true));
                }

                // The four listed treatment types map to 4221 codes 1 to 4. Any other value adds
                // nothing.
                switch (orderPrepare.Order.TreatmentType)
                {
                    case OrderPrepareTreatmentType.Curative:
                        ldtLines.Add(new LdtLine("4221", "1", true));
                        break;
                    case OrderPrepareTreatmentType.Preventive:
                        ldtLines.Add(new LdtLine("4221", "2", true));
                        break;
                    case OrderPrepareTreatmentType.Abortion:
                        ldtLines.Add(new LdtLine("4221", "3", true));
                        break;
                    case OrderPrepareTreatmentType.EvidenceMedicalTreatment:
                        ldtLines.Add(new LdtLine("4221", "4", true));
                        break;

                }


                ldtLines.Add(new LdtLine("4229", orderPrepare.Order.ExclusionNumber, true)); //Ausschlussnummer
            }


            // The closing record follows all per-order records and carries 9202 = "00000000".
            ldtLines.Add(new LdtLine("8000", "8231", true));

            ldtLines.Add(new LdtLine("8100", "00000", true));
            ldtLines.Add(new LdtLine("9202", "00000000", true));


            // Gets the complete list, so every header, order and closing line is present when
            // sizes are calculated.
            this.CalculatePacketSizesAndTotalSize(ldtLines);

            return ldtLines;
        }
    }
}
