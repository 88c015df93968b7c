/*
 * String parsing helpers and culture name constants. GetDouble and GetInt do not throw on bad text
 * but return their type's MaxValue, so callers must compare against that value to detect failure;
 * only a null string throws.
 */
using System;
using System.Linq;
using System.Globalization;
using PrideLor.Exceptions;

namespace PrideLor.ParseHelp
{
    public static class XEP_Parser
    {
        #region Language constants

        /// <summary>
        /// Standard language-region culture names for use with CultureInfo.
        /// </summary>
        public const string c_languageGermanAT = "de-AT";
        public const string c_languageGermanDE = "de-DE";
        public const string c_languageGermanLI = "de-LI";
        public const string c_languageGermanLU = "de-LU";
        public const string c_languageGermanCH = "de-CH";
        public const string c_languageSpanish = "es-ES";
        public const string c_languageItalian = "it-IT";
        public const string c_languageDutch = "nl-NL";
        public const string c_languageDutchBelgium = "nl-BE";
        public const string c_languagePoland = "pl-PL";
        public const string c_languageRomanian = "ro-RO";
        public const string c_languageSlovenian = "sl-SI";
        public const string c_languageGreek = "el-GR";
        public const string c_languageEnglishUS = "en-US";
        public const string c_languageEnglishGB = "en-GB";
        public const string c_languageFrench = "fr-FR";
        public const string c_languageSlovak = "sk-SK";
        public const string c_languagePortuguese = "pt-PT";
        public const string c_languageRussian = "ru-RU";
        public const string c_languageCzech = "cs-CZ";

        #endregion Language constants

        #region String Extensions

        /// <summary>
        /// Commas become dots and the text is parsed with the invariant culture, so "1,5" and "1.5"
        /// both give 1.5. NumberStyles.Any also allows signs, spaces, exponents and currency
        /// symbols. Text that cannot be parsed returns double.MaxValue.
        /// </summary>
        public static double GetDouble(this string value)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>(value);
            string newValue = value.Replace(",", ".");
            double returnValue;

            bool isSuccess = double.TryParse(newValue, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out returnValue);

            if (isSuccess)
                return returnValue;
            else
                return double.MaxValue;
        }

        /// <summary>
        /// Parses with the current culture and the default integer style; text such as "12a", or a
        /// number out of int range, returns int.MaxValue.
        /// </summary>
        public static int GetInt(this string value)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>(value);
            int retVal;
            bool isSuccess = int.TryParse(value, out retVal);

            if (isSuccess)
                return retVal;
            else
                return int.MaxValue;
        }

        /// <summary>
        /// Wraps the text in double quotes: abc becomes "abc".
        /// </summary>
        public static string GetString(this string value)
        {
            return "\"" + value + "\"";
        }

        #endregion String Extensions
    }
}
