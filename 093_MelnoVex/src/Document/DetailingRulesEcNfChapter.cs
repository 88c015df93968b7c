/*
 * Renders the NF variant of the detailing-rules chapter by overriding base-class hooks so that the
 * 9_2_1_1_1, 9_2_2_6 and 9_5_3_1 equations use NF equation classes, each wrapped by RenderEquation
 * into a one-item array. The minimum-reinforcement brittle-failure section adds a title, an
 * internal-forces table and an interaction-diagram block. All three come from the first
 * MinAsBrittleFailureCheckECVM in DetailingRulesResultVM.Results. The diagram helpers share state
 * with the base class through _interactionDiagramTableCapacityVM, which they set just before
 * calling the inherited picture and table builders.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document
{
	public class DetailingRulesEcNfChapter : DetailingRulesEcChapter
	{
		public DetailingRulesEcNfChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables) {
		}

		protected override IHtmlDocumentItem[] Ec_9_2_1_1_1_Equation()
		{
            var htmlEquation = new Checks.Ec_NF_9_2_1_1_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
			return new []{ RenderEquation(htmlEquation) };
		}

		/// <summary>
		/// Returns an empty array when the results hold no MinAsBrittleFailureCheckECVM. Otherwise
		/// the items come out in a fixed order: the title paragraph, the forces table, then the
		/// picture-and-table block.
		/// </summary>
		protected override IHtmlDocumentItem[] AddMinAsBrittleFailureCheck()
		{
			List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();
			if (DetailingRulesResultVM.Results.Exists(c => c is Results.MinAsBrittleFailureCheckECVM))
			{
				var checkVM = DetailingRulesResultVM.Results.Find(c => c is Results.MinAsBrittleFailureCheckECVM) as Results.MinAsBrittleFailureCheckECVM;
				items.AddRange(Ec_9_2_1_1_1_Note2_Paragraph());
				items.AddRange(InternalForcesDetailingDocumentTable(checkVM.AllForces, checkVM.InputInternalForces));
                // This block yields nothing when the check has no CapacityResult or
                // ResponseResult, so the section can end with only the title and the forces table.
                items.AddRange(InteractionDiagramContentBlockDetailingRulesEc2_NF_Chapter());
			}
			return items.ToArray();
		}

        /// <summary>
        /// Returns the first matching check in Results, or null when there is none. Each diagram
        /// helper calls this again rather than receiving the check as an argument.
        /// </summary>
        private Results.MinAsBrittleFailureCheckECVM GetMinAsBrittleFailureCheckECVM()
        {
            if (DetailingRulesResultVM.Results.Exists(c => c is Results.MinAsBrittleFailureCheckECVM))
            {
                return DetailingRulesResultVM.Results.Find(c => c is Results.MinAsBrittleFailureCheckECVM) as Results.MinAsBrittleFailureCheckECVM;
            }
            return null;
        }

        private IHtmlDocumentItem[] InteractionDiagramPictureDetailingRulesEc2_NF_Chapter()
        {
            var minCheck = GetMinAsBrittleFailureCheckECVM();
            if (minCheck == null || minCheck.CapacityResult == null || minCheck.CapacityResult.ResponseResult == null)
            {
                return new IHtmlDocumentItem[0];
            }
            // The field is assigned before InteractionDiagramPicture is called, because that
            // method takes no capacity argument of its own.
            _interactionDiagramTableCapacityVM = minCheck.CapacityResult;
            return InteractionDiagramPicture();
        }

        private IHtmlDocumentItem[] InteractionDiagramTableAndEquationDetailingRulesEc2_NF_Chapter()
        {
            var minCheck = GetMinAsBrittleFailureCheckECVM();
            if (minCheck == null || minCheck.CapacityResult == null || minCheck.CapacityResult.ResponseResult == null)
            {
                return new IHtmlDocumentItem[0];
            }
            // This makes the same assignment as the picture helper, so the table and the capacity
            // equation use the same capacity result even when this method is called on its own.
            _interactionDiagramTableCapacityVM = minCheck.CapacityResult;
            List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();
            items.AddRange(InteractionDiagramTable());
            items.AddRange(Break());
            items.AddRange(CapacityEquation(minCheck.CapacityResult));
            return items.ToArray();
        }

        private IHtmlDocumentItem[] InteractionDiagramContentBlockDetailingRulesEc2_NF_Chapter()
        {
            var minCheck = GetMinAsBrittleFailureCheckECVM();
            // Both helpers below repeat these null checks, so when this guard passes, neither of
            // them returns an empty array.
            if (minCheck == null || minCheck.CapacityResult == null || minCheck.CapacityResult.ResponseResult == null)
            {
                return new IHtmlDocumentItem[0];
            }

            // The picture items go in the first slot and the table-and-equation items in the
            // second, with the next two arguments null and a 4-to-6 ratio configuration.
            var block = new HtmlContentBlock(InteractionDiagramPictureDetailingRulesEc2_NF_Chapter(), InteractionDiagramTableAndEquationDetailingRulesEc2_NF_Chapter(), null, null, ContentBlockConfig.Ratio(4, 6));
            return new[] { block };
        }

        private IHtmlDocumentItem[] Ec_9_2_1_1_1_Note2_Paragraph()
		{
			return new []
			{
				new HtmlParagraph(new VALTETIAStringTranslate("GUI_DetailingMinAsBrittleFailureCheck"), "paragraph-table-title", false)
			};
		}

		protected override IHtmlDocumentItem[] Ec_9_2_2_6_Equation()
		{
            var htmlEquation = new Checks.Ec_NF_9_2_2_6_Equation(DetailingRulesResultVM, documentSettings, Variables);
			return new[] { RenderEquation(htmlEquation) };
		}

		protected override IHtmlDocumentItem[] Ec_9_2_2_6_EquationVariables()
		{
            var htmlEquation = new Checks.Ec_NF_9_2_2_6_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
		}

		protected override IHtmlDocumentItem[] Ec_9_5_3_1_Equation()
		{
            var htmlEquation = new Checks.Ec_NF_9_5_3_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
			return new[] { RenderEquation(htmlEquation) };
		}
	}
}
