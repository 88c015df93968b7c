/*
 * Renders one dependent value as a paragraph with the given CSS class, which defaults to the
 * explanation style. The paragraph holds the value's HTML abbreviation, a literal " ... "
 * separator, then the value's explanation if it has one.
 */
using System.IO;
using System.Web.UI;

namespace MelnoVex
{
    public class HtmlExplanation : IHtmlDocumentItem
    {
        private readonly DependentValue _value;
        private readonly string _style;

        public HtmlExplanation(DependentValue value, string style = HtmlElementStyles.Explanation)
        {
            _value = value;
            _style = style;
        }

        public string HtmlString
        {
            get
            {
                var sw = new StringWriter();
                var htmlWriter = new HtmlTextWriter(sw);
                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, _style);
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                HtmlWriterHelper.WriteStringSpan(htmlWriter, _value.HtmlAbbrevitation);

                HtmlWriterHelper.WriteStringSpan(htmlWriter, " ... ");
                // A null explanation leaves the paragraph with just the abbreviation and the
                // separator.
                _value.Explanation?.WriteContent(htmlWriter, HtmlTextWriterTag.Unknown);

                htmlWriter.RenderEndTag();

                var res = sw.ToString();
                // The text is read before the StringWriter is disposed.
                sw.Dispose();
                return res;
            }
        }
        public string Title { get; set; }

        public IHtmlDocumentItem References { get; set; }

        public HtmlDocumentItemType Type => HtmlDocumentItemType.eExplanation;
    }
}
