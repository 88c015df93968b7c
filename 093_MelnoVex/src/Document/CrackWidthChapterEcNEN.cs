/*
 * Replaces the inherited utilization block with the NEN pair of equations: CrackKxEquationNEN
 * followed by CrackUtEquationNEN. Both are built from the overall crack-width result.
 */
using MelnoVex.Document.Checks;


namespace MelnoVex.Document
{
    public class CrackWidthChapterEcNEN : CrackWidthEcChapter
    {
        public CrackWidthChapterEcNEN(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        #region --- CrackUt  -----------------------------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Returns two rendered items in a fixed order, kx before ut, so any section built from
        /// this block shows both.
        /// </summary>
        protected override IHtmlDocumentItem[] CrackUtEquation()
        {
            var crackKx = new CrackKxEquationNEN(crackWidthResultVM, documentSettings, Variables);
            var crackUt = new CrackUtEquationNEN(crackWidthResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(crackKx), RenderEquation(crackUt) };
        }

        #endregion
    }
}
