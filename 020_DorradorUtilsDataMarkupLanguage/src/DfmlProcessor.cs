/*
 * Splits text into elements by finding chunks wrapped in braces, kept as text, or in square
 * brackets, reduced to hex digits. One regex scans both kinds left to right, so elements follow
 * the order of the chunks and any text outside a chunk is dropped. Each chunk loses its delimiters
 * and the backslash before any escaped delimiter.
 */
namespace Dorrador.Utils.DataMarkupLanguage
{
    using Serilog;
    using System.Collections.Generic;
    using static System.Environment;
    using System.Text.RegularExpressions;

    public static class DfmlProcessor
    {
        private const string AsciiStringLeftDelimiter = "{";
        private const string AsciiStringRightDelimiter = "}";

        private const string HexadecimalLeftDelimiter = "[";
        private const string HexadecimalRightDelimiter = "]";

        public static DfmlElementCollection Parse(string text)
        {
            DfmlElementCollection dfmlElementCollection = new DfmlElementCollection();

            // A chunk runs from a delimiter with no backslash before it to the nearest such
            // closing delimiter; (.|\n) lets it span lines, since '.' alone skips newlines.
            List<string> possibleMatches = new List<string>
                                               {
                                                   $@"(?<!\\){{((.|\n)*?)(?<!\\)" + AsciiStringRightDelimiter,
                                                   $@"(?<!\\)\" + HexadecimalLeftDelimiter + @"((.|\n)*?)(?<!\\)\" + HexadecimalRightDelimiter
                                               };

            // Joining both patterns as alternatives gives non-overlapping matches, so a bracket
            // inside a brace chunk stays part of that text.
            Regex regex = new Regex("(" + string.Join("|", possibleMatches) + ")");
            MatchCollection matches = regex.Matches(text);

            foreach (Match match in matches)
            {
                string value = match.ToString();
                int    index = match.Index;

                // Every match begins with its own left delimiter, so the first character alone
                // decides the tag.
                bool isAsciiChunk = value[0] == '{';

                // Start and end of match {...} remove the delimiters
                value = value.Remove(0, 1);
                value = value.Remove(value.Length - 1, 1);

                // Both delimiter pairs are unescaped in every chunk, e.g. {a\}b} yields a}b.
                value = value.ReplaceEscapeCharacters( AsciiStringLeftDelimiter,     AsciiStringRightDelimiter );
                value = value.ReplaceEscapeCharacters( HexadecimalLeftDelimiter,     HexadecimalRightDelimiter );

                if (isAsciiChunk == false)
                {
                    value = value.Replace(" ", "").Replace(NewLine, "");
                    // Keeps only hex digits, e.g. [0A 1b zz] yields 0A1b, so any spacing or
                    // separators are allowed.
                    Regex   clearRegex = new Regex("[^a-fA-F0-9]");
                    value = clearRegex.Replace(value, "");
                }

                dfmlElementCollection.DfmlElements.Add(
                                                       new DfmlElement(
                                                                       value,
                                                                       isAsciiChunk ? DfmlTag.AsciiString : DfmlTag.Hexadecimal
                                                                      )
                                                      );

                Log.Debug(string.Format("{0} {1}", value, index));
            }

            return dfmlElementCollection;
        }

        /// <summary>
        /// Removes only a backslash sitting directly before a delimiter; other backslashes stay in
        /// the text.
        /// </summary>
        private static string ReplaceEscapeCharacters(this string data, string leftDelimiter, string rightDelimiter)
        {
            string value = data.Replace("\\" + leftDelimiter,  leftDelimiter);
            value = value.Replace(            "\\" + rightDelimiter, rightDelimiter);

            return value;
        }
    }
}
