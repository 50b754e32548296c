/*
 * Turns configured static fields into LDT lines for one position. GetStaticLines picks the fields
 * whose Position matches, and CreateLdtLinesWithPatternHandling fills in request idents, request
 * names and the order number when the packet has requests. EnsureValidLineLength then cuts each
 * value into chunks of at most 990 characters through SplitTextInChunks. The StaticFields list is
 * set at construction and only read afterwards.
 */
using fenlaNex.Connect.Core.Transform;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class StaticLineProvider
    {
        /// <summary>
        /// Chunk size used by SplitTextInChunks; a value of 2000 characters becomes chunks of 990,
        /// 990 and 20.
        /// </summary>
        private const int LdtMaxLineLengthWithoutMetaData = 990;

        /// <summary>
        /// Placeholders are only replaced when the packet has at least one request; otherwise they
        /// stay in the output as literal text.
        /// </summary>
        private const string PlaceHolder_Idents = "{Anforderungskuerzel}";
        private const string PlaceHolder_Requests = "{Anforderungen}";
        private const string PlaceHolder_OrderNumber = "{Auftragsnummer}";

        private IList<StaticField> StaticFields { get; set; }

        public StaticLineProvider(IList<StaticField> staticFields)
        {
            StaticFields = staticFields ?? throw new ArgumentNullException(nameof(staticFields));
        }

        public LdtLine[] GetStaticLines(TransformData data, LdtFieldPosition position)
        {
            // Matching fields keep their list order, and each one may add several lines, appended
            // in that order.
            var staticLinesToProcess = StaticFields.Where(x => x.Position == position).ToList();
            var staticLines = new List<LdtLine>();

            foreach (var staticLine in staticLinesToProcess)
            {
                staticLines.AddRange(
                    CreateLdtLinesWithPatternHandling(staticLine, data)
                );
            }

            var result = staticLines.ToArray();
            return result;
        }

        private IEnumerable<LdtLine> CreateLdtLinesWithPatternHandling(StaticField staticLine, TransformData packet)
        {
            // A null packet, null Requests or an empty Requests list all skip substitution.
            if (packet?.Requests?.Any() != true)
            {
                return EnsureValidLineLength(staticLine.Field, staticLine.Value);
            }

            var value = staticLine.Value;
            // Each check tests the unreplaced value; idents "A" and "B" are inserted as "A, B".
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
                value = value.Replace(PlaceHolder_OrderNumber, packet.Order.OrderNo);
            }

            return EnsureValidLineLength(staticLine.Field, value);
        }

        private List<LdtLine> EnsureValidLineLength(string field, string value)
        {
            var parts = SplitTextInChunks(value, LdtMaxLineLengthWithoutMetaData).ToArray();
            var lines = new List<LdtLine>();

            foreach (var part in parts)
            {
                // Parts are compared by string content, so any chunk equal to the final one gets
                // true.
                if (parts.Last() == part)
                {
                    lines.Add(new LdtLine(field, part, true));
                }
                else
                {
                    lines.Add(new LdtLine(field, part, false));
                }
            }

            return lines;
        }

        private IEnumerable<string> SplitTextInChunks(string text, int chunkSize)
        {
            Debug.Assert(text != null);
            Debug.Assert(chunkSize > 0);

            // Yields a chunk at every multiple of chunkSize and the remainder at the end; an empty
            // text yields nothing, so an empty value produces no lines.
            for (int i = 1; i <= text.Length; ++i)
            {
                if (i % chunkSize == 0)
                {
                    yield return text.Substring(i - chunkSize, chunkSize);
                }
                else if (i == text.Length)
                {
                    // For length 2000, i % chunkSize is 20, so the last 20 characters are
                    // returned.
                    yield return text.Substring(text.Length - i % chunkSize);
                    break;
                }
            }
        }
    }
}
