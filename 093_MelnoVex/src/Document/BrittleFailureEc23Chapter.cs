/*
 * Builds the report chapter for a brittle-failure check from an EC23 brittle-failure result. The
 * constructor keeps the result and makes its own cross-section object. It then swaps that object's
 * post-tensioned and unbonded tendons for copies whose areas are multiplied by the result's
 * reduction coefficients, so every picture drawn here shows the reduced areas. Chapter hands the
 * section-building methods to the writer in report order, and each returns an empty array when its
 * data is missing or a blocking nonconformity is listed. The two interaction-diagram methods set
 * the shared _interactionDiagramTableCapacityVM field before calling the inherited builders that
 * read it.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;
using HtmlSupport;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace MelnoVex.Document
{
    public class BrittleFailureEc23Chapter : CodeDocumentBuilder
    {
        protected BrittleFailureResultEC23VM brittleFailureResultECVM;
        protected ReinforcedCrossSectionVM reinforcedCrossSectionVMBF;
        public BrittleFailureEc23Chapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.BrittleFailureChapter, new CodeTableBuilderEC23(), variables)
        {
            // The as cast gives null for any other result type, and the methods below use this
            // field without a null check, so the passed result must be a
            // BrittleFailureResultEC23VM.
            brittleFailureResultECVM = baseCheckResultVM as BrittleFailureResultEC23VM;
            // SetReducedTendonArea replaces the tendon lists on this new instance, so the lists of
            // the passed-in cross section are not reassigned.
            reinforcedCrossSectionVMBF = new ReinforcedCrossSectionVM(reinforcedCrossSectionVM);
            // Must come after the cast above, because the area coefficients are read from the
            // result.
            SetReducedTendonArea();
        }
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            // Sections appear in call order; several calls reuse the IntermediateResults bookmark,
            // and Notations is filed under InternalForces.
            writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems[]    { new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader), new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation), });
            writer.AddSection(bookMarkName.BasicData, new DocumentHtmlBuilder.HtmlDocumentItems[]    { new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable) });
            writer.AddSection(bookMarkName.InternalForces,            new DocumentHtmlBuilder.HtmlDocumentItems[] { new DocumentHtmlBuilder. HtmlDocumentItems(AllInputInternalForcesDocumentTablesWithSeparateTotalBrittleFailureEc2Chapter) });
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems[]    { new DocumentHtmlBuilder.HtmlDocumentItems(ReducedAreaChapter), new DocumentHtmlBuilder.HtmlDocumentItems(StressStrainPictureBrittleFailureEc2Chapter) });
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems[]    { new DocumentHtmlBuilder.HtmlDocumentItems(ParagraphHeaderBrittleFailureEc2Chapter) });
            // The diagram picture and the table with its capacity equation share one summary block
            // split 4 to 6; both halves are empty under the same conditions.
            writer.AddSummaryBlock(bookMarkName.IntermediateResults,                new DocumentHtmlBuilder.HtmlDocumentItems(InteractionDiagramPictureBrittleFailureEc2Chapter),                new DocumentHtmlBuilder.HtmlDocumentItems(InteractionDiagramTableAndEquationBrittleFailureEc2Chapter),                null, null, ContentBlockConfig.Ratio(4, 6));
            writer.AddSection(bookMarkName.IntermediateResults, new DocumentHtmlBuilder.HtmlDocumentItems[]    { new DocumentHtmlBuilder.HtmlDocumentItems(UnbondedTendonstressDataTable) });
            writer.AddSection(bookMarkName.InternalForces,                                                    new DocumentHtmlBuilder.HtmlDocumentItems[] { new DocumentHtmlBuilder. HtmlDocumentItems(Notations) });
            writer.AddSection(bookMarkName.Nonconformities,                                                   new DocumentHtmlBuilder.HtmlDocumentItems[] { new DocumentHtmlBuilder. HtmlDocumentItems(NonconformitiesTable) });
            writer.AddSection(bookMarkName.IntermediateResults,                                               new DocumentHtmlBuilder.HtmlDocumentItems[] { new DocumentHtmlBuilder. HtmlDocumentItems(AnchorageSectionResults) });
            writer.AddSection(bookMarkName.IntermediateResults,                                               new DocumentHtmlBuilder.HtmlDocumentItems[] { new DocumentHtmlBuilder. HtmlDocumentItems(AllTimePointsInitisStressStrainPictureNoParam) });
        }
        /// <summary>
        /// True only when none of E197, N365 or W413 is listed and both the capacity result and its
        /// response exist; ParagraphHeaderBrittleFailureEc2Chapter repeats this test inline.
        /// </summary>
        private bool CanShowInteractionDiagramBrittleFailureEc2Chapter()
        {
            return !brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.E197 || c.Id == Nonconformities.ENonconformityId.N365 || c.Id == Nonconformities.ENonconformityId.W413) && brittleFailureResultECVM.CapacityResult is not null && brittleFailureResultECVM.CapacityResult.ResponseResult is not null;
        }

        private IHtmlDocumentItem[] InteractionDiagramPictureBrittleFailureEc2Chapter()
        {
            if (!CanShowInteractionDiagramBrittleFailureEc2Chapter())
                return new IHtmlDocumentItem[0];
            // Each diagram method assigns this shared field itself, so neither depends on the
            // other having run before the inherited InteractionDiagramPicture or
            // InteractionDiagramTable reads it.
            _interactionDiagramTableCapacityVM = brittleFailureResultECVM.CapacityResult!;
            return InteractionDiagramPicture();
        }
        private IHtmlDocumentItem[] InteractionDiagramTableAndEquationBrittleFailureEc2Chapter()
        {
            if (!CanShowInteractionDiagramBrittleFailureEc2Chapter())
                return new IHtmlDocumentItem[0];
            _interactionDiagramTableCapacityVM = brittleFailureResultECVM.CapacityResult!;
            List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();
            items.AddRange(InteractionDiagramTable());
            items.AddRange(Break());
            // Goes to the CapacityEquation override below, which gives the equation a
            // chapter-specific title.
            items.AddRange(CapacityEquation(brittleFailureResultECVM.CapacityResult));
            return items.ToArray();
        }
        private IHtmlDocumentItem[] AllInputInternalForcesDocumentTablesWithSeparateTotalBrittleFailureEc2Chapter()
        {
            // A listed N192 suppresses every internal-force table of this chapter.
            if (brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.N192))
                return new IHtmlDocumentItem[0];
            return AllInputInternalForcesDocumentTablesWithSeparateTotal();
        }
        protected IHtmlDocumentItem[] StressStrainPictureBrittleFailureEc2Chapter()
        {
            // Without a linear response whose increment plane of strain is defined, there is
            // nothing to draw.
            if (brittleFailureResultECVM.ResponseResulLinear is null || !brittleFailureResultECVM.ResponseResulLinear.IncrementPlaneOfStrain.IsDefined)
                return new IHtmlDocumentItem[0];
            List<Point2D>? fibreStateCrackedPoints = null;
            
            if (brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.W413))
            {
                // With W413 listed, the concrete stress-strain point with the largest stress is
                // passed as the single cracked-fibre point. A missing list, no concrete points or
                // a null Point leave the value null.
                fibreStateCrackedPoints = brittleFailureResultECVM.ResponseResulLinear?.StrainStressPoints?.Where(c => c is StrainStressResultConcreteVM)?.MaxBy(c => c.Stress)?.Point is Point2D point ? new() { point } : null;
            }
            // Width stays 590, while the height of 150 is replaced by the inherited
            // stressStrainIzoHeight for IZO presentation, which also switches to sceneCreatorIZO;
            // both sizes are truncated to int.
            var graphWidth = 590.0;
            var graphHeight = 150.0;

            if (brittleFailureResultECVM.ResponseResulLinear.PresentationIZO)
            {
                graphHeight = stressStrainIzoHeight;
                return BrittleFailureStressStrainPicture(sceneCreatorIZO, fibreStateCrackedPoints, brittleFailureResultECVM.ResponseResulLinear, (int)graphWidth, (int)graphHeight);
            }
            else
            {
                return BrittleFailureStressStrainPicture(sceneCreator, fibreStateCrackedPoints, brittleFailureResultECVM.ResponseResulLinear, (int)graphWidth, (int)graphHeight);
            }
        }
        protected IHtmlDocumentItem[] BrittleFailureStressStrainPicture(ResultSceneCreator creator, List<Point2D>? fibreStateCrackedPoints, ResponseResultVM responseResult, int imageWidth, int imageHeight)
        {
            // The picture is written under a generated name into the settings' temp directory and
            // then embedded with the translated caption chosen by GetStressStrainPicHeader.
            var pictureName = GeneratePictureNameForDocument("BrittleFailureStressStrainPicture");
            var paragraphText = GetStressStrainPicHeader();
            var creatorSetting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName), imageWidth, imageHeight, documentSettings.PictureType);
            // Drawn on reinforcedCrossSectionVMBF, so tendon areas are the reduced ones set in
            // SetReducedTendonArea.
            DrawPicture(creator.CreateBrittleFailureResultImage, new InputDataContainer(creatorSetting, reinforcedCrossSectionVMBF, responseResult), fibreStateCrackedPoints);
            return
            [
                new HtmlPicture(creatorSetting, new HtmlParagraph(new VALTETIAStringTranslate(paragraphText), "paragraph-table-title"))
            ];
        }
        private IHtmlDocumentItem[] ParagraphHeaderBrittleFailureEc2Chapter()
        {
            if (!brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.E197 || c.Id == Nonconformities.ENonconformityId.N365 || c.Id == Nonconformities.ENonconformityId.W413)
                && brittleFailureResultECVM.CapacityResult is not null && brittleFailureResultECVM.CapacityResult.ResponseResult is not null)
            {
                // The header key follows the check type: the reduced area of prestress, or the
                // minimal reinforcement area for every other type.
                var header = brittleFailureResultECVM.CheckType == BrittleFailureEc23CheckType.eReducedAreaOfPrestress ? "GUI_CheckUltimateMomentReducedArea" : "GUI_CheckUltimateMomentMinimalReinfArea";
                return [ParagraphHeader(header)];
            }
            return [];
        }
        protected virtual IHtmlDocumentItem[] ReducedAreaChapter()
        {
            List<IHtmlDocumentItem> items = new List<IHtmlDocumentItem>();
            // Only the reduced-area-of-prestress check gets content; any other check type yields
            // an empty array.
            if (brittleFailureResultECVM.CheckType == BrittleFailureEc23CheckType.eReducedAreaOfPrestress)
            {
                items.Add(ParagraphHeader("GUI_ReducedPrestressedArea"));
                items.AddRange(ReducedPreseressedAreaBonded());
                items.AddRange(ReducedPreseressedAreaUnbonded());
                // Only the first reduced force set is shown. It is wrapped in an
                // InputInternalForcesReinfCssVM with its Settings copied across, and the table is
                // built without a header.
                if (brittleFailureResultECVM.ForcesReduced.Any())
                {
                    InputInternalForcesVM forces = new InputInternalForcesReinfCssVM(null, brittleFailureResultECVM.ForcesReduced[0], null, null, null);
                    forces.Settings = brittleFailureResultECVM.ForcesReduced[0].Settings;
                    items.Add(InputTotalInternalForcesDocumentTableNoHeader([forces]));
                }
            }

            return items.ToArray();
        }
        /// <summary>
        /// Empty here; it is virtual so a derived chapter can add notes.
        /// </summary>
        protected virtual IHtmlDocumentItem[] Notations()
        {
            return new IHtmlDocumentItem[] { };
        }
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return [new HtmlParagraph(new VALTETIAStringTranslate("GUI_BrittleFailureCheck"), "paragraph-main-title")];
        }
        private IHtmlDocumentItem[] ReducedPreseressedAreaBonded()
        {
            // The bonded equation is shown when the reduced cross section has any post- or
            // pre-tensioned tendons.
            if (reinforcedCrossSectionVMBF.PostTendons.Any() || reinforcedCrossSectionVMBF.PreTendons.Any())
            {
                var equation = new ReducedPreseressedAreaECEquation(brittleFailureResultECVM.ReducedAreaBonded, documentSettings, Variables);
                return [RenderEquation(equation)];
            }
            return [];
        }
        private IHtmlDocumentItem[] ReducedPreseressedAreaUnbonded()
        {
            if (reinforcedCrossSectionVMBF.UnbondedTendons.Any())
            {
                // Unlike the bonded variant, this passes EnumVariable.Ap to the equation.
                var equation = new ReducedPreseressedAreaECEquation(brittleFailureResultECVM.ReducedAreaUnbonded, documentSettings, Variables, EnumVariable.Ap);
                return [RenderEquation(equation)];
            }
            return [];
        }
        protected IHtmlDocumentItem ParagraphHeader(string check)
        {
            return new HtmlParagraph(new VALTETIAStringTranslate(check), "paragraph-main-title");
        }

        /// <summary>
        /// Multiplies each post-tensioned tendon area by ReducedAreaCoeffBonded and each unbonded
        /// tendon area by ReducedAreaCoeffUnbonded; for example, an area of 150 with a coefficient
        /// of 0.8 becomes 120. The area is set on the object returned by ShallowCopy, not on the
        /// tendon taken from the list, and the rebuilt lists are then assigned back to
        /// reinforcedCrossSectionVMBF.
        /// </summary>
        private void SetReducedTendonArea()
        {
            var postTendons = new List<PostTendonVM>();
            foreach (PostTendonVM tendon in reinforcedCrossSectionVMBF.PostTendons)
            {
                var copy = (PostTendonVM)tendon.ShallowCopy();
                copy.Area = copy.Area * brittleFailureResultECVM.ReducedAreaCoeffBonded;
                postTendons.Add(copy);
            }
            reinforcedCrossSectionVMBF.PostTendons = postTendons;
            var unbondedTendons = new List<UnbondedPostTendonVM>();
            foreach (UnbondedPostTendonVM tendon in reinforcedCrossSectionVMBF.UnbondedTendons)
            {
                var copy = (UnbondedPostTendonVM)tendon.ShallowCopy();
                copy.Area = copy.Area * brittleFailureResultECVM.ReducedAreaCoeffUnbonded;
                unbondedTendons.Add(copy);
            }
            reinforcedCrossSectionVMBF.UnbondedTendons = unbondedTendons;
        }

        private IHtmlDocumentItem[] UnbondedTendonstressDataTable()
        {
            // Unlike the diagram sections, W413 does not block this table, but the table also
            // needs UnbondedTendonsStressData to be present.
            if(!brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.E197 || c.Id == Nonconformities.ENonconformityId.N365)
                && brittleFailureResultECVM.CapacityResult is not null && brittleFailureResultECVM.CapacityResult.ResponseResult is not null && brittleFailureResultECVM.CapacityResult.UnbondedTendonsStressData is not null)
            {
                return new IHtmlDocumentItem[] { new UnbondedTendonsStressDataTableEC(documentSettings, Variables, brittleFailureResultECVM.CapacityResult.UnbondedTendonsStressData, true, new VALTETIAStringTranslate("GUI_UnbondedTendons_StressTable")) };
            }
            return new IHtmlDocumentItem[0];
        }
        protected override IHtmlDocumentItem[] CapacityEquation(CapacityResultVm capacityResultVM)
        {
            var equation = new CheckOfUltimateEquationEc2(capacityResultVM, documentSettings, Variables);
            // Appending chapter to the equation's own title before GeneratePictureNameForDocument
            // gives this chapter's equation its own name.
            equation.Title = GeneratePictureNameForDocument(equation.Title + chapter);
            return [RenderEquation(equation)];
        }

        /// <summary>
        /// The reduced-area check takes precedence over W413. For example, a minimum-area check
        /// with W413 listed gets the initial stress-strain caption, and without W413 it gets the
        /// minimal-area one.
        /// </summary>
        private string GetStressStrainPicHeader()
        {
            if (brittleFailureResultECVM.CheckType == BrittleFailureEc23CheckType.eReducedAreaOfPrestress)
                return "GUI_StressStrainResponseReducedArea";
            else if (brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.W413))
                return "GUI_InitialsStressStrainResponse";
            else
                return "GUI_StressStrainResponseMinimalArea";
        }
    }
}
