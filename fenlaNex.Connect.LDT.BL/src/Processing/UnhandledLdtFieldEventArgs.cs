/*
 * Carries the raw line and its length, field and value text, all as read-only strings stored
 * unchanged, for an event about an LDT field.
 */
using System;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class UnhandledLdtFieldEventArgs : EventArgs
    {
        public string Length { get; }

        public string Field { get; }

        public string Value { get; }

        public string Line { get; }

        public UnhandledLdtFieldEventArgs(string line, string length, string field, string value)
        {
            Line = line;
            Length = length;
            Field = field;
            Value = value;
        }
    }
}
