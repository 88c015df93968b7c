/*
 * For one bending direction, renders the reduction factor as the square root of 0.5 times (1 +
 * 1/m), where m is the number of bearing members in that direction's result. The left-hand value
 * is read from the result and only displayed, not recomputed here. The right-hand tree just shows
 * how that value is derived. A clause reference is attached after the equation.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public class AlphaMEquationEc23 : HtmlEquation
    {
        public AlphaMEquationEc23(Results.SecondOrderEffectResultEC23VM secondOrderEffectResultECVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // Any direction other than Y selects the Z result and the Z symbols. The direction
            // result must be the EC23 subtype, because Alpham and BearingMembersNumber are read
            // from it.
            var dirVm = ((direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                    ? secondOrderEffectResultECVM.DirY
                    : secondOrderEffectResultECVM.DirZ) as Results.SecondOrderEffectResultDirectionEC23VM;

            var varAlphaM = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                ? EnumVariable.SecondOrder_AlphaMY
                : EnumVariable.SecondOrder_AlphaMZ;

            var varNutb = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                ? EnumVariable.NutbY
                : EnumVariable.NutbZ;

            // Example: with 4 bearing members the shown expression gives sqrt(0.5 × 1.25) ≈ 0.79.
            // The member count is printed with zero decimals.
            var equAlpham = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(varAlphaM), dirVm.Alpham),
                new DocumentLaTeXSqrt(
                    new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.Thousand), 0.5, 1),
                        new DocumentLaTeXparen(
                            new DocumentLaTeXPlus(
                                new DocumentConstantValue(Variables.Variable(EnumVariable.Thousand), 1.0),
                                new DocumentLaTeXfraction(
                                    new DocumentConstantValue(Variables.Variable(EnumVariable.Thousand), 1.0),
                                    new DocumentDoubleValue(Variables.Variable(varNutb), (double)dirVm.BearingMembersNumber, 0)))))));

            AddEquation(equAlpham);

            AddReference("", "7.2.1.2 (2)");
        }
    }
}
