/*
 * Builds the line list for an LDT result export: an optional 0020 media packet, an 8220 header
 * packet, one 8201 packet per TransformData item with one result block per request, an 8221
 * closing packet and an optional 0021 packet. Every result block carries the same configured
 * Ergebniswert and Ergebnistext, and the report type comes from Befundtyp. The base class fills
 * the 8100 and 9202 size placeholders after all lines are added and handles encoding and file
 * output.
 */
using System;
using System.Collections.Generic;
using System.Text;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Request;
using fenlaNex.Connect.Core.Transform;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class LdtWriter : LdtWriterBase<TransformData>
    {
        /// <summary>
        /// The default Teilbefund writes 8401 "T"; a value not covered by the switch in GetLines
        /// writes no 8401 line.
        /// </summary>
        public LdtFileType Befundtyp { get; set; } = LdtFileType.Teilbefund;
        /// <summary>
        /// Has no default, so unless it is set every request gets an 8420 line with a null value.
        /// </summary>
        public string Ergebniswert { get; set; }
        public string Ergebnistext { get; set; } = "folgt";
        /// <summary>
        /// When true, the output is wrapped in the 0020 and 0021 packets; both still count toward
        /// the 9202 total, which sums every line.
        /// </summary>
        public bool MediaInformation { get; set; }

        /// <summary>
        /// Unlike Ldt8218Writer, this writer always writes 9103 as the current date in yyyyMMdd and
        /// adds no source-system or static lines.
        /// </summary>
        protected override List<LdtLine> GetLines(params TransformData[] data)
        {
            var result = new List<LdtLine>();
            if (MediaInformation)
            {
                result.Add(new LdtLine("8000", "0020", true));
                result.Add(new LdtLine("8100", "00000", true));
                result.Add(new LdtLine("9105", "001", true));
            }
            result.Add(new LdtLine("8000", "8220", true));
            result.Add(new LdtLine("8100", "00000", true));
            result.Add(new LdtLine("9212", "LDT1014.01", true));
            result.Add(new LdtLine("0201", Bsnr, true));
            result.Add(new LdtLine("0203", BsnrBezeichnung, true));
            result.Add(new LdtLine("0212", Lanr, true));                        //Arztnummer/LANR
            result.Add(new LdtLine("0211", Arztname, true));                    //Name des Arztes
            result.Add(new LdtLine("0205", BsnrStrasse, true));
            result.Add(new LdtLine("0215", BsnrPostleitzahl, true));
            result.Add(new LdtLine("0216", BsnrOrt, true));
            result.Add(new LdtLine("8300", Labor, true));                       // Kundennummer Labor
            result.Add(new LdtLine("8320", Laborname, true));                   // Name des Labors
            result.Add(new LdtLine("8321", LaborStrasse, true));                // Strasse des Labors
            result.Add(new LdtLine("8322", LaborPostleitzahl, true));           // Postleitzahl des Labors
            result.Add(new LdtLine("8323", LaborOrt, true));                    // Ort des Labors
            result.Add(new LdtLine("0101", KbvPruefnummer, true));              // KBV-Pruefnummer

            switch (CharacterSet)
            {
                case LdtCharacterSet.Ascii:
                    result.Add(new LdtLine("9106", "1", true));
                    break;
                case LdtCharacterSet.Ibm:
                    result.Add(new LdtLine("9106", "2", true));
                    break;
                case LdtCharacterSet.Iso8859_1:
                    result.Add(new LdtLine("9106", "3", true));
                    break;
                case LdtCharacterSet.Iso8859_15:
                    result.Add(new LdtLine("9106", "4", true));
                    break;
                default:
                    throw new InvalidOperationException("Character set not supported.");
            }

            result.Add(new LdtLine("8312", string.IsNullOrWhiteSpace(Arztnummer) ? "000" : Arztnummer, true));          // Arztnummer
            result.Add(new LdtLine("9103", $"{DateTime.Now:yyyyMMdd}", true));     // Erstellungsdatum des Datensatzes

            foreach (var expdata in data)
            {
                result.Add(new LdtLine("8000", "8201", true));
                result.Add(new LdtLine("8100", "00000", true));
                // Each configured identifier gets its own line carrying the same order number, so
                // the default single-entry array writes one line and a null or empty array writes
                // none.
                if (FieldIdentificators.OrderNo != null && FieldIdentificators.OrderNo.Length > 0)
                {
                    foreach (string orderNo in FieldIdentificators.OrderNo)
                    {
                        result.Add(new LdtLine(orderNo, expdata.Order.OrderNo, true));
                    }
                }

                // 8301, 8302 and 8303 all take the local clock at build time, not values from the
                // order.
                result.Add(new LdtLine("8301", $"{DateTime.Now:yyyyMMdd}", true));
                result.Add(new LdtLine("8302", $"{DateTime.Now:yyyyMMdd}", true));
                result.Add(new LdtLine("8303", $"{DateTime.Now:HHmm}", true));
                result.Add(new LdtLine("3101", expdata.Patient.Lastname, true));
                result.Add(new LdtLine("3102", expdata.Patient.Firstname, true));
                if (expdata.Patient.DateOfBirth != null && expdata.Patient.DateOfBirth.Year > 0)
                {
                    result.Add(new LdtLine("3103", $"{expdata.Patient.DateOfBirth:yyyyMMdd}", true));
                }
                else 
                {
                    result.Add(new LdtLine("3103", "00000000", true));
                }
                // Unlike the 8218 writer, Diverse maps to D here; any other value writes no 3110
                // line.
                switch (expdata.Patient.Gender)
                {
                    case Gender.Male:
                        result.Add(new LdtLine("3110", "M", true));
                        break;
                    case Gender.Female:
                        result.Add(new LdtLine("3110", "W", true));
                        break;
                    case Gender.Undefined:
                        result.Add(new LdtLine("3110", "U", true));
                        break;
                    case Gender.Indeterminate:
                        result.Add(new LdtLine("3110", "X", true));
                        break;
                    case Gender.Diverse:
                        result.Add(new LdtLine("3110", "D", true));
                        break;
                }

                if (!string.IsNullOrWhiteSpace(FieldIdentificators.Diagnosis))
                {
                    result.Add(new LdtLine(FieldIdentificators.Diagnosis, expdata.Order.Diagnosis, true));
                }

                switch (Befundtyp)
                {
                    case LdtFileType.Endbefund:
                        result.Add(new LdtLine("8401", "E", true));
                        break;
                    case LdtFileType.Teilbefund:
                        result.Add(new LdtLine("8401", "T", true));
                        break;
                    case LdtFileType.VorlaeufigerBefund:
                        result.Add(new LdtLine("8401", "V", true));
                        break;
                    case LdtFileType.ArchivBefund:
                        result.Add(new LdtLine("8401", "A", true));
                        break;
                    case LdtFileType.Nachforderung:
                        result.Add(new LdtLine("8401", "N", true));
                        break;
                }

                // 8615 repeats the writer's own Lanr in every packet rather than a per-order
                // value.
                result.Add(new LdtLine("8615", Lanr, true));            //LANR
                result.Add(new LdtLine("8405", expdata.Patient.ExternalId, true)); //Labor Patienten-Nummer

                // Per request the lines are 8410, 8411, the optional test status, 8420 and 8480,
                // in that order.
                foreach (TransformDataRequest request in expdata.Requests)
                {
                    result.Add(new LdtLine("8410", request.Ident, true));       //Untersuchungs-identifikation
                    result.Add(new LdtLine("8411", request.Name, true));                 //Untersuchung Langname
                    if (!string.IsNullOrWhiteSpace(FieldIdentificators.TestStatus))
                    {
                        result.Add(new LdtLine(FieldIdentificators.TestStatus, "F", true));
                    }
                    
                    result.Add(new LdtLine("8420", Ergebniswert, true));                    //Ergebniswert
                    result.Add(new LdtLine("8480", Ergebnistext, true));                    //Ergebnis in Textform
                }
            }

            result.Add(new LdtLine("8000", "8221", true));
            result.Add(new LdtLine("8100", "00000", true));
            // 9202 sits in the 8221 packet, before the optional 0021 packet, yet its total covers
            // every line including the 0021 lines.
            result.Add(new LdtLine("9202", "00000000", true));

            if (MediaInformation)
            {
                result.Add(new LdtLine("8000", "0021", true));
                result.Add(new LdtLine("8100", "00000", true));
            }

            // Runs last so the 00000 and 00000000 placeholders are replaced only once every line
            // exists.
            CalculatePacketSizesAndTotalSize(result);
            return result;
        }
    }
}
