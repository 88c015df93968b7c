/*
 * Renders a string value as one paragraph with a CSS class. Without metadata, the value writes its
 * own content. With metadata, each leaf is written as a span with class convert that carries
 * either its text in dt-s or its translation key in dt-k. Composite values are walked recursively
 * so their parts appear in order.
 */
using System.IO;
using System.Web.UI;

namespace MelnoVex
{
    public class HtmlParagraph : IHtmlDocumentItem
    {
        private readonly VALTETIAString _headerVALTETIAString;
        private readonly string _htmlClass;
        private readonly bool _includeMetadata;

        public HtmlParagraph(VALTETIAString header,  string cssClass, bool includeMetadata = false)
        {
            _headerVALTETIAString = header;
            // A null class is stored as empty, so AddAttribute is never given null.
            _htmlClass = cssClass ?? string.Empty;
            _includeMetadata = includeMetadata;
        }

        public string HtmlString
        {
            get
            {
                var sw = new StringWriter();
                var htmlWriter = new HtmlTextWriter(sw);
                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, _htmlClass);
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                if (!_includeMetadata)
                {
                    // A null value leaves the paragraph empty.
                    _headerVALTETIAString?.WriteContent(htmlWriter, HtmlTextWriterTag.Unknown);
                }
                else
                {
                    WriteContent(htmlWriter, _headerVALTETIAString);          
                }

                htmlWriter.RenderEndTag();

                var res = sw.ToString();
                sw.Dispose();
                return res;
            }
        }

        /// <summary>
        /// Recursive writer for the metadata path. Translated strings always produce a span, even
        /// when the value is empty, while untranslated and other types are skipped when empty.
        /// Composite strings add no span of their own, and a failed cast or a null Strings list
        /// writes nothing.
        /// </summary>
        private void WriteContent(HtmlTextWriter writer, VALTETIAString valtetiaString)
        {
            if (valtetiaString == null)
                return;

            switch (valtetiaString.Type)
            {
                case StringType.DoesNotTranslate:
                    if (!string.IsNullOrEmpty(valtetiaString.Value))
                    {
                        // The attributes are queued first and attach to the span begun next, so
                        // AddAttribute has to come before RenderBeginTag.
                        writer.AddAttribute("class", "convert");
                        // The value is kept in dt-s and is also shown, HTML-encoded, as the span
                        // text.
                        writer.AddAttribute("dt-s", valtetiaString.Value);
                        writer.RenderBeginTag(HtmlTextWriterTag.Span);
                        writer.Write(HtmlWriterHelper.HtmlEncode(valtetiaString.Value));
                        writer.RenderEndTag();
                    }
                    break;
                case StringType.Translate:
                    writer.AddAttribute("class", "convert");
                    // A translated string carries its key in dt-k instead, with its current value
                    // as the visible text.
                    writer.AddAttribute("dt-k", valtetiaString.KeyValue);
                    writer.RenderBeginTag(HtmlTextWriterTag.Span);
                    writer.Write(HtmlWriterHelper.HtmlEncode(valtetiaString.Value));
                    writer.RenderEndTag();
                    break;
                case StringType.ItConsistsOf:
                    var valtetiaStringConsistsOf = valtetiaString as VALTETIAStringItConsistsOf;
                    if (valtetiaStringConsistsOf != null && valtetiaStringConsistsOf.Strings != null)
                    {
                        foreach (var subString in valtetiaStringConsistsOf.Strings)
                        {
                            WriteContent(writer, subString);
                        }
                    }
                    break;
                // Any other type is handled like an untranslated string.
                default:
                    if (!string.IsNullOrEmpty(valtetiaString.Value))
                    {
                        writer.AddAttribute("class", "convert");
                        writer.AddAttribute("dt-s", valtetiaString.Value);
                        writer.RenderBeginTag(HtmlTextWriterTag.Span);
                        writer.Write(HtmlWriterHelper.HtmlEncode(valtetiaString.Value));
                        writer.RenderEndTag();
                    }
                    break;
            }
        }

        public string Title { get; set; }

        public IHtmlDocumentItem References { get; set; }

        public HtmlDocumentItemType Type => HtmlDocumentItemType.eParagraph;
    }
}
