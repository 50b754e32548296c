/*
 * Splits free-text address fields; it holds no state beyond constants, and every method throws
 * ArgumentNullException on null input. GetLocationInfo trims a line such as "DE 12345 City", takes
 * a leading country code with TryToExtractCountryCode, then a postal code from the rest with
 * TryToExtractPostalCode, and keeps what is left as the city. Each extractor returns the
 * unconsumed text, so the country code must be tried first. GetAddressInfo normalises the text in
 * PreprocessStreetAndHousenumber, then uses HousenumberRegexPattern to cut the house number off
 * the end of the street.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace fenlaNex.Connect.Core.Utilities
{
    public static class AddressHelper
    {
        #region Constants

        /// <summary>
        /// With IgnorePatternWhitespace, unescaped whitespace in the pattern is ignored and #
        /// outside a character class starts a comment to line end, so a literal space must be
        /// written as \s. No IgnoreCase is set, so "Haus", "Halle" or "HH" match only as written.
        /// </summary>
        private const RegexOptions DefaultRegexOptions = RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// At each start position, scanning from the left, the alternatives are tried in order and
        /// the first that succeeds wins. Every alternative begins with whitespace, and all but the
        /// one ending in a bracketed word are anchored with $. Example "Musterweg 12a": at the
        /// space the first alternative fails because "a" follows 12, and the third matches " 12a".
        /// </summary>
        private const string HousenumberRegexPattern = @"
# die folgenden 3 Prüfungen müssen einzeln stehen, da es sonst zu Fehlerkennungen kommt
(\s+\d+$)                              # Hausnummer am Ende
|(\s+[a-zA-Z]{1,2}$)                   # Buchstabe am Ende
|(\s+\d+[\s]{0,}[a-zA-Z]{1,}$)         # Hausnummer mit Buchstabe [optional mit Leerzeichen als Trenner]

#### |(\s+\d+[a-zA-Z]{1,}[\+\.\-/\\–]\d+[a-zA-Z]{1,}$)                   # HausnummerBuchstabe/HausnummerBuchstabe
#### |(\s+\d+[a-zA-Z]{1,}[\s]{1,}[\+\.\-/\\–][\s]{1,}\d+[a-zA-Z]{1,}$)   # HausnummerBuchstabe / HausnummerBuchstabe
#### |(\s+\d+[a-zA-Z]{1,}[\+\.\-/\\–]\d+[a-zA-Z]{0,}$)                   # HausnummerBuchstabe/Hausnummer
#### |(\s+\d+[\+\.\-/\\–]\d+$)                                           # Hausnummer/Hausnummer
#### |(\s+\d+[a-zA-Z]{0,}[\+\.\-/\\–]\d+[a-zA-Z]{1,}$)                   # Hausnummer/HausnummerBuchstabe
|(\s+\d+[a-zA-Z]{0,}[\s]{0,}[\+\.\-/\\–][\s]{0,}\d+[a-zA-Z]{0,}$)

# HausnummerBuchstabe/Buchstabe
|(\s+\d+[a-zA-Z]{1,}[\+\.\-/\\–][a-zA-Z]{1,}$)
# Hausnummer/Hausnummer[optional mit Leerzeichen als Trenner](Kommentar)
|(\s+\d+[\+\.\-/\\–]\d+[\s]{0,}\([a-zA-Z]+\))
# BuchstabeHausnummer/Hausnummer
|(\s+[a-zA-Z]{1,}\d+[\+\.\-/\\–]\d+$)

# Hausnummer[opt. Leerzeichen]/[opt. Leerzeichen]Buchstaben
|(\s+\d+\s{0,}[\+\.\-/\\–]\s{0,}[a-zA-Z]+$)

## |(\s+\d+[\s]{1,}[\+\.\-/\\–][\s]{1,}\d+$) # Hausnummer / Hausnummer
## |(\s+\d+[\s]{1,}\d+[\+\.\-/\\–]\d+$)      # Hausnummer Hausnummer/Hausnummer
|(\s+\d+\s{0,}\d{0,}[\+\.\-/\\–]\s{0,}\d+$)

#### |(\s+\d+[\s]{1,}[a-zA-Z]{1,}[\s]{1,}[\+\.\-/\\–][\s]{1,}[a-zA-Z]{1,}$)       # Hausnummer Buchstabe - Buchstabe
#### |(\s+\d+[\s]{1,}[a-zA-Z]{1,}[\s]{0,0}[\+\.\-/\\–][\s]{0,0}[a-zA-Z]{1,}$)     # Hausnummer Buchstabe-Buchstabe
|(\s+\d+[\s]{1,}[a-zA-Z]{1,}[\s]{0,}[\+\.\-/\\–][\s]{0,}[a-zA-Z]{1,}$)

#### |(\s+[a-zA-Z]{1,}\d+$)                 # BuchstabeHausnummer
#### |(\s+\d+[\s]{1,}[a-zA-Z]{1,}\d+$)      # Hausnummer BuchstabeHausnummer
|(\s+\d{0,}\s{0,}[a-zA-Z]{1,}\d+$)

#### |(\s+\d+[a-zA-Z]{1,}\d+$)                              # HausnummerBuchstabeHausnummer
#### |(\s+\d+[\s]{1,}[\+\.\-/\\–][\s]{1,}[a-zA-Z]{1,}\d+$)   # Hausnummer / BuchstabeHausnummer
|(\s+\d+\s{0,}[\+\.\-/\\–]{0,}\s{0,}[a-zA-Z]{1,}\s{0,}\d+$)  # + Hausnummer // Buchstabe Hausnummer

#### |(\s+\d+[\s]{1,}[\+\.\-/\\–][\s]{1,}\d+[a-zA-Z]{1,}$)           # Hausnummer / HausnummerBuchstabe
#### |(\s+\d+[\s]{1,}[\+\.\-/\\–][\s]{1,}\d+[\s]{1,}[a-zA-Z]{1,}$)   # Hausnummer / Hausnummer Buchstabe
|(\s+\d+[\s]{1,}[\+\.\-/\\–][\s]{1,}\d+[\s]{0,}[a-zA-Z]{1,}$)

# Musterstraße 50 Haus 15
|(\s\d+\s{0,}(Haus|u(\.|nd)?|o(\.|der)?|Halle|HH|bis)\s{0,}\d+\s{0,}[a-zA-Z]{0,}$)
";

        #endregion

        #region private methods

        /// <summary>
        /// True for 4 or 5 characters that are all numeric, or for exactly 6 characters with one
        /// '-' and otherwise numbers. "1234", "12345" and "12-345" pass, "123456" fails; the
        /// hyphen's position is not tested, so "123-45" passes too.
        /// </summary>
        private static bool IsKnownPostalCode(string postalCode)
        {
            if (postalCode == null) throw new ArgumentNullException(nameof(postalCode));

            return (postalCode.Length >= 4 && postalCode.Length <= 5 && postalCode.All(char.IsNumber))
                || ((postalCode.Count(x => x == '-') == 1
                     && postalCode.All(x => char.IsNumber(x) || x == '-'))
                    && postalCode.Length == "xx-xxx".Length);
        }

        public static bool TryToExtractPostalCode(string input
                                                  , out string postalCode
                                                  , out string postalCodeSeparator
                                                  , out string remainingInput)
        {
            // Reads at most the first 8 characters and builds a shape where each digit becomes 0,
            // each letter of either case A, and any other character stays as is. The shape is
            // compared only at a non-alphanumeric character or the last scanned one, so a code
            // must end just before a separator or at that limit. Example "12345 Berlin": at the
            // space the shape is "00000", giving "12345", separator " " and remaining "Berlin";
            // "123456 Berlin" reaches "000000", which is not listed, and fails.
            if (input == null) throw new ArgumentNullException(nameof(input));

            remainingInput = input; postalCodeSeparator = postalCode = "";

            int count = Math.Min(input.Length, "AAAA AAA".Length);
            string pattern = "";
            string postalCodeTemp = "";

            for (int i = 0; i < count; i++)
            {
                if (char.IsDigit(input[i]))
                {
                    pattern += "0"; postalCodeTemp += input[i];

                    if (i < count - 1) continue;
                }
                else if (char.IsLetter(input[i]))
                {
                    pattern += "A"; postalCodeTemp += input[i];

                    if (i < count - 1) continue;
                }

                // && binds tighter than ||, so the "1ZZ" ending is required only for the "AAAA
                // 0AA" shape; every other listed shape matches on its own.
                if (pattern.Equals("00000", StringComparison.Ordinal) // PLZ
                    || pattern.Equals("0000", StringComparison.Ordinal) // PLZ
                    || pattern.Equals("00-000", StringComparison.Ordinal) // PLZ
                    || pattern.Equals("A0 0AA", StringComparison.Ordinal)
                    || pattern.Equals("A00 0AA", StringComparison.Ordinal)
                    || pattern.Equals("A0A 0AA", StringComparison.Ordinal)
                    || pattern.Equals("AA0 0AA", StringComparison.Ordinal)
                    || pattern.Equals("AA00 0AA", StringComparison.Ordinal)
                    || pattern.Equals("AA0A 0AA", StringComparison.Ordinal)
                    || pattern.Equals("AAAA 0AA", StringComparison.Ordinal) // Spezialfall
                     && postalCodeTemp.EndsWith("1ZZ", StringComparison.OrdinalIgnoreCase)) // siehe Point of Care
                {
                    // The shape gains one character per character read, so its length is the count
                    // consumed and Substring returns the code in its original spelling. The next
                    // character, if any, becomes the separator and is skipped; when the code ends
                    // the input, separator and remainingInput are "".
                    postalCode = input.Substring(0, pattern.Length);

                    postalCodeSeparator = pattern.Length < input.Length ? input[pattern.Length].ToString() : "";

                    remainingInput = pattern.Length >= input.Length ? "" : input.Substring(pattern.Length + 1);

                    return true;
                }

                if (!char.IsLetterOrDigit(input[i])) // Alpha-/Nummern überspringen
                {
                    pattern += input[i];
                    postalCodeTemp += input[i];
                }
            }

            postalCode = postalCodeSeparator = "";

            remainingInput = input;

            return false;
        }

        // https://de.wikipedia.org/wiki/Internationales_Kfz-Kennzeichen
        // http://worldpostalcode.com/german-federal-states-and-capitals.html
        public static bool TryToExtractCountryCode(string input
                                                   , out string countryCode
                                                   , out string countryCodeSeparator
                                                   , out string remainingInput)
        {
            if (input == null) throw new ArgumentNullException(nameof(input));

            remainingInput = input; countryCodeSeparator = countryCode = "";

            // Counts leading letters within the first 5 characters and stops at the first
            // non-letter; a digit there resets the count to 0, so a token mixing letters and
            // digits is never a country code. Example "DE 12345 City": count 2, separator " ",
            // remainingInput "12345 City". "Berlin" counts 5 and "A1 x" counts 0; both fail the 1
            // to 3 range below.
            int count = Math.Min(input.Length, "AAAAA".Length);
            int countryCodeLength = 0;

            for (int i = 0; i < count; i++)
            {
                if (char.IsLetter(input[i])) countryCodeLength++;
                else
                {
                    if (!char.IsDigit(input[i])) break;

                    countryCodeLength = 0; break;
                }
            }

            if (countryCodeLength < 1 || countryCodeLength > "AAA".Length) return false;

            // Any single character after the letters is taken as separator and skipped, not only a
            // space. Text made up of the code alone, such as "DE", is rejected with remainingInput
            // reset to the input.
            remainingInput = countryCodeLength == input.Length
                                                      ? ""
                                                      : input.Substring(countryCodeLength + 1);

            if (remainingInput.Length == 0)
            {
                remainingInput = input;

                return false;
            }

            countryCodeSeparator = input[countryCodeLength].ToString() ?? "";

            countryCode = input.Substring(0, countryCodeLength);

            return true;
        }

        #endregion

        #region public methods

        // allowed inputs:
        //
        // <country code>' '<postal code>' '<city>   DE 12345 City
        // <country code>' '<city>                   DE City
        // <postal code>' '<city>                    12345 City
        //                                           City
        public static LocationInfo GetLocationInfo(string countryCodeAndPostalCodeAndCity)
        {
            if (countryCodeAndPostalCodeAndCity == null) throw new ArgumentNullException(nameof(countryCodeAndPostalCodeAndCity));

            string remaining = countryCodeAndPostalCodeAndCity.Trim();

            string countryCode = "";
            string postalCode = "";
            string city = "";

            string countryCodeSeparator = "";
            string postalCodeSeparator = "";

            if (!TryToExtractCountryCode(remaining, out countryCode, out countryCodeSeparator, out remaining)) countryCode = "";

            if (!TryToExtractPostalCode(remaining, out postalCode, out postalCodeSeparator, out remaining)) postalCode = "";

            city = remaining; // der Rest ist die Stadt (falls vorhanden)

            // A leading word of 1 to 3 letters stays a country code only when a postal code
            // follows it; otherwise it goes back in front of the city with its original separator.
            // Example "Ulm Nord": "Ulm" is first taken as a country code, no postal code follows,
            // so city becomes "Ulm Nord" and countryCode "". "DE 12345 Berlin" keeps "DE", "12345"
            // and "Berlin".
            if (countryCode.Length != 0 && postalCode.Length == 0) // wenn nur ein Länderkürzel zu finden war
            {
                // wegen KFZ-Zeichen die man als Stadt gefunden hat (Sonderbehandlung!)
                if (city.Length == 0) city = countryCode;
                else city = countryCode + countryCodeSeparator + city;

                countryCode = ""; // länderkürzel is a city!
            }

            return new LocationInfo(countryCode, postalCode, city, countryCodeSeparator, postalCodeSeparator);
        }

        // http://stackoverflow.com/questions/9256803/how-to-split-street-and-house-number-from-combined-string-in-c-sharp
        public static AddressInfo GetAddressInfo(string streetAndHousenumber)
        {
            if (streetAndHousenumber == null) throw new ArgumentNullException(nameof(streetAndHousenumber));

            string remaining = PreprocessStreetAndHousenumber(streetAndHousenumber);

            // The street is the text with every match removed and trimmed; the house number is the
            // trimmed matches joined with no separator. Example "Musterstraße 50 Haus 15": the
            // match " 50 Haus 15" gives street "Musterstraße" and house number "50 Haus 15". Text
            // with no match, such as "Hauptstraße", yields an empty house number.
            string street = Regex.Replace(remaining, HousenumberRegexPattern, "", DefaultRegexOptions).Trim();

            var builder = new StringBuilder(); foreach(Match match in Regex.Matches(remaining, HousenumberRegexPattern, DefaultRegexOptions)) builder.Append(match.Value.Trim());

            string housenumber = builder.ToString();

            return new AddressInfo(street, housenumber);
        }

        private static string PreprocessStreetAndHousenumber(string streetAndHousenumber)
        {
            if (streetAndHousenumber == null) throw new ArgumentNullException(nameof(streetAndHousenumber));

            string result = streetAndHousenumber.Trim();

            #region L231

            // trim ab "OT"
            int index = result.ToLower().IndexOf("ot ");
            // Only the first "ot " found, in any case, is examined, and it is cut only after '/',
            // ' ' or '-', that character being dropped too; index > 0 keeps result[index - 1] in
            // range. Example "Hauptstr. 5 OT Neudorf": "ot " sits at 12 after a space, leaving
            // "Hauptstr. 5".
            if (index > 0 && new[] {'/', ' ', '-'}.Contains(result[index - 1]))
            {
                result = result.Substring(0, index - 1); // remove "ot ..." incl. space
            }

            // Trennung mit Leerzeichen wichtig: siehe Regex Whitelist!
            // (work around the L231 bug)
            index = 0;
            // The search ignores case and resumes after each hit; after an insertion index points
            // at the new space, so the same "str." is not found again and the loop ends.
            // "Hauptstr.5" becomes "Hauptstr. 5", which the whitespace-led regex alternatives
            // need.
            while ((index = result.ToLower().IndexOf("str.", index)) > -1)
            {
                index += "str.".Length;

                if (index < result.Length && char.IsDigit(result[index]))
                {
                    result = result.Substring(0, index) + " " + result.Substring(index);
                }
            }

            #endregion

            return result;
        }

        #endregion
    }
}
