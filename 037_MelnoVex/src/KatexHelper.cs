/*
 * Wraps TeX text in the \( \) inline-math delimiters for HTML. The text goes either inside a div
 * with class equation and an optional colour style, or out as a bare, escaped string.
 */
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;

namespace MelnoVex
{
    public static class KatexHelper
    {
        private static readonly Regex MetadataPattern = new Regex(@"%\{([^}]+)\}%\s*", RegexOptions.Compiled);

        public static string InsertInsideWithColors(string value, Color color)
        {
            var sw = new StringWriter();
            using (var htmlWriter = new HtmlTextWriter(sw))
            {
                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, "equation");

                // Color.Empty adds no style; a named colour such as Color.Red becomes
                // "color:Red;".
                if (color != Color.Empty)
                {
                    var colorHtml = ColorTranslator.ToHtml(color);
                    htmlWriter.AddAttribute(HtmlTextWriterAttribute.Style, "color:" + colorHtml + ";");
                }

                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                // The value is written here without the escaping that InsertInside applies.
                htmlWriter.Write("\\(" + value + "\\)");
                htmlWriter.RenderEndTag(); // </div>
            }
            return sw.ToString();
        }

        public static string InsertInside(string value)
        {
            // Returns null, not an empty string, for null or empty input.
            if (string.IsNullOrEmpty(value))
                return null;

            // The ampersand is replaced first so the entities added for < and > are not escaped a
            // second time.
            var escaped = value
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;");

            return $"\\({escaped}\\)";
        }
    }
}
