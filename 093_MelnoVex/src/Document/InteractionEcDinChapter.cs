/*
 * Reuses the Eurocode 2 interaction chapter for the DIN variant and changes only the concrete
 * strut equation. Every other section, and the order of sections, comes from the base chapter.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    public class InteractionEcDinChapter : InteractionEc2Chapter
    {
        public InteractionEcDinChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        /// <summary>
        /// Renders the DIN strut equation from the same interaction result data.
        /// </summary>
        protected override IHtmlDocumentItem[] InteractionConcreteStrutEquation()
        {
            var equation1 = new InteractionConcreteStrutDINEquation(interactionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation1)};
        }
    }
}
