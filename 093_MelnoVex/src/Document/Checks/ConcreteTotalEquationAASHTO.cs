/*
 * Shows the AASHTO 5.9.2.3.2a-1 total compressive stress limit as σ = 0.6 · φw · fc. The result
 * line either comes straight from the caller or is found in a result table. Every value shown is
 * read from the line; nothing is computed here.
 */
using IxveTix;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class ConcreteTotalEquationAASHTO : HtmlEquation
    {        
        public ConcreteTotalEquationAASHTO(List<Results.StressLimitationResultsLineVM> resultTable,
                                        DocumentSettings documentSettings,
                                        Variables variables)
            : base(documentSettings, variables)
        {
            // Takes the first compression line whose check type is e5_9_2_3_2a_Total. If there is
            // none, resultLine is null and PresentEquation returns at once.
            Results.StressLimitationConcretePressResultsLineAASHTOVM resultLine = resultTable.Find(x => x is Results.StressLimitationConcretePressResultsLineAASHTOVM && (x as Results.StressLimitationConcretePressResultsLineAASHTOVM).CheckType == Results.EStressLimitCheckTypeAAs.e5_9_2_3_2a_Total) as Results.StressLimitationConcretePressResultsLineAASHTOVM;
            PresentEquation(resultLine);
        }
        public ConcreteTotalEquationAASHTO(Results.StressLimitationConcretePressResultsLineAASHTOVM resultLine,                              
                                DocumentSettings documentSettings,
                                Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(resultLine);
        }
        private void PresentEquation(Results.StressLimitationConcretePressResultsLineAASHTOVM resultLine)
        {
            if (resultLine == null)
                return;
            // A UC of 10 or more, within 1e-6, suppresses both the equation and the reference.
            if (Numeric.IsMoreOrEqual(resultLine.UC, 10, 1e-06))
                return;

            // The left side is the stored Sigma_lim. For example, with φw = 1.0 and fc = 5, the
            // right side reads 0.6 · 1.0 · 5, next to a Sigma_lim of 3.
            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLimComp), resultLine.Sigma_lim), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.TypeConstant), 0.6, 1), new DocumentDoubleValue(Variables.Variable(EnumVariable.PhiW), resultLine.PhiW),new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), resultLine.Fc)), UnitSystem.NONE);
            AddEquation(equation);

            // Add the appropriate AASHTO reference
            AddReference("5.9.2.3.2a-1");
        }
    }
}
