using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.GDT.BL.Common;
using fenlaNex.Connect.GDT.BL.Export.Configuration;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Request;

namespace fenlaNex.Connect.GDT.BL.Processing
{
    /// <summary>
    /// Erzeugt einen GDT-Stream (Request) base don Bestelllungen die im Data-Repository abgelegt sind..
    /// </summary>
    /// <remarks>
    /// <para>
    /// Die Klasse ist nach der offiziellen Beschreibung implementiert.
    /// </para>
    /// <para>
    /// Eine Beschreibung der Version 2.1 gibt es im Internet <a href="http://www.gdt-ev.de/">hier</a>.
    /// </para>
    /// </remarks>
    public class GdtWriter
    {
        /// <summary>
        /// Enthält die Länge der Feldkennung (normalerweise 4).
        /// </summary>
        private const int LengthFieldIdentificator = 4;

        /// <summary>
        /// Enthält die Länge des Längen-Indikators (normalerweise 3).
        /// </summary>
        private const int LengthFieldLengthIndicator = 3;

        /// <summary>
        /// Enthält die Länge des Gerätespezifischen Satzendes (normalerweise 2).
        /// </summary>
        private const int LengthFieldEnding = 2;

        /// <summary>
        /// Enthält die Länge der Nutzdaten, die nicht innerhalb der Nutzdaten vorkommen. Diese Werte sollten eigentlich fest sein.
        /// idenr			4
        /// längenindikator		3
        /// gerätespezifisches satzende	2
        /// zeilenende			crlf
        /// </summary>
        private const int LengthLineMetaData = 9;

        /// <summary>
        /// Enthält den Maximalen Inhalt einer Zeile, die zur Verfügung steht. Spezifikation geht bis 70 Zeichen, diese werden aber
        /// manchmal von den Receivern nicht gelesen.
        /// </summary>
        private const int MaximumAllowedLineLength = 60;

        /// <summary>
        /// Enthält den Maximalen Inhalt einer Zeile, die zur Verfügung steht, wenn die Metadaten abgezogen worden sind.
        /// </summary>
        private const int MaximumAllowedLineLengthWithoutMetaData = 51;

        /// <summary>
        /// Enthält den Standard-RecordType.
        /// </summary>
        public const string DefaultRecordType = "6310";

        /// <summary>
        /// Enthält den Standard-OrderNoPrefixText.
        /// </summary>
        public const string DefaultOrderNoPrefixText = "Auftragsnummer: ";

        /// <summary>
        /// Enthält die Identifikatoren für die einzelnen Felder.
        /// </summary>
        public GdtFieldIdentificators FieldIdentificators { get; set; } = new GdtFieldIdentificators();

        /// <summary>
        /// Enthält die eindeutige-Nummer des Senders.
        /// </summary>
        public string SenderId { get; set; }

        /// <summary>
        /// Enthält die eindeutige-Nummer des Zielsystems.
        /// </summary>
        public string ReceiverId { get; set; }

        /// <summary>
        /// Enthält den Namen des LIS-Software-Entwicklers.
        /// </summary>
        public string SoftwareCreator { get; set; }

        /// <summary>
        /// Enthält den Namen des Import- und Exportprograms auf dem Laborrechner.
        /// </summary>
        public string Software { get; set; }

        /// <summary>
        /// Enthält die Programmversion von der im GDT-Satz benutzten Version.
        /// </summary>
        public string SoftwareVersion { get; set; }

        /// <summary>
        /// Enthält ein Feld für geräte- oder prozesspezifische Informationen.
        /// </summary>
        public string DeviceOrProcessSpecificField { get; set; }

        /// <summary>
        /// Enthält den Datenexport-Typ der Requests.
        /// </summary>
        public GdtRequestExportType RequestExportType { get; set; }

        /// <summary>
        /// Enthält das Kommentarfeld.
        /// </summary>
        public string CommentField { get; set; }

        /// <summary>
        /// Enthält den Ausgabetyp für Feld 6201.
        /// </summary>
        public GdtCollectionTimeType FieldIndication6201 { get; set; }

        /// <summary>
        /// Enthält den Ausgabetyp für Feld 6200.
        /// </summary>
        public GdtCollectionTimeType FieldIndication6200 { get; set; }

        /// <summary>
        /// Enthält den Ausgabetyp für Feld 8439.
        /// </summary>
        public GdtCollectionTimeType FieldIndication8439 { get; set; }

        /// <summary>
        /// Enthält den Ausgabetyp für Feld 8432.
        /// </summary>
        public GdtCollectionTimeType FieldIndication8432 { get; set; }

        /// <summary>
        /// Enthält den Ausgabetyp für Feld 6335.
        /// </summary>
        public GdtCollectionTimeType FieldIndication6335 { get; set; }

        /// <summary>
        /// Gets the recordType.
        /// </summary>
        public string RecordType { get; set; } = DefaultRecordType;

        /// <summary>
        /// Gets the OrderNoPrefixText.
        /// </summary>
        public string OrderNoPrefixText { get; set; } = DefaultOrderNoPrefixText;

        /// <summary>
        /// Das optionale FreieKategorieName-Feld.
        /// </summary>
        public string FreeCategoryName { get; set; }

        /// <summary>
        /// Bestimmt, ob leere Zeilen auch tatsächlich in die Ausgabe geschrieben werden (<see langword="true"/>) oder nicht (<see langword="false"/>).
        /// </summary>
        public bool ForceWriteOfEmptyLines { get; set; } = true;

        /// <summary>
        /// Gets the additional Lines.
        /// </summary>
        public IList<GdtLine> AdditionalLines { get; } = new List<GdtLine>();

        /// <summary>
        /// Gets or sets the UnhandledGdtFieldsToIgnore.
        /// </summary>
        public string[] UnhandledGdtFieldsToIgnore { get; set; } = new string[] { };

        /// <summary>
        /// Gets or sets, whether to output unhandled gdt fields.
        /// </summary>
        public bool OutputUnhandledFieldsFromImport { get; set; } = false;

        /// <summary>
        /// Bestimmt, ob die LDT-Geschlechter (M/W/X/D/U) statt der GDT-Geschlechter (1/2) ausgegeben werden sollen (<see langword="true"/>) oder nicht (<see langword="false"/>).
        /// </summary>
        public bool UseLdtGenderValues { get; set; } = false;

        /// <summary>
        /// Gets or sets the <see cref="SettlementType"/> information.
        /// </summary>
        public IDictionary<SettlementType, string> SettlementTypeInformation { get; set; } = new Dictionary<SettlementType, string>();

        /// <summary>
        /// Behandelt die Präfix-Suffix-Konfiguration bezügl. <see cref="SettlementType"/>.
        /// </summary>
        public SettlementTypeExtensionType SettlementTypeExtensionHandling { get; set; }

        /// <summary>
        /// Bildet die Auftragsnummer abhängig vom <see cref="SettlementType"/> der Daten ab (Präfix oder Suffix, sofern eine Information hinterlegt ist).
        /// </summary>
        /// <param name="data">Die <see cref="TransformData"/>.</param>
        /// <param name="settlementTypeInformationPrefixSuffix">Die Änderung</param>
        /// <param name="settlementTypeInformation">Die Kosten-Informationen.</param>
        /// <returns>Ergebnis der Mapping-Funktion.</returns>
        private static string MapOrderNoForSettlementType(TransformData data, SettlementTypeExtensionType settlementTypeInformationPrefixSuffix, IDictionary<SettlementType, string> settlementTypeInformation)
        {
            // Without a matching SettlementType entry the order number is used unchanged; a None
            // settlement type never gets a prefix or suffix.
            if (data.Order != null && data.Order.SettlementType != SettlementType.Unknown && settlementTypeInformation.TryGetValue(data.Order.SettlementType, out var infoText))
            {
                // Any extension mode other than Prefix or Suffix throws only when an info text was
                // found; otherwise the mode is not looked at.
                return settlementTypeInformationPrefixSuffix switch
                {
                    SettlementTypeExtensionType.Prefix => infoText + data.Order.OrderNo,
                    SettlementTypeExtensionType.Suffix => data.Order.OrderNo + infoText,
                    _ => throw new InvalidOperationException($"{nameof(SettlementTypeExtensionType)} mit Wert '{settlementTypeInformationPrefixSuffix}' nicht behandelt."),
                };
            }
            else
            {
                // This branch is also reached when Order is null, and then yields no order number.
                return data.Order?.OrderNo;
            }
        }

        /// <summary>
        /// Die GDT-Feld-Prozessoren.
        /// </summary>
        private readonly List<Action<TransformData, int, GdtWriter, Action<GdtLine>>> gdtFieldProcessors = new List<Action<TransformData, int, GdtWriter, Action<GdtLine>>>
        {
            // Record-Type
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    // An empty or null RecordType falls back to "6310", so field 8000 is never
                    // written empty by this processor.
                    addGdtLine(new GdtLine("8000", string.IsNullOrEmpty(writerInstance.RecordType) ? DefaultRecordType : writerInstance.RecordType));
                }
            },

            // Aktuelle Gesamtsatzlänge (diese wird ganz am Ende angehängt, weil die Datei ansonsten nicht 5-stellig ist)
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    // The value is filled in at output time as a five-digit total length.
                    addGdtLine(new GdtLine("8100", GdtLineSpecialMeaningType.CompleteFileSize));
                }
            },

            // Eindeutige Nummer des Zielsystems
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("8315", GdtLineSpecialMeaningType.ReceiverId));
                }
            },

            // Eindeutige Nummer des Senders
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("8316", GdtLineSpecialMeaningType.SenderId));
                }
            },

            // Zeichensatz der Message
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("9206", GdtLineSpecialMeaningType.CharacterSet));
                }
            },

            // Versionsnummer des GDT
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    // The GDT version written is a fixed value and is not configurable.
                    addGdtLine(new GdtLine("9218", "02.10"));
                }
            },

            // Name des LIS-Software-Entwicklers
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("0102", GdtLineSpecialMeaningType.SoftwareCreator));
                }
            },

            // Name des LIS-Software-Programms
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("0103", GdtLineSpecialMeaningType.Software));
                }
            },

            // Programmversion des LIS-Software-Programms
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("0132", GdtLineSpecialMeaningType.SoftwareVersion));
                }
            },

            // ID-Nummer nach Bereichsvorzuweisung (pid)
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3000", data.Patient.ExternalId));
                }
            },

            // Zuweisende Praxis oder Klinik
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3100", ""));
                }
            },

            // Name des Patienten
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3101", data.Patient.Lastname));
                }
            },

            // Vorname des Patienten
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3102", data.Patient.Firstname));
                }
            },

            // Geburtsdatum des Patienten
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    // The birth date is written as day, month, four-digit year, e.g. 15 March 1980
                    // gives "15031980".
                    addGdtLine(new GdtLine("3103", $"{data.Patient.DateOfBirth:ddMMyyyy}"));
                }
            },

            // Titel des Patienten
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3104", ""));
                }
            },

            // Nachname des Patienten vor der Zusammenheirat
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3105", ""));
                }
            },

            // Nachname des Patienten nach der Zusammenheirat
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3106", ""));
                }
            },

            // Titel des Patienten
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3107", ""));
                }
            },

            // Platzhalter ohne Ausgabe
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                // Nichts tun, das Geschlecht folgt im nächsten Feld-Prozessor.
            },

            // Geschlecht des Patienten
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    // GDT values only exist for male ("1") and female ("2"); the other genders are
                    // written as empty values unless LDT values are enabled.
                    switch (data.Patient.Gender)
                    {
                        case Gender.Male:
                            addGdtLine(new GdtLine("3110", writerInstance.UseLdtGenderValues ? "M" : "1"));
                            break;
                        case Gender.Female:
                            addGdtLine(new GdtLine("3110", writerInstance.UseLdtGenderValues ? "W" : "2"));
                            break;
                        case Gender.Unknown:
                            addGdtLine(new GdtLine("3110", writerInstance.UseLdtGenderValues ? "U" : ""));
                            break;
                        case Gender.Undefined:
                            addGdtLine(new GdtLine("3110", writerInstance.UseLdtGenderValues ? "X" : ""));
                            break;
                        case Gender.Diverse:
                            addGdtLine(new GdtLine("3110", writerInstance.UseLdtGenderValues ? "D" : ""));
                            break;
                        default:
                            // A gender value not listed above stops generation of the whole
                            // content.
                            throw new ArgumentException($"Patient gender {data.Patient.Gender} not handled!");
                    }
                }
            },

            // Versichertennummer
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3622", ""));
                }
            },

            // Versichertennummer von Krankenkassen mit 10-stelligem dezentralen Aufbau
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3623", ""));
                }
            },

            // Krankenkasse - Auskunftgebendes Krankenhaus
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("3628", ""));
                }
            },

            // Krankenkasse - Auskunftgebendes Krankenhaus
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("4241", ""));
                }
            },

            // Kommentarfeld (wichtig, damit das danach folgende OrderNumber-Feld so klein genug bleibt, dass ichs überhaupt als
            // 6331 bzw. wenns zu lang wird als 6228 angeben muss.
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                // The comment field is written before the order number so the order number lines
                // follow it in the record.
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("6227", GdtLineSpecialMeaningType.CommentField));
                }
            },

            // Feld für geräte- oder prozesspezifische Informationen
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    addGdtLine(new GdtLine("8402", GdtLineSpecialMeaningType.DeviceOrProcessSpecificField));
                }
            },

            // Date of field indication 6200
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    string value;
					// Field 6200 takes only date types; a time type is a configuration error and
					// throws when the record is written.
					switch (writerInstance.FieldIndication6200)
					{
						case GdtCollectionTimeType.CollectionDate:
							value = $"{data.Order.CreationDateTime:ddMMyyyy}";
							break;
						case GdtCollectionTimeType.CollectionTime:
							throw new InvalidOperationException("CollectionTime not possible for field indication 6200.");
						case GdtCollectionTimeType.CurrentDate:
							value = $"{DateTime.Now:ddMMyyyy}";
							break;
						case GdtCollectionTimeType.CurrentTime:
							throw new InvalidOperationException("CurrentTime not possible for field indication 6200.");
						case GdtCollectionTimeType.TakingDate:
							// A missing taking date writes an empty 6200 value instead of
							// throwing.
							value = data.Order.TakingDateTime.HasValue ? $"{data.Order.TakingDateTime.Value:ddMMyyyy}" : "";
							break;
						case GdtCollectionTimeType.TakingTime:
							throw new InvalidOperationException("TakingTime not possible for field indication 6200.");
						case GdtCollectionTimeType.None:
							value = "";
							break;
						default:
							throw new ArgumentException("Type for field indication 6200 not handled.");
					}
					addGdtLine(new GdtLine("6200", value));
				}
            },

		    // Time of field indication 6201
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    string value;
					// Field 6201 takes only time types; times are written as hours, minutes,
					// seconds, e.g. 14:05:09 gives "140509".
					switch (writerInstance.FieldIndication6201)
					{
						case GdtCollectionTimeType.CollectionDate:
							throw new InvalidOperationException("CollectionDate not possible for field indication 6201.");
						case GdtCollectionTimeType.CollectionTime:
							value = $"{data.Order.CreationDateTime:HHmmss}";
							break;
						case GdtCollectionTimeType.CurrentDate:
							throw new InvalidOperationException("CurrentDate not possible for field indication 6201.");
						case GdtCollectionTimeType.CurrentTime:
							value = $"{DateTime.Now:HHmmss}";
							break;
						case GdtCollectionTimeType.TakingDate:
							throw new InvalidOperationException("TakingDate not possible for field indication 6201.");
						case GdtCollectionTimeType.TakingTime:
							value = data.Order.TakingDateTime.HasValue ? $"{data.Order.TakingDateTime.Value:HHmmss}" : "";
							break;
						case GdtCollectionTimeType.None:
							value = "";
							break;
						default:
							throw new ArgumentException("Type for field indication 6201 not handled.");
					}
					addGdtLine(new GdtLine("6201", value));
				}
            },

            // Date of field indication 8432
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    string value;
					// Same date rules as field 6200, applied to field 8432.
					switch (writerInstance.FieldIndication8432)
					{
						case GdtCollectionTimeType.CollectionDate:
							value = $"{data.Order.CreationDateTime:ddMMyyyy}";
							break;
						case GdtCollectionTimeType.CollectionTime:
							throw new InvalidOperationException("CollectionTime not possible for field indication 8432.");
						case GdtCollectionTimeType.CurrentDate:
							value = $"{DateTime.Now:ddMMyyyy}";
							break;
						case GdtCollectionTimeType.CurrentTime:
							throw new InvalidOperationException("CurrentTime not possible for field indication 8432.");
						case GdtCollectionTimeType.TakingDate:
							value = data.Order.TakingDateTime.HasValue ? $"{data.Order.TakingDateTime.Value:ddMMyyyy}" : "";
							break;
						case GdtCollectionTimeType.TakingTime:
							throw new InvalidOperationException("TakingTime not possible for field indication 8432.");
						case GdtCollectionTimeType.None:
							value = "";
							break;
						default:
							throw new ArgumentException("Type for field indication 8432 not handled.");
					}
                    addGdtLine(new GdtLine("8432", value));
				}
            },

            // Time of field indication 8439
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    string value;
					// Same time rules as field 6201, applied to field 8439.
					switch (writerInstance.FieldIndication8439)
					{
						case GdtCollectionTimeType.CollectionDate:
							throw new InvalidOperationException("CollectionDate not possible for field indication 8439.");
						case GdtCollectionTimeType.CollectionTime:
							value = $"{data.Order.CreationDateTime:HHmmss}";
							break;
						case GdtCollectionTimeType.CurrentDate:
							throw new InvalidOperationException("CurrentDate not possible for field indication 8439.");
						case GdtCollectionTimeType.CurrentTime:
							value = $"{DateTime.Now:HHmmss}";
							break;
						case GdtCollectionTimeType.TakingDate:
							throw new InvalidOperationException("TakingDate not possible for field indication 8439.");
						case GdtCollectionTimeType.TakingTime:
							value = data.Order.TakingDateTime.HasValue ? $"{data.Order.TakingDateTime.Value:HHmmss}" : "";
							break;
						case GdtCollectionTimeType.None:
							value = "";
							break;
						default:
							throw new ArgumentException("Type for field indication 8439 not handled.");
					}
					addGdtLine(new GdtLine("8439", value));
				}
            },

		    // Date of field indication 6335
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0)
                {
                    string value;
					// Same date rules as field 6200, applied to field 6335.
					switch (writerInstance.FieldIndication6335)
					{
						case GdtCollectionTimeType.CollectionDate:
							value = $"{data.Order.CreationDateTime:ddMMyyyy}";
							break;
						case GdtCollectionTimeType.CollectionTime:
							throw new InvalidOperationException("CollectionTime not possible for field indication 6335.");
						case GdtCollectionTimeType.CurrentDate:
							value = $"{DateTime.Now:ddMMyyyy}";
							break;
						case GdtCollectionTimeType.CurrentTime:
							throw new InvalidOperationException("CurrentTime not possible for field indication 6335.");
						case GdtCollectionTimeType.TakingDate:
							value = data.Order.TakingDateTime.HasValue ? $"{data.Order.TakingDateTime.Value:ddMMyyyy}" : "";
							break;
						case GdtCollectionTimeType.TakingTime:
							throw new InvalidOperationException("TakingTime not possible for field indication 6335.");
						case GdtCollectionTimeType.None:
							value = "";
							break;
						default:
							throw new ArgumentException("Type for field indication 6335 not handled.");
					}
					addGdtLine(new GdtLine("6335", value));
                }
            },

            // Orders
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                // Unlike the other processors this one has no dataIndex check, so every record of
                // a patient adds its own order-number lines.
                if (!string.IsNullOrWhiteSpace(writerInstance.FieldIdentificators.OrderNumber))
                {
                    var orderNoMapped = MapOrderNoForSettlementType(data, writerInstance.SettlementTypeExtensionHandling, writerInstance.SettlementTypeInformation);
                    // A null order number gives an empty value without the prefix text; a null
                    // prefix falls back to "Auftragsnummer: ".
                    orderNoMapped = orderNoMapped == null ? "" : (writerInstance.OrderNoPrefixText ?? DefaultOrderNoPrefixText) + orderNoMapped;

                    // Texts are split at 51 characters, which is the 60-character line limit less
                    // the 9 characters of identifier, length and line ending.
                    var texts = writerInstance.SplitTextInChunks(orderNoMapped, MaximumAllowedLineLengthWithoutMetaData).ToArray();
                    switch (writerInstance.FieldIdentificators.OrderNumber)
                    {
                        case "6228":
                            // This per-block count is later discarded by CombineCounterFields,
                            // which writes one total count for all 6228 lines.
                            addGdtLine(new GdtLine("6226", texts.Length.ToString())); // Anzahl der Strings in 6228
                            break;
                        case "6331":
                            // This 6330 line is also replaced later by a single 6330 ahead of all
                            // 6331 lines.
                            addGdtLine(new GdtLine("6330", writerInstance.FreeCategoryName)); // FreieKategorieName
                            break;
                    }
                    foreach (var text in texts)
                    {
                        addGdtLine(new GdtLine(writerInstance.FieldIdentificators.OrderNumber, text));
                    }
                }
            },

            // Diagnosis
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                // Diagnosis lines are written only for the first record of a patient and only when
                // both a diagnosis and a field identifier are configured.
                if (dataIndex == 0 && !string.IsNullOrWhiteSpace(data.Order.Diagnosis) && !string.IsNullOrWhiteSpace(writerInstance.FieldIdentificators.Diagnosis))
                {
                    var texts = writerInstance.SplitTextInChunks(data.Order.Diagnosis, MaximumAllowedLineLengthWithoutMetaData).ToArray();
                    switch (writerInstance.FieldIdentificators.Diagnosis)
                    {
                        case "6228":
                            addGdtLine(new GdtLine("6226", texts.Length.ToString())); // Anzahl der Strings in 6228
                            break;
                        case "6331":
                            addGdtLine(new GdtLine("6330", writerInstance.FreeCategoryName)); // FreieKategorieName
                            break;
                    }
                    foreach (var text in texts)
                    {
                        addGdtLine(new GdtLine(writerInstance.FieldIdentificators.Diagnosis, text));
                    }
                }
            },

            // Exclusion
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                // Unlike the diagnosis check, Order is null-checked here, so a missing order skips
                // the exclusion number.
                if (dataIndex == 0 && !string.IsNullOrWhiteSpace(data.Order?.ExclusionNumber) && !string.IsNullOrWhiteSpace(writerInstance.FieldIdentificators.ExclusionNumber))
                {
                    var texts = writerInstance.SplitTextInChunks(data.Order.ExclusionNumber, MaximumAllowedLineLengthWithoutMetaData).ToArray();
                    switch (writerInstance.FieldIdentificators.ExclusionNumber)
                    {
                        case "6228":
                            addGdtLine(new GdtLine("6226", texts.Length.ToString())); // Anzahl der Strings in 6228
                            break;
                        case "6331":
                            addGdtLine(new GdtLine("6330", writerInstance.FreeCategoryName)); // FreieKategorieName
                            break;
                    }
                    foreach (var text in texts)
                    {
                        addGdtLine(new GdtLine(writerInstance.FieldIdentificators.ExclusionNumber, text));
                    }
                }
            },

            // Finding
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                if (dataIndex == 0 && !string.IsNullOrWhiteSpace(writerInstance.FieldIdentificators.Finding))
                {
                    // Finding is written even when empty, as long as a field identifier is
                    // configured.
                    addGdtLine(new GdtLine(writerInstance.FieldIdentificators.Finding, data.Order.Finding));
                }
            },

            // Requests
            (data, dataIndex, writerInstance, addGdtLine) =>
            {
                // An unsupported export type throws even when no requests are present or no
                // request field is configured.
                string[] loggedTestsAndProfiles = writerInstance.RequestExportType switch
                {
                    GdtRequestExportType.Ident => data.Requests.Select(x => x.Ident).ToArray(),
                    GdtRequestExportType.Name => data.Requests.Select(x => x.Name).ToArray(),
                    GdtRequestExportType.IdentAndName => data.Requests.Select(x => string.IsNullOrWhiteSpace(x.Ident) ? x.Name : string.IsNullOrWhiteSpace(x.Name) ? x.Ident : $"{x.Ident}, {x.Name}").ToArray(),
                    _ => throw new NotImplementedException($"RequestExportType of type {writerInstance.RequestExportType} not supported for now!"),
                };
                if (loggedTestsAndProfiles.Length > 0 && !string.IsNullOrWhiteSpace(writerInstance.FieldIdentificators.Request))
                {
                    // All requests are joined into one text before splitting, so a request may be
                    // cut across two lines at the 51-character limit.
                    var requestsString = string.Join(", ", loggedTestsAndProfiles);
                    var texts = writerInstance.SplitTextInChunks(requestsString, MaximumAllowedLineLengthWithoutMetaData).ToArray();
                    if (writerInstance.FieldIdentificators.Request == "6228")
                    {
                        addGdtLine(new GdtLine("6226", texts.Count().ToString())); // Anzahl der Strings in 6228
                    }
                    else if (writerInstance.FieldIdentificators.Request.Equals("6331", StringComparison.Ordinal))
                    {
                        addGdtLine(new GdtLine("6330", writerInstance.FreeCategoryName)); // FreieKategorieName
                    }
                    else if (writerInstance.FieldIdentificators.Request.Equals("9901", StringComparison.Ordinal))
                    {
                        // Unlike 6226, the 9900 count is not recomputed later, so it counts only
                        // this block's 9901 lines.
                        addGdtLine(new GdtLine("9900", texts.Count().ToString())); // Anzahl der Strings in 9901
                    }
                    foreach (var text in texts)
                    {
                        addGdtLine(new GdtLine(writerInstance.FieldIdentificators.Request, text));
                    }
                }
            }
        };

        /// <summary>
        /// Wandelt die übergebenen Daten in GDT-Inhalte (Feldsatz).
        /// </summary>
        /// <param name="encoding">Enthält die Kodierungsinformation, die genutzt wird um die Daten umzuwandeln.</param>
        /// <param name="encodingIdent">Der Name der Encoding-Ausprägung wie er im Zeichensatz-Feld (9206) genutzt werden soll.</param>
        /// <param name="data">Enthält die Daten die in ein äquivalenten <code>GDT</code>-Feldsatz umzuwandeln sind.</param>
        /// <returns>Ein <code>GDT</code>-Inhalt, der Ergebnis der Umwandlung ist.</returns>
        public string GenerateGdtContent(Encoding encoding, string encodingIdent, params TransformData[] data)
        {
            if (encoding == null)
            {
                throw new ArgumentNullException("encoding");
            }

            if (encodingIdent == null)
            {
                throw new ArgumentNullException("encodingIdent");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            var dataByPatient = GroupTransformDataPerPatient(data);

            // All Gdt-Lines to output.
            List<GdtLine> allGdtLinesToWrite = new List<GdtLine>();

            // Processed Data-By-Patient trnasform data set.
            foreach (var dataBySinglePatient in dataByPatient)
            {
                // Alle GDT-Felder für diesen Datensatz (jeweils für einen Patienten)
                List<GdtLine> currentLines = new List<GdtLine>();
                // Index i is the position within one patient's group; processors that check
                // dataIndex == 0 write header and patient fields once per patient, while the
                // order-number processor runs for every record.
                for (int i = 0; i < dataBySinglePatient.Value.Length; i++)
                {
                    // Processed all gdt fields.
                    foreach (var gdtFieldProcessor in this.gdtFieldProcessors)
                    {
                        // Processors run in list order, so the order of the list defines the line
                        // order in the output before CombineCounterFields regroups 6228 and 6331.
                        gdtFieldProcessor(dataBySinglePatient.Value[i], i, this, gdtLine => currentLines.Add(gdtLine));
                    }
                }

                // Add unhandled gdt fields as full gdt lines.
                if (this.OutputUnhandledFieldsFromImport && dataBySinglePatient.Value.Length > 0 && dataBySinglePatient.Value[0].Attachments?.Length > 0)
                {
                    // This runs after all processors so that fields already produced by the writer
                    // take precedence over imported ones.
                    this.AddUnhandledGdtFieldsFromAttachmentsAsGdtLinesWhenNotAlreadyExists(dataBySinglePatient.Value[0].Attachments, currentLines);
                }

                // Add lines for this data set.
                allGdtLinesToWrite.AddRange(currentLines);
            }

            // Add additional fields for all patients.
            allGdtLinesToWrite.AddRange(this.AdditionalLines);

            // Felder 6228 und 6331 sind zu behandeln, dafür in eine Liste umwandeln
            this.CombineCounterFields(ref allGdtLinesToWrite);

            // Datei zum Inhalt umwandeln.
            string content = this.GetFinalFileContent(allGdtLinesToWrite, encoding, encodingIdent);

            // Inhalt zurückgeben
            return content;
        }

        /// <summary>
        /// Teilt den eingebenen Text in Teilstrings der gegebenen Chunk-Size auf.
        /// </summary>
        /// <param name="text">Der Text.</param>
        /// <param name="chunkSize">Die gewünschte Teillänge.</param>
        /// <returns>Geteilter Text.</returns>
        private IEnumerable<string> SplitTextInChunks(string text, int chunkSize)
        {
            // Argumentvalidierung.
            Debug.Assert(text != null);
            // An empty text never enters the loop and yields no chunks, so callers get zero lines
            // and a count of "0".
            Debug.Assert(chunkSize > 0);

            // Iteration.
            for (int index = 1; index <= text.Length; index++)
            {
                // When the length is an exact multiple of chunkSize the last index hits this
                // branch, so no empty trailing chunk is produced.
                if (index % chunkSize == 0)
                {
                    yield return text.Substring(index - chunkSize, chunkSize);
                }
                else if (index == text.Length)
                {
                    // index % chunkSize is the length of the incomplete last chunk here, so this
                    // takes the remaining tail.
                    yield return text.Substring(text.Length - (index % chunkSize));
                    break;
                }
            }
        }

        /// <summary>
        /// Gruppiert die Daten je Patient.
        /// </summary>
        /// <param name="data">Die einzelnen Datensätze.</param>
        /// <returns>Gruppierung.</returns>
        private Dictionary<string, TransformData[]> GroupTransformDataPerPatient(TransformData[] data)
        {
            // Argumentvalidierung.
            Debug.Assert(data != null);

            // Gruppieren.
            return data
                .GroupBy(x => (x.Patient?.ExternalId) + (x.Patient?.Firstname) + (x.Patient?.Lastname) + (x.Patient?.Gender) + (x.Patient?.DateOfBirth != null ? $"{x.Patient.DateOfBirth}" : ""))
                .ToDictionary(x => x.Key, x => x.ToArray());
        }

        /// <summary>
        /// Fügt alle Nicht-Behandelten GDT-Felder die sich in den Attachments befinden als GDT-Zeile wenn noch nicht vorhanden hinzu.
        /// </summary>
        /// <param name="attachments">Die Attachments.</param>
        /// <param name="existingGdtLines">Bereits existierende GDT-Zeilen.</param>
        private void AddUnhandledGdtFieldsFromAttachmentsAsGdtLinesWhenNotAlreadyExists(IEnumerable<OrderAttachment> attachments, IList<GdtLine> existingGdtLines)
        {
            // Argumentvalidierung.
            Debug.Assert(attachments != null);
            Debug.Assert(existingGdtLines != null);

            // Jedes GDT-Feld als erscheinende GDT-Zeile behandeln.
            foreach (var att in attachments)
            {
                // Attachment ist GDT-Zeile, die vom Import-Prozess nicht behandelt werden kann, also muss sie auch nicht durch den Import-Prozess behandelt werden, sondern direkt ausgegeben werden.
                if (att.IsUnhandledGdtField())
                {
                    GdtLine unhandledGdtLine = att.GetUnhandledGdtFieldValue();

                    // GDT-Zeile ist nicht bereits vorhanden.
                    if (!existingGdtLines.Any(line => line.Field.Equals(unhandledGdtLine.Field, StringComparison.OrdinalIgnoreCase)) &&

                        // GDT-Zeile darf nicht ignoriert werden.
                        this.UnhandledGdtLineFromImportShouldBeWrittenBack(unhandledGdtLine)
                        )
                    {
                        // Alle hinzugefügten Zeilen (aus attachments) sind forcewrite, wenn es die Option gesetzt ist, so entsteht bei Abruf mit Export das ORIGINAL GDT.
                        unhandledGdtLine.ForceWrite = this.ForceWriteOfEmptyLines;

                        // GDT-Zeile hinzufügen.
                        existingGdtLines.Add(unhandledGdtLine);
                    }
                }
            }
        }

        /// <summary>
        /// Stellt Felder 6228 und 6331 nach Bedarf am Ende zusammen.
        /// </summary>
        /// <param name="lines">GDT-Zeilen.</param>
        private void CombineCounterFields(ref List<GdtLine> lines)
        {
            // Argumentvalidierung.
            Debug.Assert(lines != null);

            // Felder 6228
            GdtLine[] feld6228 = lines.Where(x => x.Field.Equals("6228", StringComparison.Ordinal)).ToArray();
            if (feld6228.Length > 0)
            {
                // 6228 aus Liste herausfiltern.
                lines = lines.Where(x => !(new[] { "6226", "6228" }.Contains(x.Field))).ToList();

                // Counter einfügen, alle Zeilen in die Liste schreiben
                lines.Add(new GdtLine("6226", feld6228.Length.ToString(), GdtLineSpecialMeaningType.None));
                // The 6228 lines keep their relative order but move behind all other lines, after
                // the new counter.
                lines.AddRange(feld6228);
            }

            // Felder 6331
            GdtLine[] feld6331 = lines.Where(x => x.Field.Equals("6331", StringComparison.Ordinal)).ToArray();
            if (feld6331.Length > 0)
            {
                // 6331 aus Liste herausfiltern.
                lines = lines.Where(x => !(new[] { "6330", "6331" }.Contains(x.Field))).ToList();

                // Kategoriename einfügen, alle Zeilen in die liste schreiben
                lines.Add(new GdtLine("6330", this.FreeCategoryName, GdtLineSpecialMeaningType.None));
                // The 6331 group ends up last, after the 6228 group if both are present.
                lines.AddRange(feld6331);
            }
        }

        /// <summary>
        /// Generiert den Dateiinhalt aus den GDT-Zeilen.
        /// </summary>
        /// <param name="lines">Die GDT-Zeilen</param>
        /// <param name="encoding">Die Encodierung.</param>
        /// <param name="encodingIdent">Der Encoding-Identifier.</param>
        /// <returns>Dateiinhalt.</returns>
        private string GetFinalFileContent(IEnumerable<GdtLine> lines, Encoding encoding, string encodingIdent)
        {
            // Argumentvalidierung.
            Debug.Assert(lines != null);
            Debug.Assert(encoding != null);
            Debug.Assert(encodingIdent != null);

            // Resultat-Variable
            string result;

            // Streams initialisieren
            using (MemoryStream stream = new MemoryStream())
            using (StreamWriter sw = new StreamWriter(stream, encoding))
            {
                // Alle Zeilen durchlaufen.
                foreach (GdtLine line in lines)
                {
                    // Daten bestimmen.
                    if (line.SpecialMeaning != GdtLineSpecialMeaningType.None)
                    {
                        switch (line.SpecialMeaning)
                        {
                            case GdtLineSpecialMeaningType.CompleteFileSize:
                                // A five-character placeholder is written instead of the length
                                // because the total is only known once every line has been
                                // rendered; it is replaced after encoding, at the end of this
                                // method.
                                line.Value = "!LFCL";
                                break;
                            case GdtLineSpecialMeaningType.ReceiverId:
                                line.Value = this.ReceiverId;
                                break;
                            case GdtLineSpecialMeaningType.SenderId:
                                line.Value = this.SenderId;
                                break;
                            case GdtLineSpecialMeaningType.CharacterSet:
                                line.Value = encodingIdent;
                                break;
                            case GdtLineSpecialMeaningType.SoftwareCreator:
                                line.Value = this.SoftwareCreator;
                                break;
                            case GdtLineSpecialMeaningType.Software:
                                line.Value = this.Software;
                                break;
                            case GdtLineSpecialMeaningType.SoftwareVersion:
                                line.Value = this.SoftwareVersion;
                                break;
                            case GdtLineSpecialMeaningType.DeviceOrProcessSpecificField:
                                line.Value = this.DeviceOrProcessSpecificField;
                                break;
                            case GdtLineSpecialMeaningType.CommentField:
                                line.Value = this.CommentField;
                                break;
                            case GdtLineSpecialMeaningType.InternalFieldWhichCanBeSetViaConfigurationDialog:
                                // Static lines from the configuration dialog keep their own value.
                                break;
                            default:
                                throw new ArgumentException("Special meaning type not handled!");
                        }
                    }

                    // Datensatz schreiben.
                    sw.Write(line.ToString());
                }

                // Rest in Stream schreiben
                sw.Flush();

                // Streamposition setzen
                stream.Position = 0;

                // Daten im richtigen Encoding einlesen
                result = encoding.GetString(stream.ToArray());
            }

            // Längenfeld setzen
            result = result.Replace("!LFCL", $"{result.Length:00000}");

            // Resultat zurückgeben.
            return result;
        }

        /// <summary>
        /// Bestimmt, ob die GDT-Zeile aus dem Import (Attachment) geschrieben werden soll oder nicht.
        /// </summary>
        /// <param name="line">Die GDT-Zeile die geprüft werden soll.</param>
        /// <returns>Die Zeile soll geschrieben werden (<c>true</c>) oder nicht (<c>false</c>).</returns>
        private bool UnhandledGdtLineFromImportShouldBeWrittenBack(GdtLine line)
        {
            // Argumentvalidierung.
            Debug.Assert(line != null);

            // Zeile soll ausgegeben werden, wenn es nicht in der Liste (Konfiguration) der GDT-Zeilen steht die ignoriert werden sollen.
            return !this.UnhandledGdtFieldsToIgnore.Contains(line.Field ?? "");
        }
    }
}
