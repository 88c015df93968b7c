/*
 * Shows the effective concrete modulus for a chosen EC check type as Er = Ecm / (1 + φ(t, tref)).
 * All three values are read from the first result line of that type. The equation is skipped when
 * no such line exists, or when the line carries no usable modulus.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23EcEffEquation : HtmlEquation
    {
        public StressLimEC23EcEffEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                        Results.StressLimitationResultVM stressLimitationResultVM,
                                        DocumentSettings documentSettings,
                                        Variables variables, EStressLimitCheckTypeEC23 checkType)
            : base(documentSettings, variables)
        {

            // checkType is chosen by the caller, so one class serves several checks. Only the
            // first matching line is used.
            Results.StressLimitationResultsLineEC23VM resultLine = stressLimitationResultVM.ResultTable.Find(x => x is Results.StressLimitationResultsLineEC23VM && (x as Results.StressLimitationResultsLineEC23VM).CheckType == checkType) as Results.StressLimitationResultsLineEC23VM;
            if (resultLine == null)
                return;
            // A modulus that is NaN, or zero within 1e-6, means no modulus was produced for this
            // line, and nothing is shown.
            if (double.IsNaN(resultLine.Emod) || Numeric.IsZero(resultLine.Emod, 1e-06))
                return;



            // The left side is the stored Emod, not recomputed here. For example, EcmTref = 33000
            // and FiTTref = 2 give 33000 / (1 + 2), which should agree with an Emod of 11000.
            var svgEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Er), resultLine.Emod), new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ecm), resultLine.EcmTref), new DocumentLaTeXPlus(new DocumentConstantValue(Variables.Variable(EnumVariable.TypeConstant), 1.0, 0), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fi_t_tref), resultLine.FiTTref))), UnitSystem.NONE);
            AddEquation(svgEq);



        }

    }
}
