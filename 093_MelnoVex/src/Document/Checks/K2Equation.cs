/*
 * Builds the report block for the factor k2 from the two strain values in the crack-width result.
 * If the strains differ in sign, only the stored k2 value is shown. If they share a sign, the
 * block shows k2 together with the expression (Eps1 + Eps2) / (2 · Eps1) and cites clause "7.3.4
 * (3)" under "1-1". The k2 shown always comes from the result object; the expression only displays
 * its inputs.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;
using System;

namespace MelnoVex.Document.Checks
{
    public class K2Equation : HtmlEquation
    {
        public K2Equation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Math.Sign gives -1, 0 or 1, so a zero strain paired with a nonzero one also takes
            // this branch. Math.Sign throws ArithmeticException when a strain is NaN.
            if (Math.Sign(crackWidthResultVM.Eps1) != Math.Sign(crackWidthResultVM.Eps2))
            {
                // There is no formula here, so no reference is added either.
                DocumentExpressValue documentEquation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.k2), crackWidthResultVM.K2), UnitSystem.NONE);

                AddEquation(documentEquation);
            } 
            else
            {
                // This renders k2 = (Eps1 + Eps2) / (2 · Eps1). For example, Eps1 = 2 and Eps2 = 1
                // give 3 / 4 = 0.75. The literal 2.0 is wrapped as a constant node with no-unit
                // formatting.
                DocumentEquationInLine documentEquationInLine =
                    new DocumentEquationInLine(
                                          new DocumentDoubleValue(Variables.Variable(EnumVariable.k2), crackWidthResultVM.K2),
                                          new DocumentLaTeXDivide(
                                              new DocumentLaTeXparen(new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.EPSIL_U_LOWER), crackWidthResultVM.Eps1),
                                                                                           new DocumentDoubleValue(Variables.Variable(EnumVariable.EPSIL_U2_LOWER), crackWidthResultVM.Eps2))),
                                              new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.ALPHA_LOWER), 2.0, (int)Constants.NoUnitFormat), new DocumentDoubleValue(Variables.Variable(EnumVariable.EPSIL_U_LOWER), crackWidthResultVM.Eps1))
                                             ),    
                                          UnitSystem.NONE);

                AddEquation(documentEquationInLine);

                AddReference("1-1", "7.3.4 (3)");
            }
        }


    }
}
