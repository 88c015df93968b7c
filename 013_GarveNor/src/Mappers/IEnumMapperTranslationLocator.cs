using System.Collections.Generic;

namespace GarveNor.Mappers
{
    /// <summary>
    /// Supplies the translated texts of enum values; keys have the form "TypeName_ValueName".
    /// </summary>
    public interface IEnumMapperTranslationLocator
    {
        /// <summary>The text shown for the key, or null when there is none.</summary>
        string GetString(string key);

        /// <summary>Every text that is read back as the key's value.</summary>
        IReadOnlyList<string> GetTranslations(string key);
    }
}
