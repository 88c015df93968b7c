/*
 * Changes two sections of the BrittleFailureEcChapter report. For a reduced-area-of-prestress
 * check the reduced-area section is the base one. For a minimum reinforcing steel area check it is
 * a header plus a single equation, and for any other check type it is empty. The notations section
 * holds one explanatory paragraph.
 */
using MelnoVex;
using MelnoVex.Document.Checks;

namespace MelnoVex.Document
{
    public class BrittleFailureEcUneChapter : BrittleFailureEcChapter
    {
        public BrittleFailureEcUneChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, MelnoVex.Results.BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        protected override IHtmlDocumentItem[] ReducedAreaChapter()
        {
            if (brittleFailureResultECVM.CheckType == MelnoVex.Results.BrittleFailureCheckType.eReducedAreaOfPrestress)
            {
                return base.ReducedAreaChapter();
            }
            else if (brittleFailureResultECVM.CheckType == MelnoVex.Results.BrittleFailureCheckType.eMinimumReinforcingSteelArea)
            {
                // This equation is built from the whole result rather than from a single reduced
                // area.
                var equationReinf = new ReducedPreseressedAreaDpDsECEquation(brittleFailureResultECVM, documentSettings, Variables);
                return [ParagraphHeader("GUI_ReducedPrestressedArea"), RenderEquation(equationReinf)];
            }
            return [];
        }

        protected override IHtmlDocumentItem[] Notations()
        {
            return [ExplanationUneCalculation()];
        }

        protected IHtmlDocumentItem ExplanationUneCalculation()
        {
            return new HtmlParagraph(new VALTETIAStringTranslate("GUI_BfUneCalculationExplanation"), "paragraph-normal");
        }
    }
}
