/*
 * Swaps the slenderness-limit part of the CapacityChapterEc report for _UNE equation classes. The
 * override keeps the base helpers for the paragraph, N, φ_eff and λ, but uses its own variables
 * block. Each direction gets its own λ_lim item right after its λ, so the list is a Y block
 * followed by a Z block. Each private helper builds one equation from the inherited second-order
 * result, settings and Variables and returns it rendered in a one-element array.
 */
using System.Collections.Generic;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class CapacityChapterEcUne : CapacityChapterEc
    {
        #region Constructors

        /// <summary>
        /// Both constructors only forward to the base; the second adds an explicit chapter.
        /// </summary>
        public CapacityChapterEcUne(
            PictureHandler pictureHandler,
            DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            BaseCheckResultVM baseCheckResultVM,
            Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables) { }

        public CapacityChapterEcUne(
            PictureHandler pictureHandler,
            DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            BaseCheckResultVM baseCheckResultVM,
            Variables variables,
            ResultSceneCreator.EChapter chapter)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables, chapter) { }

        #endregion Constructors

        #region Methods

        protected override void LimitSlendernessEquations(
            List<IHtmlDocumentItem> equations)
        {
            equations.AddRange(LimitSlendernessParagraph());
            equations.AddRange(LimitSlendernessVariablesEquation_UNE());
            equations.AddRange(NEquation());
            equations.AddRange(PhiEffEquationY());
            equations.AddRange(LambdaEquationY());
            equations.AddRange(LambdaLimEquation_UNE_Y());
            equations.AddRange(PhiEffEquationZ());
            equations.AddRange(LambdaEquationZ());
            equations.AddRange(LambdaLimEquation_UNE_Z());
        }

        /// <summary>
        /// LambdaLimEquation_UNE_Y and LambdaLimEquation_UNE_Z differ only in their equation class,
        /// one for each direction.
        /// </summary>
        private IHtmlDocumentItem[] LambdaLimEquation_UNE_Y()
        {
            HtmlEquation lambdaLimEquation = new LambdaLimEquationEc2_UNE_Y(
                secondOrderEffectResultVM,
                documentSettings,
                Variables);
            return new[] {RenderEquation(lambdaLimEquation)};
        }

        private IHtmlDocumentItem[] LambdaLimEquation_UNE_Z()
        {
            HtmlEquation lambdaLimEquation = new LambdaLimEquationEc2_UNE_Z(
                secondOrderEffectResultVM,
                documentSettings,
                Variables);
            return new[] {RenderEquation(lambdaLimEquation)};
        }

        /// <summary>
        /// This is a separate private method, not an override. Only the list built in
        /// LimitSlendernessEquations switches to the _UNE variables block, while the inherited
        /// LimitSlendernessVariablesEquation keeps its base behaviour.
        /// </summary>
        private IHtmlDocumentItem[] LimitSlendernessVariablesEquation_UNE()
        {
            HtmlEquation limitSlendernessVariablesEquation =
                new LimitSlendernessVariablesEquationEc2_UNE(
                    secondOrderEffectResultVM,
                    documentSettings,
                    Variables);
            return new[] {RenderEquation(limitSlendernessVariablesEquation)};
        }

        #endregion Methods
    }
}
