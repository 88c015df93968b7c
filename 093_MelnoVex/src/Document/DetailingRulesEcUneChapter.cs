/*
 * Renders the UNE variant of the detailing-rules chapter by overriding base-class equation and
 * equation-variable hooks with UNE classes from the Checks namespace, each rendered into a
 * one-item array through RenderEquation. Two pairs of hooks are conditional. The 9_2_2_6 pair
 * keeps the base rendering unless a MaxShearStirrupsDistanceEC_UNE_VM is present. The 9_2_3_3 pair
 * keeps it unless a MaxTorsionStirrupsDistanceEC_UNE_VM with a nonzero MaxDistValue is present.
 * Within each pair the equation and its variables use the same test, so both come from the same
 * variant.
 */
using IxveTix;

namespace MelnoVex.Document
{
	public class DetailingRulesEcUneChapter : DetailingRulesEcChapter
	{
		public DetailingRulesEcUneChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables) {
		}

        /// <summary>
        /// This hook and all the 9_5 hooks switch to UNE classes whatever checks the results
        /// contain.
        /// </summary>
        protected override IHtmlDocumentItem[] Ec_8_2_2_Equation()
        {
            var htmlEquation = new Checks.Ec_UNE_8_2_2_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

        protected override IHtmlDocumentItem[] Ec_8_2_2_EquationVariables()
        {
            var htmlEquation = new Checks.Ec_UNE_8_2_2_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

        protected override IHtmlDocumentItem[] Ec_9_2_1_1_1_Equation()
		{
			var htmlEquation = new Checks.Ec_UNE_9_2_1_1_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
		}

		protected override IHtmlDocumentItem[] Ec_9_2_1_1_1_EquationVariables()
		{
            // Unlike the other UNE classes in this file, this one is also told whether the
            // cross-section has a composite part: it receives true when CompositeCss is not null.
            var htmlEquation = new Checks.Ec_UNE_9_2_1_1_1_EquationVariables(DetailingRulesResultVM, reinforcedCrossSectionVM.CompositeCss != null, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_2_2_5_Equation()
		{
            var htmlEquation = new Checks.Ec_UNE_9_2_2_5_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_2_2_5_EquationVariables()
		{
            var htmlEquation = new Checks.Ec_UNE_9_2_2_5_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_2_2_6_Equation()
		{
			// Find returns null when nothing matches, and null fails the is test, so a missing
			// check takes the base path just as an object of another type would.
			var checkForms = DetailingRulesResultVM.Results.Find(c => c is Results.MaxShearStirrupsDistanceEC_UNE_VM);
			if (!(checkForms is Results.MaxShearStirrupsDistanceEC_UNE_VM))
			{
				return base.Ec_9_2_2_6_Equation();
			}
            var htmlEquation = new Checks.Ec_UNE_9_2_2_6_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
		}

		protected override IHtmlDocumentItem[] Ec_9_2_2_6_EquationVariables()
		{
            // This uses the same test as Ec_9_2_2_6_Equation, and the two must stay in step so
            // that the variable list belongs to the same equation variant.
            var checkForms = DetailingRulesResultVM.Results.Find(c => c is Results.MaxShearStirrupsDistanceEC_UNE_VM);
            if (!(checkForms is Results.MaxShearStirrupsDistanceEC_UNE_VM))
            {
                return base.Ec_9_2_2_6_EquationVariables();
            }
            var htmlEquation = new Checks.Ec_UNE_9_2_2_6_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_5_2_1_Equation()
		{
            var htmlEquation = new Checks.Ec_UNE_9_5_2_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

        protected override IHtmlDocumentItem[] Ec_9_5_2_2_Equation()
        {
            var htmlEquation = new Checks.Ec_UNE_9_5_2_2_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

        protected override IHtmlDocumentItem[] Ec_9_5_2_2_EquationVariables()
        {
            var htmlEquation = new Checks.Ec_UNE_9_5_2_2_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

        protected override IHtmlDocumentItem[] Ec_9_5_3_3_Equation()
		{
            var htmlEquation = new Checks.Ec_UNE_9_5_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_5_3_3_EquationVariables()
		{
            var htmlEquation = new Checks.Ec_UNE_9_5_3_3_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_5_3_1_Equation()
		{
            var htmlEquation = new Checks.Ec_UNE_9_5_3_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_2_3_3_Equation()
		{
			// The as-cast yields null when no UNE torsion-spacing check exists. That case, and a
			// MaxDistValue that Numeric.IsZero treats as zero, both keep the base equation. For
			// example, a MaxDistValue of 0 renders the base form and 150 renders the UNE form.
			var maxTorsionStirrupsDistanceCheck = DetailingRulesResultVM.Results.Find(c => c is Results.MaxTorsionStirrupsDistanceEC_UNE_VM) as Results.MaxTorsionStirrupsDistanceEC_UNE_VM;
			if (maxTorsionStirrupsDistanceCheck == null || Numeric.IsZero(maxTorsionStirrupsDistanceCheck.MaxDistValue))
			{
				return base.Ec_9_2_3_3_Equation();
			}
            var htmlEquation = new Checks.Ec_UNE_9_2_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_2_3_3_EquationVariables()
		{
			// This mirrors the test in Ec_9_2_3_3_Equation, so the variables follow the same
			// choice of base or UNE equation.
			var maxTorsionStirrupsDistanceCheck = DetailingRulesResultVM.Results.Find(c => c is Results.MaxTorsionStirrupsDistanceEC_UNE_VM) as Results.MaxTorsionStirrupsDistanceEC_UNE_VM;
			if (maxTorsionStirrupsDistanceCheck == null || Numeric.IsZero(maxTorsionStirrupsDistanceCheck.MaxDistValue))
			{
				return base.Ec_9_2_3_3_EquationVariables();
			}
            var htmlEquation = new Checks.Ec_UNE_9_2_3_3_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }
	}
}
