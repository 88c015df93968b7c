/*
 * Emits one HTML break element as a document item typed as a page break.
 */
using System.IO;
using System.Web.UI;

namespace MelnoVex
{
    public class HtmlBreak : IHtmlDocumentItem
    {
        public HtmlBreak()
        {
        }

        public string HtmlString
        {
            get
            {
                var sw = new StringWriter();
                var htmlWriter = new HtmlTextWriter(sw);
                htmlWriter.WriteBreak();
                return sw.ToString();
            }
        }

        public string Title { get; set; }

        /// <summary>
        /// No setter and no assignment exist, so References is always null.
        /// </summary>
        public IHtmlDocumentItem References { get; }

        public HtmlDocumentItemType Type => HtmlDocumentItemType.ePageBreak;
    }
}
