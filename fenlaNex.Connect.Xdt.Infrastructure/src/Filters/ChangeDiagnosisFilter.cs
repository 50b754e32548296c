/*
 * Rewrites the diagnosis lines of an XDT line list. ExtractDiagnoses walks the lines, groups
 * long-name, ICD10 and security values into DiagnosenSet objects and blanks each consumed line.
 * The sets are then deduplicated, formatted to text and written back as new "4207" lines at the
 * position of the first diagnosis line. With WithSelectionField the texts are first sorted and
 * passed through DiagnosesDetermined, whose handler may edit or cancel them. RemoveDiagnosisEntry
 * instead only blanks every diagnosis field.
 */
using System;
using System.Collections.Generic;

namespace fenlaNex.Connect.Xdt.Infrastructure.Filters
{
    public class ChangeDiagnosisFilter : IXdtFilter
    {
        public bool RemoveDiagnosisEntry { get; set; }
        public bool DiagnoseWithLongName { get; set; } = true;
        public bool CancelProcessing { get; set; } = false;
        /// <summary>
        /// Splitting applies only to lines of the configured FkDiagnosesLongName field, not to the
        /// other long-name fields.
        /// </summary>
        public bool CommaSplitting { get; set; } = false;
        /// <summary>
        /// When false, formatted diagnoses are inserted directly, in set order, and the event is
        /// not raised.
        /// </summary>
        public bool WithSelectionField { get; set; } = true;

        /// <summary>
        /// The configured fields take priority over the tables below: a field equal to
        /// FkDiagnosesIcd10Code counts as a long name only if it also equals FkDiagnosesLongName.
        /// E.g. with FkDiagnosesIcd10Code set to "6006", "6006" is read as ICD10, not as a long
        /// name.
        /// </summary>
        public string FkDiagnosesLongName { get; set; } = "6000";
        public string FkDiagnosesIcd10Code { get; set; } = "6001";

        private static readonly string[] LongNameFields = { "6000", "4207", "6006" };
        private static readonly string[] Icd10Fields = { "6001", "3673" };
        private static readonly string[] SecurityFields = { "6003", "3674" };
        /// <summary>
        /// Union of the three tables above; used only when removing, so security fields are blanked
        /// too.
        /// </summary>
        private static readonly string[] KnownDiagnosisFields = { "6000", "4207", "6006", "6001", "3673", "6003", "3674" };

        private enum DiagnosisFieldRole
        {
            None,
            LongName,
            Icd10
        }

        // EventArgs Klasse, um Diagnosen zu uebergeben
        public event EventHandler<DiagnosesDeterminedEventArgs> DiagnosesDetermined;

        // Methode, um das Event auszuloesen
        protected virtual List<string> OnDiagnosesDetermined(List<string> diagnoses)
        {
            var handler = DiagnosesDetermined;
            if (handler != null)
            {
                // Handlers receive a copy of the list, and the edited args.Diagnoses is what gets
                // returned.
                var args = new DiagnosesDeterminedEventArgs(diagnoses);
                handler(this, args);
                // Several subscribers share one args object, so the CancelProcessing value left on
                // it last wins. Without a handler the property keeps its previous value.
                CancelProcessing = args.CancelProcessing;
                return args.CancelProcessing ? null : args.Diagnoses;
            }

            return diagnoses;
        }

        public void ApplyFilter(List<XdtLine> lines)
        {
            if (RemoveDiagnosisEntry)
                RemoveDiagnosisLines(lines);
            else
            {
                var diagSets = new List<DiagnosenSet>();
                // Extraction already empties the source lines, so they stay blank even when
                // nothing is inserted or the event cancels.
                var diagnosesStartIndex = ExtractDiagnoses(lines, diagSets);
                var diagList = new List<string>();
                // Without a selection field FormatDiagnoses inserts the lines itself and returns
                // the index past them; with it, it only fills diagList.
                if (diagSets.Count > 0)
                    diagnosesStartIndex = FormatDiagnoses(diagSets, diagList, lines, diagnosesStartIndex);

                if (WithSelectionField && diagList.Count > 0)
                {
                    // Sorted with the default string comparer, so the handler and the inserted
                    // lines see sorted order rather than file order.
                    diagList.Sort();
                    diagList = OnDiagnosesDetermined(diagList);
                    if (diagList == null)
                        return;  // Verarbeitung abgebrochen

                    InsertDiagnoses(lines, diagnosesStartIndex, diagList);
                }
            }
        }

        private void RemoveDiagnosisLines(List<XdtLine> lines)
        {
            foreach (XdtLine line in lines)
                if (IsDiagnosisField(line.Field))
                    line.SetValue("");
        }

        private bool IsDiagnosisField(string field) => (field == FkDiagnosesLongName || field == FkDiagnosesIcd10Code
                    || Array.IndexOf(KnownDiagnosisFields, field) != -1);

        private bool IsLongNameField(string field) => field == FkDiagnosesLongName
            || (field != FkDiagnosesIcd10Code && Array.IndexOf(LongNameFields, field) != -1);

        private bool IsIcd10Field(string field) => field == FkDiagnosesIcd10Code
            || (field != FkDiagnosesLongName && Array.IndexOf(Icd10Fields, field) != -1);

        /// <summary>
        /// Returns the index of the first long-name, ICD10 or security line, or 0 when there is
        /// none. The sets go into diagList and are then deduplicated.
        /// </summary>
        public int ExtractDiagnoses(List<XdtLine> lines, List<DiagnosenSet> diagList)
        {
            var diagSet = new DiagnosenSet();
            var diagnosesStartIndex = -1;
            var currentField = DiagnosisFieldRole.None;
            // Stays null until the first non-security diagnosis line. It becomes true when that
            // line is ICD10 and not long name, meaning sets start with an ICD10 line; otherwise it
            // becomes false.
            bool? started = null;
            for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
            {
                var line = lines[lineIndex];
                var lo = IsLongNameField(line.Field);
                var i10 = IsIcd10Field(line.Field);
                var sec = Array.IndexOf(SecurityFields, line.Field) != -1;

                if (!lo && !i10 && !sec)
                    continue;

                if (diagnosesStartIndex == -1)
                    diagnosesStartIndex = lineIndex;

                // E.g. ICD10 "X", long "A", ICD10 "Y", long "B": started is true, and A joins X's
                // set. Y then sees newSetPending and flushes {X, A}, and B joins Y.
                if (!sec && !started.HasValue)
                    started = i10 && !lo;

                // In ICD10-first order a long name completes the set, so the next ICD10 or
                // security line must open a new one. This is evaluated before the current line
                // changes diagSet.
                bool newSetPending = started == true
                    && !string.IsNullOrEmpty(diagSet.FieldLongName);
                if (lo)
                {
                    diagSet = StartNewLongNameSet(diagList, diagSet, line, started == true);
                    currentField = DiagnosisFieldRole.LongName;
                }

                if (i10)
                {
                    // Two ICD10 lines in a row, or a second ICD10 for a set in ICD10-first order,
                    // close the current set.
                    if (currentField == DiagnosisFieldRole.Icd10
                            || (started == true && !string.IsNullOrEmpty(diagSet.FieldIcd10))
                            || newSetPending)
                    {
                        AddDiagSet(diagList, diagSet);
                        diagSet = new DiagnosenSet();
                    }
                    diagSet.FieldIcd10 = line.Value;
                    currentField = DiagnosisFieldRole.Icd10;
                }

                if (sec)
                {
                    // A second security value, or one after a completed ICD10-first set, closes
                    // the set; only then is the role reset.
                    if (!string.IsNullOrEmpty(diagSet.FieldSecurity) || newSetPending)
                    {
                        AddDiagSet(diagList, diagSet);
                        diagSet = new DiagnosenSet();
                        currentField = DiagnosisFieldRole.None;
                    }
                    diagSet.FieldSecurity = line.Value;
                }

                line.SetValue("");
            }
            // Flushes the last open set; AddDiagSet drops it if all of its fields are empty.
            AddDiagSet(diagList, diagSet);
            RemoveDegenerateDuplicateSets(diagList);
            return diagnosesStartIndex == -1 ? 0 : diagnosesStartIndex;
        }

        private static void RemoveDegenerateDuplicateSets(List<DiagnosenSet> diagList)
        {
            // Order matters: normalising first turns sets whose long name merely repeats the code
            // into ICD10-only sets, which the next step can merge.
            NormalizeMutilatedLongNames(diagList);
            RemoveRedundantIcd10OnlySets(diagList);
            RemoveExactDuplicateSets(diagList);
        }

        // A long-name line whose content equals the already-assembled ICD10 code
        // is noise from the host, not a diagnosis text.
        private static void NormalizeMutilatedLongNames(List<DiagnosenSet> diagList)
        {
            foreach (var set in diagList)
                if (set.FieldIcd10 != null && set.FieldLongName == set.FieldIcd10)
                    set.FieldLongName = null;
        }

        private static bool IsRealLongName(DiagnosenSet set)
            => !string.IsNullOrEmpty(set.FieldLongName);

        // Some hosts emit the ICD10 code without the long name,
        // while the same code also appears in a complete set.
        // Merge such an ICD10-only set into the complete set with the same code.
        private static void RemoveRedundantIcd10OnlySets(List<DiagnosenSet> diagList)
        {
            // Walks backwards so that RemoveAt(j) leaves the indices still to visit unchanged.
            // Partners may sit at any other position, and ICD10-only sets without a complete
            // partner stay.
            for (int j = diagList.Count - 1; j >= 0; j--)
            {
                var dup = diagList[j];
                if (dup.FieldIcd10 == null || IsRealLongName(dup))
                    continue;

                for (int k = 0; k < diagList.Count; k++)
                {
                    if (k == j)
                        continue;
                    var earlier = diagList[k];
                    if (earlier.FieldIcd10 == dup.FieldIcd10 && IsRealLongName(earlier))
                    {
                        // The complete set keeps its own security value and takes the dropped
                        // set's only when it has none.
                        if (string.IsNullOrEmpty(earlier.FieldSecurity))
                            earlier.FieldSecurity = dup.FieldSecurity;
                        diagList.RemoveAt(j);
                        break;
                    }
                }
            }
        }

        private static void RemoveExactDuplicateSets(List<DiagnosenSet> diagList)
        {
            // Compares each later set that has a long name with earlier ones by long name and
            // ICD10, ordinal, with null equal to null, and the earliest copy survives. E.g.
            // [{A,X,null},{A,X,"G"}] becomes [{A,X,"G"}].
            for (int j = diagList.Count - 1; j >= 1; j--)
            {
                var dup = diagList[j];
                if (!IsRealLongName(dup))
                    continue;

                for (int k = 0; k < j; k++)
                {
                    var earlier = diagList[k];
                    if (earlier.FieldLongName != dup.FieldLongName
                        || earlier.FieldIcd10 != dup.FieldIcd10)
                        continue;

                    if (string.IsNullOrEmpty(earlier.FieldSecurity))
                        earlier.FieldSecurity = dup.FieldSecurity;
                    diagList.RemoveAt(j);
                    break;
                }
            }
        }

        private DiagnosenSet StartNewLongNameSet(
                List<DiagnosenSet> diagList,
                DiagnosenSet currentSet,
                XdtLine line,
                bool setsStartWithIcd10)
        {
            var hasIcd10 = !string.IsNullOrEmpty(currentSet.FieldIcd10);
            var hasSecurity = !string.IsNullOrEmpty(currentSet.FieldSecurity);
            // The open set is reused only if it lacks a long name and either holds an ICD10 or
            // security value in ICD10-first order, or holds just a security value. Otherwise it is
            // flushed, and the long name starts a new set.
            bool canUseCurrentLongName = string.IsNullOrEmpty(currentSet.FieldLongName)
                && ((setsStartWithIcd10 && (hasIcd10 || hasSecurity))
                    || (hasSecurity && !hasIcd10));

            if (CommaSplitting && line.Field == FkDiagnosesLongName)
            {
                var newSet = currentSet;
                var strList = line.Value.Split(
                    new[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // With several parts the open set is flushed and each part becomes its own set,
                // with the last one left open. E.g. "A, B" yields sets "A" and "B". An empty or
                // comma-only value leaves the open set unchanged.
                if (strList.Length > 1)
                    canUseCurrentLongName = false;
                foreach (var s in strList)
                {
                    if (canUseCurrentLongName)
                    {
                        newSet.FieldLongName = s.Trim();
                        canUseCurrentLongName = false;
                    }
                    else
                    {
                        AddDiagSet(diagList, newSet);
                        newSet = new DiagnosenSet { FieldLongName = s.Trim() };
                    }
                }
                return newSet;
            }
            else
            {
                if (canUseCurrentLongName)
                {
                    currentSet.FieldLongName = line.Value;
                    return currentSet;
                }

                AddDiagSet(diagList, currentSet);
                return new DiagnosenSet { FieldLongName = line.Value };
            }
        }

        private void AddDiagSet(List<DiagnosenSet> diagList, DiagnosenSet diagSet)
        {
            // Drops sets whose three fields are all null or empty, so flushing a fresh set adds
            // nothing.
            if (string.IsNullOrEmpty(diagSet.FieldLongName)
                    && string.IsNullOrEmpty(diagSet.FieldIcd10)
                    && string.IsNullOrEmpty(diagSet.FieldSecurity))
                return;
            diagList.Add(diagSet);
        }

        // Diagnosen in Liste einsortieren
        private int FormatDiagnoses(
                    List<DiagnosenSet> diagSets,
                    List<string> diagList,
                    List<XdtLine> lines,
                    int diagLineIndex)
        {
            foreach (var set in diagSets)
            {
                var diag = FormatDiagnosis(set);
                // Sets formatting to an empty string are skipped, e.g. those with only a security
                // value, or with no ICD10 when long names are off.
                if (diag == "")
                    continue;

                if (WithSelectionField)
                    diagList.Add(diag);
                else
                    lines.Insert(diagLineIndex++, new XdtLine("4207", diag));
            }
            return diagLineIndex;
        }

        // einzelne Diagnose formatieren
        private string FormatDiagnosis(DiagnosenSet diag)
        {
            // E.g. long name "A", ICD10 "X" and security "gesichert" give "A (XG)"; with long
            // names off the result is "XG".
            if (DiagnoseWithLongName)
            {
                var diagText = diag.FieldLongName ?? "";
                if (diag.FieldIcd10 != null)
                    diagText += " (" + diag.FieldIcd10 +
                        FormatDiagnosisSecurity(diag.FieldSecurity) + ")";
                return diagText;
            }

            return diag.FieldIcd10 != null
                ? diag.FieldIcd10 +
                    FormatDiagnosisSecurity(diag.FieldSecurity)
                : "";
        }

        private static string FormatDiagnosisSecurity(string security)
        {
            if (security == null)
                return "";

            // Values of up to two characters pass unchanged; longer ones are lowercased and
            // mapped, and an unknown phrase gives an empty suffix.
            return security.Length <= 2
                ? security
                : ConvertDiagSecurity(security.ToLower());
        }

        // Diagnosen einfuegen
        private static void InsertDiagnoses(
                                    List<XdtLine> lines,
                                    int diagnosesStartIndex,
                                    List<string> diagList)
        {
            // Each text goes to the next position from diagnosesStartIndex on; the last item skips
            // the increment, which does not change placement. E.g. start 5 with [A, B, C] puts A
            // at 5, B at 6 and C at 7.
            var count = 1;
            foreach (var diag in diagList)
                if (count == diagList.Count)
                    lines.Insert(
                        diagnosesStartIndex,
                        new XdtLine("4207", diag));
                else
                {
                    count++;
                    lines.Insert(
                        diagnosesStartIndex++,
                        new XdtLine("4207", diag));
                }
        }

        // Diagnosesicherheit uebersetzen
        private static string ConvertDiagSecurity(string value)
            => value switch
            {
                "gesichert" => "G",
                "verdacht auf" => "V",
                "ausschluss von" => "A",
                "zustand nach" => "Z",
                _ => "",
            };

    }
}
