/*
 * Turns picture settings into HTML. A given SVG string is returned as it is. Otherwise an img tag
 * is built that uses the setting's key name for src and alt, with width and height only where they
 * are set. A title paragraph supplied through the second constructor is exposed as rendered HTML
 * through Title and is not part of HtmlString.
 */
using System;
using System.IO;
using System.Web.UI;

namespace MelnoVex
{
    public class HtmlPicture : IHtmlDocumentItem
    {
        private readonly HtmlParagraph _pictureTitle;
        private readonly SvgCreatorSetting _svgCreatorSetting;
        private readonly string _svgString;

        public HtmlPicture(SvgCreatorSetting svgCreatorSetting, string svgString = null)
        {
            _svgCreatorSetting = svgCreatorSetting;
            _svgString = svgString;
        }

        /// <summary>
        /// Sets only the title, so for pictures built this way HtmlString always builds the img
        /// tag.
        /// </summary>
        public HtmlPicture(SvgCreatorSetting svgCreatorSetting, HtmlParagraph tableTitle)
        {
            _svgCreatorSetting = svgCreatorSetting;
            _pictureTitle = tableTitle;
        }

        public string HtmlString
        {
            get
            {
                // If an SVG string is given use it, otherwise reference the picture by its key name
                if (!string.IsNullOrEmpty(_svgString))
                {
                    return _svgString;
                }

                var sw = new StringWriter();
                using (var htmlWriter = new HtmlTextWriter(sw))
                {
                    AddAttribute(htmlWriter, HtmlTextWriterAttribute.Src, _svgCreatorSetting.KeyName);
                    AddAttribute(htmlWriter, HtmlTextWriterAttribute.Alt, _svgCreatorSetting.KeyName);
                    // A zero width or height is left out, so the browser falls back to the image's
                    // own size.
                    if (_svgCreatorSetting.Width != 0)
                        AddAttribute(htmlWriter, HtmlTextWriterAttribute.Width, _svgCreatorSetting.Width.ToString());
                    if (_svgCreatorSetting.Height != 0)
                        AddAttribute(htmlWriter, HtmlTextWriterAttribute.Height,
                            _svgCreatorSetting.Height.ToString());

                    htmlWriter.RenderBeginTag(HtmlTextWriterTag.Img);
                    htmlWriter.RenderEndTag();

                    return sw.ToString();
                }
            }
        }

        /// <summary>
        /// Skips null or empty values, so a missing key name drops src and alt instead of writing
        /// empty attributes.
        /// </summary>
        private void AddAttribute(HtmlTextWriter writer, HtmlTextWriterAttribute key, string value)
        {
            if (!string.IsNullOrEmpty(value))
                writer.AddAttribute(key, value);
        }

        public string Title
        {
            get
            {
                if (_pictureTitle != null)
                    return _pictureTitle.HtmlString;

                return string.Empty;
            }

            // Assignments are ignored; the title comes only from the constructor.
            set { }
        }

        public IHtmlDocumentItem References => null;

        public HtmlDocumentItemType Type => HtmlDocumentItemType.ePicture;
    }
}
