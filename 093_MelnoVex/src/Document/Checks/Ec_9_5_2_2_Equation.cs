/*
 * Produces the inline equation for the 9.5.2 (2) minimum total longitudinal reinforcement check.
 * OnInitilize calls PresentEquation, which gets the limit expression from GetCodeFormula. That
 * limit goes over the provided area Value in a fraction equated to CheckValue. The reference's
 * code part comes from GetEquationCodeVersionVariables. Each formula piece, the code part and the
 * coefficient digit count is a protected virtual method, so a subclass can replace one without
 * rebuilding the rest.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation for Commission's regulation: 9.5.2 (2) - Minimum total longitudinal reinforcement.
    /// </summary>
    public class Ec_9_5_2_2_Equation : HtmlEquation
    {
        private readonly MinTotalLongReinfAsECVM minTotalLongReinfAsECVM;

        public Ec_9_5_2_2_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this.minTotalLongReinfAsECVM = detailingRulesResultVM.Results.Find(c => c is MinTotalLongReinfAsECVM) as MinTotalLongReinfAsECVM;
        }

        public Ec_9_5_2_2_Equation(MinTotalLongReinfAsECVM minTotalLongReinfAsECVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this.minTotalLongReinfAsECVM = minTotalLongReinfAsECVM;
        }

        protected override void OnInitilize()
        {
            PresentEquation();
        }

        private void PresentEquation()
        {
            IDocumentValue codeFormula = GetCodeFormula(minTotalLongReinfAsECVM);
            var v = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.phi_min), minTotalLongReinfAsECVM.CheckValue), new DocumentLaTeXfraction(codeFormula, new DocumentDoubleValue(Variables.Variable(EnumVariable.As_min), minTotalLongReinfAsECVM.Value)), EquationUnitSystem);
            AddEquation(v);
            AddReference(GetEquationCodeVersionVariables(minTotalLongReinfAsECVM), "9.5.2 (2)");
        }

        /// <summary>
        /// The limit is the force term alone when Numeric.IsZero treats CoeffConcreteArea as zero,
        /// otherwise the larger of both terms. Example: a coefficient of 0.002 renders as max(force
        /// term, 0.002·Ac), while 0 renders only the force term.
        /// </summary>
        protected virtual IDocumentValue GetCodeFormula(MinTotalLongReinfAsECVM vm)
        {
            IDocumentValue vForce = GetForceFormula(vm);

            if (Numeric.IsZero(vm.CoeffConcreteArea))
                return vForce;

            IDocumentValue vConcreteArea = GetConcreteAreaFormula(vm);

            return new DocumentLaTeXMax(vForce, vConcreteArea);
        }

        protected virtual IDocumentValue GetForceFormula(MinTotalLongReinfAsECVM vm)
        {
            // Force term: CoeffForce shown with 2 digits, times NEd written inside an absolute
            // value, divided by Fyd. Only the magnitude of the axial force appears in the shown
            // expression.
            var vFull = new DocumentLaTeXDivide(
                   new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.coeff), vm.CoeffForce, 2), new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), vm.NEd))),
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), vm.Fyd));

            var v = vFull as IDocumentValue;

            // Only under the metric unit system is the quotient multiplied by a displayed constant
            // "10"; other unit systems show the quotient alone.
            if (_equationUnitSystem == UnitSystem.METRIC)
                v = new DocumentLaTeXTimes(vFull, new DocumentKConstantValue(Variables.Variable(EnumVariable.coeff), "10", true));

            return AppendPercentageFactor(Variables, v);
        }

        /// <summary>
        /// Ac is switched to the AREINF area unit before display, and the coefficient's digit count
        /// comes from GetCoeffConcreteAreaNumberOfDigit, which is 3 unless overridden.
        /// </summary>
        protected virtual IDocumentValue GetConcreteAreaFormula(MinTotalLongReinfAsECVM vm) => AppendPercentageFactor(Variables,
                      new DocumentLaTeXTimes(
                     new DocumentConstantValue(Variables.Variable(EnumVariable.coeff), vm.CoeffConcreteArea, GetCoeffConcreteAreaNumberOfDigit()),
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac).ChangeSettingsUnitTo(this.Variables.Units.AREINF), vm.Ac)));

        protected virtual string GetEquationCodeVersionVariables(MinTotalLongReinfAsECVM vm) => "1-1";

        protected virtual int GetCoeffConcreteAreaNumberOfDigit() => 3;
    }
}
