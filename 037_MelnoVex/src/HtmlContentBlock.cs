/*
 * Lays out up to two columns of document items as HTML, with optional header items above each
 * column's content. Items that are null or render to empty HTML are dropped first. When both sides
 * have content, they go in a styled container div, with left and right column divs sized from the
 * config. When only one side has content, it is written alone. When neither does, the result is an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;

namespace MelnoVex
{
    public class HtmlContentBlock : IHtmlDocumentItem
    {
        private readonly IHtmlDocumentItem[] _leftContent;
        private readonly IHtmlDocumentItem[] _rightContent;
        private readonly IHtmlDocumentItem[] _leftHeader;
        private readonly IHtmlDocumentItem[] _rightHeader;
        private readonly ContentBlockConfig _config;

        public HtmlContentBlock(IHtmlDocumentItem[] leftContent, IHtmlDocumentItem[] rightContent,
            IHtmlDocumentItem[] leftHeader = null, IHtmlDocumentItem[] rightHeader = null,
            ContentBlockConfig config = null)
        {
            // Null arrays become empty, so the filters in HtmlString can run without null checks.
            _leftContent = leftContent ?? Array.Empty<IHtmlDocumentItem>();
            _rightContent = rightContent ?? Array.Empty<IHtmlDocumentItem>();
            _leftHeader = leftHeader ?? Array.Empty<IHtmlDocumentItem>();
            _rightHeader = rightHeader ?? Array.Empty<IHtmlDocumentItem>();
            // With no config given, the MediumImage preset supplies the column widths and the
            // container style.
            _config = config ?? ContentBlockConfig.MediumImage;
        }

        public string HtmlString
        {
            get
            {
                // Each item's HtmlString is evaluated here for the filter and again when it is
                // written, so every kept item renders twice per read.
                var leftItems = _leftContent.Where(i => i != null && !string.IsNullOrEmpty(i.HtmlString)).ToList();
                var rightItems = _rightContent.Where(i => i != null && !string.IsNullOrEmpty(i.HtmlString)).ToList();
                var leftHeaders = _leftHeader.Where(i => i != null && !string.IsNullOrEmpty(i.HtmlString)).ToList();
                var rightHeaders = _rightHeader.Where(i => i != null && !string.IsNullOrEmpty(i.HtmlString)).ToList();

                // Only content decides the layout: headers alone never produce output, and headers
                // on a side with no content are dropped.
                bool hasLeft = leftItems.Any();
                bool hasRight = rightItems.Any();

                if (!hasLeft && !hasRight)
                    return string.Empty;

                var sw = new StringWriter();

                using (var w = new HtmlTextWriter(sw))
                {
                    if (hasLeft && hasRight)
                    {
                        RenderContentBlockContainer(w);
                        RenderContentBlockColumn(w, leftHeaders, leftItems, "content-block-left", _config.LeftWidth);
                        RenderContentBlockColumn(w, rightHeaders, rightItems, "content-block-right", _config.RightWidth);
                        // Closes the container opened by RenderContentBlockContainer. Each column
                        // call has already closed its own div, so the tags nest correctly.
                        w.RenderEndTag(); // </div>
                    }
                    else if (hasRight)
                    {
                        // A right side alone still gets its own div with class content-block-full,
                        // but null is passed as the width to the style builder.
                        RenderContentBlockColumn(w, rightHeaders, rightItems, "content-block-full", null);
                    }
                    else if (hasLeft)
                    {
                        // A left side alone is written bare, with no wrapping div, because a null
                        // class makes RenderContentBlockColumn skip the div.
                        RenderContentBlockColumn(w, leftHeaders, leftItems, null, null);
                    }

                    return sw.ToString();
                }
            }
        }

        /// <summary>
        /// Opens the container div. The class and style must be queued before RenderBeginTag,
        /// because HtmlTextWriter attaches queued attributes to the next tag it begins.
        /// </summary>
        private void RenderContentBlockContainer(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "content-block");

            var containerStyle = _config.BuildContainerStyle();
            if (!string.IsNullOrEmpty(containerStyle))
                writer.AddAttribute(HtmlTextWriterAttribute.Style, containerStyle);

            writer.RenderBeginTag(HtmlTextWriterTag.Div); // <div class="...">
        }

        /// <summary>
        /// Writes all headers, then all content items, in list order. The column is wrapped in a
        /// div only when cssClass is non-empty, and a style attribute is added only when
        /// BuildItemStyle returns text.
        /// </summary>
        private void RenderContentBlockColumn(HtmlTextWriter writer, List<IHtmlDocumentItem> headerItems, List<IHtmlDocumentItem> contentItems, string cssClass, string width)
        {
            bool hasClass = !string.IsNullOrEmpty(cssClass);

            if (hasClass)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
                var style = ContentBlockConfig.BuildItemStyle(width);
                if (!string.IsNullOrEmpty(style))
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, style);

                writer.RenderBeginTag(HtmlTextWriterTag.Div); // <div class="...">
            }

            foreach (var headerItem in headerItems)
                writer.Write(headerItem.HtmlString);

            foreach (var contentItem in contentItems)
                writer.Write(contentItem.HtmlString);

            if (hasClass)
                writer.RenderEndTag(); // </div>
        }


        /// <summary>
        /// Assignments are ignored and reads return null; this block carries no title or references
        /// of its own.
        /// </summary>
        public string Title { get => null; set { } }

        public IHtmlDocumentItem References => null;

        public HtmlDocumentItemType Type => HtmlDocumentItemType.eContentBlock;
    }
}
