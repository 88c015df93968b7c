/*
 * Presents the AASHTO permanent-phase concrete stress limit as σlim = 0.45·fc and then cites
 * clause 5.9.2.3.2a-1. One constructor picks the matching line out of a result table, and the
 * other takes a line directly. Both pass the line to PresentEquation, which adds nothing for a
 * missing line or for one whose utilization is 10 or more.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation presenting the stress limit of the concrete during the phase perm
    /// </summary>
    public class ConcretePermEquationAASHTO : HtmlEquation
    {
        public ConcretePermEquationAASHTO(List<StressLimitationResultsLineVM> resultTable, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Takes the first line that is an AASHTO concrete line with the permanent check type.
            // If none matches, resultLine is null and PresentEquation returns without output.
            var resultLine = resultTable.Find(x =>
                x is StressLimitationConcreteResultsLineAASHTOVM
                && (x as StressLimitationConcreteResultsLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_2a_Perm)
                as StressLimitationConcreteResultsLineAASHTOVM;
            PresentEquation(resultLine);
        }

        public ConcretePermEquationAASHTO(StressLimitationConcreteResultsLineAASHTOVM resultLine, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(resultLine);
        }

        private void PresentEquation(StressLimitationConcreteResultsLineAASHTOVM resultLine)
        {
            if (resultLine is null || Numeric.IsMoreOrEqual(resultLine.UC, 10.0, 1e-6)) return;
            // Stress limit
            //Factor*Fc, where Factor = 0.45
            var equationStressLimit = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_c_perm_lim), resultLine.Sigma_lim),
                new DocumentLaTeXTimes(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.45, 2),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), resultLine.Fc)
                    ));
            AddEquation(equationStressLimit);

            AddReference("5.9.2.3.2a-1");
        }
    }
}
