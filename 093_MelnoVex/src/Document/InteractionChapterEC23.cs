/*
 * Builds the interaction chapter of an HTML report from an EC23 interaction check result. Chapter
 * adds sections to a DocumentHtmlBuilder in a fixed order, passing method groups of this class,
 * and each of those methods returns an array of document items, possibly empty. The main choice is
 * whether shear is satisfied by TauRdc. If so, a short path with the N-M and N-M-V utilization
 * equations is used. Otherwise the report shows shear reinforcement, the concrete strut,
 * intermediate results, shear and torsion pictures and the N-M-V-T utilization. All content is
 * read from interactionResultVM, which the constructor sets once from the base check result.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document.Checks;
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Nonconformities;
using HtmlSupport;


namespace MelnoVex.Document
{
    public class InteractionChapterEC23 : CodeDocumentBuilder
    {
        /// <summary>
        /// The base check result, typed for this chapter. It is null when the result passed in is
        /// not an InteractionResultEC23VM. Chapter and the stress-strain helpers test for null. The
        /// other builders read it directly, so they need a result of that type.
        /// </summary>
        protected InteractionResultEC23VM interactionResultVM;

        public InteractionChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            BaseCheckResultVM baseCheckResultVM, Variables variables)
           : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.InteractionChapter, new CodeTableBuilderEC23(), variables)
        {
            // The as-cast gives null instead of throwing when the type does not match, so a wrong
            // result type is only found where the field is used.
            this.interactionResultVM = baseCheckResultVM as InteractionResultEC23VM;
        }


        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult,
               MainHeader,
               GeneralInformation);

            writer.AddSection(bookMarkName.BasicData,
               this.OverViewCrossSectionTable);

            writer.AddSection(bookMarkName.InternalForces,
               this.AllInputInternalForcesDocumentTable);
            // A null result, or ShearSatisfiedByTauRdc being false, takes the else branch.
            // Nonconformities, anchorage results and the stress-strain pictures come last in both
            // branches.
            if ((interactionResultVM != null) && (interactionResultVM.ShearSatisfiedByTauRdc))
            {
                writer.AddSection(bookMarkName.Equations, this.InteractionUNMEquation);
                writer.AddSection(bookMarkName.Equations, this.InteractionShearByTauRdcEquation);
                writer.AddSection(bookMarkName.Equations, this.InteractionUtilizationNMVEquation);
                writer.AddSection(bookMarkName.Nonconformities, this.NonconformitiesTable);
                writer.AddSection(bookMarkName.IntermediateResults, this.AnchorageSectionResults);
                writer.AddSection(bookMarkName.IntermediateResults, this.AllTimePointsInitisStressStrainPictureNoParam);
            }
            else
            {
                // The concrete strut heading ends this group so that it comes right before the
                // strut equation in the next section.
                writer.AddSection(bookMarkName.IntermediateResults, this.InteractionResultsForShearReinforcementParagraph,
                    this.InteractionVEdEquation,
                    this.InteractionTEdEquation,
                    this.InteractionShearReinforcementEquation,
                    this.InteractionResultsForConcreteStrutParagraph);
                // Goes through the virtual InteractionConcreteStrutEquation, so a derived chapter
                // can replace this equation.
                writer.AddSection(bookMarkName.Equations, this.InteractionConcreteStrutEquation);
                writer.AddSection(bookMarkName.IntermediateResults, this.InteractionIntermediateResult);
                writer.AddSection(bookMarkName.IntermediateResults,
                   this.ShearResistingPicture,
                   this.CreateTorsionResultPicture);
                writer.AddSection(bookMarkName.Equations, this.InteractionMaxUtilizationEquation);
                writer.AddSection(bookMarkName.Nonconformities, this.NonconformitiesTable);
                writer.AddSection(bookMarkName.IntermediateResults, this.AnchorageSectionResults);
                writer.AddSection(bookMarkName.IntermediateResults, this.AllTimePointsInitisStressStrainPictureNoParam);
            }
        }

        #region protected methods

        /// <summary>
        /// The equation classes in this chapter all take the same three arguments: the result, the
        /// document settings and the variables. RenderEquation turns each one into a document item.
        /// </summary>
        protected IHtmlDocumentItem[] InteractionUNMEquation()
        {
            return new IHtmlDocumentItem[]
                 {
                     this.RenderEquation(new InteractionUNMEquationEC23(interactionResultVM, documentSettings, this.Variables))
                 };
        }

        protected IHtmlDocumentItem[] InteractionShearByTauRdcEquation()
        {
            return new IHtmlDocumentItem[]
                 {
                     this.RenderEquation(new InteractionShearByTauRdcEquationEC23(interactionResultVM, documentSettings, this.Variables))
                 };
        }

        protected IHtmlDocumentItem[] InteractionUtilizationNMVEquation()
        {
            return new IHtmlDocumentItem[]
                 {
                     this.RenderEquation(new InteractionUtilizationNMVEquationEC23(interactionResultVM, documentSettings, this.Variables))
                 };
        }

        /// <summary>
        /// Puts the VEd equation into a one-element array so it fits the section delegate shape
        /// used by AddSection.
        /// </summary>
        protected IHtmlDocumentItem[] InteractionVEdEquation()
        {
            var cls = new VEdExpressEquationInteractionEC23(interactionResultVM, documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(cls) };
        }

        protected IHtmlDocumentItem[] InteractionTEdEquation()
        {
            var cls = new TEdEquationInteractionEC23(interactionResultVM, documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(cls) };
        }

        /// <summary>
        /// Returns one or three items. The reinforcement equation always comes last, and the two
        /// stress equations come before it only when Fywd is nonzero.
        /// </summary>
        protected IHtmlDocumentItem[] InteractionShearReinforcementEquation()
        {
            List<IHtmlDocumentItem> tmp = new List<IHtmlDocumentItem>();
            // Fywd is compared to zero with a tolerance of 1e-9. For example, Fywd = 0 gives an
            // array holding only the final equation.
            if (!Precision.IsZero(this.interactionResultVM.Fywd, 1e-9))
            {
                tmp.Add(this.RenderEquation(new InteractionSigmaSwVEquationEC23(this.interactionResultVM, this.documentSettings, this.Variables)));
                tmp.Add(this.RenderEquation(new InteractionSigmaSwTEquationEC23(this.interactionResultVM, this.documentSettings, this.Variables)));
            }
            tmp.Add(this.RenderEquation(new InteractionShearReinforcementEquationEC23(this.interactionResultVM, this.documentSettings, this.Variables)));
            return tmp.ToArray();
        }

        /// <summary>
        /// This is the one virtual equation builder here. It is called only in the else branch of
        /// Chapter.
        /// </summary>
        protected virtual IHtmlDocumentItem[] InteractionConcreteStrutEquation()
        {
            var cls = new InteractionConcreteStrutEquationEC23(interactionResultVM, documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(cls) };
        }

        protected IHtmlDocumentItem[] InteractionMaxUtilizationEquation()
        {
            var cls = new InteractionUtilizationNMVTEquationEC23(interactionResultVM, documentSettings, this.Variables);
            return new IHtmlDocumentItem[] { this.RenderEquation(cls) };
        }

        /// <summary>
        /// The table is built first. The commentary paragraph is added only when the table's
        /// HtmlString is not empty, so the result has one or two items.
        /// </summary>
        protected IHtmlDocumentItem[] InteractionResultsForLongitudinalReinforcementTable()
        {
            var tmp = new List<IHtmlDocumentItem>();
            tmp.Add(new InteractionResultsForLongitudinalReinforcementTable(this.DocumentSettings, this.Variables, this.reinforcedCrossSectionVM, interactionResultVM.ResultTable));
            if (!string.IsNullOrEmpty(tmp[0].HtmlString))
            {
                tmp.Add(new HtmlExplanation(this.Variables.Variable(EnumVariable.L_ResultsTableInteractionLongitudinalReinforcement), "paragraph-commentary"));
            }
            return tmp.ToArray();
        }

        /// <summary>
        /// Gives the ΔFtd equations for the shear part (v) and the torsion part (t), in that order.
        /// </summary>
        protected IHtmlDocumentItem[] InteractionDeltaFtdEquations()
        {
            return new IHtmlDocumentItem[]
                 {
                     this.RenderEquation(new DeltaFtdvEquationEC23(interactionResultVM, documentSettings, this.Variables)),
                     this.RenderEquation(new DeltaFtdtEquationEC23( interactionResultVM,documentSettings, this.Variables)),
                 };
        }

        /// <summary>
        /// Follows the same pattern as the longitudinal table: the explanation is added only if the
        /// unbalanced forces table renders something.
        /// </summary>
        protected IHtmlDocumentItem[] InteractionUnbalancedForcesTable()
        {
            var tmp = new List<IHtmlDocumentItem>();
            tmp.Add(new InteractionUnbalancedForcesTable(this.DocumentSettings, this.Variables, this.reinforcedCrossSectionVM, interactionResultVM.UnbalancedForcesTable));
            if (!string.IsNullOrEmpty(tmp[0].HtmlString))
            {
                tmp.Add(new HtmlExplanation(this.Variables.Variable(EnumVariable.L_UnbalancedForcesTable), "paragraph-commentary"));
            }
            return tmp.ToArray();
        }

        /// <summary>
        /// Chooses the IZO scene creator when the response asks for IZO presentation, and the
        /// default creator otherwise. If the result, its response or its plane of strain is missing
        /// or undefined, it returns an empty array.
        /// </summary>
        private IHtmlDocumentItem[] InterationStressStrainPicture()
        {
            if ((interactionResultVM == null) || (interactionResultVM.ResponseResult == null) || (interactionResultVM.ResponseResult.IncrementPlaneOfStrain == null) || !interactionResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
            {
                return new IHtmlDocumentItem[] { };
            }
            if (interactionResultVM.ResponseResult.PresentationIZO)
            {
                return InterationStressStrainPicture(this.sceneCreatorIZO);
            }
            return InterationStressStrainPicture(this.sceneCreator);
        }

        /// <summary>
        /// Repeats the guard from the caller before reading the response to set the picture height.
        /// </summary>
        private IHtmlDocumentItem[] InterationStressStrainPicture(ResultSceneCreator creator)
        {
            if ((interactionResultVM == null) || (interactionResultVM.ResponseResult == null) || (interactionResultVM.ResponseResult.IncrementPlaneOfStrain == null) || !interactionResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
            {
                return new IHtmlDocumentItem[] { };
            }
            var fileName = GeneratePictureNameForDocument("InterationStressStrainPicture");
            // The width is fixed at 590. The height is stressStrainIzoHeight for IZO presentation
            // and 150 otherwise.
            var width = 590;
            var height = interactionResultVM.ResponseResult.PresentationIZO ? stressStrainIzoHeight : 150;
            // The picture file is named by GeneratePictureNameForDocument and placed in the
            // document's temp directory, in the configured picture type.
            var svgsetting = new SvgCreatorSetting(System.IO.Path.Combine(
                this.documentSettings.IO.TempDirectory.FullName, fileName), width, height, this.documentSettings.PictureType);
            // The image is drawn with the same SvgCreatorSetting that the HtmlPicture then wraps.
            // The picture is titled with the longitudinal reinforcement header.
            DrawPicture(creator.CreateInteractionResultEC23Image, svgsetting, reinforcedCrossSectionVM, baseCheckResultVM);
            var Picture = new HtmlPicture(svgsetting,
                new HtmlParagraph(new VALTETIAStringTranslate(nameof(LanguageItem.GUI_HeaderInteractionResultsForLongitudinalReinforcement)), "paragraph-table-title"));
            return new IHtmlDocumentItem[] { Picture };
        }

        /// <summary>
        /// Replaces the base internal forces table with one built from the check's forces, using
        /// ComparerAll and the acting internal forces caption.
        /// </summary>
        public override IHtmlDocumentItem InternalForcesDocumentTable()
        {
            var para = new VALTETIAStringTranslate(nameof(LanguageItem.GUI_ActingIF));
            return new ActionInternalForces(this.DocumentSettings, this.Variables,
                this.baseCheckResultVM.Forces, new ComparerAll(), para);
        }
        #endregion
        /// <summary>
        /// Replaces the base main header with the interaction caption in the main-title style.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate(nameof(LanguageItem.GUI_Interaction_CaptionName)),"paragraph-main-title")
            };
        }
        /// <summary>
        /// A heading paragraph that Chapter puts first in the shear reinforcement group.
        /// </summary>
        protected IHtmlDocumentItem[] InteractionResultsForShearReinforcementParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate(nameof(LanguageItem.GUI_HeaderInteractionResultsForShearReinforcement)), "paragraph-table-title")
            };
        }
        protected IHtmlDocumentItem[] InteractionResultsForConcreteStrutParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate(nameof(LanguageItem.GUI_HeaderInteractionResultsForConcreteStrut)), "paragraph-table-title")
            };
        }

        /// <summary>
        /// Draws the picture if the unbalanced forces table holds a ShearModel item, or if the
        /// shear model has items. A null table counts as false. A nonconformity alone can therefore
        /// request the picture while ShearModel is null.
        /// </summary>
        protected IHtmlDocumentItem[] ShearResistingPicture()
        {
            bool hasTorsionNonConformity = (interactionResultVM.UnbalancedForcesTable?.Any(f => f.ModelItemType == ENonconformityModelItemType.ShearModel) == true);
            bool hasTorsionItems = (interactionResultVM.ShearModel != null && interactionResultVM.ShearModel.Items.Any());
            if (hasTorsionNonConformity || hasTorsionItems)
            {
                return this.CreateShearResultPicture(interactionResultVM.ShearModel, interactionResultVM.ModifiedShearModelsGeom, 0, nameof(EnumVariable.GUI_ShearResistingPartPicture), false, Code.EC23);
            }
            else
            {
                return new IHtmlDocumentItem[] { };
            }
        }

        /// <summary>
        /// Uses the same test as the shear picture, but for TorsionModel items. It then calls the
        /// three-argument overload with the torsion model, the shear centre and the internal
        /// forces.
        /// </summary>
        protected IHtmlDocumentItem[] CreateTorsionResultPicture()
        {
            bool hasTorsionNonConformity = (interactionResultVM.UnbalancedForcesTable?.Any(f => f.ModelItemType == ENonconformityModelItemType.TorsionModel) == true);
            bool hasTorsionItems = (interactionResultVM.TorsionModel != null && interactionResultVM.TorsionModel.Items.Any());
            if (hasTorsionNonConformity || hasTorsionItems)
            {
                return CreateTorsionResultPicture(interactionResultVM.TorsionModel, interactionResultVM.ShearCentre, interactionResultVM.InternalForces);
            }
            else
            {
                return new IHtmlDocumentItem[] { };
            }
        }

        /// <summary>
        /// Added only by InteractionIntermediateResult, and only when the result sets
        /// AddUnbondedTendonWarning.
        /// </summary>
        private IHtmlDocumentItem UnbondedTendonWarningParagraph()
        {
            return new HtmlParagraph(new VALTETIAStringTranslate(nameof(LanguageItem.GUI_Unbonded_Tendon_Capacity_Warning)), "paragraph-normal");
        }

        /// <summary>
        /// Returns all or nothing. It needs a defined plane of strain and a ResultTable with at
        /// least one row, and ResultTable must not be null for Any to run. When these hold, the
        /// order is: stress-strain picture, ΔFtd equations, longitudinal table, an optional
        /// warning, then the unbalanced forces table.
        /// </summary>
        private IHtmlDocumentItem[] InteractionIntermediateResult()
        {
            var result = new List<IHtmlDocumentItem>();
            if ((interactionResultVM != null) && (interactionResultVM.ResponseResult != null) && (interactionResultVM.ResponseResult.IncrementPlaneOfStrain != null) && interactionResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined && interactionResultVM.ResultTable.Any())
            {
                result.AddRange(InterationStressStrainPicture());
                result.AddRange(this.InteractionDeltaFtdEquations());
                result.AddRange(this.InteractionResultsForLongitudinalReinforcementTable());
                if (interactionResultVM.AddUnbondedTendonWarning)
                {
                    result.Add(this.UnbondedTendonWarningParagraph());
                }
                result.AddRange(this.InteractionUnbalancedForcesTable());
            }
            return result.ToArray();
        }
    }
}
