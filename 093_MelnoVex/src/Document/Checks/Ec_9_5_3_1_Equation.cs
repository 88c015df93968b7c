/*
 * Renders the 9.5.3 (1) minimum stirrup diameter check as one inline equation, built when
 * OnInitilize calls PresentEquation. The limit is the larger of the fixed minimum MinValue and
 * MaxLongReinfDiameterCoeff times the largest longitudinal bar diameter. That limit sits over the
 * provided stirrup diameter Value, and the fraction passes through AppendPercentageFactor and is
 * equated to CheckValue. The result comes either from the detailing results list or from a
 * constructor argument.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation for Commission's regulation: 9.5.3 (1) - Minimum stirrups diameter.
    /// </summary>
    public class Ec_9_5_3_1_Equation : HtmlEquation
    {
        protected readonly MinColumnStirrupDiameterECVM minColumnStirrupDiameterECVM;

        public Ec_9_5_3_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this.minColumnStirrupDiameterECVM = detailingRulesResultVM.Results.Find(c => c is MinColumnStirrupDiameterECVM) as MinColumnStirrupDiameterECVM;
        }

        public Ec_9_5_3_1_Equation(MinColumnStirrupDiameterECVM minColumnStirrupDiameterECVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this.minColumnStirrupDiameterECVM = minColumnStirrupDiameterECVM;
        }

        protected override void OnInitilize() => PresentEquation();

        protected virtual void PresentEquation()
        {
            // The coefficient is printed with 2 digits. Example: with coefficient 0.25 and
            // MaxLongReinfDiameter 20, the limit reads max(MinValue, 0.25·20) over Value.
            var v = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_min), minColumnStirrupDiameterECVM.CheckValue),
                AppendPercentageFactor(Variables, new DocumentLaTeXfraction(new DocumentLaTeXMax(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_min_MIN), minColumnStirrupDiameterECVM.MinValue),
                new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.coeff), minColumnStirrupDiameterECVM.MaxLongReinfDiameterCoeff, 2),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_l_max), minColumnStirrupDiameterECVM.MaxLongReinfDiameter))),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_l_min), minColumnStirrupDiameterECVM.Value))),
                EquationUnitSystem);

            AddEquation(v);
            AddReference(GetCodeReference(), GetCodeChapter());
        }

        /// <summary>
        /// The code part and the chapter are separate virtual methods, so a subclass can cite other
        /// ones while keeping the same equation.
        /// </summary>
        protected virtual string GetCodeReference() => "1-1";

        protected virtual string GetCodeChapter() => "9.5.3 (1)";
    }
}
