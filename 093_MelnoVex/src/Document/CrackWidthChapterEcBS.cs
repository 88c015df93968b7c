/*
 * Changes one part of the inherited crack-width chapter: the crack-spacing equation becomes
 * SrMaxEquationBS, built from the overall crack-width result.
 */
using MelnoVex.Document.Checks;


namespace MelnoVex.Document
{
    public class CrackWidthChapterEcBS : CrackWidthEcChapter
    {
        public CrackWidthChapterEcBS(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        #region --- SrMax  -----------------------------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Rendered as a single item, so the chapter still gets one spacing equation.
        /// </summary>
        protected override IHtmlDocumentItem SrMaxEquation()
        {
            var srMax = new SrMaxEquationBS(crackWidthResultVM, documentSettings, Variables);

            return RenderEquation(srMax);
        }
        #endregion
    }
}
