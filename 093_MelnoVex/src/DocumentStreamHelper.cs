/*
 * Reads the stream's bytes as UTF-8 text and removes one fixed XML declaration and one SVG 1.1
 * DOCTYPE, leaving the bare SVG markup.
 */
using System.Text;
using System.IO;

namespace MelnoVex
{
    public static class DocumentStreamHelper
    {
        public static string StreamToSvg(MemoryStream stream)
        {
            string result;
            if(stream != null)
            {
                var xmlHeaderTag = @"<?xml version=""1.0"" encoding=""utf-8""?>";
                var svgDoctypeTag = @"<!DOCTYPE svg PUBLIC ""-//W3C//DTD SVG 1.1//EN"" ""http://www.w3.org/Graphics/SVG/1.1/DTD/svg11.dtd"">";
                // Replace removes only exact matches, so a header with other quoting, spacing or
                // casing stays in the result.
                result = Encoding.UTF8.GetString(stream.ToArray()).Replace(xmlHeaderTag, "").Replace(svgDoctypeTag, "");
            }
            else
            {
                // A null stream yields an empty string.
                result = string.Empty;
            }
            return result;
        }
    }
}
