using fenlaNex.Connect.Xdt.Infrastructure;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace fenlaNex.Connect.LDT.BL
{
    /// <summary>
    /// Datensatzklasse, für kommende LDT-Satz-Typen gedacht
    /// </summary>
    public class XdtRecord : ICloneable
    {
        #region Properties

        /// <summary>
        /// SingleOrDefault throws when the field occurs more than once.
        /// </summary>
        public string Satzart => GetFieldValue("8000");
        public string Satzlänge => GetFieldValue("8100");

        public string Record { get; private set; }

        public XdtLine[] Lines { get; private set; }

        #endregion

        #region CONSTRUCTOR

        public XdtRecord(string record, XdtLine[] lines)
        {
            Record = record ?? throw new ArgumentNullException(nameof(record));
            Lines = lines ?? throw new ArgumentNullException(nameof(lines));
        }
        #endregion

        #region PUBLIC FUNCTIONS

        /// <summary>
        /// Fügt die Zeile an der ersten Stelle vor der gefundenen/entsprechenden ein.
        /// </summary>
        /// <param name="line"></param>
        public void AddLine(XdtLine line)
        {
            bool insertedBeforeIdent = false;

            // The new line takes one extra slot; where it goes depends on whether lines with the
            // same field already exist.
            var newArray = new XdtLine[Lines.Length + 1];

            for (int i = 0, f_arrayIndex = 0; i < Lines.Length; i++, f_arrayIndex++)
            {
                //sicherstellen, dass ein vorheriges Ident nicht doppelt gefüllt wird.
                if (!insertedBeforeIdent 
                    && f_arrayIndex > 0 
                    && newArray[f_arrayIndex - 1].Field.Equals(line.Field, StringComparison.OrdinalIgnoreCase) 
                    && !Lines[i].Field.Equals(line.Field, StringComparison.OrdinalIgnoreCase))
                {
                    newArray[f_arrayIndex++] = line;
                    insertedBeforeIdent = true;
                }

                newArray[f_arrayIndex] = Lines[i];
            }

            // If no such run is followed by another field, the new line goes at the end; the loop
            // has filled every other slot.
            if (!insertedBeforeIdent)
            {
                newArray[newArray.Length - 1] = line;
            }

            Lines = newArray;
            UpdateRecordContentAndSatzlänge();
        }

        /// <summary>
        /// Entfernt die Zeile mit der definierten Instanz
        /// </summary>
        /// <param name="line"></param>
        public void RemoveLine(XdtLine line)
        {
            // The line is found by reference. If it is not present, writing the last line
            // overflows the shorter array and throws.
            var newArray = new XdtLine[Lines.Length - 1];

            for (int arrayIndex = 0, newArrayIndex = 0; arrayIndex < Lines.Length; arrayIndex++, newArrayIndex++)
            {
                if (Lines[arrayIndex] == line)
                {
                    newArrayIndex--;
                    continue;
                }

                newArray[newArrayIndex] = Lines[arrayIndex];
            }

            // Unlike AddLine, the stored Record text and the 8100 length are not updated here;
            // ToString recomputes them.
            Lines = newArray.ToArray();
        }

        /// <summary>
        /// Updated die Record Property nach Änderungen an den einzelnen Lines
        /// </summary>
        protected virtual void UpdateRecordContentAndSatzlänge()
        {
            // SingleOrDefault throws when more than one 8100 line exists.
            var xdtSatzlaengeLine = Lines.SingleOrDefault(line => line.Field.Equals("8100", StringComparison.OrdinalIgnoreCase));

            if (xdtSatzlaengeLine != null)
            {
                // Zeroed first, with five digits, so the length measured below counts the field at
                // its final width.
                xdtSatzlaengeLine.SetValue(0.ToString("d5"));
            }

            var newRecord = string.Join("\r\n", Lines.Select(line => line.ToString())) + "\r\n";

            var oldlength = newRecord.Length;
            if (xdtSatzlaengeLine != null)
            {
                var oldLengthString = xdtSatzlaengeLine.ToString();
                xdtSatzlaengeLine.SetValue(oldlength.ToString("d5"));
                // Example: a 120-char record changes "01000000" (or similar) to the value 00120.
                // This works because the width stays five digits.
                newRecord = newRecord.Replace(oldLengthString, xdtSatzlaengeLine.ToString());
            }

            Record = newRecord;
        }

        /// <summary>
        /// Return the content of the field.
        /// By default it returns the first matching Value or an empty string.
        /// </summary>
        protected virtual string GetFieldValue(string field, int index = 0)
        {
            Debug.Assert(!string.IsNullOrWhiteSpace(field));

            // Skip(index) counts lines, not occurrences of the field. SingleOrDefault throws on
            // more than one match after that point.
            return Lines.Skip(index).SingleOrDefault(line => line.Field.Equals(field, StringComparison.OrdinalIgnoreCase))?.Value ?? "";
        }

        /// <summary>
        /// Return all field values for a specific field.
        /// </summary>
        protected virtual string[] GetMultipleFieldValue(string field, int index = 0)
        {
            Debug.Assert(!string.IsNullOrWhiteSpace(field));

            return Lines.Skip(index).Where(line => line.Field.Equals(field, StringComparison.OrdinalIgnoreCase)).Select(line => line.Value).ToArray();
        }

        /// <summary>
        /// Returns the content of a given field found after the ident at the given index.
        /// </summary>
        protected virtual string GetFieldValueAfterIndex(int index, string field, params string[] stopFields)
        {
            // Starts after the line at index and stops at the first stop field; a match on the
            // stop line itself is still returned.
            foreach (var line in Lines.Skip(index + 1))
            {
                if (line.Field.Equals(field, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Value;
                }

                // The check against stop fields is case-sensitive, while the field match above
                // ignores case.
                if (stopFields?.Contains(line.Field) == true)
                {
                    break;
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the content of all fields with a matching name, found after the ident at the given index.
        /// </summary>
        protected virtual IEnumerable<string> GetMultipleFieldValueAfterIndex(int index, string field, params string[] stopFields)
        {
            foreach (var line in Lines.Skip(index + 1))
            {
                if (line.Field.Equals(field, StringComparison.OrdinalIgnoreCase))
                {
                    yield return line.Value;
                }
                else if (stopFields?.Contains(line.Field) == true)
                {
                    break;
                }
            }
        }
        #endregion

        #region ICloneable-Implementation

        /// <summary>
        /// Lines are cloned one by one, so changes to the clone's lines leave this record
        /// unchanged.
        /// </summary>
        public object Clone()
        {
            var lineClone = new XdtLine[Lines.Length];
            for (int i = 0; i < Lines.Length; i++)
            {
                lineClone[i] = (XdtLine)Lines[i].Clone();
            }

            var result = new XdtRecord(Record, lineClone);

            return result;
        }

        #endregion ICloneable-Implementation
        public override string ToString()
        {
            // Every call rewrites the 8100 value and Record from the current lines.
            UpdateRecordContentAndSatzlänge();
            return Record;
        }
    }
}
