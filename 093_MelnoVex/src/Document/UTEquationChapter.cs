using HtmlSupport;

namespace MelnoVex.Document
{
    /// <summary>
    /// A chapter for equations alone. The base gets no chapter and null for the remaining context
    /// arguments.
    /// </summary>
    public class UTEquationChapter : CodeDocumentBuilder
    {
        public UTEquationChapter(DocumentSettings documentSettings,
            Variables variables,
            PictureHandler pictureHandler) :

            base(pictureHandler,
                 documentSettings,
                 null,
                 null,
                 ResultSceneCreator.EChapter.NoChapter,
                 null,
                 variables)
        {
            // Turns off the base builder's task list for this chapter.
            UseTaskList = false;
        }

        /// <summary>
        /// Single items are written by WebHtmlDocumentBuilder; this chapter has no body of its own.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
        }

        protected override IHtmlDocumentItem[] MainHeader() => new IHtmlDocumentItem[0];
    }
}
