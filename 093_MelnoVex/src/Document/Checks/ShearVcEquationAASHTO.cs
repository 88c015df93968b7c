/*
 * Renders the AASHTO concrete shear resistance Vc = 0.0316·β·λ·√f'c·bv·dv twice, the second time
 * with an extra constant factor 0.00262. One clause reference is attached to both. The layout uses
 * the equation and product types nested in VRdc62aEquation rather than the plain ones.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Builds both equation forms in the constructor and has no other members.
    /// </summary>
    public class ShearVcEquationAASHTO : HtmlEquation
    {
        public ShearVcEquationAASHTO(ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
           : base(documentSettings, variables)
        {

            // The outer product holds 0.0316, β, λ and an inner product of √f'c, bv and dv. λ is
            // taken from Lambda under the LAMBDADUCT label. For β = 2, λ = 1, f'c = 5, bv = 10 and
            // dv = 20, the shown expression gives 0.0632·2.236·200 ≈ 28.3.
            DocumentEquationInLine equation = new VRdc62aEquation.DocumentEquationInLineBreakInFirstEqual(
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.VC),
                       shearResultVM.ShearCheckVM.ShearDetailedResult.Vc),
                    new VRdc62aEquation.DocumentLaTeXTimesBreak(new DocumentConstantValue(Variables.Variable(EnumVariable.ONE), 0.0316, 4),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.BETA),
                        shearResultVM.ShearCheckVM.ShearDetailedResult.Beta),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.LAMBDADUCT),
                    shearResultVM.ShearCheckVM.ShearDetailedResult.Lambda),
                    new DocumentLaTeXTimes(new DocumentLaTeXSqrt(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc),
                    shearResultVM.ShearCheckVM.ShearDetailedResult.Fc)),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.BV),
                    shearResultVM.ShearCheckVM.ShearDetailedResult.Bv),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.DV),
                    shearResultVM.ShearCheckVM.ShearDetailedResult.Dv))), UnitSystem.NONE);
            AddEquation(equation);
            // Duplicates the first tree and appends 0.00262 to the inner product, so the same
            // inputs give about 28.3·0.00262 ≈ 0.074. Both trees must be edited together, and the
            // left side still shows the same stored Vc.
            DocumentEquationInLine equation2 = new VRdc62aEquation.DocumentEquationInLineBreakInFirstEqual(
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.VC),
                       shearResultVM.ShearCheckVM.ShearDetailedResult.Vc),
                    new VRdc62aEquation.DocumentLaTeXTimesBreak(new DocumentConstantValue(Variables.Variable(EnumVariable.ONE), 0.0316, 4),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.BETA),
                        shearResultVM.ShearCheckVM.ShearDetailedResult.Beta),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.LAMBDADUCT),
                    shearResultVM.ShearCheckVM.ShearDetailedResult.Lambda),
                    new DocumentLaTeXTimes(new DocumentLaTeXSqrt(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc),
                    shearResultVM.ShearCheckVM.ShearDetailedResult.Fc)),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.BV),
                    shearResultVM.ShearCheckVM.ShearDetailedResult.Bv),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.DV),
                    shearResultVM.ShearCheckVM.ShearDetailedResult.Dv),
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.ONE), "0.00262", true))), UnitSystem.NONE);
            AddEquation(equation2);
            // A single reference is added after both equations, so it covers the pair.
            AddReference("5.7.3.3-3");
        }
    }
}
