/*
 * Builds export file names from a pattern by replacing brace-delimited placeholders with patient
 * data taken from a TransformData. Each placeholder is looked up case-insensitively in a fixed
 * table of expressions, compiled once into a shared cache and applied to the data. The result is
 * turned into text and stripped of characters that file names do not allow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using fenlaNex.Connect.Core.Transform;

namespace fenlaNex.Connect.LDT.BL.Export
{
    public class ExportBase
    {
        static Random random = new Random();

        /// <summary>
        /// Matches a token with at least one character between the braces, such as {geb}; an empty
        /// {} is not matched and stays in the name as typed.
        /// </summary>
        private const string FileNamePattern = @"{[^}]+}";

        /// <summary>
        /// Keys are lower case because the token is lower-cased before lookup; {nr} draws a new
        /// random number on each evaluation.
        /// </summary>
        private static readonly Dictionary<string, Expression<Func<TransformData, object>>> fileNamePatternMapping =
            new Dictionary<string, Expression<Func<TransformData, object>>>
            {
                {@"{vorname}", x => x.Patient.Firstname},
                {@"{nachname}", x => x.Patient.Lastname},
                {@"{geb}", x => x.Patient.DateOfBirth},
                {@"{id}", x => x.Patient.ExternalId},
                {@"{nr}", x => random.Next()},
            };

        /// <summary>
        /// Filled lazily under a lock on itself, so each key is compiled at most once and then
        /// reused.
        /// </summary>
        private static readonly Dictionary<string, Func<TransformData, object>>
            compiledFileNamePatternMapping = new Dictionary
                <string, Func<TransformData, object>>();

        public static string GenerateExportFileNameFromPattern(string pattern, TransformData data)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException(nameof(pattern));
            }
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            var result = pattern;
            // Matches come from the unchanged pattern, so inserted values cannot form new tokens.
            // Example: "{Nachname}_{geb}.ldt" with last name Muster and birth date 5 March 1980
            // gives "Muster_05031980.ldt".
            for (var match = Regex.Match(pattern, FileNamePattern);
                    match.Success;
                    match = match.NextMatch())
            {
                var patternKey = match.Value.ToLower();
                var value = "";

                // An unknown token throws InvalidPatternException here, outside the try below, so
                // it reaches the caller instead of becoming empty.
                var propertyAccessorFunction = GetFunctionForFileNamePattern(
                    pattern, match.Value, match.Index, match.Length);

                if (propertyAccessorFunction == null)
                {
                    throw new InvalidOperationException("Could not compile property expression to function!");
                }

                // Any failure while reading the value, such as a null Patient, turns the
                // placeholder into an empty string.
                try
                {
                    value = ToFileNamePart(ObjectToString(propertyAccessorFunction(data)));
                }
                catch (Exception)
                {
                    value = "";
                }

                // Replace fills every occurrence of this exact text, so a repeated {nr} gets one
                // shared number; "{Geb}" and "{geb}" are replaced separately.
                result = result.Replace(match.Value, value);
            }

            return result;
        }

        private static Func<TransformData, object> GetFunctionForFileNamePattern(
            string pattern, string patternKey, int index, int length)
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
            if (!fileNamePatternMapping.TryGetValue(patternKey, out var expression))
            {
                throw new InvalidPatternException(pattern, patternKey, index, length);
            }

            Func<TransformData, object> result = null;

            lock (compiledFileNamePatternMapping)
            {
                if (!compiledFileNamePatternMapping.TryGetValue(patternKey, out result))
                {
                    result = expression.Compile();
                    compiledFileNamePatternMapping.Add(patternKey, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps the length and swaps each invalid character for an underscore, e.g. "a/b" becomes
        /// "a_b".
        /// </summary>
        private static string ToFileNamePart(string value)
        {
            var invalidChars = Path.GetInvalidFileNameChars();
            var chars = value.ToCharArray();
            for (var i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalidChars, chars[i]) >= 0)
                {
                    chars[i] = '_';
                }
            }

            return new string(chars);
        }

        private static string ObjectToString(object value)
        {
            if (value != null)
            {
                if (value.GetType() == typeof(DateTime?))
                {
                    value = ((DateTime?)value).HasValue ? ((DateTime?)value).Value : (DateTime?)null;
                }

                if (value.GetType() == typeof(DateTime))
                {
                    value = ((DateTime)value).ToString("ddMMyyyy");
                }

                if (value.GetType() == typeof(string))
                {
                    value = ((string)value);
                }
            }

            return (value ?? "").ToString();
        }
    }
}
