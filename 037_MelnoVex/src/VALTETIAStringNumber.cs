/*
 * Number piece wrapping a DocumentDoubleValueHtml, whose formatted text is its Value. Its type is
 * Number, so VALTETIAString.WriteContent routes it to RenderContent. That method passes the value
 * and the chosen option, Value by default, to HtmlWriterHelper.RenderPresentedString and ignores
 * the tag.
 */
using System.Security;


namespace MelnoVex
{
    public class VALTETIAStringNumber : VALTETIAString
    {

        private readonly DocumentDoubleValueHtml _documentDoubleValueHtml;
        private readonly EPresentedStrings _ePresentedStrings;

        public VALTETIAStringNumber(DocumentDoubleValueHtml documentDoubleValueHtml, EPresentedStrings ePresentedStrings = EPresentedStrings.Value) : base(string.Empty, StringType.Number)
        {
            _documentDoubleValueHtml = documentDoubleValueHtml;
            _ePresentedStrings = ePresentedStrings;
        }

        public DocumentDoubleValueHtml DocumentDoubleValueHtml => _documentDoubleValueHtml;

        public EPresentedStrings PresentedStrings => _ePresentedStrings;

        public override string Value
        {
            get
            {
                return _documentDoubleValueHtml.Value;
            }
        } 

        public override void RenderContent(System.Web.UI.HtmlTextWriter writer, System.Web.UI.HtmlTextWriterTag htmlTextWriterTag)
        {
            HtmlWriterHelper.RenderPresentedString(writer, _documentDoubleValueHtml, this._ePresentedStrings);
        }
    }
}
