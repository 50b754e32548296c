/*
 * Builds LDT lines from the configured static fields that match a requested position. Placeholders
 * in each value are filled from the transform data: request idents, request names and the order
 * number. Values longer than 990 characters are split into several lines for the same field. The
 * chunk equal to the last one is created with true and all others with false, and the lines come
 * back in configuration order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.Xdt.Infrastructure;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class StaticLineProvider
    {
        /// <summary>
        /// Upper bound for one line's value. The line's own length and field prefix are not counted
        /// here.
        /// </summary>
        private const int LdtMaxLineLengthWithoutMetaData = 990;
        private const string PlaceHolder_Idents = "{Anforderungskuerzel}";
        private const string PlaceHolder_Requests = "{Anforderungen}";
        private const string PlaceHolder_OrderNumber = "{Auftragsnummer}";

        IList<StaticField> StaticFields { get; set;  }

        public StaticLineProvider(IList<StaticField> staticFields)
        {
            StaticFields = staticFields ?? throw new ArgumentNullException(nameof(staticFields));
        }

        /// <summary>
        /// Several static fields may share a position, and each can expand to more than one line,
        /// so the result is flattened into a single array.
        /// </summary>
        public LdtLine[] GetStaticLines(TransformData data, LdtFieldPosition position)
        {
            var lines = StaticFields
                .Where(x => x.Position == position)
                .ToList();

            var retLines = new List<LdtLine>();

            foreach(var staticLine in lines)
            {
                retLines.AddRange(CreateLdtLinesWithPatternHandling(staticLine, data));
            }

            return retLines.ToArray();
        }

        private IEnumerable<LdtLine> CreateLdtLinesWithPatternHandling(StaticField staticLine, TransformData packet)
        {
            // Without a packet or without any request, the value is split unchanged and
            // placeholders stay as literal text.
            if (packet is null || packet.Requests?.Any() != true)
                return EnsureValidLineLength(staticLine.Field, staticLine.Value);

            var value = staticLine.Value;
            if (staticLine.Value.Contains(PlaceHolder_Idents))
            {
                value = value.Replace(PlaceHolder_Idents, string.Join(", ", packet.Requests.Select(x => x.Ident).ToArray()));
            }
            if (staticLine.Value.Contains(PlaceHolder_Requests))
            {
                value = value.Replace(PlaceHolder_Requests, string.Join(", ", packet.Requests.Select(x => x.Name).ToArray()));
            }
            if (staticLine.Value.Contains(PlaceHolder_OrderNumber))
            {
                // Unlike the two request placeholders, this one reads packet.Order, which must be
                // set once requests exist.
                value = value.Replace(PlaceHolder_OrderNumber, packet.Order.OrderNo);
            }

            return EnsureValidLineLength(staticLine.Field, value);
        }

        private List<LdtLine> EnsureValidLineLength(string field, string value)
        {
            // An empty value yields no chunk, so no line is produced for that field.
            var splittedTexts = SplitTextInChunks(value, LdtMaxLineLengthWithoutMetaData).ToArray();
            var staticLines = new List<LdtLine>();

            foreach(var text in splittedTexts)
            {
                if(splittedTexts.Last() == text)
                {
                    staticLines.Add(new LdtLine(field, text, true));
                }
                else
                {
                    staticLines.Add(new LdtLine(field, text, false));
                }
            }

            return staticLines;
        }

        /// <summary>
        /// Example with a length of 2000: chunks of 990 are yielded at i=990 and i=1980. At i=2000
        /// the remainder 2000 % 990 = 20 gives Substring(1980). With a length of exactly 1980, the
        /// last index hits the first branch, so no empty remainder is yielded.
        /// </summary>
        private IEnumerable<string> SplitTextInChunks(string text, int chunkSize)
        {
            for (int i = 1; i <= text.Length; i++)
            {
                if (i % chunkSize == 0)
                {
                    yield return text.Substring(i - chunkSize, chunkSize);
                }
                else if (i == text.Length)
                {
                    yield return text.Substring(text.Length - i % chunkSize);
                    yield break;
                }
            }
        }
    }
}
