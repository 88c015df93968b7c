/*
 * Builds the lateral stability chapter of a check report by registering sections on a
 * DocumentHtmlBuilder, each section given as a method group that returns an array of HTML items
 * drawn from the check result view model. The base chapter always writes the header and general
 * information, the cross-section overview, the beam scheme picture and the nonconformities.
 * Between the picture and the nonconformities, it first calls the abstract AddSimplifiedResults,
 * which may write its own sections. It writes the detailed tables only when that call returns
 * false and beam geometry is present. The Eurocode chapter returns true only for a seated stage
 * with a simplified check, and writes its inequations under the Equations bookmark.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;
using System.Collections.Generic;
using System.Linq;
using static MelnoVex.ResultSceneCreator;

namespace MelnoVex.Document
{
    public abstract class LateralStabilityBaseChapter : CodeDocumentBuilder
    {
        protected abstract bool AddSimplifiedResults(DocumentHtmlBuilder writer);

        protected LateralStabilityBaseChapter(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            CodeTableBuilder codeTableBuilder,
            Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, EChapter.LateralStabilityChapter,
            codeTableBuilder, variables)
        { }

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            // Sections are registered in a fixed order: main title and general information, basic
            // data, beam picture, then the stage-dependent results and the nonconformities last.
            writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));
            writer.AddSection(bookMarkName.BasicData, new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));
            writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(BeamSchemePicture));
            var vmLateralStabilityResult = baseCheckResultVM as LateralStabilityVM;
            // AddSimplifiedResults runs first on every call, so its own sections are always
            // written before this check; the detailed tables follow only when it reports false and
            // the result has beam geometry.
            if (!AddSimplifiedResults(writer) && vmLateralStabilityResult.BeamGeomDataVM != null)
            {
                // The five detailed tables follow in this order: cracking stress, harping point,
                // stage input data, safety factors, compressive stress check.
                writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(CrackingStressTable));
                writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(HarpingPointTable));
                writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(StageInputDataTableItem));
                writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(LateralStabilitySafetyFactorTables));
                writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(PressureConcreteStressCheckTable));
            }
            writer.AddSection(bookMarkName.Nonconformities, new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_LateralStability_CaptionName"), "paragraph-main-title")
            };
        }

        /// <summary>
        /// Returns an empty array when the result is not a LateralStabilityVM or has no beam
        /// geometry, so the section then receives no items.
        /// </summary>
        private IHtmlDocumentItem[] BeamSchemePicture()
        {
            var vmLateralStabilityResult = baseCheckResultVM as LateralStabilityVM;
            if (vmLateralStabilityResult != null && vmLateralStabilityResult.BeamGeomDataVM != null)
            {
                var pictureName = GeneratePictureNameForDocument("BeamSchemePicture");
                return BeamSchemePicture(pictureName, vmLateralStabilityResult.BeamGeomDataVM);
            }
            return new IHtmlDocumentItem[] { };
        }

        /// <summary>
        /// Draws the beam scheme as a 220 by 160 image in the settings' temporary directory, under
        /// the given picture name. It returns that picture with its caption. It is protected so a
        /// derived chapter can reuse it with its own name and geometry.
        /// </summary>
        protected IHtmlDocumentItem[] BeamSchemePicture(string pictureName, LateralStabilityBeamGeomVM vmBeamGeom)
        {
            var imgWidth = 220;
            var imgHeight = 160;
            var setting = new SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, pictureName),
                    imgWidth, imgHeight, documentSettings.PictureType);
            // The scene creator's BeamSchemePicture is wrapped in an explicit Action so
            // DrawPicture receives the drawing method together with its three arguments.
            DrawPicture(new System.Action<ReinforcedCrossSectionVM, SvgCreatorSetting, LateralStabilityBeamGeomVM>(sceneCreator.BeamSchemePicture),
                reinforcedCrossSectionVM, setting, vmBeamGeom);
            // The same setting object carries the file path, so the HtmlPicture refers to the
            // image just drawn.
            return new IHtmlDocumentItem[]
            {
                new HtmlPicture(setting, new HtmlParagraph(new VALTETIAStringTranslate("GUI_PIC_LAT_STAB"), "paragraph-table-title"))
            };
        }

        private IHtmlDocumentItem[] StageInputDataTableItem()
        {
            var vmLateralStabilityResult = baseCheckResultVM as LateralStabilityVM;
            return new IHtmlDocumentItem[]
            {
                new StageInputDataTable(DocumentSettings, Variables, new VALTETIAStringTranslate("GUI_LateralStability_StageInputData"),
                vmLateralStabilityResult.StageDataVM)
            };
        }

        /// <summary>
        /// Produces up to two safety-factor tables, the failure table first and then the cracking
        /// table, each skipped when its extreme result is null. For example, a failure result with
        /// a null cracking result gives one table, and two null results give an empty array.
        /// </summary>
        private IHtmlDocumentItem[] LateralStabilitySafetyFactorTables()
        {
            var vmLateralStabilityResult = baseCheckResultVM as LateralStabilityVM;
            var failureTables = vmLateralStabilityResult.ExtremeResultAgainstFailure.Result == null ? null :
                new List<IHtmlDocumentItem>()
                {
                    new LateralStabilitySafetyFactorTable(DocumentSettings, Variables, new VALTETIAStringTranslate("GUI_LateralStability_SafetyFactorFailure"),
                        vmLateralStabilityResult.ExtremeResultAgainstFailure.Result)
                };
            var crackingTables = vmLateralStabilityResult.ExtremeResultAgainstCracking.Result == null ? null:
                new List<IHtmlDocumentItem>()
                {
                    new LateralStabilitySafetyFactorTable(DocumentSettings, Variables, new VALTETIAStringTranslate("GUI_LateralStability_SafetyFactorCracking"),
                        vmLateralStabilityResult.ExtremeResultAgainstCracking.Result)
                };
            var listToParse = new List<IHtmlDocumentItem>();
            if (failureTables != null)
                listToParse.AddRange(failureTables);
            if (crackingTables != null)
                listToParse.AddRange(crackingTables);
            if (!listToParse.Any())
                return new IHtmlDocumentItem[] { };
            return listToParse.ToArray();
        }

        /// <summary>
        /// The summary table gets the whole base result view model and null as its last argument.
        /// </summary>
        protected override IHtmlDocumentItem[] SummaryInfoTable()
        {
            return new IHtmlDocumentItem[]
            {
                new LateralStabilitySummaryInfoTable(DocumentSettings, Variables, baseCheckResultVM, null)
            };
        }

        private IHtmlDocumentItem[] PressureConcreteStressCheckTable()
        {
            var vmLateralStabilityResult = baseCheckResultVM as LateralStabilityVM;
            return new IHtmlDocumentItem[]
            {
                new PressureConcreteStressCheckTable(DocumentSettings, Variables, new VALTETIAStringTranslate("GUI_LAT_CompressiveCheck"),
                    vmLateralStabilityResult.PressureConcreteStressCheck)
            };
        }

        private IHtmlDocumentItem[] HarpingPointTable()
        {
            var vmLateralStabilityResult = baseCheckResultVM as LateralStabilityVM;
            return new IHtmlDocumentItem[]
            {
                new HarpingPointTable(DocumentSettings, Variables, new VALTETIAStringTranslate("GUI_HarpingPoint"),
                    vmLateralStabilityResult.MaxTensileConcreteStress)
            };
        }

        private IHtmlDocumentItem[] CrackingStressTable()
        {
            var vmLateralStabilityResult = baseCheckResultVM as LateralStabilityVM;
            // A cracking stress within 1e-9 of zero is treated as no result, and an empty array is
            // returned, so no table appears. A stress of 0.5 would give the table.
            if (IxveTix.Precision.IsZero(vmLateralStabilityResult.CrackingMomentResult.Stress, 0.000000001))
                return new IHtmlDocumentItem[] { };
            return new IHtmlDocumentItem[]
            {
                new CrackingStressTable(DocumentSettings, Variables, new VALTETIAStringTranslate("GUI_TensileStressAtMr"),
                    vmLateralStabilityResult.CrackingMomentResult)
            };
        }
    }

    /// <summary>
    /// Eurocode variant: it uses the EC2 code table builder and keeps the result typed as
    /// LateralStabilityECVM for the simplified check equations.
    /// </summary>
    public class LateralStabilityEcChapter : LateralStabilityBaseChapter
    {
        protected readonly LateralStabilityECVM lateralStabilityVM;

        public LateralStabilityEcChapter(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM,
            new CodeTableBuilderEc2(), variables)
        {
            // The as-cast leaves the field null unless the result is a LateralStabilityECVM.
            // AddSimplifiedResults and the equation builders read this field, so the chapter
            // expects that type.
            this.lateralStabilityVM = baseCheckResultVM as LateralStabilityECVM;
        }

        /// <summary>
        /// The inequations are written only for the seated stage, and only then are the detailed
        /// tables suppressed; other stages with a simplified check show the detailed tables.
        /// </summary>
        protected override bool AddSimplifiedResults(DocumentHtmlBuilder writer)
        {
            // Without a simplified check it returns false, so the base chapter goes on to the
            // detailed tables.
            if (lateralStabilityVM.SimplifiedCheckVM != null)
            {
                // For a seated stage, the Equations section receives four items in order: the
                // introductory paragraph, the support inequation, the Css inequation and the Ut
                // equation.
                if (lateralStabilityVM.StageDataVM.StageType == LateralStabilityStageType.SEATED)
                    writer.AddSection(bookMarkName.Equations,
                        new DocumentHtmlBuilder.HtmlDocumentItems(SimplifiedLateralStabilityParagraph),
                        new DocumentHtmlBuilder.HtmlDocumentItems(LateralStabilitySupportInequation),
                        new DocumentHtmlBuilder.HtmlDocumentItems(LateralStabilityCssInequation),
                        new DocumentHtmlBuilder.HtmlDocumentItems(LateralStabilityUtEquation));
                return lateralStabilityVM.StageDataVM.StageType == LateralStabilityStageType.SEATED;
            }
            return false;
        }

        protected IHtmlDocumentItem[] SimplifiedLateralStabilityParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_SimplifiedLateralStabilityPart"), "paragraph-table-title")
            };
        }

        /// <summary>
        /// Each equation builder below wraps the EC view model, settings and variables in one
        /// equation object and renders it with RenderEquation into a single document item.
        /// </summary>
        protected IHtmlDocumentItem[] LateralStabilitySupportInequation()
        {
            var materialManager = new LateralStabilitySupportInequation(lateralStabilityVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(materialManager)
            };
        }

        protected IHtmlDocumentItem[] LateralStabilityCssInequation()
        {
            var materialManager = new LateralStabilityCssInequation(lateralStabilityVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(materialManager)
            };
        }

        protected IHtmlDocumentItem[] LateralStabilityUtEquation()
        {
            var materialManager = new LateralStabilityUtEquation(lateralStabilityVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(materialManager)
            };
        }
    }
}
