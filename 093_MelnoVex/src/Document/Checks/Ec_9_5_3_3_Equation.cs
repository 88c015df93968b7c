/*
 * Renders the 9.5.3 (3) stirrup spacing check as one inline equation, built when OnInitilize calls
 * PresentEquation; it is skipped when no MaxStirrupsDistanceColumnECVM is available. The provided
 * spacing Value goes over the smallest of three limits: DiameterCoeff times the smallest
 * longitudinal bar diameter, the smallest cross-section dimension, and the fixed spacing MaxValue.
 * The fraction passes through AppendPercentageFactor and is equated to CheckValue, and a 9.5.3 (3)
 * reference follows.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation for Commission's regulation: 9.5.3 (3)- Longitudinal distance of stirrups.
    /// </summary>
    public class Ec_9_5_3_3_Equation : HtmlEquation
    {
        private readonly MaxStirrupsDistanceColumnECVM maxStirrupsDistanceColumnECVM;

        public Ec_9_5_3_3_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this.maxStirrupsDistanceColumnECVM = detailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnECVM) as MaxStirrupsDistanceColumnECVM;
        }

        public Ec_9_5_3_3_Equation(MaxStirrupsDistanceColumnECVM maxStirrupsDistanceColumnECVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this.maxStirrupsDistanceColumnECVM = maxStirrupsDistanceColumnECVM;
        }

        protected override void OnInitilize() => PresentEquation();

        private void PresentEquation()
        {
            if (maxStirrupsDistanceColumnECVM == null)
            {
                return;
            }

            // The fixed spacing MaxValue, labelled smax, becomes the third candidate of the min
            // term below.
            IDocumentValue maxSmin = new DocumentDoubleValue(Variables.Variable(EnumVariable.smax), maxStirrupsDistanceColumnECVM.MaxValue);

            var v = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_min), maxStirrupsDistanceColumnECVM.CheckValue),
                AppendPercentageFactor(Variables, new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.s_min), maxStirrupsDistanceColumnECVM.Value),
                new DocumentLaTeXMin(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.coeff), maxStirrupsDistanceColumnECVM.DiameterCoeff, 0),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_l_min), maxStirrupsDistanceColumnECVM.MinDiameter)),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.h0), maxStirrupsDistanceColumnECVM.MinCssDimension), maxSmin))),
                EquationUnitSystem);

            AddEquation(v);
            AddReference(GetEquationCodeVersionVariables(), "9.5.3 (3)");
        }

        /// <summary>
        /// Virtual so a subclass can cite another code part; the returned string is the first
        /// argument of AddReference.
        /// </summary>
        protected virtual string GetEquationCodeVersionVariables() => "1-1";
    }
}
