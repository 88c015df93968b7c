/*
 * Adds the equation giving zeta1 as the square root of an expression that depends on the point
 * type. For plain reinforcement and for any type not listed, nothing is added.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Zeta1Equation : HtmlEquation
    {
        public Zeta1Equation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            IDocumentValue value;
            switch (crackWidthResultVM.PointType)
            {
                case PointType.eReinf:
                    // Returning here leaves this equation object with no equation.
                    return;
            case PointType.eTendon:
                // Tendon only: the root holds just zeta.
                value = new DocumentDoubleValue(Variables.Variable(EnumVariable.ezeta), crackWidthResultVM.Zeta);
                break;
            case PointType.eReinAndTendon:
                // Reinforcement with tendon: the root holds zeta times fis over the wire diameter
                // multiplied by its coefficient. For example, a diameter of 5 with coefficient 1.2
                // gives a divisor of 6.
                value = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.ezeta), crackWidthResultVM.Zeta),
                    new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.efis), crackWidthResultVM.Fis), new DocumentDoubleValue(Variables.Variable(EnumVariable.edwire), crackWidthResultVM.Wire_diam * crackWidthResultVM.Wire_diam_coeff)));
                break;
            default:
                return;
            }

            // Zeta1 on the left is read from the result and is not recomputed.
            var eq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.ezeta1), crackWidthResultVM.Zeta1), new DocumentLaTeXSqrt(value));
            AddEquation(eq);
        }
    }
}
