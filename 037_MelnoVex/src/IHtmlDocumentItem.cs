/*
 * Defines a document item that renders to an HTML string, has a settable title, may reference
 * another item and reports its kind.
 */
namespace MelnoVex
{
    public interface IHtmlDocumentItem
    {
        string HtmlString { get; }
        string Title { get; set; }
        IHtmlDocumentItem References { get; }
        HtmlDocumentItemType Type { get; }
    }
    public enum HtmlDocumentItemType
    {
        eNone,
        eTable,
        eEquation,
        eParagraph,
        eExplanation,
        ePicture,
        ePageBreak,
        eContentBlock
    }

}
