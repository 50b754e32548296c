/*
 * Turns a configured export file name containing brace tokens, such as {vorname} or {geb}, into a
 * concrete file name for one order. Each token maps to an expression over the order. That
 * expression is compiled on first use and cached, and its result is turned into text with
 * characters invalid in file names replaced. Tokens match case-insensitively, and unknown ones
 * raise InvalidPatternException with their position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace fenlaNex.Connect.Ibs.BL.Transform
{
    using fenlaNex.Core.Api.V2.Request.Order.Prepare;

    public static class FileNamePatternProcessor
    {
        /// <summary>
        /// Matches a brace-delimited token of at least one character other than a closing brace,
        /// for example "{nr}" in "auftrag_{nr}.xml".
        /// </summary>
        private const string FileNamePattern = "{[^}]+}";

        public static void AssertValidExportFileNamePattern(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("pattern");
            }

            for (var match = Regex.Match(fileName, FileNamePattern); match.Success; match = match.NextMatch())
            {
                if (!fileNamePatternMapping.ContainsKey(match.Value.ToLower()))
                {
                    throw new InvalidPatternException(fileName, match.Value, match.Index, match.Length);
                }
            }
        }

        private static readonly Random random = new Random();

        private static int NextRandom()
        {
            // Random is not safe for concurrent use, so calls on the shared instance are
            // serialized.
            lock (random)
            {
                return random.Next();
            }
        }

        /// <summary>
        /// Keys must be lower-case, because every lookup lower-cases the token first. The {nr}
        /// entry yields a new non-negative random int each time its delegate runs.
        /// </summary>
        private static readonly Dictionary<string, Expression<Func<OrderPrepare, object>>> fileNamePatternMapping = new Dictionary<string, Expression<Func<OrderPrepare, object>>>
        {
            { "{vorname}", x => x.Patient.Firstname },
            { "{nachname}", x => x.Patient.Lastname },
            { "{geb}", x => (DateTime?)x.Patient.DateOfBirth },
            { "{id}", x => x.Patient.ExternalPatientId },
            { "{nr}", x => NextRandom() }
        };

        private static readonly Dictionary<string, Func<OrderPrepare, object>> compiledFileNamePatternMapping = new Dictionary<string, Func<OrderPrepare, object>>();

        public static string GenerateExportFileNameFromPattern(string pattern, OrderPrepare data)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException(nameof(pattern));
            }

            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            string result = pattern;

            for (var match = Regex.Match(pattern, FileNamePattern); match.Success; match = match.NextMatch())
            {
                string patternKey = match.Value.ToLower();
                string value = "";
                // An unknown token throws InvalidPatternException here, outside the try below, so
                // the exception reaches the caller instead of the token expanding to an empty
                // string.
                Func<OrderPrepare, object> function = GetFunctionForFileNamePattern(pattern, match.Value, match.Index, match.Length);

                if (function == null)
                {
                    throw new InvalidOperationException("Could not compile property expression to function!");
                }

                try
                {
                    // Any exception while evaluating the token, such as one caused by a null
                    // Patient, makes the token expand to an empty string.
                    value = ToFileNamePart(ObjectToString(function(data))); // could be null, NullReferenceException, some other exception no mapping
                }
                catch (Exception)
                {
                    value = "";
                }

                // Replace uses the token as written and replaces all of its occurrences at once. A
                // repeated token such as {nr} therefore gets one shared value, and later matches
                // of it find nothing left to replace.
                result = result.Replace(match.Value, value);
            }

            return result;
        }

        private static Func<OrderPrepare, object> GetFunctionForFileNamePattern(string pattern, string patternKey, int index, int length)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException(nameof(pattern));
            }

            if (patternKey == null)
            {
                throw new ArgumentNullException(nameof(patternKey));
            }

            patternKey = patternKey.ToLower();
            if (!fileNamePatternMapping.TryGetValue(patternKey, out Expression<Func<OrderPrepare, object>> ex))
            {
                throw new InvalidPatternException(pattern, patternKey, index, length);
            }

            Func<OrderPrepare, object> func;
            lock (compiledFileNamePatternMapping)
            {
                // Each key is compiled once and then reused. The lock keeps concurrent callers
                // from adding the same key twice.
                if (!compiledFileNamePatternMapping.TryGetValue(patternKey, out func))
                {
                    func = ex.Compile();
                    compiledFileNamePatternMapping.Add(patternKey, func);
                }
            }

            return func;
        }

        private static string ToFileNamePart(string value)
        {
            // Each invalid file name character splits the string, and the pieces are rejoined with
            // "_", so "a/b" becomes "a_b".
            return string.Join("_", value.Split(Path.GetInvalidFileNameChars()));
        }

        private static string ObjectToString(object value)
        {
            if (value?.GetType() == typeof(DateTime?))
            {
                value = ((DateTime?)value).HasValue ? ((DateTime?)value).Value : (object)null;
            }

            if (value?.GetType() == typeof(DateTime))
            {
                // Example: a birth date of 3 March 1990 gives "03031990".
                value = ((DateTime)value).ToString("ddMMyyyy");
            }

            if (value?.GetType() == typeof(string))
            {
                value = (string)value;
            }

            // null becomes an empty string; any other value uses its own ToString.
            return (value ?? "").ToString();
        }
    }
}
