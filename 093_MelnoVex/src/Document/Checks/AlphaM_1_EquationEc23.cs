/*
 * Shows the resultant angle minus the main-axis angle as one subtraction, e.g. 30 − 10 = 20. The
 * result is computed from the same two values it displays.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public class AlphaM_1_EquationEc23 : HtmlEquation
    {
        public AlphaM_1_EquationEc23(Results.SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // There is no direction argument: both operands come from the overall result rather
            // than from a Y or Z direction result.
            var equAlpham = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SecondOrder_AlphaM_1_Res),
                    secondOrderEffectResultVM.SecondOrder_AlphaMRes - secondOrderEffectResultVM.MainAxisAngle),
                new DocumentLaTeXMinus(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SecondOrder_AlphaMRes),
                        secondOrderEffectResultVM.SecondOrder_AlphaMRes),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SecondOrderMainAxisAngle),
                        secondOrderEffectResultVM.MainAxisAngle)));

            AddEquation(equAlpham);
        }
    }
}
