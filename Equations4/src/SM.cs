using System.Collections.Generic;

namespace Equations4
{
    /// <summary>
    /// The engine's messages by key; a key without a text gives the key itself.
    /// </summary>
    public static class SM
    {
        static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "CUnitNotStringLiteral", "The unit must be given as a string literal!" },
            { "UnitError", "Unknown unit '{0}' !" },
            { "WhileLimit", "The WHILE loop exceeded the limit of {0} iterations!" },
            { "UnknownFunction", "Unknown function '{0}' !" },
        };

        public static string Get(string Key)
        {
            return Texts.TryGetValue(Key, out string Text) ? Text : Key;
        }
    }
}
