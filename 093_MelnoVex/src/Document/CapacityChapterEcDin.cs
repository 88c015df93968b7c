/*
 * Builds the slenderness and second-order equation lists of a CapacityChapterEc report using the
 * _DIN equation classes in place of the base ones. The base class calls the protected overrides
 * while it assembles the chapter. Each helper builds one equation object from the inherited
 * second-order result, document settings and Variables, and passes it through RenderEquation. The
 * slenderness list ends with a single LambdaLimEquationEc2_DIN entry after both directions. The k1
 * line before e2 is added only when the direction result holds a numeric K1_E2.
 */
using System.Collections.Generic;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class CapacityChapterEcDin : CapacityChapterEc
    {
        #region Constructors

        /// <summary>
        /// Both constructors only forward their arguments to CapacityChapterEc; this one leaves the
        /// chapter to the base, while the next passes an explicit ResultSceneCreator.EChapter.
        /// </summary>
        public CapacityChapterEcDin(
            PictureHandler pictureHandler,
            DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            BaseCheckResultVM baseCheckResultVM,
            Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables) { }

        public CapacityChapterEcDin(
            PictureHandler pictureHandler,
            DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            BaseCheckResultVM baseCheckResultVM,
            Variables variables,
            ResultSceneCreator.EChapter chapter)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables, chapter) { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Items are appended in report order: the LimitSlendernessParagraph items, the variables
        /// block and N. Then φ_eff and λ follow for Y, then for Z, and one λ_lim closes the list
        /// for both directions. Reordering these calls reorders the printed report.
        /// </summary>
        protected override void LimitSlendernessEquations(
            List<IHtmlDocumentItem> equations)
        {
            equations.AddRange(LimitSlendernessParagraph());
            equations.AddRange(LimitSlendernessVariablesEquation());
            equations.AddRange(NEquation());
            equations.AddRange(PhiEffEquationY());
            equations.AddRange(LambdaEquationY());
            equations.AddRange(PhiEffEquationZ());
            equations.AddRange(LambdaEquationZ());
            equations.AddRange(LambdaLimEquation());
        }

        /// <summary>
        /// Replaces the base variables block with LimitSlendernessVariablesEquationEc2_DIN. It
        /// returns a one-element array so it can go through AddRange like the other helpers.
        /// </summary>
        protected override IHtmlDocumentItem[] LimitSlendernessVariablesEquation()
        {
            HtmlEquation limitSlendernessVariablesEquation =
                new LimitSlendernessVariablesEquationEc2_DIN(
                    secondOrderEffectResultVM,
                    documentSettings,
                    Variables);
            return new[] {RenderEquation(limitSlendernessVariablesEquation)};
        }

        private IHtmlDocumentItem[] LambdaLimEquation()
        {
            HtmlEquation lambdaLimEquation = new LambdaLimEquationEc2_DIN(
                secondOrderEffectResultVM,
                documentSettings,
                Variables);
            return new[] {RenderEquation(lambdaLimEquation)};
        }

        /// <summary>
        /// Any direction other than Y falls into the Z branch. In each branch the k1 equation is
        /// added only when that direction's result is a SecondOrderEffectResultDirectionEC_DIN_VM
        /// whose K1_E2 is not NaN. A null or differently typed result, or K1_E2 = NaN, skips that
        /// equation, and the e2 equation is added in every case.
        /// </summary>
        protected override void E2Equations(
            List<IHtmlDocumentItem> equations,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
            {
                if (secondOrderEffectResultVM.DirY is SecondOrderEffectResultDirectionEC_DIN_VM yEc
                    && !double.IsNaN(
                        yEc.K1_E2))
                {
                    equations.Add(
                        K1_E2EquationY());
                }

                equations.Add(
                    E2EquationY());
            }
            else
            {
                if (secondOrderEffectResultVM.DirZ is SecondOrderEffectResultDirectionEC_DIN_VM zEc
                    && !double.IsNaN(
                        zEc.K1_E2))
                {
                    equations.Add(
                        K1_E2EquationZ());
                }

                equations.Add(
                    E2EquationZ());
            }
        }

        /// <summary>
        /// E2EquationY and E2EquationZ differ only in the direction passed to E2EquationEC_DIN.
        /// </summary>
        private IHtmlDocumentItem E2EquationY()
        {
            HtmlEquation e2Equation = new E2EquationEC_DIN(
                secondOrderEffectResultVM,
                SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y,
                documentSettings,
                Variables);
            return RenderEquation(
                e2Equation);
        }

        private IHtmlDocumentItem E2EquationZ()
        {
            HtmlEquation e2Equation = new E2EquationEC_DIN(
                secondOrderEffectResultVM,
                SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z,
                documentSettings,
                Variables);
            return RenderEquation(
                e2Equation);
        }

        private IHtmlDocumentItem K1_E2EquationY()
        {
            return RenderEquation(
                new K1_E2EquationY_DIN(
                    secondOrderEffectResultVM,
                    documentSettings,
                    Variables));
        }

        private IHtmlDocumentItem K1_E2EquationZ()
        {
            return RenderEquation(
                new K1_E2EquationZ_DIN(
                    secondOrderEffectResultVM,
                    documentSettings,
                    Variables));
        }

        /// <summary>
        /// Replaces the base α_h item with AlphaHEquation_DIN, still returned as a single-element
        /// array.
        /// </summary>
        protected override IHtmlDocumentItem[] AlphaHEquation()
        {
            return new[]
            {
                RenderEquation(
                    new AlphaHEquation_DIN(
                        secondOrderEffectResultVM,
                        documentSettings,
                        Variables))
            };
        }

        #endregion Methods
    }
}
