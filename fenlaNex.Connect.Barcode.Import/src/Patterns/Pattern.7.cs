/*
 * Maps field keys read from an imported barcode to setters that write each field's value into an
 * OrderPrepare. Each entry pairs a PatternType tag with an Action<OrderPrepare, object>, and every
 * setter shown casts the value to string, so the Date-tagged entries also receive text and convert
 * it themselves through Utils.ConvertStringToDate. Plain keys fill patient, address, post box,
 * insurance and order fields directly. Keys built with MedFieldPattern on "9999" act only when the
 * order is an OrderPrepareIbsExtended: they add named "true" flags, or pass text straight through,
 * into its IbsRelevantFields. Codes these setters do not recognise change nothing.
 */
using System;
using System.Collections.Generic;
using fenlaNex.Connect.Core.Utilities;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.Barcode.Import.Patterns
{
    /// <summary>
    /// Relevante Pattern
    /// </summary>
    public static class Pattern
    {
        /// <summary>
        /// The map is built once, when the class is initialized. The collection initializer calls
        /// Add, so a duplicated key throws ArgumentException at that point, and every later use of
        /// Pattern then fails with TypeInitializationException. Keys must match exactly, with no
        /// trimming or case folding. The 3162 and 3164 setters trim leading zeros before the Utils
        /// lookups, so "07" and "7" find the same entry. When nothing matches they fall back to
        /// NoSpecialPersonGroup or to DmpIdentifier value 0, and a null value throws
        /// NullReferenceException on TrimStart.
        /// </summary>
        public static Dictionary<string, KeyValuePair<PatternType, Action<OrderPrepare, object>>> PatternMapping =
            new Dictionary<string, KeyValuePair<PatternType, Action<OrderPrepare, object>>>()
            {
                {"2201", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.Lastname = (string)value)},
                {"2202", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.Firstname = (string)value)},
                {"3103", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.Date, (order, value) => order.Patient.DateOfBirth = Utils.ConvertStringToDate((string)value))},
                {"3113", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.Date, (order, value) => order.Order.Insurance.InsuranceCoverageEnding = Utils.ConvertStringToDate((string)value))},
                {"3119", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The null test has to come first, because reading Length on null would
                        // throw; a null value skips the prefix and is stored as null. Only exactly
                        // seven characters trigger the prefix: "1234567" becomes "101234567",
                        // while a number of eight or nine characters is kept unchanged.
                        if (value != null && ((string) value).Length == 7) //wenn es sich bei der Versichertennummer um eine KVG-Nummer (7-stellig) handelt, muss die Nummer mit einer "10" ergänzt werden
                        {
                            // Rebinding the lambda parameter lets one assignment below serve both
                            // paths; concatenating a string with the object yields a string, so
                            // the later cast still holds.
                            value = "10" + value;
                        }

                        order.Order.Insurance.HealthInsuranceNumber = (string)value;
                    })
                },
                //2102
                {"3120", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Order.Insurance.HealthInsuranceName = (string)value)},
                {"3124", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Order.Insurance.Wop = (string)value)},
                {"3128", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // GetInsurantNumberType decides which of two insurance fields receives the
                        // value. At most one of InsurantId and InsurantNumber is written per call,
                        // and the other keeps whatever it held before.
                        switch (InsurantNumber.GetInsurantNumberType((string)value))
                        {
                            case InsurantNumberType.Ksd:
                                order.Order.Insurance.InsurantId = (string)value;
                                break;
                            case InsurantNumberType.Insurant:
                                order.Order.Insurance.InsurantNumber = (string)value;
                                break;
                            // An Unknown classification drops the value without writing anything
                            // and without failing the import.
                            case InsurantNumberType.Unknown:
                                break;
                            default:
                                // Any enum member not listed above lands here. Adding a member to
                                // InsurantNumberType without a matching case therefore makes every
                                // value of that kind throw InvalidOperationException during
                                // import.
                                throw new InvalidOperationException();
                        }
                    })
                },
                {
                    "3161", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The local only shortens the assignments below. A null Order throws here,
                        // while a null Insurance throws only at the assignment in the branch
                        // taken.
                        OrderPrepareInsurance insurance = order.Order.Insurance;

                        // Matching is an exact string comparison against the single codes "1", "3"
                        // and "5". A switch on a null string goes to default, so null, "2" or " 1"
                        // all yield Unknown. Every path assigns InsuranceType, so any earlier
                        // value is always overwritten.
                        switch ((string) value)
                        {
                            case "1":
                                insurance.InsuranceType = OrderPrepareInsuranceType.Public;
                                break;
                            case "3":
                                insurance.InsuranceType = OrderPrepareInsuranceType.Private;
                                break;
                            case "5":
                                insurance.InsuranceType = OrderPrepareInsuranceType.SelfpaySafe;
                                break;
                            default:
                                insurance.InsuranceType = OrderPrepareInsuranceType.Unknown;
                                break;                            
                        }
                    })                    
                },
                {"3162", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Order.SpecialPersonGroup = Utils.SpecialPersonGroups.ContainsKey(((string)value).TrimStart('0')) ? Utils.SpecialPersonGroups[((string)value).TrimStart('0')] : fenlaNex.Core.Common.Order.SpecialPersonGroup.NoSpecialPersonGroup)},
                {"3164", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Order.DmpIdentifier = (fenlaNex.Core.Common.Order.DmpIdentifier)(Utils.DmpIdentifiers.ContainsKey(((string)value).TrimStart('0')) ? (int)Utils.DmpIdentifiers[((string)value).TrimStart('0')] : 0))},
                {"0201", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Order.Bsnr = (string)value)},
                {"0203", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Order.Lanr = (string)value)},

                //2010 - Fließtextdaten aus Praxis-EDV
                {"2002", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.Title = (string)value)},
                {"2203", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.AdditionalName = (string)value)},
                {"2204", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.PreWord = (string)value)},
                {"3106", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.Address.Zip = (string)value)},
                {"3107", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.Address.City = (string)value)},
                {"3108", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.Address.Street = (string)value)},
                {"3109", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.Address.Number = (string)value)},
                {"3110", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.Address.CountryCode = (string)value)},
                {"3112", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.PostBox.Zip = (string)value)},
                {"3115", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.PostBox.City = (string)value)},
                {"3116", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.PostBox.PostBox = (string)value)},
                {"3117", new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => order.Patient.PostBox.CountryCode = (string)value)},

                //2012 - Freie formularfelder aus Praxis-Edv
                {"9999".MedFieldPattern("0202"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The cast throws InvalidCastException for non-string input. Null passes
                        // the cast and matches none of the codes below, so nothing is added.
                        string parsedValue = (string) value;

                        // Each code adds exactly one flag, and values outside "1" to "3" add none.
                        // Because of the null-conditional access, the whole setter does nothing
                        // for orders that are not OrderPrepareIbsExtended.
                        if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("alterskategorie_20_bis_29_jahre", "true");
                        }
                        else if (parsedValue == "2")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("alterskategorie_30_bis_34_jahre", "true");
                        }
                        else if (parsedValue == "3")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("alterskategorie_ab_35_jahre", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2500"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The same cast rule applies: a null value is accepted and simply adds no
                        // flag.
                        string parsedValue = (string) value;

                        // Only the single uppercase letters "P" and "A" are recognised; a
                        // lowercase "p" adds nothing, because string equality here is ordinal and
                        // case-sensitive.
                        if (parsedValue == "P")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("auftragart_primaerscreening", "true");
                        }
                        else if (parsedValue == "A")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("auftragart_abklaerungsdiagnostik", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("3153"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The value is compared as a whole word, not as a single-character code as
                        // in the neighbouring entries.
                        string parsedValue = (string) value;

                        // The comparison is case-sensitive, so "zyto" or "HPV " with a trailing
                        // space adds no flag. At most one of the three flags is added per call.
                        if (parsedValue == "Zyto")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("auftrag_zyto", "true");
                        }
                        else if (parsedValue == "HPV")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("auftrag_hpv", "true");
                        }
                        else if (parsedValue == "KoTest")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("auftrag_ko_test", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("1504"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The cast to string is needed before the comparisons, because == on
                        // object would compare references instead of text.
                        string parsedValue = (string) value;

                        // Yes and no are stored as two separate keys, each with the value "true",
                        // rather than as one key with a true or false value. A reader of
                        // IbsRelevantFields therefore checks which key is present.
                        if (parsedValue == "0")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("wiederholungsuntersuchung_nein", "true");
                        }
                        else if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("wiederholungsuntersuchung_ja", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("1506"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("datum_der_letzten_untersuchung", ((string) value)))},
                {"9999".MedFieldPattern("2002"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The same pattern applies: one cast, then an exact comparison against
                        // fixed codes.
                        string parsedValue = (string) value;

                        // Four codes are accepted: "1", "2", "3" and "9". Any other value, such as
                        // "4" or "0", adds nothing.
                        if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("hpv_impfung_vollstaendig", "true");
                        }
                        else if (parsedValue == "2")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("hpv_impfung_unvollstaendig", "true");
                        }
                        else if (parsedValue == "3")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("hpv_impfung_keine", "true");
                        }
                        else if (parsedValue == "9")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("hpv_impfung_unklar", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2003"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The cast comes first so that null or unmatched values fall through all
                        // branches without any effect.
                        string parsedValue = (string) value;

                        // "0" and "1" each add a different key; values other than these two leave
                        // IbsRelevantFields unchanged.
                        if (parsedValue == "0")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("hpv_hr_testergebnis_liegt_vor_aus", "true");
                        }
                        else if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("hpv_hr_testergebnis_liegt_vor_an", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2004"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // A non-string value throws InvalidCastException here before any flag is
                        // written.
                        string parsedValue = (string) value;

                        // The three codes "1" to "3" map to positive, negative and not usable
                        // respectively; any other code adds no key.
                        if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("hpv_hr_testergebnis_des_vorbefundes_positiv", "true");
                        }
                        else if (parsedValue == "2")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("hpv_hr_testergebnis_des_vorbefundes_negativ", "true");
                        }
                        else if (parsedValue == "3")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("hpv_hr_testergebnis_des_vorbefundes_nicht_verwertbar", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2201"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The yes/no choice is handled here. The two entries that follow store the
                        // accompanying free text and a reformatted date under their own keys.
                        string parsedValue = (string) value;

                        // Exactly "0" or "1" is required; an empty string or a value padded with
                        // zeros, such as "01", matches neither branch.
                        if (parsedValue == "0")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("gyn_op_strahlen_oder_chemotherapie_nein", "true");
                        }
                        else if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("gyn_op_strahlen_oder_chemotherapie_ja", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2202"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("gyn_op_strahlen_oder_chemotherapie_welche", ((string) value)))},
                {"9999".MedFieldPattern("2203"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("gyn_op_strahlen_oder_chemotherapie_wann", (Utils.ConvertStringToDate((string)value)).ToString("dd.MM.yyyy")))},
                {"9999".MedFieldPattern("2401"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("letzte_periode", (Utils.ConvertStringToDate((string) value)).ToString("ddMMyy")))},
                {"9999".MedFieldPattern("2402"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The two date entries just above produce text in different layouts: 2203
                        // stores dd.MM.yyyy, with dots and a four-digit year, while 2401 stores
                        // ddMMyy with no separators. Both are tagged PatternType.String, yet both
                        // parse the text through Utils.ConvertStringToDate before formatting it.
                        string parsedValue = (string) value;

                        // Code "0" adds the no flag and "1" adds the yes flag; any other value
                        // leaves the order as it was.
                        if (parsedValue == "0")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("graviditaet_nein", "true");
                        }
                        else if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("graviditaet_ja", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2405"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The value is cast once and compared below, which keeps null input
                        // harmless.
                        string parsedValue = (string) value;

                        // Only the codes "0" and "1" are mapped; every other value is ignored
                        // without raising an error.
                        if (parsedValue == "0")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("ausfluss_pathologische_blutung_nein", "true");
                        }
                        else if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("ausfluss_pathologische_blutung_ja", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2406"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The value is read as text, so a numeric 0 passed as an int would throw
                        // InvalidCastException rather than match "0".
                        string parsedValue = (string) value;

                        // Like the other yes/no fields, each answer writes its own key with the
                        // value "true".
                        if (parsedValue == "0")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("iup_nein", "true");
                        }
                        else if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("iup_ja", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2407"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The same cast-then-compare steps apply as in the entries above.
                        string parsedValue = (string) value;

                        // "0" and "1" select between the no and yes keys; anything else adds no
                        // entry.
                        if (parsedValue == "0")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("ovulationshemmer_sonstige_hormon_anwendung_nein", "true");
                        }
                        else if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("ovulationshemmer_sonstige_hormon_anwendung_ja", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2408"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) =>
                    {
                        // The value is cast to string so that it can be compared by its text.
                        string parsedValue = (string) value;

                        // "0" means unremarkable and "1" means remarkable. The entry right after
                        // this one passes its text through unchanged under the key
                        // "erlaeuterungen", with no code mapping.
                        if (parsedValue == "0")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("klinischer_befund_unauffaellig", "true");
                        }
                        else if (parsedValue == "1")
                        {
                            (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("klinischer_befund_auffaellig", "true");
                        }
                    })
                },
                {"9999".MedFieldPattern("2409"), new KeyValuePair<PatternType, Action<OrderPrepare, object>>(PatternType.String, (order, value) => (order as Core.Import.OrderPrepareIbsExtended)?.IbsRelevantFields.Add("erlaeuterungen", ((string) value)))}
            };
    }
}
