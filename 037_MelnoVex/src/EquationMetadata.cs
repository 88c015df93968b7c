/*
 * Measures displayed length for metadata records. HTML entities are decoded first and the result
 * is counted in text elements, so "&infin;" counts 1; null or empty gives 0.
 */
using System.Net;

namespace MelnoVex
{
    public static class EquationMetadata
    {
        public static int RenderedLength(string renderedValue)
        {
            if (string.IsNullOrEmpty(renderedValue))
            {
                return 0;
            }

            var renderedValueAfterHtmlDecode = WebUtility.HtmlDecode(renderedValue);
            var stringInfo = new System.Globalization.StringInfo(renderedValueAfterHtmlDecode);
            return stringInfo.LengthInTextElements;
        }
    }
}
