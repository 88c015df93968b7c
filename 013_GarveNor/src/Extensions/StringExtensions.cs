using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarveNor.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Puts a space before each upper-case letter that starts a new word, so "DarkRed" becomes "Dark Red".
        /// With <paramref name="preserveAcronyms"/> a run of capitals stays together ("XMLFile" becomes "XML File");
        /// without it every capital starts a word ("X M L File").
        /// </summary>
        public static string AddSpacesBetweenCases(this string text, bool preserveAcronyms)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            var result = new StringBuilder(text.Length * 2);
            result.Append(text[0]);
            for (var i = 1; i < text.Length; i++)
            {
                if (char.IsUpper(text[i]) && text[i - 1] != ' ')
                {
                    var afterLowerOrDigit = !char.IsUpper(text[i - 1]);
                    var endsAcronym = i < text.Length - 1 && char.IsLower(text[i + 1]);
                    if (!preserveAcronyms || afterLowerOrDigit || endsAcronym)
                    {
                        result.Append(' ');
                    }
                }

                result.Append(text[i]);
            }

            return result.ToString();
        }

        /// <summary>
        /// The Guid that the text holds, or null when it holds none.
        /// </summary>
        public static Guid? ParseGuidAsInvariant(this string text)
        {
            return Guid.TryParse(text, out var guid) ? guid : (Guid?)null;
        }

        /// <summary>
        /// The enum member that the text names, or <paramref name="defaultValue"/> when it names none.
        /// </summary>
        public static TEnum ToEnum<TEnum>(this string text, TEnum defaultValue) where TEnum : struct
        {
            return Enum.TryParse(text, true, out TEnum value) ? value : defaultValue;
        }

        /// <summary>
        /// The parts of the text between the separators, each converted.
        /// </summary>
        public static IEnumerable<string> ConvertTo(this string text, Func<string, string> convertor, char separator)
        {
            return text.Split(separator).Select(convertor);
        }

        /// <summary>
        /// The text with its first letter in upper case.
        /// </summary>
        public static string UppercaseFirst(this string text)
        {
            return string.IsNullOrEmpty(text) ? text : char.ToUpperInvariant(text[0]) + text.Substring(1);
        }
    }
}
