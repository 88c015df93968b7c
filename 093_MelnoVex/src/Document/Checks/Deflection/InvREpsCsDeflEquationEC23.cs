/*
 * Builds the report line for shrinkage curvature: kappa equals (Es over EcEffLSt8) times eps_cs
 * times (Sy over i_yGross) times a shown 0.001 factor. It then attaches a clause reference. All
 * values come from the caller, including the result kappa.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class InvREpsCsDeflEquationEC23 : HtmlEquation
    {
        public InvREpsCsDeflEquationEC23(double kappa, double es, double ecEff, double epsCs, double sy, double iyGross, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The modular ratio and the section ratio are separate fraction nodes, so each prints
            // as its own fraction. For example, 200000/10000 = 20, eps_cs 0.0003 and Sy/Iy 0.5
            // multiply to 20 × 0.0003 × 0.5 × 0.001 = 0.000003.
            var doubleEpsCs = new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.Es), es),
                                                                               new DocumentDoubleValue(Variables.Variable(EnumVariable.EcEffLSt8), ecEff)),
                                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.eps_cs), epsCs),
                                                    new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sy), sy),
                                                                              new DocumentDoubleValue(Variables.Variable(EnumVariable.i_yGross), iyGross)),
                                                    new DocumentKConstantValue(Variables.Variable(EnumVariable.constant), "0.001", true));
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.kappa), kappa), doubleEpsCs, UnitSystem.NONE));
            // The first argument is empty and the second holds the clause text. The reference is
            // added after the equation.
            AddReference(string.Empty, "9.3.3 (1)");
        }
    }
}
