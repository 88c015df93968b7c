/*
 * Assembles the report chapter for the Eurocode 2 interaction check by writing a fixed sequence of
 * bookmarked sections to a DocumentHtmlBuilder. Each section is filled by a method that returns an
 * array of HTML items. Many of these methods return an empty array when their data is absent, such
 * as a zero Fywd, an undefined strain plane, no principal stress flag, or no shear or torsion
 * model. All of them read the InteractionResultVM that the constructor casts once from the base
 * result. InteractionConcreteStrutEquation is virtual, so derived chapters can swap the strut
 * equation while keeping the section order.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;
using HtmlSupport;
using Svg;
using static HtmlSupport.DocumentHtmlBuilder;

namespace MelnoVex.Document
{
    public class InteractionEc2Chapter : CodeDocumentBuilder
    {
        protected InteractionResultVM interactionResultVM;
        public InteractionEc2Chapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.InteractionChapter, new CodeTableBuilderEc2(), variables)
        {
            // The as-cast yields null when the result is another type.
            // InterationStressStrainPicture and InteractionIntermediateResult test for null, but
            // the other section methods dereference it directly.
            interactionResultVM = baseCheckResultVM as InteractionResultVM;
        }

        /// <summary>
        /// Several calls reuse the IntermediateResults bookmark, which places intermediate content
        /// both before and after the Equations and Nonconformities sections.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, MainHeader, GeneralInformation);
            writer.AddSection(bookMarkName.BasicData, OverViewCrossSectionTable);
            writer.AddSection(bookMarkName.InternalForces, AllInputInternalForcesDocumentTable);
            writer.AddSection(bookMarkName.IntermediateResults, InteractionResultsForShearReinforcementParagraph, InteractionShearReinforcementEquation, InteractionResultsForConcreteStrutParagraph);
            writer.AddSection(bookMarkName.Equations, InteractionConcreteStrutEquation);
            writer.AddSection(bookMarkName.IntermediateResults, InteractionIntermediateResult);
            writer.AddSection(bookMarkName.IntermediateResults, InteractionResultsPrincipalStressTable);
            writer.AddSection(bookMarkName.IntermediateResults, ShearResistingPicture, CreateTorsionResultPicture);
            writer.AddSection(bookMarkName.Nonconformities, NonconformitiesTable);
            writer.AddSection(bookMarkName.IntermediateResults, AnchorageSectionResults);
            writer.AddSection(bookMarkName.IntermediateResults, AllTimePointsInitisStressStrainPictureNoParam);
        }

        protected IHtmlDocumentItem[] InteractionShearReinforcementEquation()
        {
            // When Precision.IsZero reports Fywd as zero at tolerance 1e-9, the method returns an
            // empty array, so neither the equation nor its commentary appears.
            if (!Precision.IsZero(interactionResultVM.Fywd, 1e-9))
                return new IHtmlDocumentItem[]
                {
                    RenderEquation(
                        new InteractionShearReinforcementEquation(interactionResultVM, documentSettings, Variables)),
                    new HtmlExplanation(Variables.Variable(EnumVariable.mathGTaw),
                        "paragraph-commentary")
                };
            else
                return new IHtmlDocumentItem[] { };
        }

        /// <summary>
        /// Virtual so that a derived chapter can render a different strut equation in the Equations
        /// section.
        /// </summary>
        protected virtual IHtmlDocumentItem[] InteractionConcreteStrutEquation()
        {
            var equation1 = new InteractionConcreteStrutEquation(interactionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(equation1)};
        }

        protected IHtmlDocumentItem[] InteractionResultsForLongitudinalReinforcementTable()
        {
            var res = new List<IHtmlDocumentItem>();
            res.Add(new InteractionResultsForLongitudinalReinforcementTable(DocumentSettings, Variables, reinforcedCrossSectionVM, interactionResultVM.ResultTable, null, EnumVariable.GUI_HeadlineInteractionResultsForLongitudinalReinforcement));
            // The explanation is appended only when the table produced non-empty HTML, so an empty
            // table does not leave a commentary line behind.
            if (!string.IsNullOrEmpty((res[0].HtmlString)))
            {
                res.Add(new HtmlExplanation(Variables.Variable(EnumVariable.mathTnvsuger),
                    "paragraph-commentary"));
            }
            return res.ToArray();
        }

        protected IHtmlDocumentItem[] InteractionUnbalancedForcesTable()
        {
            var res = new List<IHtmlDocumentItem>();
            res.Add(new InteractionUnbalancedForcesTable(DocumentSettings, Variables, reinforcedCrossSectionVM, interactionResultVM.UnbalancedForcesTable, null, EnumVariable.mathUKrzezn));
            // As with the longitudinal table, the commentary follows only non-empty table HTML.
            // The same variable serves as both the table heading and the commentary.
            if (!string.IsNullOrEmpty((res[0].HtmlString)))
            {
                res.Add(new HtmlExplanation(Variables.Variable(EnumVariable.mathUKrzezn),
                    "paragraph-commentary"));
            }
            return res.ToArray();
        }

        protected IHtmlDocumentItem[] InteractionResultsPrincipalStressTable()
        {
            // Returns nothing unless the result is flagged as principal stress. The caption is
            // passed as a translation key.
            if (!interactionResultVM.IsPrincipalStress)
                return new IHtmlDocumentItem[] { };

            var title = new VALTETIAStringTranslate("GUI_PrincipalStressDIN_TableCaption");

            return new IHtmlDocumentItem[]
            {
                new InteractionResultsPrincipalStressTable(DocumentSettings, Variables, reinforcedCrossSectionVM,
                    interactionResultVM, title)
            };
        }

        /// <summary>
        /// Picks the IZO scene creator when the response result asks for IZO presentation and the
        /// default creator otherwise. The overload it calls repeats the null and IsDefined checks.
        /// </summary>
        IHtmlDocumentItem[] InterationStressStrainPicture()
        {
            if (interactionResultVM == null
                || interactionResultVM.ResponseResult == null
                || interactionResultVM.ResponseResult.IncrementPlaneOfStrain == null
                || !interactionResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
                return new IHtmlDocumentItem[] {};

            if (interactionResultVM.ResponseResult.PresentationIZO)
                return InterationStressStrainPicture(sceneCreatorIZO);

            return InterationStressStrainPicture(sceneCreator);
        }

        IHtmlDocumentItem[] InterationStressStrainPicture(ResultSceneCreator creator)
        {
            if (interactionResultVM == null
                || interactionResultVM.ResponseResult == null
                || interactionResultVM.ResponseResult.IncrementPlaneOfStrain == null
                || !interactionResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined)
                return new IHtmlDocumentItem[] { };

            var graphName = GeneratePictureNameForDocument(nameof(InterationStressStrainPicture));
            // Width is fixed at 590. Height is stressStrainIzoHeight for IZO presentation and 150
            // otherwise, matching the creator chosen by the parameterless overload.
            var width = 590;
            var height = interactionResultVM.ResponseResult.PresentationIZO
                ? (int)stressStrainIzoHeight
                : 150;
            // The picture file goes in the temp directory under a name generated from this
            // method's name. DrawPicture renders into that path before the HtmlPicture refers to
            // it.
            var setting = new SvgCreatorSetting(System.IO.Path.Combine(
                documentSettings.IO.TempDirectory.FullName, graphName), width, height,
                this.documentSettings.PictureType);
            DrawPicture(creator.CreateInteractionResultImage, setting, reinforcedCrossSectionVM, baseCheckResultVM);

            return new IHtmlDocumentItem[]
            {
                new HtmlPicture(setting,
                    new HtmlParagraph(
                        new VALTETIAStringTranslate(nameof(EnumVariable.GUI_HeaderInteractionResultsForLongitudinalReinforcement)),
                        "paragraph-table-title", false))
            };
        }

        /// <summary>
        /// Lists the acting internal forces from the base result's Forces, using ComparerAll, under
        /// the translated GUI_ActingIF caption.
        /// </summary>
        public override IHtmlDocumentItem InternalForcesDocumentTable()
        {
            VALTETIAString documentName = new VALTETIAStringTranslate(nameof(EnumVariable.GUI_ActingIF));
            return new ActionInternalForces(this.DocumentSettings, this.Variables, baseCheckResultVM.Forces, new ComparerAll(), documentName);
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate(nameof(EnumVariable.GUI_Interaction_CaptionName)), "paragraph-main-title")
            };
        }

        protected IHtmlDocumentItem[] InteractionResultsForShearReinforcementParagraph()
        {
            // Uses the same zero test on Fywd as InteractionShearReinforcementEquation, so the
            // heading and the equation appear together or not at all.
            if (!Precision.IsZero(interactionResultVM.Fywd, 0.000000001))
                return new[]
                {
                    new HtmlParagraph(new VALTETIAStringTranslate(nameof(EnumVariable
                            .GUI_HeaderInteractionResultsForShearReinforcement)),
                        "paragraph-table-title", false)
                };

            return new IHtmlDocumentItem[] { };
        }

        protected IHtmlDocumentItem[] InteractionResultsForConcreteStrutParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate(nameof(EnumVariable
                        .GUI_HeaderInteractionResultsForConcreteStrut)), "paragraph-table-title",
                    false)
            };
        }

        protected IHtmlDocumentItem[] ShearResistingPicture()
        {
            // The picture is made whenever ShearModel is set. The second clause also requires
            // ShearModel, so it never changes the outcome.
            if (
                interactionResultVM.ShearModel != null ||
                (interactionResultVM.TorsionModel != null && interactionResultVM.ShearModel != null &&
                 interactionResultVM.ShearModel.Items.Any()))

                return CreateShearResultPicture(interactionResultVM.ShearModel, interactionResultVM.ModifiedShearModelsGeom,
                    0, nameof(EnumVariable.GUI_ShearResistingPartPicture), false);

            return new IHtmlDocumentItem[] { };
        }

        protected IHtmlDocumentItem[] CreateTorsionResultPicture()
        {
            // The torsion picture needs a torsion model with at least one item; otherwise the
            // section gets an empty array.
            if (interactionResultVM.TorsionModel != null && interactionResultVM.TorsionModel.Items.Any())
                return CreateTorsionResultPicture(interactionResultVM.TorsionModel, interactionResultVM.ShearCentre,
                    interactionResultVM.InternalForces, nameof(EnumVariable.GUI_TorsionPicture));

            return new IHtmlDocumentItem[] { };
        }

        /// <summary>
        /// Warning paragraph that InteractionIntermediateResult adds only when
        /// AddUnbondedTendonWarning is set.
        /// </summary>
        IHtmlDocumentItem UnbondedTendonWarningParagraph()
        {
            return new HtmlParagraph(
                new VALTETIAStringTranslate(
                    nameof(EnumVariable.GUI_Unbonded_Tendon_Capacity_Warning)),
                "paragraph-normal", false);
        }

        /// <summary>
        /// All intermediate output depends on one check: a result, a defined strain plane and at
        /// least one ResultTable row. Inside that check the order is the picture, the longitudinal
        /// table, the optional unbonded tendon warning, then the unbalanced forces table.
        /// </summary>
        IHtmlDocumentItem[] InteractionIntermediateResult()
        {
            var res = new List<IHtmlDocumentItem>();
            if (interactionResultVM != null
                && interactionResultVM.ResponseResult != null
                && interactionResultVM.ResponseResult.IncrementPlaneOfStrain != null
                && interactionResultVM.ResponseResult.IncrementPlaneOfStrain.IsDefined
                && interactionResultVM.ResultTable.Any())
            {
                res.AddRange(InterationStressStrainPicture());
                res.AddRange(InteractionResultsForLongitudinalReinforcementTable());

                if (interactionResultVM.AddUnbondedTendonWarning)
                    res.Add(UnbondedTendonWarningParagraph());
                res.AddRange(InteractionUnbalancedForcesTable());
            }

            return res.ToArray();
        }
    }
}
