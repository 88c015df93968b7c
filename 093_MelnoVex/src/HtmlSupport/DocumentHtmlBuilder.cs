using System;
using System.IO;
using System.Web.UI;
using MelnoVex;

namespace HtmlSupport
{
    /// <summary>
    /// The HTML writer of a report: chapters add sections of document items under a bookmark, and
    /// summary blocks of pictures beside tables.
    /// </summary>
    public class DocumentHtmlBuilder : HtmlTextWriter
    {
        public delegate IHtmlDocumentItem[] HtmlDocumentItems();

        public delegate IHtmlDocumentItem Equation(HtmlEquation equation);

        public DocumentHtmlBuilder(TextWriter writer) : base(writer)
        {
        }

        /// <summary>
        /// Writes one section: an anchor named by the bookmark (none when it is null), then every
        /// item of every producer in order, each with its title and references.
        /// </summary>
        public void AddSection(string bookMark, params HtmlDocumentItems[] items)
        {
            AddAttribute(HtmlTextWriterAttribute.Class, "section");
            if (!string.IsNullOrEmpty(bookMark))
            {
                AddAttribute(HtmlTextWriterAttribute.Id, bookMark);
            }

            RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (var producer in items)
            {
                WriteItems(producer?.Invoke());
            }

            RenderEndTag();
        }

        /// <summary>
        /// Two pictures side by side in one section.
        /// </summary>
        public void AddSectionWithTwoPictures(string bookMark, HtmlDocumentItems leftPicture, HtmlDocumentItems rightPicture)
        {
            AddSummaryBlock(bookMark, leftPicture, rightPicture, null, null, ContentBlockConfig.Equal);
        }

        /// <summary>
        /// A content block: pictures on the left, tables or equations on the right, each side with
        /// its optional header.
        /// </summary>
        public void AddSummaryBlock(string bookMark, HtmlDocumentItems pictures, HtmlDocumentItems content,
            HtmlDocumentItems picturesHeader = null, HtmlDocumentItems contentHeader = null, ContentBlockConfig config = null)
        {
            var block = new HtmlContentBlock(pictures?.Invoke(), content?.Invoke(), picturesHeader?.Invoke(), contentHeader?.Invoke(), config);
            AddSection(bookMark, () => new IHtmlDocumentItem[] { block });
        }

        private void WriteItems(IHtmlDocumentItem[] items)
        {
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                if (item == null)
                {
                    continue;
                }

                if (item.Type != HtmlDocumentItemType.eEquation && !string.IsNullOrEmpty(item.Title))
                {
                    Write(item.Title);
                }

                Write(item.HtmlString);
                if (item.References != null)
                {
                    Write(item.References.HtmlString);
                }
            }
        }
    }
}
