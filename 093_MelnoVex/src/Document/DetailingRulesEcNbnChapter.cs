/*
 * Gives the NBN form of the Eurocode detailing-rules chapter by swapping four equation renderers
 * for NBN forms: 9.5.2(1), 9.5.3(1) with its variable list, and 9.5.3(3). Every other section
 * comes from the base chapter. Each override builds its equation object from
 * DetailingRulesResultVM, documentSettings and Variables with no precondition, and returns the
 * rendering as a one-item array.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class DetailingRulesEcNbnChapter : DetailingRulesEcChapter
    {
        /// <summary>
        /// Forwards all dependencies to the base constructor and keeps no state of its own.
        /// </summary>
        public DetailingRulesEcNbnChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        protected override IHtmlDocumentItem[] Ec_9_5_2_1_Equation()
        {
            var checkEquation = new Ec_NBN_9_5_2_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_5_3_3_Equation()
        {
            var checkEquation = new Ec_Nbn_9_5_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        protected override IHtmlDocumentItem[] Ec_9_5_3_1_Equation()
        {
            var checkEquation = new Ec_Nbn_9_5_3_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }

        /// <summary>
        /// Paired with the override above, so the 9.5.3(1) equation and its variable list both
        /// appear in NBN form.
        /// </summary>
        protected override IHtmlDocumentItem[] Ec_9_5_3_1_EquationVariables()
        {
            var checkEquation = new Ec_Nbn_9_5_3_1_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(checkEquation)
            };
        }
    }
}
