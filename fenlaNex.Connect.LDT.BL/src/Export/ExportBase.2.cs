/*
 * Builds an export file name from a pattern by replacing each brace-enclosed token with a value
 * read from a TransformData. Tokens are found by regex and looked up case-insensitively in a fixed
 * table of expression trees. Each expression is compiled once and cached, and its result is turned
 * into text by ObjectToString.
 */
using fenlaNex.Connect.Core.Transform;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace fenlaNex.Connect.LDT.BL.Export
{
	public class ExportBase
	{
		/// <summary>
		/// Shared by every call; {nr} draws a fresh non-negative int from it each time the token is
		/// evaluated.
		/// </summary>
		private static Random random = new Random();

		/// <summary>
		/// Keys are lowercase because the lookup lowercases the token first, so "{ID}" and "{id}"
		/// resolve to the same value.
		/// </summary>
		private static Dictionary<string, Expression<Func<TransformData, object>>> fileNamePatternMapping
			= new Dictionary<string, Expression<Func<TransformData, object>>>()
			{
				{"{vorname}", x => x.Patient.Firstname},
				{"{nachname}", x => x.Patient.Lastname},
				{"{geb}", x => x.Patient.DateOfBirth},
				{"{id}", x => x.Patient.ExternalId},
				{"{nr}", x => random.Next()},
			};

		/// <summary>
		/// Filled lazily under a lock on itself, so each expression is compiled at most once per
		/// process.
		/// </summary>
		private static Dictionary<string, Func<TransformData, object>> compiledFileNamePatternMapping
			= new Dictionary<string, Func<TransformData, object>>();

		/// <summary>
		/// Matches a brace pair with at least one character inside; "{}" is not matched and stays
		/// in the name unchanged.
		/// </summary>
		private const string FileNamePattern = "{[^}]+}";

		public static string GenerateExportFileNameFromPattern(string pattern, TransformData data)
		{
			// pattern beispiel
			// {id}_{vorname}_{nachname}_{geb}_{nr}.ldt
			if (pattern == null) {
				throw new ArgumentNullException(nameof(pattern));
			}
			if (data == null) {
				throw new ArgumentNullException(nameof(data));
			}

			string generatedFilePath = pattern;
			for (Match match = Regex.Match(pattern, FileNamePattern); match.Success; match = match.NextMatch())
			{
				string key = match.Value.ToLower();
				string replaceValue = "";

				Debug.WriteLine($"Processing key '{key}'");

				// An unknown token throws InvalidPatternException from the helper, which carries
				// the match position and length.
				var func = GetFunctionForFileNamePattern(pattern, match.Value, match.Index, match.Length);
				if (func == null) {
					throw new InvalidOperationException("Could not compile property expression to function!");
				}

				// Any failure while reading the value, such as a missing Patient, replaces the
				// token with an empty string instead of aborting.
				try {
					var value = func.Invoke(data);
					replaceValue = ObjectToString(value);
				}
				catch (Exception error) {
					Debug.WriteLine(error.ToString());
					replaceValue = "";
				}

				// Replaces every occurrence of this exact, case-sensitive token text. For
				// "{id}_{nr}_{nr}.ldt" with ExternalId "42", both {nr} get the same number, e.g.
				// "42_17_17.ldt", and the second match then finds nothing left to replace.
				generatedFilePath = generatedFilePath.Replace(match.Value, replaceValue);
			}

			return generatedFilePath;
		}

		private static Func<TransformData, object> GetFunctionForFileNamePattern(string pattern, string patternKey, int index, int length)
		{
			if (pattern == null) {
				throw new ArgumentNullException(nameof(pattern));
			}
			if (patternKey == null) {
				throw new ArgumentNullException(nameof(patternKey));
			}

			patternKey = patternKey.ToLower();

			Expression<Func<TransformData, object>> expression;
			if (!fileNamePatternMapping.TryGetValue(patternKey, out expression)) {
				throw new InvalidPatternException(pattern, patternKey, index, length);
			}

			Func<TransformData, object> func;
			// The lock guards the shared cache against concurrent check-then-add from parallel
			// exports.
			lock (compiledFileNamePatternMapping) {
				if (!compiledFileNamePatternMapping.TryGetValue(patternKey, out func)) {
					func = expression.Compile();
					compiledFileNamePatternMapping.Add(patternKey, func);
				}
			}
			return func;
		}

		private static string ObjectToString(object value)
		{
			if (value != null) {
				// check for nullable
				if (value.GetType() == typeof(DateTime?)) {
					value = ((DateTime?) value).HasValue ? ((DateTime?) value).Value : (DateTime?) null;
				}

				// A DateTime becomes ddMMyyyy, so 5 March 2001 gives "05032001"; other values use
				// their own ToString and null gives "".
				if (value.GetType() == typeof(DateTime)) {
					value = ((DateTime) value).ToString("ddMMyyyy");
				}

				if (value.GetType() == typeof(string)) {
					value = (string) value;
				}
			}

			return (value ?? "").ToString();
		}
	}
}
