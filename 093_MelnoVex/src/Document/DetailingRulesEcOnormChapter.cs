/*
 * Renders the ONORM variant of the detailing-rules chapter by overriding ten base-class equation
 * hooks with ONORM equation classes, each rendered into a one-item array. Only the 9_2_3_3
 * torsion-stirrup-spacing hook is conditional: it keeps the base rendering unless an ONORM torsion
 * check with a nonzero maximum distance is present. The file also defines the variable list for
 * 9_2_2_5, which reads its values from the first MinShearRatioEC_ONORM_VM in the results and joins
 * them into one string.
 */
using IxveTix;
using System.Linq;

namespace MelnoVex.Document
{
	public class DetailingRulesEcOnormChapter : DetailingRulesEcChapter
	{
		public DetailingRulesEcOnormChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, Results.BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables) {
		}

		protected override IHtmlDocumentItem[] Ec_9_2_2_5_Equation()
		{
			var htmlEquation = new Checks.Ec_ONORM_9_2_2_5_Equation(DetailingRulesResultVM, documentSettings, Variables);
			return new[] { RenderEquation( htmlEquation) };
		}

		protected override IHtmlDocumentItem[] Ec_9_2_2_5_EquationVariables()
		{
			// This is the internal class defined further down in this file, not a type from the
			// Checks namespace.
			var htmlEquation = new Ec_ONORM_9_2_2_5_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
		}

		protected override IHtmlDocumentItem[] Ec_9_2_2_6_Equation()
		{
            var htmlEquation = new Checks.Ec_ONORM_9_2_2_6_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
		}

		/// <summary>
		/// Falls back to the base rendering when there is no ONORM torsion-spacing check, or when
		/// Numeric.IsZero treats its MaxDistance as zero. For example, a MaxDistance of 0 keeps the
		/// base equation, while a nonzero value switches to the ONORM form.
		/// </summary>
		protected override IHtmlDocumentItem[] Ec_9_2_3_3_Equation()
		{
			var maxTorsionStirrupsDistanceCheck = DetailingRulesResultVM.Results.Find(c => c is Results.MaxTorsionStirrupsDistanceEC_ONORM_VM) as Results.MaxTorsionStirrupsDistanceEC_ONORM_VM;
			if (maxTorsionStirrupsDistanceCheck == null || Numeric.IsZero(maxTorsionStirrupsDistanceCheck.MaxDistance))
			{
				return base.Ec_9_2_3_3_Equation();
			}
			var htmlEquation = new Checks.Ec_ONORM_9_2_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
			return new[] { RenderEquation(htmlEquation) };
		}

		protected override IHtmlDocumentItem[] Ec_9_5_2_1_Equation()
		{
            var htmlEquation = new Checks.Ec_ONORM_9_5_2_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_5_2_1_EquationVariables()
        {
            var htmlEquation = new Checks.Ec_ONORM_9_5_2_1_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

        protected override IHtmlDocumentItem[] Ec_9_5_2_2_Equation()
        {
            var htmlEquation = new Checks.Ec_ONORM_9_5_2_2_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_5_3_3_Equation()
		{
            var htmlEquation = new Checks.Ec_ONORM_9_5_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

		protected override IHtmlDocumentItem[] Ec_9_5_3_1_Equation()
		{
            var htmlEquation = new Checks.Ec_ONORM_9_5_3_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }

        protected override IHtmlDocumentItem[] Ec_8_2_2_Equation()
        {
            var htmlEquation = new Checks.Ec_ONORM_8_2_2_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new[] { RenderEquation(htmlEquation) };
        }
	}

    /// <summary>
    /// Lists five values from the ONORM minimum shear ratio result, in this order: Fctm, Fywd, b_w,
    /// Asw and alpha.
    /// </summary>
    internal class Ec_ONORM_9_2_2_5_EquationVariables : HtmlEquation
    {
        public Ec_ONORM_9_2_2_5_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // When no MinShearRatioEC_ONORM_VM is found, nothing is added. The equation list stays
            // empty and GetStringEquation then returns an empty string.
            var results = detailingRulesResultVM.Results.Find(c => c is Results.MinShearRatioEC_ONORM_VM) as Results.MinShearRatioEC_ONORM_VM;
            if (results != null)
            {
                // The value is already stored in display form, so UnitSystem.NONE keeps it from
                // being converted again.
                var docEquation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), results.Fctm), UnitSystem.NONE);
                AddEquation(docEquation);

                docEquation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fywd), results.Fyd), UnitSystem.NONE);
                AddEquation(docEquation);

                docEquation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), results.Bw), UnitSystem.NONE);
                AddEquation(docEquation);

                docEquation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), results.Asw), UnitSystem.NONE);
                AddEquation(docEquation);

                docEquation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), results.Alpha), UnitSystem.NONE);
                AddEquation(docEquation);
            }
        }

        /// <summary>
        /// Appends each stored equation followed by the TeX semicolon and space symbols, including
        /// after the last one. With two entries A and B the result is A, separator, B, separator,
        /// ending with a trailing separator.
        /// </summary>
        public override string GetStringEquation()
        {
            var stringBuilder = new System.Text.StringBuilder();

            foreach (var item in equations)
            {
                stringBuilder.Append(item.GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            }
            
            return stringBuilder.ToString();
        }
    }
}
