/*
 * Lays out the capacity chapter as an ordered series of sections and summary blocks, each given as
 * a method returning an array of document items. The constructor casts the check result to
 * CapacityResultVm and keeps it in capacityResultVM. Most section methods then return an empty
 * array when that result has no ResponseResult, so the section adds nothing instead of failing.
 * Code-specific parts are abstract and come from subclasses such as the EC23 chapter: main header,
 * second-order table, unbonded-tendon warning and stress table, and the capacity equation.
 * Protected helpers wrap second-order equation objects into rendered equations for subclasses to
 * assemble.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document.Checks;
using static MelnoVex.ResultSceneCreator;
using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    public abstract class CapacityCodeDocumentBuilder : CodeDocumentBuilder
    {
        /// <summary>
        /// Null when the check result passed in is not a CapacityResultVm.
        /// </summary>
        protected CapacityResultVm capacityResultVM;

        protected CapacityCodeDocumentBuilder(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, EChapter chapter, CodeTableBuilder codeTableBuilder, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, chapter, codeTableBuilder, variables)
        {
            capacityResultVM = baseCheckResultVM as CapacityResultVm;
        }

        /// <summary>
        /// Returns the stress-strain picture and table, plus the unbonded-tendon warning when
        /// flagged, only when a response result exists and its increment plane of strain is
        /// defined; otherwise returns an empty array.
        /// </summary>
        private IHtmlDocumentItem[] StressStrainBlock()
        {
            var ret = new List<IHtmlDocumentItem>();

            // The && short-circuits, so IncrementPlaneOfStrain is read only when ResponseResult is
            // not null.
            if (capacityResultVM.ResponseResult != null && capacityResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
            {
                ret.AddRange(StressStrainPictureNoParam());
                ret.AddRange(StressStrainTable());
                
                // The warning sits inside the outer check, so it never appears without the picture
                // and table above it.
                if (capacityResultVM.AddUnbondedTendonWarning)
                {
                    ret.AddRange(UnbondedTendonWarningParagraph());
                }
            }

            return ret.ToArray();
        }
        protected abstract IHtmlDocumentItem[] SecondOrderTable();
        protected abstract IHtmlDocumentItem[] UnbondedTendonWarningParagraph();
        protected abstract IHtmlDocumentItem[] UnbondedTendonstressDataTable();

        /// <summary>
        /// The order of these calls sets the order of sections in the document; several sections
        /// share the IntermediateResults bookmark.
        /// </summary>
        protected void CapacityChapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, MainHeader);
            writer.AddSummaryBlock(null, UtilizationPicture, SummaryInfoTable, null, null, ContentBlockConfig.Icon);
            // SummaryInformationTable returns a single item, so the lambda wraps it in an array to
            // match the other content methods.
            writer.AddSummaryBlock(bookMarkName.BasicData, SummaryInformationPicture, () => new[] { SummaryInformationTable(true) }, CrossSectionHeader, PropertiesHeader, ContentBlockConfig.MediumImage);
            writer.AddSection(bookMarkName.InternalForces, InternalForcesDocumentFlexureTable);
            // The second-order table goes under the Equations bookmark; the EC23 override returns
            // nothing when there are no second-order results.
            writer.AddSection(bookMarkName.Equations, SecondOrderTable);
            writer.AddSection(bookMarkName.IntermediateResults, StressStrainBlock);
            writer.AddSection(bookMarkName.IntermediateResults, CheckParagraph);
            writer.AddSummaryBlock(bookMarkName.IntermediateResults, InteractionDiagramPictureOnly, InteractionDiagramTableAndEquation, null, null, ContentBlockConfig.Ratio(4, 6));

            // Checked once while the chapter is laid out; without stress data the unbonded-tendon
            // table section is not added at all.
            if (capacityResultVM.UnbondedTendonsStressData != null)
            { 
                writer.AddSection(bookMarkName.IntermediateResults, UnbondedTendonstressDataTable);
            }
            writer.AddSection(bookMarkName.Nonconformities, NonconformitiesTable);
            writer.AddSection(bookMarkName.IntermediateResults, AnchorageSectionResults);
            writer.AddSection(bookMarkName.IntermediateResults, AllTimePointsInitisStressStrainPictureNoParam);
            writer.AddSection(bookMarkName.IntermediateResults, ResponseResultIzoImage);
        }

        protected IHtmlDocumentItem[] InteractionDiagramPictureOnly()
        {
            if (capacityResultVM.ResponseResult == null)
                return new IHtmlDocumentItem[] { };
            // Stores this result in the shared _interactionDiagramTableCapacityVM before drawing;
            // both interaction-diagram methods set it, so it holds this result whichever of them
            // runs first.
            _interactionDiagramTableCapacityVM = capacityResultVM;
            return InteractionDiagramPicture();
        }
        protected IHtmlDocumentItem[] InteractionDiagramTableAndEquation()
        {
            if (capacityResultVM.ResponseResult == null)
                return new IHtmlDocumentItem[] { };
            // Set again here for the same reason as in InteractionDiagramPictureOnly.
            _interactionDiagramTableCapacityVM = capacityResultVM;
            var ret = new List<IHtmlDocumentItem>();
            ret.AddRange(InteractionDiagramTable());
            // Table, break, then the capacity equation and any additional table, in that order.
            ret.AddRange(Break());
            ret.AddRange(CapacityEquationItem());
            return ret.ToArray();
        }

        /// <summary>
        /// Public, and repeats both checks from StressStrainBlock so it also works when called on
        /// its own.
        /// </summary>
        public IHtmlDocumentItem[] StressStrainTable()
        {
            if (capacityResultVM.ResponseResult == null)
                return new IHtmlDocumentItem[] { };

            if (!capacityResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
                return new IHtmlDocumentItem[] { };
            VALTETIAStringTranslate titel = new VALTETIAStringTranslate("GUI_StressStrainResponse");
            StrainStressResponseTable table = new StrainStressResponseTable(DocumentSettings, Variables, capacityResultVM, titel, reinforcedCrossSectionVM);
            return new IHtmlDocumentItem[] {table};
        }
       
        /// <summary>
        /// The check header appears only when there is a response result, the same condition the
        /// interaction-diagram block uses.
        /// </summary>
        private IHtmlDocumentItem[] CheckParagraph()
        {
            if (capacityResultVM.ResponseResult == null)
                return new IHtmlDocumentItem[] { };
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_CheckHeader"), "paragraph-main-title") };
        }
        protected abstract override IHtmlDocumentItem[] MainHeader();
        protected IHtmlDocumentItem[] InternalForcesDocumentFlexureTable()
        {
            return AllInputInternalForcesDocumentTable();
        }
        /// <summary>
        /// Renders the code-specific capacity equation and appends the result's additional table
        /// when one is present.
        /// </summary>
        private IHtmlDocumentItem[] CapacityEquationItem()
        {
            IHtmlDocumentItem[] ret = CapacityEquation(capacityResultVM);
            // Both EquationResult and its AdditionalTable are checked, so a missing table leaves
            // just the equation.
            if (capacityResultVM.EquationResult != null && capacityResultVM.EquationResult.AdditionalTable != null)
            {
                // Concat puts the additional table after the equation items.
                ret = ret.Concat(AdditionalTable(capacityResultVM)).ToArray();
            }

            return ret;
        }
        private IHtmlDocumentItem[] AdditionalTable(CapacityResultVm capacityResultVM)
        {
            return new IHtmlDocumentItem[] { capacityResultVM.EquationResult.AdditionalTable };
        }

        protected IHtmlDocumentItem[] ImperfectionsParagraph()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_Imperfections"), "paragraph-table-title") };
        }

        /// <summary>
        /// Each helper from here down builds one equation object from the given second-order result
        /// and returns it rendered as a one-item array.
        /// </summary>
        protected IHtmlDocumentItem[] M0EdEquationZ(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation b = new M0EdEquationZ(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }

        protected IHtmlDocumentItem[] M0EdEquationY(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation b = new M0EdEquationY(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }
        protected IHtmlDocumentItem[] SecondOrderEffectsParagraph()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_2ndOrderEffects"), "paragraph-table-title") };
        }
        protected IHtmlDocumentItem[] TransformationToMainAxisParagraph()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_TransformationToMainAxis"), "paragraph-table-title") };
        }

        protected IHtmlDocumentItem[] TransformationBackParagraph()
        {
            return new IHtmlDocumentItem[] { new HtmlParagraph(new VALTETIAStringTranslate("GUI_TransformationBack"), "paragraph-table-title") };
        }

        protected IHtmlDocumentItem[] MomentTransformationVariablesEquation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation b = new MomentTransformationVariablesEquationEc2(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }
        protected IHtmlDocumentItem[] MtransformationEquationY(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            // Forward moment transformation for the Y direction; the Back variant differs only in
            // passing true instead of false.
            HtmlEquation b = new MtransformationEquationBase(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, false, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }
        protected IHtmlDocumentItem[] MtransformationBackEquationY(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation b = new MtransformationEquationBase(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, true, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }
        protected IHtmlDocumentItem[] MtransformationEquationZ(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            // Same as the Y version, with the Z direction.
            HtmlEquation b = new MtransformationEquationBase(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, false, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }
        protected IHtmlDocumentItem[] MtransformationBackEquationZ(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation b = new MtransformationEquationBase(secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, true, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }

        protected IHtmlDocumentItem[] L0MainAxis1Equation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation b = new L0MainAxis1Equation(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }

        protected IHtmlDocumentItem[] L0MainAxis2Equation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation b = new L0MainAxis2Equation(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }

        protected IHtmlDocumentItem[] AlphaEquation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation b = new AlphaEquation(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }
        protected IHtmlDocumentItem[] L0ResEquation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            HtmlEquation b = new L0ResEquation(secondOrderEffectResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(b) };
        }

        /// <summary>
        /// Hooks the subclass supplies for the second-order and force labels; the EC23
        /// implementation of GetSecondOrderAddForceString returns null when there are no
        /// second-order results.
        /// </summary>
        protected abstract bool ExistSecondOrderResults();
        protected abstract VALTETIAString GetInputForcesAddString();
        protected abstract VALTETIAString GetSecondOrderAddForceString();
    }
}
