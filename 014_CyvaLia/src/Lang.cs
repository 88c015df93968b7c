namespace CyvaLia
{
    using System;
    using System.Globalization;
    using System.Text;

    static class Lang
    {
        /// <summary>
        /// Drops accents and other combining marks, so that names survive the ASCII ETABS file:
        /// "Příčel" gives "Pricel".
        /// </summary>
        public static String RemoveDiacritics(String _text)
        {
            if (_text == null)
                return null;
            StringBuilder result = new StringBuilder(_text.Length);
            foreach (char c in _text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    result.Append(c);
            }
            return result.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
