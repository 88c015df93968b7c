/*
 * Builds the brittle failure chapter of an AASHTO report by adding HTML sections, in order, to a
 * DocumentHtmlBuilder. The constructor casts the generic check result to the brittle failure
 * result and caches its capacity result, which every section builder here then reads. Chapter
 * passes method groups such as StressStrainTable to AddSection, and each returns an array of HTML
 * items. Most intermediate-result builders apply the same guard: moment type not NotDone, capacity
 * and response results present, and the increment plane of strain defined. When the guard fails
 * they return an empty array, so that part of the chapter is left out.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    public class BrittleFailureAashtoChapter : CodeDocumentBuilder
    {
        /// <summary>
        /// Result of the cast in the constructor; the constructor needs a
        /// BrittleFailureResultAASHTOVM, because any other type makes the cast yield null and the
        /// next line's CapacityResult read then throws NullReferenceException.
        /// </summary>
        private readonly BrittleFailureResultAASHTOVM brittleFailureResultAASHTOVM;
        /// <summary>
        /// Capacity result cached once at construction; it may be null, which is why each guard
        /// below tests it before reading ResponseResult.
        /// </summary>
        private readonly CapacityResultAashtoVm capacityResultVM;

        public BrittleFailureAashtoChapter(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables) :
            base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM,
                ResultSceneCreator.EChapter.BrittleFailureChapter, new CodeTableBuilderAashto(), variables)
        {
            // The as cast returns null instead of throwing when the type does not match.
            brittleFailureResultAASHTOVM = baseCheckResultVM as BrittleFailureResultAASHTOVM;
            capacityResultVM = brittleFailureResultAASHTOVM.CapacityResult;
        }

        /// <summary>
        /// The order of the calls sets the order of the sections in the document, and several calls
        /// share the IntermediateResults bookmark.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult,
                new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));

            writer.AddSection(bookMarkName.BasicData, new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));

            writer.AddSection(bookMarkName.InternalForces, new DocumentHtmlBuilder.HtmlDocumentItems(AllInputInternalForcesDocumentTablesWithSeparateTotal));



            writer.AddSection(bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(StressStrainPictureBrittleFailureAASHTOChapter),
                new DocumentHtmlBuilder.HtmlDocumentItems(StressStrainTable));
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(UnbondedTendonWarningParagraph));

            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(ParagraphHeader));
            // Places the interaction diagram picture and the table-plus-equation items in one
            // summary block, proportioned by ContentBlockConfig.Ratio(4, 6).
            writer.AddSummaryBlock(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(InteractionDiagramPictureBrittleFailureAASHTOChapter), new DocumentHtmlBuilder.HtmlDocumentItems(InteractionDiagramTableAndEquationBrittleFailureAASHTOChapter), null, null, ContentBlockConfig.Ratio(4, 6));
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(UnbondedTendonstressDataTable));

            writer.AddSection(bookMarkName.Nonconformities, new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults));
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems(AllTimePointsInitisStressStrainPictureNoParam));
        }

        /// <summary>
        /// Shared guard for the interaction diagram parts. &amp;&amp; short-circuits, so each null
        /// test protects the member read after it; for example, MomentType NotDone returns false
        /// without touching capacityResultVM.
        /// </summary>
        private bool CanShowInteractionDiagramBrittleFailureAASHTOChapter()
        {
            return brittleFailureResultAASHTOVM.MomentType != BrittleFailureMomentType.NotDone && capacityResultVM != null && capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined;
        }

        private IHtmlDocumentItem[] InteractionDiagramPictureBrittleFailureAASHTOChapter()
        {
            // An empty array yields no items, so the summary block's picture part is empty when
            // the guard fails.
            if (!CanShowInteractionDiagramBrittleFailureAASHTOChapter())
                return new IHtmlDocumentItem[0];
            // Assigns the inherited _interactionDiagramTableCapacityVM field before calling
            // InteractionDiagramPicture, so that call works with this chapter's capacity result.
            _interactionDiagramTableCapacityVM =
                brittleFailureResultAASHTOVM.CapacityResult;
            return InteractionDiagramPicture();
        }

        private IHtmlDocumentItem[] InteractionDiagramTableAndEquationBrittleFailureAASHTOChapter()
        {
            if (!CanShowInteractionDiagramBrittleFailureAASHTOChapter())
                return new IHtmlDocumentItem[0];
            // Assigned again here because this method may run without the picture method running
            // first.
            _interactionDiagramTableCapacityVM =
                brittleFailureResultAASHTOVM.CapacityResult;
            // Combines the diagram table, a break and the AASHTO capacity equation into one array,
            // in that order.
            List<IHtmlDocumentItem> returnResult = new List<IHtmlDocumentItem>();
            returnResult.AddRange(InteractionDiagramTable());
            returnResult.AddRange(Break());
            returnResult.AddRange(CapacityEquation(brittleFailureResultAASHTOVM.CapacityResult));
            return returnResult.ToArray();

        }

        /// <summary>
        /// Overrides the base header with the translated brittle failure check title as a
        /// main-title paragraph.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new[] 
            { 
                new HtmlParagraph((VALTETIAStringTranslate)@"GUI_BrittleFailureCheck", "paragraph-main-title", false),
            };
        }

        private IHtmlDocumentItem[] StressStrainPictureBrittleFailureAASHTOChapter()
        {
            if (brittleFailureResultAASHTOVM.MomentType != BrittleFailureMomentType.NotDone && capacityResultVM != null && capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
            {
                // CrackingMoment selects the cracking-moment header key; any other type that
                // passed the guard selects the factored-moment key.
                string headerText = brittleFailureResultAASHTOVM.MomentType == BrittleFailureMomentType.CrackingMoment
                    ? "GUI_StressStrainBrittleFailureCrackingMoment"
                    : "GUI_StressStrainBrittleFailureFactoredMoment";
                // The final true argument is passed through to the inherited StressStrainPicture
                // together with the chosen header key.
                return StressStrainPicture(
                    reinforcedCrossSectionVM,
                    capacityResultVM.ResponseResult,
                    headerText, true);
            }
            return new IHtmlDocumentItem[0];
        }

        private IHtmlDocumentItem[] StressStrainTable()
        {
            if (brittleFailureResultAASHTOVM.MomentType != BrittleFailureMomentType.NotDone && capacityResultVM != null && capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
            {
                if (capacityResultVM.ResponseResult == null)
                    return new IHtmlDocumentItem[0];
                if (!capacityResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
                    return new IHtmlDocumentItem[0];
                return new IHtmlDocumentItem[] { new MelnoVex.Document.Checks.StrainStressResponseTable(DocumentSettings, Variables, capacityResultVM, null, reinforcedCrossSectionVM)};
            }
            return new IHtmlDocumentItem[0];
        }

        private IHtmlDocumentItem[] ParagraphHeader()
        {
            if (brittleFailureResultAASHTOVM.MomentType != BrittleFailureMomentType.NotDone && capacityResultVM != null && capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
            {
                // Uses the same header key selection as the stress-strain picture, but with the
                // ultimate-check texts.
                string headerText = brittleFailureResultAASHTOVM.MomentType == BrittleFailureMomentType.CrackingMoment
                    ? "GUI_CheckUltimateBrittleFailureCrackingMoment"
                    : "GUI_CheckUltimateBrittleFailureFactoredMoment";
                return new IHtmlDocumentItem[]
                {
                    new HtmlParagraph((VALTETIAStringTranslate)headerText, "paragraph-main-title", false)
                };
            }
            return new IHtmlDocumentItem[0];
        }

        private IHtmlDocumentItem[] UnbondedTendonstressDataTable()
        {
            // Beyond the shared guard, the table appears only when the capacity result carries
            // unbonded tendon stress data.
            if (brittleFailureResultAASHTOVM.MomentType != BrittleFailureMomentType.NotDone && capacityResultVM != null && capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined && capacityResultVM.UnbondedTendonsStressData != null)
            {
                var title = new VALTETIAStringTranslate(@"GUI_UnbondedTendons_StressTable");
                var unbondedTendonStressTable = new UnbondedTendonsStressDataTableAASHTO(documentSettings, variables,
                    capacityResultVM.UnbondedTendonsStressData, false, title);
                return new IHtmlDocumentItem[] { unbondedTendonStressTable };
            }
            return new IHtmlDocumentItem[0];
        }

        private IHtmlDocumentItem[] UnbondedTendonWarningParagraph()
        {
            // The warning paragraph is added only when the capacity result sets
            // AddUnbondedTendonWarning, on top of the shared guard.
            if (brittleFailureResultAASHTOVM.MomentType != BrittleFailureMomentType.NotDone && capacityResultVM != null && capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined && capacityResultVM.AddUnbondedTendonWarning)
            {
                return new IHtmlDocumentItem[]
                {
                    new HtmlParagraph((VALTETIAStringTranslate)@"GUI_Unbonded_Tendon_Capacity_Warning_AASHTO", "paragraph-normal", false)
                };
            }
            return new IHtmlDocumentItem[0];
        }

        /// <summary>
        /// AASHTO override: builds the ultimate check equation, passes its title through
        /// GeneratePictureNameForDocument, and returns the rendered equation as a single item.
        /// </summary>
        protected override IHtmlDocumentItem[] CapacityEquation(CapacityResultVm capacityResultVM)
        {
            var equation = new CheckOfUltimateEquationAashto(capacityResultVM, documentSettings, Variables);
            equation.Title = GeneratePictureNameForDocument(equation.Title);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(equation)
            };
        }
    }
}
