/*
 * Builds the line list for an LDT file that answers each request with a preset result value and
 * text. The file has an 8220 opening record, one 8201 record per TransformData packet and an 8221
 * closing record, optionally wrapped in a 0020/0021 media-status pair. The opening record reuses
 * the base class's practice, laboratory and character-set properties and always dates 9103 with
 * today's date. Each 8201 record carries the order number, patient data and the report type from
 * Befundtyp, plus Ergebniswert and Ergebnistext for every request.
 * CalculatePacketSizesAndTotalSize then writes the 8100 and 9202 values, and the base class's
 * SaveToFile encodes and writes the lines.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Connect.Core.Transform;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class LdtWriter : LdtWriterBase<TransformData>
    {
        /// <summary>
        /// The default Teilbefund writes 8401 T. A value with no case in the switch writes no 8401
        /// line.
        /// </summary>
        public LdtFileType Befundtyp { get; set; } = LdtFileType.Teilbefund;

        /// <summary>
        /// Written unchanged as 8420 for every request of every packet.
        /// </summary>
        public string Ergebniswert { get; set; }
        /// <summary>
        /// Written as 8480 for every request, with folgt as the default.
        /// </summary>
        public string Ergebnistext { get; set; } = "folgt";
        /// <summary>
        /// When true, the file starts with a 0020 record holding 9105 001 and ends with a 0021
        /// record. Both records get their own 8100 length and count toward 9202.
        /// </summary>
        public bool MediaInformation { get; set; }

        protected override List<LdtLine> GetLines(params TransformData[] data)
        {
            var lines = new List<LdtLine>();
            if (MediaInformation)
            {
                // Medienstatus
                lines.Add(new LdtLine("8000", "0020", true));
                lines.Add(new LdtLine("8100", "00000", true));
                lines.Add(new LdtLine("9105", "001", true));
            }
            // Begin of file header
            lines.Add(new LdtLine("8000", "8220", true));
            lines.Add(new LdtLine("8100", "00000", true));
            lines.Add(new LdtLine("9212", "LDT1014.01", true));
            lines.Add(new LdtLine("0201", Bsnr, true));
            lines.Add(new LdtLine("0203", BsnrBezeichnung, true));
            lines.Add(new LdtLine("0212", Lanr, true));
            lines.Add(new LdtLine("0211", Arztname, true));
            lines.Add(new LdtLine("0205", BsnrStrasse, true));
            lines.Add(new LdtLine("0215", BsnrPostleitzahl, true));
            lines.Add(new LdtLine("0216", BsnrOrt, true));
            lines.Add(new LdtLine("8300", Labor, true));
            lines.Add(new LdtLine("8320", Laborname, true));
            lines.Add(new LdtLine("8321", LaborStrasse, true));
            lines.Add(new LdtLine("8322", LaborPostleitzahl, true));
            lines.Add(new LdtLine("8323", LaborOrt, true));
            lines.Add(new LdtLine("0101", KbvPruefnummer, true));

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

            lines.Add(new LdtLine("8312", string.IsNullOrWhiteSpace(Arztnummer) ? "000" : Arztnummer, true));
            // Unlike in Ldt8218Writer, the 9103 date here cannot be configured and is always
            // today's date, year first.
            lines.Add(new LdtLine("9103", $"{DateTime.Now:yyyyMMdd}", true));

            foreach (var packet in data)
            {
                // Begin of 8201 data
                lines.Add(new LdtLine("8000", "8201", true));
                lines.Add(new LdtLine("8100", "00000", true));

                // Each configured field id gets its own line with the same order number. The
                // default gives one 8311 line, and a null or empty array writes none.
                if (FieldIdentificators.OrderNo != null && FieldIdentificators.OrderNo.Length > 0)
                    foreach (var orderNoField in FieldIdentificators.OrderNo)
                    {
                        lines.Add(new LdtLine(orderNoField, packet.Order.OrderNo, true));

                    }

                // 8301 and 8302 both take today's date and 8303 the current hour and minute; none
                // of them comes from the packet.
                lines.Add(new LdtLine("8301", $"{DateTime.Now:yyyyMMdd}", true));
                lines.Add(new LdtLine("8302", $"{DateTime.Now:yyyyMMdd}", true));
                lines.Add(new LdtLine("8303", $"{DateTime.Now:HHmm}", true));
                lines.Add(new LdtLine("3101", packet.Patient.Lastname, true));
                lines.Add(new LdtLine("3102", packet.Patient.Firstname, true));

                if (packet.Patient.DateOfBirth != null && packet.Patient.DateOfBirth.Year > 0)
                    lines.Add(new LdtLine("3103", $"{packet.Patient.DateOfBirth:yyyyMMdd}", true));
                else
                    lines.Add(new LdtLine("3103", "00000000", true));

                // Here Diverse maps to "D" and Unknown to "U".
                switch (packet.Patient.Gender)
                {
                    case fenlaNex.Core.Api.V2.Common.Gender.Male:
                        lines.Add(new LdtLine("3110", "M", true));
                        break;
                    case fenlaNex.Core.Api.V2.Common.Gender.Female:
                        lines.Add(new LdtLine("3110", "W", true));
                        break;
                    case fenlaNex.Core.Api.V2.Common.Gender.Unknown:
                        lines.Add(new LdtLine("3110", "U", true));
                        break;
                    case fenlaNex.Core.Api.V2.Common.Gender.Undefined:
                        lines.Add(new LdtLine("3110", "X", true));
                        break;
                    case fenlaNex.Core.Api.V2.Common.Gender.Diverse:
                        lines.Add(new LdtLine("3110", "D", true));
                        break;
                }

                if (!string.IsNullOrWhiteSpace(FieldIdentificators.Diagnosis))
                {
                    lines.Add(new LdtLine(FieldIdentificators.Diagnosis, packet.Order.Diagnosis, true));
                }

                switch (Befundtyp)
                {
                    case LdtFileType.Endbefund:
                        lines.Add(new LdtLine("8401", "E", true));
                        break;
                    case LdtFileType.Teilbefund:
                        lines.Add(new LdtLine("8401", "T", true));
                        break;
                    case LdtFileType.VorlaeufigerBefund:
                        lines.Add(new LdtLine("8401", "V", true));
                        break;
                    case LdtFileType.ArchivBefund:
                        lines.Add(new LdtLine("8401", "A", true));
                        break;
                    case LdtFileType.Nachforderung:
                        lines.Add(new LdtLine("8401", "N", true));
                        break;
                }

                // 8615 repeats the Lanr property in every packet's record.
                lines.Add(new LdtLine("8615", Lanr, true));
                lines.Add(new LdtLine("8405", packet.Patient.ExternalId, true));

                // Each request writes, in order: 8410 ident, 8411 name, the test-status line with
                // F unless its field id is blank, then 8420 and 8480.
                foreach (var r in packet.Requests)
                {
                    lines.Add(new LdtLine("8410", r.Ident, true));

                    lines.Add(new LdtLine("8411", r.Name, true));

                    if (!string.IsNullOrWhiteSpace(FieldIdentificators.TestStatus))
                    {
                        lines.Add(new LdtLine(FieldIdentificators.TestStatus, "F", true));
                    }

                    lines.Add(new LdtLine("8420", Ergebniswert, true));
                    lines.Add(new LdtLine("8480", Ergebnistext, true));
                }
            }

            // 8221 closes the report. Its 8100 value and the 9202 total have the same widths as
            // the d5 and d8 values written over them.
            lines.Add(new LdtLine("8000", "8221", true));
            lines.Add(new LdtLine("8100", "00000", true));
            lines.Add(new LdtLine("9202", "00000000", true));

            if (MediaInformation)
            {
                // Medienstatusende
                lines.Add(new LdtLine("8000", "0021", true));
                lines.Add(new LdtLine("8100", "00000", true));
            }

            // Records are measured from one 8000 line to the next, so this call must run after
            // every line is in the list, including the optional 0021 record.
            CalculatePacketSizesAndTotalSize(lines);

            return lines;
        }
    }
}
