/*
 * Gives AbstractEnumMapper a translation locator that finds nothing: every key yields a null
 * string and an empty translation list.
 */
using System.Collections.Generic;

namespace GarveNor.Mappers
{
    public class DefaultEnumMapperTranslationLocator : IEnumMapperTranslationLocator
    {
        public string GetString(string key) => null;

        public IReadOnlyList<string> GetTranslations(string key) => System.Array.Empty<string>();
    }
    public sealed class DefaultEnumMapper : AbstractEnumMapper
    {
        public DefaultEnumMapper() : base(new DefaultEnumMapperTranslationLocator())
        {
        }
    }
}
