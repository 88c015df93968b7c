/*
 * Shows the design yield strain as fyd divided by Es, computing the displayed result from the same
 * two values. A zero modulus gives 0 instead of dividing by zero.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public class EpsilonYdEc23 : HtmlEquation
    {
        public EpsilonYdEc23(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            var fyd = secondOrderEffectResultVM.Fyd;
            var es = secondOrderEffectResultVM.Es;
            var epsilonYd = Numeric.IsZero(es) ? 0.0 : fyd / es;

            // Example: fyd = 435 and Es = 200000 give 0.002175. The base curvature equation
            // derives the same value independently.
            var equEpsilon = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.ReinforcementYieldDeformationAtCriticalSection),
                    epsilonYd),
                new DocumentLaTeXDivide(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.ReinforcementYieldStress), fyd),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.ReinforcementElasticModulus), es)));

            AddEquation(equEpsilon);

            AddReference("", "0.7.3 (1)");
        }
    }
}
