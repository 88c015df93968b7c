/*
 * Renders VRdc as a single equation, (I_·bw_prince / Sdsh_slash)·√(Fctd² + AlphaL·Sigma_cp·Fctd).
 * It reads InertiaMoment, BwPrinc, AreaMoment, Fctd, AlphaL and Sigma_cp from the detailed shear
 * result.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class VRdc64Equation : HtmlEquation
    {
        public VRdc64Equation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Fctd appears twice, squared inside the root and again as the last factor of the
            // AlphaL·Sigma_cp·Fctd term, and both copies read the same field. The unit system is
            // default(IxveTix.UnitSystem), so no separate metric and imperial pair is built.
            DocumentEquationInLine equationEnLine = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdc), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdc),
                new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.I_), shearResultVM.ShearCheckVM.ShearDetailedResult.InertiaMoment),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.bw_prince), shearResultVM.ShearCheckVM.ShearDetailedResult.BwPrinc)),
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.Sdsh_slash), shearResultVM.ShearCheckVM.ShearDetailedResult.AreaMoment)),
                 new DocumentLaTeXSqrt(new DocumentLaTeXPlus(new DocumentLaTeXPowerDouble(new DocumentLaTeXparen(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctd), shearResultVM.ShearCheckVM.ShearDetailedResult.Fctd)),
                new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 2, 0)),
                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Shear_AlphaL), shearResultVM.ShearCheckVM.ShearDetailedResult.AlphaL),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_cp), shearResultVM.ShearCheckVM.ShearDetailedResult.Sigma_cp),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctd), shearResultVM.ShearCheckVM.ShearDetailedResult.Fctd))))),
                default(IxveTix.UnitSystem));
            AddEquation(equationEnLine);

            // Cites paragraph (2) of the clause whose paragraph (1) is cited by the VRdc62
            // equations.
            AddReference("1-1", "6.2.2 (2)");
        }
    }
}
