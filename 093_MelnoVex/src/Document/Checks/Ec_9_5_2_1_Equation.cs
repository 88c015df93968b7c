/*
 * Builds the document entry for the minimum longitudinal bar diameter check. The
 * MinColumnLongReinfDiameterECVM result is either picked from a detailing results list or handed
 * in directly. When the base class calls OnInitilize, PresentEquation adds one inline equation:
 * CheckValue equals LimitValue over Value, passed through AppendPercentageFactor. A reference to
 * clause 9.5.2 (1) follows, and a missing result leaves the equation list empty.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation for Commission's regulation: 9.5.2 (1) - Minimum column longitudinal reinforcement diameter.
    /// </summary>
    public class Ec_9_5_2_1_Equation : HtmlEquation
    {
        private readonly MinColumnLongReinfDiameterECVM minColumnLongReinfDiameterECVM;

        public Ec_9_5_2_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Find returns the first entry of the matching type, or null when there is none. That
            // null is handled in PresentEquation, not here.
            this.minColumnLongReinfDiameterECVM = detailingRulesResultVM.Results.Find(c => c is MinColumnLongReinfDiameterECVM) as MinColumnLongReinfDiameterECVM;
        }

        public Ec_9_5_2_1_Equation(MinColumnLongReinfDiameterECVM minColumnLongReinfDiameterECVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this.minColumnLongReinfDiameterECVM = minColumnLongReinfDiameterECVM;
        }

        protected override void OnInitilize()
        {
            PresentEquation();
        }

        private void PresentEquation()
        {
            // Without a result nothing is added, not even the reference, so the entry renders
            // empty rather than failing.
            if (minColumnLongReinfDiameterECVM == null)
                return;

            var v = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_min), minColumnLongReinfDiameterECVM.CheckValue),
            AppendPercentageFactor(Variables, new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_min_MIN), minColumnLongReinfDiameterECVM.LimitValue),
                                                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_l_min), minColumnLongReinfDiameterECVM.Value))),
                                                                       EquationUnitSystem);
            AddEquation(v);
            AddReference(GetCodeReference(), "9.5.2 (1)");
        }

        /// <summary>
        /// Subclasses can override this to cite another code part; the returned string becomes the
        /// first argument of AddReference.
        /// </summary>
        protected virtual string GetCodeReference() => "1-1";
    }
}
