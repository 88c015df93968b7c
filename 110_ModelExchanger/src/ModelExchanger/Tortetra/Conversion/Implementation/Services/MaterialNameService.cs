/*
 * Splits a material name of the form name{quality} into its two parts and joins them back
 * together.
 */
using System.Text.RegularExpressions;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Services
{
    public sealed class MaterialNameService : IMaterialNameService
    {
        /// <summary>
        /// The name group is greedy and the quality group lazy, so "X{a}{b}" splits into "X{a}" and
        /// "b"; the braces must end the string.
        /// </summary>
        public static Regex NameWithQualityRegex =
            new Regex(@"^(?<name>.+)(\{(?<quality>.*?)\})$", RegexOptions.Compiled);

        public string GetAdmMaterialNameFromNordevanMaterialName(string nordevanMaterialName)
        {
            if (string.IsNullOrWhiteSpace(nordevanMaterialName))
            {
                return nordevanMaterialName;
            }

            Match materialMatch = NameWithQualityRegex.Match(nordevanMaterialName);

            // Without a non-blank quality in trailing braces, the whole input comes back, so
            // "Steel{}" and "Steel" are returned unchanged.
            return materialMatch.Success && !string.IsNullOrWhiteSpace(materialMatch.Groups["quality"].Value)
                ? materialMatch.Groups["name"].Value
                : nordevanMaterialName;
        }

        public string GetAdmMaterialQualityFromNordevanMaterialName(string nordevanMaterialName)
        {
            if (string.IsNullOrWhiteSpace(nordevanMaterialName))
            {
                return nordevanMaterialName;
            }

            Match materialMatch = NameWithQualityRegex.Match(nordevanMaterialName);

            // Here too, a missing or blank quality returns the whole input, so the name and
            // quality getters then give equal values.
            return materialMatch.Success && !string.IsNullOrWhiteSpace(materialMatch.Groups["quality"].Value)
                ? materialMatch.Groups["quality"].Value
                : nordevanMaterialName;
        }

        public string GetNordevanMaterialNameFromAdmMaterial(string admMaterialName, string admMaterialQuality)
        {
            // Equal name and quality mean no quality was split off, so the name alone is returned;
            // "Steel" with "A" gives "Steel{A}".
            return admMaterialName != admMaterialQuality 
                ? $"{admMaterialName}{{{admMaterialQuality}}}" 
                : admMaterialName;
        }
    }
}
