/*
 * Turns a single document item into a complete standalone HTML page and, for testing, converts
 * that page into a document, failing on the first logged message.
 */
using IxveTix;
using HtmlSupport;
using System;
using System.IO;
using System.Web.UI;

namespace MelnoVex.Document
{
    public class WebHtmlDocumentBuilder : DocumentBuilder
    {
        public WebHtmlDocumentBuilder(CalculationInputData projectData) : base(projectData)
        {
        }

        public string CreateHtmlStringFromIHtmlDocumentItem(IHtmlDocumentItem item)
        {
            //use the sw = new StringWriter() to be able to render the html code in the web application. 
            var sw = new StringWriter();
            var writer = new DocumentHtmlBuilder(sw);
            // The page is assembled in a fixed order: base, html start, head and body, then the
            // item between Init and Close of the inherited codeDocumentBuilder, and then the
            // closing tags.
            WriteBase(writer);

            WriteHtmlBeg(writer);
            this.WriteHead(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Body);

            this.codeDocumentBuilder.Init();

            if (item.Title != null)
            {
                writer.Write(item.Title);
            }

            writer.Write(item.HtmlString);

            this.codeDocumentBuilder.Close();

            writer.RenderEndTag();

            WriteHtmlEnd(writer);
            // The text is read from the StringWriter before the writer is disposed.
            string htmlString = sw.ToString();
            writer.Dispose();
            return htmlString;
        }

        public Tuple<bool, Logger, string> TestIHtmlDocumentItem(IHtmlDocumentItem item, HtmlDocumentItemType htmlDocumentItemType = HtmlDocumentItemType.eNone)
        {
            string htmlString = CreateHtmlStringFromIHtmlDocumentItem(item);

            // create html document from html string
            Tuple<bool, Logger, string> ret = null;
            // Picture items go through the picture-aware conversion; all other types, including
            // the default eNone, use the plain one.
            if (htmlDocumentItemType == HtmlDocumentItemType.ePicture)
            {
                ret = this.CreateDocumentWithPictureFromHtml(htmlString);
            }
            else
            {
                ret = CreateDocumentFromHtml(htmlString);
            }

            // An empty message list means success; otherwise the text of the first message becomes
            // a NotImplementedException.
            if (ret.Item2.Messages.Count == 0)
            {
                return ret;
            }

            throw new System.NotImplementedException(ret.Item2.Messages[0].Item2);
        }
    }
}
