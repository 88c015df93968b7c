/*
 * Presents the AASHTO concrete tensile stress limit after prestress and before losses, citing
 * clause 5.9.2.3.1b. The result line is found in a table or passed in, and PresentEquation skips
 * null lines and those with a utilization of 10 or more. The right side is factor·λ·√fci. The
 * factor, and whether a lower cap applies, both depend on ExistBondedReinforcement. The unit
 * system decides how the root and the cap are written.
 */
using MelnoVex.Results;
using IxveTix;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation presenting the stress limit of the concrete during the phase after prestress, before losses
    /// </summary>
    public class ConcreteTensileBeforeLossesEquationAASHTO : HtmlEquation
    {
        public ConcreteTensileBeforeLossesEquationAASHTO(List<StressLimitationResultsLineVM> resultTable, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Takes the first line whose type is the tensile before-losses line and whose
            // CheckType is e5_9_2_3_1b. If there is none, resultLine stays null.
            var resultLine = resultTable.Find(x =>
                x is StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM
                && (x as StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM).CheckType == EStressLimitCheckTypeAAs.e5_9_2_3_1b)
                as StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM;
            PresentEquation(resultLine);
        }
        public ConcreteTensileBeforeLossesEquationAASHTO(StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM resultLine, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(resultLine);
        }

        private void PresentEquation(StressLimitationConcreteTensResultsBeforeLossesLineAASHTOVM resultLine)
        {
            if (resultLine is null || Numeric.IsMoreOrEqual(resultLine.UC, 10.0, 1e-6)) return;

            // Stress limit
            // factor*lambda*Sqrt(fc)
            var factorCoefficient = resultLine.ExistBondedReinforcement
                    ? new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.24, 2)
                    : new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.0948, 4);
            IDocumentValue docFc = null;
            IDocumentValue lower_limit_conc_tens_stress = null; //Lower limit for concrete tensile stress limit
            double lower_limit_value = 0.2;
            // METRIC writes the cap as 0.2 × 6.8947572931783 and puts the same constant inside the
            // root beside fci. Other unit systems show the bare 0.2 and √fci.
            if (_equationUnitSystem == UnitSystem.METRIC)
            {
                lower_limit_conc_tens_stress = new DocumentLaTeXTimes(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), lower_limit_value, 1),
                    new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 6.8947572931783, 3));
                docFc = new DocumentLaTeXSqrt(
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Fci), resultLine.Fc),
                        new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 6.8947572931783, 3)
                        ));
            }
            else
            {
                lower_limit_conc_tens_stress = new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), lower_limit_value, 1);
                docFc = new DocumentLaTeXSqrt(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fci), resultLine.Fc));
            }

            var dvRightSide = new DocumentLaTeXTimes(
                factorCoefficient,
                new DocumentDoubleValue(Variables.Variable(EnumVariable.ShearLambda), resultLine.Lambda),
                docFc);

            IDocumentValue sigmaLimitRight = null;
            // Only the case without bonded reinforcement shows the limit as min(factor·λ·√fci,
            // cap). With bonded reinforcement the product stands alone and the cap does not
            // appear.
            if(resultLine.ExistBondedReinforcement)
            {
                sigmaLimitRight = dvRightSide;
            }
            else
            {
                sigmaLimitRight = new DocumentLaTeXMin(dvRightSide, lower_limit_conc_tens_stress);
            }    

            // The left side is the stored Sigma_lim under the Sigma_c_lim_AASHTO symbol, the same
            // symbol the compressive before-losses equation uses.
            var equationStressLimit = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_c_lim_AASHTO), resultLine.Sigma_lim),
                sigmaLimitRight);
            AddEquation(equationStressLimit);

            AddReference("5.9.2.3.1b");
        }
    }
}
