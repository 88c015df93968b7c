/*
 * Builds the report chapter shown when a check fails to run. It has three parts: a main header
 * titled after the output type the failed run was producing, a summary block with the utilization
 * picture and summary info table, and a nonconformities section. The title comes from
 * GetMainHeader, which maps the output type to a translation key. None and any unlisted type both
 * get the internal-forces key.
 */
using HtmlSupport;

namespace MelnoVex.Document
{
	public class FailedExecuteChapterEC23 : CodeDocumentBuilder
    {
        public FailedExecuteChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.FailedExecuteChapter, new CodeTableBuilderEC23(), variables) {
        }

        /// <summary>
        /// The summary block passes null in its first, fourth and fifth slots, leaving only the
        /// picture and the info table, laid out with the Icon configuration.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader));
            writer.AddSummaryBlock(null, new DocumentHtmlBuilder.HtmlDocumentItems(UtilizationPicture), new DocumentHtmlBuilder.HtmlDocumentItems(SummaryInfoTable), null, null, ContentBlockConfig.Icon);
            writer.AddSection(bookMarkName.Nonconformities, new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            // A result of any other type falls back to OutputType.None, which yields the
            // GUI_InternalForces title.
            var outputType = baseCheckResultVM is Results.FailedExecuteResultVM ? ((Results.FailedExecuteResultVM)baseCheckResultVM).OriginalOutputType : OutputType.None;
            string headerTitle = GetMainHeader(outputType);
            return new[] { new HtmlParagraph(new VALTETIAStringTranslate(headerTitle), "paragraph-main-title", false) };
        }

		/// <summary>
		/// Returns a translation key rather than display text. For example, ShearChapter gives
		/// GUI_Shear_CaptionName, which MainHeader then wraps in VALTETIAStringTranslate.
		/// </summary>
		private string GetMainHeader(OutputType outputType)
		{
			switch (outputType)
			{
				case OutputType.CapacityChapter:
					return "GUI_Capacity_CaptionName";
				case OutputType.LinearStressChapter:
					return "GUI_LinearStress_CaptionName";
				case OutputType.DesignChapter:
					return "GUI_Design_CaptionName";
				case OutputType.StressLimitationChapter:
					return "GUI_StressLimitation_CaptionName";
				case OutputType.CrackWidthChapter:
					return "GUI_CrackWidth_CaptionName";
				case OutputType.ShearChapter:
					return "GUI_Shear_CaptionName";
				case OutputType.TorsionChapter:
					return "GUI_Torsion_CaptionName";
				case OutputType.InteractionChapter:
					return "GUI_Interaction_CaptionName";
				case OutputType.FatigueChapter:
					return "GUI_Fatigue_CaptionName";
				case OutputType.DetailingRulesChapter:
					return "GUI_DetailingRules_CaptionName";
				case OutputType.BrittleFailureChapter:
					return "GUI_BrittleFailure_CaptionName";
				case OutputType.LateralStabilityChapter:
					return "GUI_LateralStability_CaptionName";
				case OutputType.StiffnessChapter:
					return "GUI_Stiffness_CaptionName";
				case OutputType.DeflectionChapter:
					return "GUI_Deflection_CaptionName";
				case OutputType.None:
					return "GUI_InternalForces";
				default:
					return "GUI_InternalForces";
			}
		}
	}
}
