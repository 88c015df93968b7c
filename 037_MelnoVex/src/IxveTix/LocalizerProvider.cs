using System;
using System.Collections.Generic;

namespace IxveTix
{
    /// <summary>
    /// Looks up translated texts by key. No language files ship with the program, so a key that no
    /// translator has registered stands for itself.
    /// </summary>
    public static class LocalizerProvider
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            ["GUI_LongPath"] = "The path {0} is too long.",
        };

        public static Func<string, string> Translator { get; set; }

        public static string GetText(string key)
        {
            if (key == null)
            {
                return string.Empty;
            }

            var text = Translator?.Invoke(key);
            if (text != null)
            {
                return text;
            }

            return Texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
