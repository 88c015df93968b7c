/*
 * Builds the HTML report chapter for the EC brittle failure check. The constructor casts the
 * generic check result to the brittle failure result and copies the cross section. It then scales
 * the tendon areas on that copy by the result's reduction coefficients, so the stress-strain
 * picture is drawn from the reduced section. Chapter registers sections in a fixed order, and each
 * section is backed by a method that returns document items. Many of these methods return an empty
 * array when certain nonconformities are reported or capacity data is missing. The interaction
 * diagram methods set the shared _interactionDiagramTableCapacityVM field before calling the base
 * helpers that read it.
 */
using MelnoVex.Results;
using IxveTix;
using HtmlSupport;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MelnoVex.Document
{
    public class BrittleFailureEcChapter : CodeDocumentBuilder
    {
        /// <summary>
        /// Set in the constructor through an `as` cast of the base result, and read by the chapter
        /// methods without a null check, so the result passed in must be of this type.
        /// </summary>
        protected BrittleFailureResultECVM brittleFailureResultECVM;
        /// <summary>
        /// Working copy of the cross section whose tendon lists are replaced with area-scaled
        /// tendons, so the section passed in keeps its tendon lists.
        /// </summary>
        protected ReinforcedCrossSectionVM reinforcedCrossSectionVMBF;

        public BrittleFailureEcChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.BrittleFailureChapter, new CodeTableBuilderEc2(), variables)
        {
            brittleFailureResultECVM = baseCheckResultVM as BrittleFailureResultECVM;

            //KEEPING THE ORIGINAL, rsc gets changed
            reinforcedCrossSectionVMBF = new ReinforcedCrossSectionVM(reinforcedCrossSectionVM);
            // Must run after the copy is made, because it reads and replaces the copy's tendon
            // lists.
            SetReducedTendonArea();
        }
        public override void Chapter(DocumentHtmlBuilder writer)
        {

            // Sections are registered in this order, and several share the IntermediateResults
            // bookmark. Each item wraps a method reference rather than its result, so the methods
            // below are only run when the writer asks for them.
            writer.AddSection(bookMarkName.MainResult, [
                new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation)
            ]);

            writer.AddSection(bookMarkName.BasicData, [new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable)]);

            writer.AddSection(bookMarkName.InternalForces, [
                new DocumentHtmlBuilder.HtmlDocumentItems(AllInputInternalForcesDocumentTablesWithSeparateTotalBrittleFailureEc2Chapter)
            ]);

            writer.AddSection(bookMarkName.IntermediateResults, [
                new DocumentHtmlBuilder.HtmlDocumentItems(ReducedAreaChapter),
                new DocumentHtmlBuilder.HtmlDocumentItems(StressStrainPictureBrittleFailureEc2Chapter)
            ]);

            writer.AddSection(bookMarkName.IntermediateResults, [
                new DocumentHtmlBuilder.HtmlDocumentItems(ParagraphHeaderBrittleFailureEc2Chapter)
            ]);

            // Places the diagram picture and its table and equation block in one summary block,
            // split at a 4:6 ratio.
            writer.AddSummaryBlock(bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(InteractionDiagramPictureBrittleFailureEc2Chapter), // picture
                new DocumentHtmlBuilder.HtmlDocumentItems(InteractionDiagramTableAndEquationBrittleFailureEc2Chapter), // multistuff
                null,
                null,
                ContentBlockConfig.Ratio(4, 6));


            writer.AddSection(bookMarkName.IntermediateResults, [
                new DocumentHtmlBuilder.HtmlDocumentItems(UnbondedTendonstressDataTable)
            ]);


            writer.AddSection(bookMarkName.InternalForces, [
                new DocumentHtmlBuilder.HtmlDocumentItems(Notations)
            ]);

            writer.AddSection(bookMarkName.Nonconformities, [new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable)]);

            writer.AddSection(bookMarkName.IntermediateResults, [new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults)]);

            writer.AddSection(bookMarkName.IntermediateResults, [new DocumentHtmlBuilder.HtmlDocumentItems(AllTimePointsInitisStressStrainPictureNoParam)]);

        }

        /// <summary>
        /// True only when none of E197, N365 or W413 is reported and both the capacity result and
        /// its response exist. ParagraphHeaderBrittleFailureEc2Chapter repeats this test inline, so
        /// a change here should be mirrored there.
        /// </summary>
        private bool CanShowInteractionDiagramBrittleFailureEc2Chapter()
        {
            return !brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.E197 ||
                                                                         c.Id == Nonconformities.ENonconformityId.N365 ||
                                                                         c.Id == Nonconformities.ENonconformityId.W413) &&
                   brittleFailureResultECVM.CapacityResult != null &&
                   brittleFailureResultECVM.CapacityResult.ResponseResult != null;
        }

        private IHtmlDocumentItem[] InteractionDiagramPictureBrittleFailureEc2Chapter()
        {
            if (!CanShowInteractionDiagramBrittleFailureEc2Chapter())
            {
                return [];
            }
            // The base InteractionDiagramPicture reads this shared field, so it has to be assigned
            // before the call. The table method below assigns it too, so either method works when
            // called on its own.
            this._interactionDiagramTableCapacityVM = brittleFailureResultECVM.CapacityResult;
            return InteractionDiagramPicture();
        }

        private IHtmlDocumentItem[] InteractionDiagramTableAndEquationBrittleFailureEc2Chapter()
        {
            if (!CanShowInteractionDiagramBrittleFailureEc2Chapter())
            {
                return [];
            }
            this._interactionDiagramTableCapacityVM = brittleFailureResultECVM.CapacityResult;

            // Joins the interaction table, a break and the capacity equation into a single item
            // list, in that order.
            List<IHtmlDocumentItem> items = new();
            items.AddRange(InteractionDiagramTable());
            items.AddRange(Break());
            items.AddRange(CapacityEquation(brittleFailureResultECVM.CapacityResult));
            return items.ToArray();
        }

        private IHtmlDocumentItem[] AllInputInternalForcesDocumentTablesWithSeparateTotalBrittleFailureEc2Chapter()
        {
            // When N192 is reported, the input internal forces tables are left out entirely.
            if (brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.N192))
            {
                return [];
            }

            return AllInputInternalForcesDocumentTablesWithSeparateTotal();
        }

        /// <summary>
        /// Draws the response of the linear calculation. It returns nothing when that response is
        /// missing or its increment strain plane is undefined, and it marks a cracked fibre point
        /// only when W413 is reported.
        /// </summary>
        protected IHtmlDocumentItem[] StressStrainPictureBrittleFailureEc2Chapter()
        {
            if (brittleFailureResultECVM.ResponseResulLinear == null || !brittleFailureResultECVM.ResponseResulLinear.IncrementPlaneOfStrain.IsDefined)
            {
                return [];
            }

            // Stays null when W413 is absent, in which case no fibre point is marked on the
            // picture.
            List<Point2D> fibreStateCrackedPoints = null;
            //Only from the linear calculation .
            if (brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.W413))
            {
                //the maximum stress point from the supposed linear response.

                var max = brittleFailureResultECVM.ResponseResulLinear?.StrainStressPoints
                    ?.Where(c => c is StrainStressResultConcreteVM)
                    .MaxBy(c => c.Stress);
                // The null-conditional chain gives null when the point list is missing, and MaxBy
                // gives null when there are no concrete points; in both cases no point is marked.
                if (max != null)
                    fibreStateCrackedPoints =
                    [
                        max.Point
                    ];
            }

            #region ARGUMENTS

            // These are the default picture dimensions. The IZO branch keeps the width and
            // replaces only the height.
            var imageWidth = 590;
            var imageHeight = 150;

            #endregion

            // IZO presentation switches to the IZO scene creator and the stressStrainIzoHeight
            // field.
            if (brittleFailureResultECVM.ResponseResulLinear.PresentationIZO)
            {
                imageHeight = stressStrainIzoHeight;
                return BrittleFailureStressStrainPicture(sceneCreatorIZO, fibreStateCrackedPoints, brittleFailureResultECVM.ResponseResulLinear, imageWidth, imageHeight);
            }
            return BrittleFailureStressStrainPicture(sceneCreator, fibreStateCrackedPoints, brittleFailureResultECVM.ResponseResulLinear, imageWidth, imageHeight);
        }
        /// <summary>
        /// Writes the picture file into the temp directory under a generated name. It draws from
        /// reinforcedCrossSectionVMBF, so the tendons appear with their reduced areas, and it
        /// returns the picture captioned with the translated header.
        /// </summary>
        protected IHtmlDocumentItem[] BrittleFailureStressStrainPicture(ResultSceneCreator creator, List<Point2D> fibreStateCrackedPoints, ResponseResultVM responseResult, int imageWidth, int imageHeight)
        {
            #region PICTURE_NAME
            var picName = GeneratePictureNameForDocument("BrittleFailureStressStrainPicture");
            #endregion

            #region SUMMARY_TABLE_HEADER
            var sumTableHeader = GetStressStrainPicHeader();
            #endregion

            #region SVG_SETTING

            var setting = new SvgCreatorSetting(Path.Combine(documentSettings.IO.TempDirectory.FullName, picName), imageWidth, imageHeight, documentSettings.PictureType);
            DrawPicture(creator.CreateBrittleFailureResultImage, new InputDataContainer(setting, reinforcedCrossSectionVMBF, responseResult), fibreStateCrackedPoints);
            #endregion


            return
            [
                new HtmlPicture(setting, new HtmlParagraph(new VALTETIAStringTranslate(sumTableHeader), "paragraph-table-title"))
            ];


        }
        /// <summary>
        /// Applies the same visibility test as the interaction diagram, so the header only appears
        /// together with the diagram. The check type selects the header key: the reduced prestress
        /// area check gets its own title, and every other type gets the minimal reinforcement
        /// title.
        /// </summary>
        private IHtmlDocumentItem[] ParagraphHeaderBrittleFailureEc2Chapter()
        {
            if (!brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.E197 ||
                                                                      c.Id == Nonconformities.ENonconformityId.N365 ||
                                                                      c.Id == Nonconformities.ENonconformityId.W413) &&
                brittleFailureResultECVM.CapacityResult != null &&
                brittleFailureResultECVM.CapacityResult.ResponseResult != null)
            {
                var check = brittleFailureResultECVM.CheckType == BrittleFailureCheckType.eReducedAreaOfPrestress ? "GUI_CheckUltimateMomentReducedArea" : "GUI_CheckUltimateMomentMinimalReinfArea";

                return [ParagraphHeader(check)];
            }
            return [];

        }

        /// <summary>
        /// Produces content only for the reduced prestress area check. It adds an equation for each
        /// tendon kind present on the copied section, followed by a total forces table.
        /// </summary>
        protected virtual IHtmlDocumentItem[] ReducedAreaChapter()
        {
            List<IHtmlDocumentItem> items = new();
            if (brittleFailureResultECVM.CheckType == BrittleFailureCheckType.eReducedAreaOfPrestress)
            {
                items.Add(ParagraphHeader("GUI_ReducedPrestressedArea"));
                items.AddRange(ReducedPreseressedAreaBonded());
                items.AddRange(ReducedPreseressedAreaUnbonded());
                if (brittleFailureResultECVM.ForcesReduced.Any())
                {
                    // Only the first entry of ForcesReduced is shown. It fills the one non-null
                    // argument of the wrapper, and the entry's Settings are copied across so the
                    // table formats the values the same way.
                    InputInternalForcesVM inputTotalSteelTendonConcrete = new InputInternalForcesReinfCssVM(null, brittleFailureResultECVM.ForcesReduced[0], null, null, null);
                    inputTotalSteelTendonConcrete.Settings = brittleFailureResultECVM.ForcesReduced[0].Settings;
                    items.Add(InputTotalInternalForcesDocumentTableNoHeader([inputTotalSteelTendonConcrete]));
                }
            }
            return items.ToArray();
        }

        /// <summary>
        /// Adds nothing here; derived chapters can override it to supply a notations section.
        /// </summary>
        protected virtual IHtmlDocumentItem[] Notations()
        {
            return [];
        }
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return
            [
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_BrittleFailureCheck"), "paragraph-main-title")
            ];
        }

        /// <summary>
        /// Bonded tendons are the post-tensioned and pre-tensioned lists together. The equation
        /// uses ReducedAreaBonded with the eAReduceC variable.
        /// </summary>
        private IHtmlDocumentItem[] ReducedPreseressedAreaBonded()
        {
            if (reinforcedCrossSectionVMBF.PostTendons.Any() || reinforcedCrossSectionVMBF.PreTendons.Any())
            {
                Checks.ReducedPreseressedAreaECEquation reducedPreseressedAreaECEquationvariable = new Checks.ReducedPreseressedAreaECEquation(brittleFailureResultECVM.ReducedAreaBonded, documentSettings, Variables, EnumVariable.eAReduceC);
                return [RenderEquation(reducedPreseressedAreaECEquationvariable)];
            }
            return [];
        }

        /// <summary>
        /// Shown only when the copied section has unbonded tendons. It uses ReducedAreaUnbonded
        /// with the eAReducedUnb variable.
        /// </summary>
        private IHtmlDocumentItem[] ReducedPreseressedAreaUnbonded()
        {
            if (reinforcedCrossSectionVMBF.UnbondedTendons.Any())
            {
                Checks.ReducedPreseressedAreaECEquation reducedPreseressedAreaECUnbondedEquationvariable = new Checks.ReducedPreseressedAreaECEquation(brittleFailureResultECVM.ReducedAreaUnbonded, documentSettings, Variables, EnumVariable.eAReducedUnb);
                return [RenderEquation(reducedPreseressedAreaECUnbondedEquationvariable)];
            }
            return [];
        }

        protected IHtmlDocumentItem ParagraphHeader(string check)
        {
            return new HtmlParagraph(new VALTETIAStringTranslate(check), "paragraph-main-title");
        }

        /// <summary>
        /// Passes each post-tensioned and unbonded tendon through ShallowCopy and multiplies the
        /// copy's Area by the matching coefficient. For example, an area of 150 with a bonded
        /// coefficient of 0.5 becomes 75. New lists are assigned to the copied section, and the
        /// PreTendons list is left as it is.
        /// </summary>
        private void SetReducedTendonArea()
        {
            List<PostTendonVM> postTendonsReduced = new List<PostTendonVM>();
            foreach (var item in reinforcedCrossSectionVMBF.PostTendons)
            {
                PostTendonVM postTendonVMReduced = (PostTendonVM)item.ShallowCopy();
                postTendonVMReduced.Area = postTendonVMReduced.Area * brittleFailureResultECVM.ReducedAreaCoeffBonded;
                postTendonsReduced.Add(postTendonVMReduced);
            }
            reinforcedCrossSectionVMBF.PostTendons = postTendonsReduced;

            List<UnbondedPostTendonVM> unbondedTendons = new List<UnbondedPostTendonVM>();
            foreach (var item in reinforcedCrossSectionVMBF.UnbondedTendons)
            {
                UnbondedPostTendonVM unbondedReduced = (UnbondedPostTendonVM)item.ShallowCopy();
                unbondedReduced.Area = unbondedReduced.Area * brittleFailureResultECVM.ReducedAreaCoeffUnbonded;
                unbondedTendons.Add(unbondedReduced);
            }
            reinforcedCrossSectionVMBF.UnbondedTendons = unbondedTendons;
        }

        /// <summary>
        /// Unlike the diagram, this table is hidden only for E197 or N365, so it can still appear
        /// when W413 is reported. It also needs the capacity result, its response and the unbonded
        /// stress data to be present.
        /// </summary>
        private IHtmlDocumentItem[] UnbondedTendonstressDataTable()
        {
            if (!brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.E197 ||
                                                                      c.Id == Nonconformities.ENonconformityId.N365))
            {
                if (brittleFailureResultECVM.CapacityResult != null &&
                    brittleFailureResultECVM.CapacityResult.ResponseResult != null &&
                    brittleFailureResultECVM.CapacityResult.UnbondedTendonsStressData != null)
                {

                    var headers = new VALTETIAStringTranslate("GUI_UnbondedTendons_StressTable");
                    return
                    [
                        new Checks.UnbondedTendonsStressDataTableEC(documentSettings, Variables, brittleFailureResultECVM.CapacityResult.UnbondedTendonsStressData, true, headers)
                    ];
                }

            }
            return [];
        }
        /// <summary>
        /// Rebuilds the equation title by appending the chapter value and passing it through
        /// GeneratePictureNameForDocument before rendering.
        /// </summary>
        protected override IHtmlDocumentItem[] CapacityEquation(CapacityResultVm capacityResultVM)
        {
            var document = new Checks.CheckOfUltimateEquationEc2(capacityResultVM, documentSettings, Variables);
            document.Title = GeneratePictureNameForDocument(document.Title + chapter);
            IHtmlDocumentItem[] result =
            [
                RenderEquation(document)
            ];
            return result;
        }
        /// <summary>
        /// The check type is tested first, so the reduced area header wins even when W413 is
        /// reported. Otherwise W413 selects the initial-state header, and the minimal area header
        /// is the fallback.
        /// </summary>
        private string GetStressStrainPicHeader()
        {
            if (brittleFailureResultECVM.CheckType == BrittleFailureCheckType.eReducedAreaOfPrestress)
            {
                return "GUI_StressStrainResponseReducedArea";
            }
            if (brittleFailureResultECVM.Nonconformities.Exists(c => c.Id == Nonconformities.ENonconformityId.W413))
            {
                return "GUI_InitialsStressStrainResponse";
            }
            return "GUI_StressStrainResponseMinimalArea";
        }
    }
}
