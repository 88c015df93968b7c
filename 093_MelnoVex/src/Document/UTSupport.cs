using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    /// <summary>
    /// Report section that adds no content of its own, so a report can be assembled from the shared
    /// builder without extra sections.
    /// </summary>
    public class UTSupport : CodeDocumentBuilder
    {
        public UTSupport(
            PictureHandler pictureHandler,
            DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            BaseCheckResultVM baseCheckResultVM,
            Variables variables
        ) : base(
            pictureHandler,
            documentSettings,
            reinforcedCrossSectionVM,
            baseCheckResultVM,
            ResultSceneCreator.EChapter.NoChapter,
            null!,
            variables
        )
        {
        }

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            // Nothing to do here
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            // An empty array gives the section no main header in the report.
            return [];
        }
    }
}
