/*
 * Builds the line list for an LDT file made of one 8230 opening record, one 8218 record per
 * TransformData packet and one 8231 closing record. The base class's SaveToFile then encodes and
 * writes these lines. GetLines first adds the practice, laboratory, character-set and 9103 fields
 * through AddHeader. It then places each packet's configured source-system and static fields at
 * their header, record or footer position, with Add8218Data mapping the patient, order and request
 * data of each packet. CalculatePacketSizesAndTotalSize runs last and writes the real 8100 and
 * 9202 values. The writer's properties act as configuration that every packet of one call shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using log4net;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    /// <summary>
    /// An exception thrown while the lines are built leaves SaveToFile without writing anything,
    /// because GetLines runs before the file is opened. An unsupported field-indication kind or
    /// character set is one way to cause this.
    /// </summary>
    public class Ldt8218Writer : LdtWriterBase<TransformData>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Ldt8218Writer));
        /// <summary>
        /// Only FK8410_8411 is set by default, so each request is written as an 8410/8411 pair
        /// without 4205 lines.
        /// </summary>
        public const RequestFieldFlags DefaultRequestFields = RequestFieldFlags.FK8410_8411;
        /// <summary>
        /// Add8218Data tests each flag bit separately. Setting both FK4205 and FK8410_8411 writes
        /// two 4205 lines and then the 8410/8411 pair for every request.
        /// </summary>
        public RequestFieldFlags RequestFields { get; set; } = DefaultRequestFields;
        /// <summary>
        /// These entries are handed to one StaticLineProvider per call. That provider is then asked
        /// for lines at each of the three positions for each packet.
        /// </summary>
        public IList<StaticField> StaticFields { get; } = new List<StaticField>();
        /// <summary>
        /// Chooses the source and format of the per-packet 8432 value. Only
        /// CollectionDate_ddMMyyyy, CurrentDate_ddMMyyyy, TakingDate_ddMMyyyy and None are
        /// accepted; any other kind throws when a record is written.
        /// </summary>
        public LdtCollectionTimeType FieldIndication8432 { get; set; }
        /// <summary>
        /// Chooses the per-packet 8433 value. Only CollectionTime, CurrentTime, TakingTime and None
        /// are accepted.
        /// </summary>
        public LdtCollectionTimeType FieldIndication8433 { get; set; }
        /// <summary>
        /// Chooses the single 9103 value of the opening record. Both CurrentDate kinds, both
        /// TakingDate kinds and None are accepted; the rest throw.
        /// </summary>
        public LdtCollectionTimeType FieldIndication9103 { get; set; }

        /// <summary>
        /// This array must be set before GetLines runs. For each position it is filtered, and its
        /// entries are matched against packet attachments named GDT.UnhandledField. followed by the
        /// SourceField.
        /// </summary>
        public SourceExportField[] SourceFieldsToExport { get; set; }

        /// <summary>
        /// Decides whether the settlement-type extension goes before or after the order number
        /// written to 8310.
        /// </summary>
        public Export.SettlementTypeExtensionType SettlementTypeExtensionHandling { get; set; }

        /// <summary>
        /// A settlement type with no entry here leaves the order number unchanged.
        /// </summary>
        public IDictionary<SettlementType, string> SettlementTypeInformation { get; set; } = new Dictionary<SettlementType, string>();

        protected override List<LdtLine> GetLines(params TransformData[] data)
        {
            var staticFieldProvider = new StaticLineProvider(StaticFields);
            var lines = new List<LdtLine>();

            AddHeader(lines, data);

            // Header-position fields of every packet are appended after 9103. They therefore sit
            // inside the 8230 record, before any 8218 record starts.
            foreach (var packet in data)
            {
                AddFieldsFromSourceSystem(lines, packet, LdtFieldPosition.Header);
                lines.AddRange(staticFieldProvider.GetStaticLines(packet, LdtFieldPosition.Header));
            }

            // Each packet becomes its own 8218 record. Its record-position source and static
            // fields follow its generated fields, which keeps them inside that record.
            foreach (var packet in data)
            {
                Add8218Data(lines, packet);
                AddFieldsFromSourceSystem(lines, packet, LdtFieldPosition.Satzart8218);
                lines.AddRange(staticFieldProvider.GetStaticLines(packet, LdtFieldPosition.Satzart8218));
            }

            // The closing 8231 record starts here. The 8100 value 00000 has the same five-digit
            // width that CalculatePacketSizesAndTotalSize later writes with d5.
            lines.Add(new LdtLine("8000", "8231", true));
            lines.Add(new LdtLine("8100", "00000", true));

            // Footer fields of all packets land inside the 8231 record, before 9202.
            foreach (var packet in data)
            {
                AddFieldsFromSourceSystem(lines, packet, LdtFieldPosition.Footer);
                lines.AddRange(staticFieldProvider.GetStaticLines(packet, LdtFieldPosition.Footer));
            }

            // 00000000 has the same eight-digit width as the d8 total that is written over it.
            lines.Add(new LdtLine("9202", "00000000", true));

            // This call must come last, after every line is in the list. A line added afterwards
            // would not be counted in any 8100 or in 9202.
            CalculatePacketSizesAndTotalSize(lines);

            return lines;
        }

        /// <summary>
        /// Writes the 8230 opening record from the writer's practice and laboratory properties. It
        /// then adds 9106 for the character set, 8312 and 9103.
        /// </summary>
        private void AddHeader(List<LdtLine> result, TransformData[] data)
        {
            result.Add(new LdtLine("8000", "8230", true));
            result.Add(new LdtLine("8100", "00000", true));
            result.Add(new LdtLine("9212", "LDT1014.01", true));

            result.Add(new LdtLine("0201", Bsnr, true));
            result.Add(new LdtLine("0203", BsnrBezeichnung, true));
            result.Add(new LdtLine("0212", Lanr, true));
            result.Add(new LdtLine("0211", Arztname, true));
            result.Add(new LdtLine("0205", BsnrStrasse, true));
            result.Add(new LdtLine("0215", BsnrPostleitzahl, true));
            result.Add(new LdtLine("0216", BsnrOrt, true));

            result.Add(new LdtLine("8300", Labor, true));
            result.Add(new LdtLine("8320", Laborname, true));
            result.Add(new LdtLine("8321", LaborStrasse, true));
            result.Add(new LdtLine("8322", LaborPostleitzahl, true));
            result.Add(new LdtLine("8323", LaborOrt, true));
            result.Add(new LdtLine("0101", KbvPruefnummer, true));

            // 9106 gets 1 to 4 for the four supported character sets. Any other value throws
            // before anything is written.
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

            // An empty or whitespace Arztnummer becomes 000, so 8312 is never blank.
            result.Add(new LdtLine("8312", string.IsNullOrWhiteSpace(Arztnummer) ? "000" : Arztnummer, true));

            // Unlike 8432 and 8433, 9103 holds one value for the whole file. With
            // TakingDate_yyyyMMdd, the date chosen by DetermineTakingDate is formatted as eight
            // digits, year first. If no packet has a taking date, 9103 is written empty.
            string fk9103;
            switch (FieldIndication9103)
            {
                case LdtCollectionTimeType.CollectionDate_ddMMyyyy:
                    throw new InvalidOperationException("CollectionDate_ddMMyyyy not possible for field indication 9103.");
                case LdtCollectionTimeType.CollectionTime:
                    throw new InvalidOperationException("CollectionTime not possible for field indication 9103.");
                case LdtCollectionTimeType.CurrentDate_ddMMyyyy:
                    fk9103 = string.Format("{0:ddMMyyyy}", DateTime.Now);
                    break;
                case LdtCollectionTimeType.CurrentDate_yyyyMMdd:
                    fk9103 = string.Format("{0:yyyyMMdd}", DateTime.Now);
                    break;
                case LdtCollectionTimeType.CurrentTime:
                    throw new InvalidOperationException("CurrentTime not possible for field indication 9103.");
                case LdtCollectionTimeType.TakingDate_ddMMyyyy:
                case LdtCollectionTimeType.TakingDate_yyyyMMdd:
                    var takingDate = DetermineTakingDate(data);
                    var format9103 = FieldIndication9103 == LdtCollectionTimeType.TakingDate_ddMMyyyy ? "{0:ddMMyyyy}" : "{0:yyyyMMdd}";
                    fk9103 = takingDate == null ? "" : string.Format(format9103, takingDate);
                    break;
                case LdtCollectionTimeType.TakingTime:
                    throw new InvalidOperationException("TakingTime not possible for field indication 9103.");
                case LdtCollectionTimeType.None:
                    fk9103 = "";
                    break;
                default:
                    throw new ArgumentException("Type for field indication 9103 not handled.");
            }

            result.Add(new LdtLine("9103", fk9103, true));
        }

        /// <summary>
        /// Collects the distinct taking date-times of all packets that have one and returns the
        /// first in packet order. Distinct compares full DateTime values, so two packets on the
        /// same day at different times count as two dates and trigger the warning.
        /// </summary>
        private DateTime? DetermineTakingDate(TransformData[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            var takingDates = data.Where(d => d.Order.TakingDateTime.HasValue).Select(d => d.Order.TakingDateTime.Value).Distinct().ToArray();
            // The cast to nullable makes an empty array yield null instead of default(DateTime).
            DateTime? takingDate = takingDates.Cast<DateTime?>().FirstOrDefault();
            // Both cases only log a warning. The file is still written, with an empty 9103 or with
            // the first date.
            if (takingDates.Length == 0)
            {
                Log.Warn($"Es wurde kein Abnahmedatum für FK 9301 ermittelt");
            }
            else if (takingDates.Length > 1)
            {
                Log.Warn($"Es wurde mehr als ein Abnahmedatum für FK 9301 ermittelt, es wird {takingDate} verwendet.");
            }

            return takingDate;
        }

        /// <summary>
        /// Appends one 8218 record for one packet, in this order: order number, patient, diagnosis,
        /// requests, then 8432 and 8433.
        /// </summary>
        private void Add8218Data(List<LdtLine> result, TransformData packet)
        {
            result.Add(new LdtLine("8000", "8218", true));
            result.Add(new LdtLine("8100", "00000", true));

            var orderNo = MapOrderNoForSettlementType(packet, SettlementTypeExtensionHandling, SettlementTypeInformation);

            result.Add(new LdtLine("8310", orderNo, true));
            result.Add(new LdtLine("8609", null, true));

            // The patient's ExternalId appears twice, as 3000 here and as 8405 after the gender.
            result.Add(new LdtLine("3000", packet.Patient.ExternalId, true));
            result.Add(new LdtLine("3101", packet.Patient.Lastname, true));
            result.Add(new LdtLine("3102", packet.Patient.Firstname, true));

            // 3103 is always present; a missing date of birth is written as eight zeros.
            if (packet.Patient.DateOfBirth != null && packet.Patient.DateOfBirth.Year > 0)
                result.Add(new LdtLine("3103", $"{packet.Patient.DateOfBirth:yyyyMMdd}", true));
            else
                result.Add(new LdtLine("3103", "00000000", true));

            // Gender values without a case here, such as Diverse, add no 3110 line.
            switch (packet.Patient.Gender)
            {
                case fenlaNex.Core.Api.V2.Common.Gender.Male:
                    result.Add(new LdtLine("3110", "M", true));
                    break;
                case fenlaNex.Core.Api.V2.Common.Gender.Female:
                    result.Add(new LdtLine("3110", "W", true));
                    break;
                case fenlaNex.Core.Api.V2.Common.Gender.Unknown:
                    result.Add(new LdtLine("3110", "U", true));
                    break;
                case fenlaNex.Core.Api.V2.Common.Gender.Undefined:
                    result.Add(new LdtLine("3110", "X", true));
                    break;
            }

            result.Add(new LdtLine("8405", packet.Patient.ExternalId, true));

            // An empty or whitespace FieldIdentificators.Diagnosis omits the diagnosis line.
            // Otherwise the configured field id, 4207 by default, carries Order.Diagnosis.
            if (!string.IsNullOrWhiteSpace(FieldIdentificators.Diagnosis))
            {
                result.Add(new LdtLine(FieldIdentificators.Diagnosis, packet.Order.Diagnosis, true));
            }

            // Each request adds its lines in this order: 4205, then 8410/8411, then test status.
            // An empty request list gives the record no request lines. The test-status line, 8418
            // by default, always has the value F.
            foreach (var r in packet.Requests)
            {
                if ((RequestFields & RequestFieldFlags.FK4205) == RequestFieldFlags.FK4205)
                {
                    result.Add(new LdtLine("4205", r.Ident, true));
                    result.Add(new LdtLine("4205", r.Name, true));
                }

                if ((RequestFields & RequestFieldFlags.FK8410_8411) == RequestFieldFlags.FK8410_8411)
                {
                    result.Add(new LdtLine("8410", r.Ident, true));
                    result.Add(new LdtLine("8411", r.Name, true));
                }

                if (!string.IsNullOrWhiteSpace(FieldIdentificators.TestStatus))
                {
                    result.Add(new LdtLine(FieldIdentificators.TestStatus, "F", true));
                }
            }

            // With CollectionDate_ddMMyyyy, the order's CreationDateTime is written as two-digit
            // day, two-digit month and four-digit year. With None, or with TakingDate_ddMMyyyy and
            // no taking date, the 8432 line is still added but with an empty value.
            string fk8432;
            switch (FieldIndication8432)
            {
                case LdtCollectionTimeType.CollectionDate_ddMMyyyy:
                    fk8432 = $"{packet.Order.CreationDateTime:ddMMyyyy}";
                    break;
                case LdtCollectionTimeType.CollectionTime:
                    throw new InvalidOperationException("CollectionTime not possible for field indication 8432.");
                case LdtCollectionTimeType.CurrentDate_ddMMyyyy:
                    fk8432 = $"{DateTime.Now:ddMMyyyy}";
                    break;
                case LdtCollectionTimeType.CurrentDate_yyyyMMdd:
                    throw new InvalidOperationException("CurrentDate_yyyyMMdd not possible for field indication 8432.");
                case LdtCollectionTimeType.CurrentTime:
                    throw new InvalidOperationException("CurrentTime not possible for field indication 8432.");
                case LdtCollectionTimeType.TakingDate_ddMMyyyy:
                    fk8432 = packet.Order.TakingDateTime != null ? $"{packet.Order.TakingDateTime.Value:ddMMyyyy}" : "";
                    break;
                case LdtCollectionTimeType.TakingDate_yyyyMMdd:
                    throw new InvalidOperationException("TakingDate_yyyyMMdd not possible for field indication 8432.");
                case LdtCollectionTimeType.TakingTime:
                    throw new InvalidOperationException("TakingTime not possible for field indication 8432.");
                case LdtCollectionTimeType.None:
                    fk8432 = "";
                    break;
                default:
                    throw new ArgumentException("Type for field indication 8432 not handled.");
            }

            result.Add(new LdtLine("8432", fk8432, true));

            // 8433 accepts only time kinds, each formatted HHmmss on a 24-hour clock. For example,
            // a quarter past two in the afternoon gives 141500. A missing taking time gives an
            // empty value.
            string fk8433;
            switch (FieldIndication8433)
            {
                case LdtCollectionTimeType.CollectionDate_ddMMyyyy:
                    throw new InvalidOperationException("CollectionDate_ddMMyyyy not possible for field indication 8433.");
                case LdtCollectionTimeType.CollectionTime:
                    fk8433 = $"{packet.Order.CreationDateTime:HHmmss}";
                    break;
                case LdtCollectionTimeType.CurrentDate_ddMMyyyy:
                    throw new InvalidOperationException("CurrentDate_ddMMyyyy not possible for field indication 8433.");
                case LdtCollectionTimeType.CurrentDate_yyyyMMdd:
                    throw new InvalidOperationException("CurrentDate_yyyyMMdd not possible for field indication 8433.");
                case LdtCollectionTimeType.CurrentTime:
                    fk8433 = $"{DateTime.Now:HHmmss}";
                    break;
                case LdtCollectionTimeType.TakingDate_ddMMyyyy:
                    throw new InvalidOperationException("TakingDate_ddMMyyyy not possible for field indication 8433.");
                case LdtCollectionTimeType.TakingDate_yyyyMMdd:
                    throw new InvalidOperationException("TakingDate_yyyyMMdd not possible for field indication 8433.");
                case LdtCollectionTimeType.TakingTime:
                    fk8433 = packet.Order.TakingDateTime != null ? $"{packet.Order.TakingDateTime.Value:HHmmss}" : "";
                    break;
                case LdtCollectionTimeType.None:
                    fk8433 = "";
                    break;
                default:
                    throw new ArgumentException("Type for field indication 8433 not handled.");
            }

            result.Add(new LdtLine("8433", fk8433, true));
        }

        /// <summary>
        /// The extension is applied only when Order is set, SettlementType is not Unknown, and the
        /// dictionary has an entry for it; otherwise OrderNo is returned unchanged. For example,
        /// extension "K" with OrderNo "123" gives "K123" as a prefix or "123K" as a suffix. An
        /// unhandled extension type throws only when an entry was found.
        /// </summary>
        private static string MapOrderNoForSettlementType(TransformData data, Export.SettlementTypeExtensionType settlementTypeInformationPrefixSuffix, IDictionary<SettlementType, string> settlementTypeInformation)
        {
            if (data.Order != null)
            {
                if (data.Order.SettlementType != SettlementType.Unknown)
                {
                    if (settlementTypeInformation.TryGetValue(data.Order.SettlementType, out var extension))
                    {
                        switch (settlementTypeInformationPrefixSuffix)
                        {
                            case Export.SettlementTypeExtensionType.Prefix:
                                return $"{extension}{data.Order.OrderNo}";
                            case Export.SettlementTypeExtensionType.Suffix:
                                return $"{data.Order.OrderNo}{extension}";
                            default:
                                throw new InvalidOperationException($"{nameof(Export.SettlementTypeExtensionType)} mit Wert '{settlementTypeInformationPrefixSuffix}' nicht behandelt.");
                        }
                    }
                }
            }
            return data.Order.OrderNo;
        }

        /// <summary>
        /// Turns packet attachments into extra LDT lines for the given position. An attachment
        /// matches when its name exactly equals GDT.UnhandledField. followed by a SourceField
        /// configured for that position. A matching attachment is decoded as UTF-8, loses its first
        /// seven characters and is wrapped in Prefix and Suffix.
        /// </summary>
        private void AddFieldsFromSourceSystem(List<LdtLine> result, TransformData packet, LdtFieldPosition position)
        {
            // Two configured entries with the same SourceField at the same position make
            // ToDictionary throw.
            var unhandledGdtFieldToLookup = SourceFieldsToExport.Where(x => x.Position == position).ToDictionary(x => "GDT.UnhandledField." + x.SourceField);
            // Null or empty attachments yield null and therefore no lines. Matching lines follow
            // the attachment order, not the order of SourceFieldsToExport. An attachment name that
            // occurs twice yields two lines.
            var unhandledGdtAttachments = packet.Attachments?.Length > 0 ?
                packet.Attachments.Where(attachment => unhandledGdtFieldToLookup.Keys.Contains(attachment.Name)).Select(attachment => new { attachment.Name, Value = Encoding.UTF8.GetString(attachment.Data, 0, attachment.Data.Length) }).ToArray() :
                null;

            if (unhandledGdtAttachments != null)
            {
                foreach (var unhandledGdtAttachment in unhandledGdtAttachments)
                {
                    if (unhandledGdtFieldToLookup.TryGetValue(unhandledGdtAttachment.Name, out var sourceField))
                    {
                        // A blank TargetField keeps the source field id as the output field id.
                        var targetField = string.IsNullOrWhiteSpace(sourceField.TargetField) ? sourceField.SourceField : sourceField.TargetField;

                        // An attachment holding 0123456ABC gives ABC. A value of exactly seven
                        // characters gives an empty string, and a shorter one is kept whole.
                        var unhandledGdtValue = unhandledGdtAttachment.Value?.Length >= 7 ? unhandledGdtAttachment.Value.Substring(7) : unhandledGdtAttachment.Value;
                        result.Add(new LdtLine(targetField, sourceField.Prefix + unhandledGdtValue + sourceField.Suffix, true));
                    }
                }
            }
        }
    }
}
