/*
 * Sets up the AASHTO lateral stability chapter by handing the base chapter an AASHTO code table
 * builder.
 */
using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    public class LateralStabilityAASHTOChapter : LateralStabilityBaseChapter
    {
        protected readonly LateralStabilityAASHTOVM lateralStabilityVM;
        public LateralStabilityAASHTOChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, new CodeTableBuilderAashto(), variables)
        {
            // Null when the base result is not a LateralStabilityAASHTOVM.
            lateralStabilityVM = baseCheckResultVM as LateralStabilityAASHTOVM;
        }

        /// <summary>
        /// Writes nothing to the writer and returns false on every call.
        /// </summary>
        protected override bool AddSimplifiedResults(DocumentHtmlBuilder writer)
        {
            return false;
        }
    }
}
