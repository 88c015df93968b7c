/*
 * Reuses the brittle-failure chapter of BrittleFailureEcChapter unchanged, passing every
 * constructor argument straight to the base.
 */
namespace MelnoVex.Document
{
    public class BrittleFailureEcDinChapter : BrittleFailureEcChapter
    {
        public BrittleFailureEcDinChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, MelnoVex.Results.BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }
    }
}
