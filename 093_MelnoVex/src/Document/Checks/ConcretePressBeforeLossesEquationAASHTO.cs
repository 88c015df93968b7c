/*
 * Presents the AASHTO concrete compressive stress limit after prestress and before losses as σlim
 * = 0.65·fci, and cites clause 5.9.2.3.1a. The result line arrives either directly or by lookup in
 * a result table. PresentEquation adds nothing when that line is null or when its utilization
 * reaches 10, within a 1e-6 tolerance.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation presenting the stress limit of the concrete during the phase after prestress, before losses
    /// </summary>
    public class ConcretePressBeforeLossesEquationAASHTO : HtmlEquation
    {
        public ConcretePressBeforeLossesEquationAASHTO(List<StressLimitationResultsLineVM> resultTable, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The type test and the CheckType e5_9_2_3_1a must both match. The first such line
            // wins, and a table without one leaves resultLine null.
            var resultLine = resultTable.Find(x =>
                x is StressLimitationConcreteResultsBeforeLossesLineAASHTOVM
                && (x as StressLimitationConcreteResultsBeforeLossesLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_1a)
                as StressLimitationConcreteResultsBeforeLossesLineAASHTOVM;
            PresentEquation(resultLine);
        }

        public ConcretePressBeforeLossesEquationAASHTO(StressLimitationConcreteResultsBeforeLossesLineAASHTOVM resultLine, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(resultLine);
        }

        private void PresentEquation(StressLimitationConcreteResultsBeforeLossesLineAASHTOVM resultLine)
        {
            if (resultLine is null || Numeric.IsMoreOrEqual(resultLine.UC, 10.0, 1e-6)) return;
            // Stress limit
            //Factor*Fc, where Factor = 0.65
            var equationStressLimit = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_c_lim_AASHTO), resultLine.Sigma_lim),
                new DocumentLaTeXTimes(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.65, 2),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fci), resultLine.Fc)
                    ));
            AddEquation(equationStressLimit);

            AddReference("5.9.2.3.1a");
        }
    }
}
