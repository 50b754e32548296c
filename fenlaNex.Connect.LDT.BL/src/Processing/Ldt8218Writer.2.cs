/*
 * Builds the line list for an LDT export made of an opening 8230 record, one 8218 record per
 * TransformData item and a closing 8231 record, and leaves encoding and file writing to the base
 * class. GetLines fixes the order: AddHeader writes the sender, laboratory, character-set and 9103
 * date lines, each record is then extended with values taken from GDT attachments
 * (AddFieldsFromSourceSystem) and with configured static lines for the matching position, and
 * CalculatePacketSizesAndTotalSize fills in the 8100 and 9202 placeholders last. All output
 * choices come from the writer's properties, which must be set before GetLines runs; an
 * unsupported setting throws while the lines are built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using fenlaNex.Connect.LDT.BL.Export;
using log4net;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Common.Request;
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Connect.LDT.BL.Processing
{
public class Ldt8218Writer : LdtWriterBase<TransformData>
{
    private static readonly ILog Log = LogManager.GetLogger(typeof(Ldt8218Writer));
    /// <summary>
    /// With this default only the 8410/8411 request pair is written per request.
    /// </summary>
    public const RequestFieldFlags DefaultRequestFields = RequestFieldFlags.FK8410_8411;
    /// <summary>
    /// The flags are tested independently in Add8218Data, so setting both FK4205 and FK8410_8411
    /// writes both pairs per request, and setting neither writes only the test-status line.
    /// </summary>
    public RequestFieldFlags RequestFields { get; set; } = DefaultRequestFields;
    /// <summary>
    /// Selects the source of the 8432 value; only CollectionDate_ddMMyyyy, CurrentDate_ddMMyyyy,
    /// TakingDate_ddMMyyyy and None are accepted, every other value throws in Add8218Data.
    /// </summary>
    public LdtCollectionTimeType FieldIndication8432 { get; set; }
    /// <summary>
    /// For 8433 only CollectionTime, CurrentTime, TakingTime and None are accepted; the date types
    /// throw.
    /// </summary>
    public LdtCollectionTimeType FieldIndication8433 { get; set; }
    /// <summary>
    /// For 9103 only CurrentDate and TakingDate in either format and None are accepted; the time
    /// types and CollectionDate_ddMMyyyy throw in AddHeader.
    /// </summary>
    public LdtCollectionTimeType FieldIndication9103 { get; set; }
    /// <summary>
    /// Has no default, so it must be assigned before GetLines; AddFieldsFromSourceSystem filters it
    /// by position on every call, and two entries with the same SourceField and the same position
    /// make ToDictionary throw.
    /// </summary>
    public SourceExportField[] SourceFieldsToExport { get; set; }
    /// <summary>
    /// Get-only, so callers add entries to this list; GetLines wraps it in a new StaticLineProvider
    /// on each call.
    /// </summary>
    public IList<StaticField> StaticFields { get; } = new List<StaticField>();
    /// <summary>
    /// Decides whether the mapped settlement text goes before or after the order number; only
    /// Prefix and Suffix are handled.
    /// </summary>
    public SettlementTypeExtensionType SettlementTypeExtensionHandling { get; set; }
    /// <summary>
    /// Maps a settlement type to the text added to the 8310 order number; a type without an entry
    /// leaves the order number unchanged.
    /// </summary>
    public IDictionary<SettlementType, string> SettlementTypeInformation { get; set; } = new Dictionary<SettlementType, string>();

    /// <summary>
    /// Every line belongs to the packet of the most recent 8000 line, so header-position extras
    /// land inside the 8230 packet and footer-position extras, followed by 9202, inside the 8231
    /// packet. The data array is walked three times so that all header extras come before the first
    /// 8218 record.
    /// </summary>
    protected override List<LdtLine> GetLines(params TransformData[] data)
    {
        var staticLinesProvider = new StaticLineProvider(StaticFields);

        var result = new List<LdtLine>();
        AddHeader(result, data);

        foreach (var expdata in data)
        {
            AddFieldsFromSourceSystem(result, expdata, LdtFieldPosition.Header);
            result.AddRange(staticLinesProvider.GetStaticLines(expdata, LdtFieldPosition.Header));
        }

        foreach (var expdata in data)
        {
            Add8218Data(result, expdata);
            AddFieldsFromSourceSystem(result, expdata, LdtFieldPosition.Satzart8218);
            result.AddRange(staticLinesProvider.GetStaticLines(expdata, LdtFieldPosition.Satzart8218));
        }

        result.Add(new LdtLine("8000", "8231", true));
        result.Add(new LdtLine("8100", "00000", true));

        foreach (var expdata in data)
        {
            AddFieldsFromSourceSystem(result, expdata, LdtFieldPosition.Footer);
            result.AddRange(staticLinesProvider.GetStaticLines(expdata, LdtFieldPosition.Footer));
        }

        // 9202 is added last so the total later written into it counts every line, including
        // itself.
        result.Add(new LdtLine("9202", "00000000", true));

        // Must run after all lines are added; a line appended afterwards would be missing from
        // both the packet size and the total.
        CalculatePacketSizesAndTotalSize(result);

        return result;
    }

    /// <summary>
    /// Fills the 8230 packet from the base-class properties; data is needed only when 9103 uses the
    /// taking date.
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

        // The 9106 code must agree with the encoding GetEncoding applies in SaveToFile; an
        // unlisted character set throws here, before SaveToFile writes anything.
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

        result.Add(new LdtLine("8312", string.IsNullOrWhiteSpace(Arztnummer) ? "000" : Arztnummer, true));

        string fi9103Value;
        // Types that describe a time of day or the collection date throw
        // InvalidOperationException, and an unknown value throws ArgumentException.
        switch (FieldIndication9103)
        {
            case LdtCollectionTimeType.CollectionDate_ddMMyyyy:
                throw new InvalidOperationException("CollectionDate_ddMMyyyy not possible for field indication 9103.");
            case LdtCollectionTimeType.CollectionTime:
                throw new InvalidOperationException("CollectionTime not possible for field indication 9103.");
            case LdtCollectionTimeType.CurrentDate_ddMMyyyy:
                fi9103Value = $"{DateTime.Now:ddMMyyyy}";
                break;
            case LdtCollectionTimeType.CurrentDate_yyyyMMdd:
                fi9103Value = $"{DateTime.Now:yyyyMMdd}";
                break;
            case LdtCollectionTimeType.CurrentTime:
                throw new InvalidOperationException("CurrentTime not possible for field indication 9103.");
            case LdtCollectionTimeType.TakingDate_ddMMyyyy:
            case LdtCollectionTimeType.TakingDate_yyyyMMdd:
                // The taking date is shared across all records of the file, so one value is picked
                // for the single 9103 line; if no order has a taking date the line is still
                // written, with an empty value.
                DateTime? takingDate = DetermineTakingDate(data);
                string dateFormat = FieldIndication9103 == LdtCollectionTimeType.TakingDate_ddMMyyyy ? "{0:ddMMyyyy}" : "{0:yyyyMMdd}";
                fi9103Value = takingDate == null ? "" : string.Format(dateFormat, takingDate);
                break;
            case LdtCollectionTimeType.TakingTime:
                throw new InvalidOperationException("TakingTime not possible for field indication 9103.");
            case LdtCollectionTimeType.None:
                fi9103Value = "";
                break;
            default:
                throw new ArgumentException("Type for field indication 9103 not handled.");
        }
        result.Add(new LdtLine("9103", fi9103Value ?? "", true));
    }

    /// <summary>
    /// Collects the distinct non-null Order.TakingDateTime values in data order and returns the
    /// first, logging a warning when there are none or more than one. Values are compared including
    /// their time of day, so orders taken A, A and B give {A, B}, A is used and a warning is
    /// logged; two times on the same day also count as two dates. Every item must have a non-null
    /// Order.
    /// </summary>
    private DateTime? DetermineTakingDate(TransformData[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException(nameof(data));
        }

        var takingDates = data.Where(d => d.Order.TakingDateTime != null)
                              .Select(d => d.Order.TakingDateTime.Value)
                              .Distinct()
                              .ToArray();
        DateTime? result = takingDates.Length == 0 ? (DateTime?)null : takingDates[0];
        if (takingDates.Length == 0)
        {
            Log.Warn("Es wurde kein Abnahmedatum für FK 9301 ermittelt");
        }
        else if (takingDates.Length > 1)
        {
            Log.Warn($"Es wurde mehr als ein Abnahmedatum für FK 9301 ermittelt, es wird {result} verwendet.");
        }

        return result;
    }

    /// <summary>
    /// Writes one 8218 packet for a single TransformData; Patient, Order and Requests are read
    /// directly, so all of them must be present.
    /// </summary>
    private void Add8218Data(List<LdtLine> result, TransformData packet)
    {
        result.Add(new LdtLine("8000", "8218", true));
        result.Add(new LdtLine("8100", "00000", true));

        string orderNo = MapOrderNoForSettlementType(packet, SettlementTypeExtensionHandling, SettlementTypeInformation);
        result.Add(new LdtLine("8310", orderNo, true));
        result.Add(new LdtLine("8609", null, true));

        result.Add(new LdtLine("3000", packet.Patient.ExternalId, true));
        result.Add(new LdtLine("3101", packet.Patient.Lastname, true));
        result.Add(new LdtLine("3102", packet.Patient.Firstname, true));
        // Without a usable birth date the field is filled with eight zeros rather than left out.
        if (packet.Patient.DateOfBirth != null && packet.Patient.DateOfBirth.Year > 0)
        {
            result.Add(new LdtLine("3103", $"{packet.Patient.DateOfBirth:yyyyMMdd}", true));
        }
        else
        {
            result.Add(new LdtLine("3103", "00000000", true));
        }

        // A Gender value not listed here writes no 3110 line.
        switch (packet.Patient.Gender)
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
        }

        // The patient's ExternalId appears twice in the packet, in 3000 and in 8405.
        result.Add(new LdtLine("8405", packet.Patient.ExternalId, true));
        // A blank Diagnosis identifier suppresses the diagnosis line; the field code itself comes
        // from FieldIdentificators.
        if (!string.IsNullOrWhiteSpace(FieldIdentificators.Diagnosis))
        {
            result.Add(new LdtLine(FieldIdentificators.Diagnosis, packet.Order.Diagnosis, true));
        }

        // Lines follow request order, each request giving the optional 4205 pair, the optional
        // 8410/8411 pair, then the test status.
        foreach (TransformDataRequest request in packet.Requests)
        {
            if ((RequestFields & RequestFieldFlags.FK4205) == RequestFieldFlags.FK4205)
            {
                // Both lines use field 4205, first carrying the request identifier and then its
                // name.
                result.Add(new LdtLine("4205", request.Ident, true));
                result.Add(new LdtLine("4205", request.Name, true));
            }

            if ((RequestFields & RequestFieldFlags.FK8410_8411) == RequestFieldFlags.FK8410_8411)
            {
                result.Add(new LdtLine("8410", request.Ident, true));
                result.Add(new LdtLine("8411", request.Name, true));
            }

            // Checked only in debug builds; in release builds any other flag bits just produce no
            // lines.
            Debug.Assert((RequestFields & ~ RequestFieldFlags.FK4205 & ~ RequestFieldFlags.FK8410_8411) == 0);

            if (!string.IsNullOrWhiteSpace(FieldIdentificators.TestStatus))
            {
                // Every request is marked with the fixed status F.
                result.Add(new LdtLine(FieldIdentificators.TestStatus, "F", true));
            }
        }

        string val;
        // 8432 carries a date: CollectionDate uses Order.CreationDateTime, CurrentDate the local
        // clock at build time, and TakingDate the order's own taking date or empty when it has
        // none.
        switch (FieldIndication8432)
        {
            case LdtCollectionTimeType.CollectionDate_ddMMyyyy:
                val = $"{packet.Order.CreationDateTime:ddMMyyyy}";
                break;
            case LdtCollectionTimeType.CollectionTime:
                throw new InvalidOperationException("CollectionTime not possible for field indication 8432.");
            case LdtCollectionTimeType.CurrentDate_ddMMyyyy:
                val = $"{DateTime.Now:ddMMyyyy}";
                break;
            case LdtCollectionTimeType.CurrentDate_yyyyMMdd:
                throw new InvalidOperationException("CurrentDate_yyyyMMdd not possible for field indication 8432.");
            case LdtCollectionTimeType.CurrentTime:
                throw new InvalidOperationException("CurrentTime not possible for field indication 8432.");
            case LdtCollectionTimeType.TakingDate_ddMMyyyy:
                val = packet.Order.TakingDateTime == null ? "" : $"{packet.Order.TakingDateTime.Value:ddMMyyyy}";
                break;
            case LdtCollectionTimeType.TakingDate_yyyyMMdd:
                throw new InvalidOperationException("TakingDate_yyyyMMdd not possible for field indication 8432.");
            case LdtCollectionTimeType.TakingTime:
                throw new InvalidOperationException("TakingTime not possible for field indication 8432.");
            case LdtCollectionTimeType.None:
                val = "";
                break;
            default:
                throw new ArgumentException("Type for field indication 8432 not handled.");
        }

        result.Add(new LdtLine("8432", val ?? "", true));

        // 8433 carries an HHmmss time from the same three sources; val is reused from 8432, but
        // every branch that does not throw reassigns it.
        switch (FieldIndication8433)
        {
            case LdtCollectionTimeType.CollectionDate_ddMMyyyy:
                throw new InvalidOperationException("CollectionDate_ddMMyyyy not possible for field indication 8433.");
            case LdtCollectionTimeType.CollectionTime:
                val = $"{packet.Order.CreationDateTime:HHmmss}";
                break;
            case LdtCollectionTimeType.CurrentDate_ddMMyyyy:
                throw new InvalidOperationException("CurrentDate_ddMMyyyy not possible for field indication 8433.");
            case LdtCollectionTimeType.CurrentDate_yyyyMMdd:
                throw new InvalidOperationException("CurrentDate_yyyyMMdd not possible for field indication 8433.");
            case LdtCollectionTimeType.CurrentTime:
                val = $"{DateTime.Now:HHmmss}";
                break;
            case LdtCollectionTimeType.TakingDate_ddMMyyyy:
                throw new InvalidOperationException("TakingDate_ddMMyyyy not possible for field indication 8433.");
            case LdtCollectionTimeType.TakingDate_yyyyMMdd:
                throw new InvalidOperationException("TakingDate_yyyyMMdd not possible for field indication 8433.");
            case LdtCollectionTimeType.TakingTime:
                val = packet.Order.TakingDateTime == null ? "" : $"{packet.Order.TakingDateTime.Value:HHmmss}";
                break;
            case LdtCollectionTimeType.None:
                val = "";
                break;
            default:
                throw new ArgumentException("Type for field indication 8433 not handled.");
        }

        // Both 8432 and 8433 are written even when their value is empty, including for None.
        result.Add(new LdtLine("8433", val ?? "", true));
    }

    /// <summary>
    /// Adds the configured settlement text to the order number when the order has a defined
    /// settlement type with an entry; e.g. with Prefix, entry "K" and OrderNo "12345" the result is
    /// "K12345", with Suffix it is "12345K". The handling value is only checked when an entry
    /// exists, so an unhandled value throws only for mapped settlement types.
    /// </summary>
    private static string MapOrderNoForSettlementType(TransformData data, SettlementTypeExtensionType settlementTypeInformationPrefixSuffix, IDictionary<SettlementType, string> settlementTypeInformation)
    {
        if (data.Order != null && data.Order.SettlementType != SettlementType.Undefined && settlementTypeInformation.TryGetValue(data.Order.SettlementType, out string prefixOrSuffix))
        {
            return settlementTypeInformationPrefixSuffix switch
            {
                SettlementTypeExtensionType.Prefix => prefixOrSuffix + data.Order.OrderNo,
                SettlementTypeExtensionType.Suffix => data.Order.OrderNo + prefixOrSuffix,
                _ => throw new InvalidOperationException($"{nameof(SettlementTypeExtensionType)} mit Wert '{settlementTypeInformationPrefixSuffix}' nicht behandelt."),
            };
        }
        else
        {
            return data.Order.OrderNo;
        }
    }

    /// <summary>
    /// Copies GDT attachment values into LDT lines for one position: an attachment named
    /// "GDT.UnhandledField." plus a configured SourceField is decoded as UTF-8 and written under
    /// TargetField, or under SourceField when TargetField is blank. Output follows attachment
    /// order, and two attachments with the same name both produce lines.
    /// </summary>
    private void AddFieldsFromSourceSystem(List<LdtLine> result, TransformData packet, LdtFieldPosition position)
    {
        var unhandledGdtFieldToLookup = SourceFieldsToExport.Where(x => x.Position == position)
                                                            .ToDictionary(x => "GDT.UnhandledField."+ x.SourceField);

        // Null or empty Attachments add nothing.
        if (packet.Attachments?.Length > 0)
        {
            var sourceFromUnhandledGdtFields = packet.Attachments.Where(attachment => unhandledGdtFieldToLookup.Keys.Contains(attachment.Name))
                                                                 .Select(attachment => new { attachment.Name, value = Encoding.UTF8.GetString(attachment.Data, 0, attachment.Data.Length) })
                                                                 .ToArray();
            foreach (var sourceField in sourceFromUnhandledGdtFields)
            {
                if (unhandledGdtFieldToLookup.TryGetValue(sourceField.Name, out var exportField))
                {
                    string targetField = string.IsNullOrWhiteSpace(exportField.TargetField) ? exportField.SourceField : exportField.TargetField;
                    // Example: "0123456abc" becomes "abc"; a value of exactly seven characters
                    // becomes empty and a shorter one is kept whole.
                    string sourceValue = sourceField.value?.Length >= 7 ? sourceField.value.Substring(7) : sourceField.value; //cut of the gdt field number at the beginning.
                    // A null Prefix or Suffix concatenates as an empty string.
                    result.Add(new LdtLine(targetField, exportField.Prefix + sourceValue + exportField.Suffix, true));
                }
            }
        }
    }
}
}
