/*
 * Builds the displayed tensile stress limit for the AASHTO 5.9.2.3.2b check from one concrete
 * tension result line. The line comes either straight from the caller or from the first matching
 * entry in a result table. With an unbonded tendon, only the stored limit value is shown.
 * Otherwise the limit is shown as the smaller of k·λ·√fc and a cap, where k and the cap depend on
 * the exposure class. The clause reference is added only after an equation has been produced.
 */
using IxveTix;
using System.Collections.Generic;
using System.Web;

namespace MelnoVex.Document.Checks
{
    public class ConcreteTensileEquationAASHTO : HtmlEquation
    {
        public ConcreteTensileEquationAASHTO(List<Results.StressLimitationResultsLineVM> resultTable,
                                        DocumentSettings documentSettings,
                                        Variables variables)
            : base(documentSettings, variables)
        {
            // List.Find returns the first tension line whose check type is 5.9.2.3.2b, or null if
            // there is none; a null result is handled in PresentEquation.
            Results.StressLimitationConcreteTensResultsLineAASHTOVM resultLine = resultTable.Find(x => x is Results.StressLimitationConcreteTensResultsLineAASHTOVM && (x as Results.StressLimitationConcreteTensResultsLineAASHTOVM).CheckType == Results.EStressLimitCheckTypeAAs.e5_9_2_3_2b) as Results.StressLimitationConcreteTensResultsLineAASHTOVM;
            PresentEquation(resultLine);
        }
        public ConcreteTensileEquationAASHTO(Results.StressLimitationConcreteTensResultsLineAASHTOVM resultLine,
                                DocumentSettings documentSettings,
                                Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(resultLine);
        }

        private void PresentEquation(Results.StressLimitationConcreteTensResultsLineAASHTOVM resultLine)
        {
            // A null line adds no equation and no reference.
            if (resultLine == null)
                return;

            // With an unbonded tendon, the stored Sigma_lim is shown as a plain value, with no
            // formula.
            if (resultLine.ExistUnbondedTendon)
            {
                var docEquation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLimTens), resultLine.Sigma_lim), UnitSystem.NONE);
                AddEquation(docEquation);
            }
            else
            {
                // If UC is 10 or more, within a tolerance of 1e-6, the method returns before
                // AddReference, so the check gets neither an equation nor a reference.
                if (Numeric.IsMoreOrEqual(resultLine.UC, 10, 1e-06))
                    return;
                // ExposureClass is tested as bit flags. A line flagged as both C1 and C2 has no
                // single formula, so nothing is shown.
                if ((resultLine.ExposureClass & Results.ESegmentExposureClassAAs.C1) != 0 &&
                    (resultLine.ExposureClass & Results.ESegmentExposureClassAAs.C2) != 0)
                    return;

                // C1 uses k = 0.19, printed to 2 decimals. Any other class uses 0.0948, printed to
                // 4 decimals so that the last digits are not rounded away.
                DocumentConstantValue firstConstant = (resultLine.ExposureClass & Results.ESegmentExposureClassAAs.C1) != 0
                    ? new DocumentConstantValue(Variables.Variable(EnumVariable.TypeConstant), 0.19, 2)
                    : new DocumentConstantValue(Variables.Variable(EnumVariable.TypeConstant), 0.0948, 4);

                IDocumentValue LaTeXSecondConstant = null;
                IDocumentValue LaTeXSqrtValue = null;
                // The cap follows the same flag test: C1 gives 0.6, otherwise 0.3, printed to 1
                // decimal.
                double normalValue = (resultLine.ExposureClass & Results.ESegmentExposureClassAAs.C1) != 0 ? 0.6 : 0.3;
                // In SI output both the cap and the strength under the root are shown
                // multiplied by 6.8947572931783, printed to 3 decimals. For example, a cap of 0.3
                // appears as 0.3 × 6.895.
                if (_equationUnitSystem == UnitSystem.METRIC)
                {
                    LaTeXSecondConstant = new DocumentLaTeXTimesTwoConstants(new DocumentConstantValue(Variables.Variable(EnumVariable.TypeConstant), normalValue, 1),
                        new DocumentConstantValue(Variables.Variable(EnumVariable.TypeConstant), 6.8947572931783, 3));
                    // The root's argument is Fc times the same factor as the cap, so both terms of
                    // the min are printed on the same basis.
                    LaTeXSqrtValue = new DocumentLaTeXSqrt(new DocumentLaTeXTimesTwoConstants(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), resultLine.Fc), new DocumentConstantValue(Variables.Variable(EnumVariable.TypeConstant), 6.8947572931783, 3)));

                }
                else
                {
                    LaTeXSecondConstant = new DocumentConstantValue(Variables.Variable(EnumVariable.TypeConstant), normalValue, 1);
                    LaTeXSqrtValue = new DocumentLaTeXSqrt(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), resultLine.Fc));

                }

                // Forms the product k · λ · √(...). For a C1 line this reads 0.19 · λ · √fc.
                IDocumentValue LaTeXSecondValue = new DocumentLaTeXTimes(firstConstant,
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Lambda), resultLine.Lambda),
                    LaTeXSqrtValue);

                // Sigma_lim is taken from the result line as stored; the min(...) expression only
                // displays how the limit was obtained and is not evaluated here.
                DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLimTens), resultLine.Sigma_lim), new DocumentLaTeXMin(LaTeXSecondValue, LaTeXSecondConstant), UnitSystem.NONE);
                AddEquation(equation);

            }

            // Add the appropriate AASHTO reference
            AddReference("5.9.2.3.2b");
        }
    }
}
