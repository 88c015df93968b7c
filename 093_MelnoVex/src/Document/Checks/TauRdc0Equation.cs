/*
 * Prints the equation for tau_Rdc_0 from the detailed shear result. It is 0.66/γV times a
 * bracketed product of 100, ρl, fck and dg over a denominator, raised to the power given by the
 * integers 1 and 3. The denominator is chosen first and then optionally multiplied by Kvp, and the
 * same denominator node feeds both a metric and an imperial equation. The imperial form differs
 * only by an extra 0.276 constant factor.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class TauRdc0Equation : HtmlEquation
    {
        public TauRdc0Equation(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            ShearItemResultDetailedEC23VM shearItemResultDetailedVM = shearResultVM.ShearCheckVM.ShearDetailedResult;
            IDocumentValue denOmegservat;
            denOmegservat = new DocumentDoubleValue(Variables.Variable(EnumVariable.D), shearItemResultDetailedVM.D);
            // The denominator defaults to D and switches to Av when Acs is at most 4·D, using
            // Numeric's comparison rather than a plain operator. For example, D = 500 and Acs =
            // 1800 give 1800 ≤ 2000, so Av is printed, while Acs = 2100 keeps D.
            if (Numeric.IsLessOrEqual(shearItemResultDetailedVM.Acs, 4 * shearItemResultDetailedVM.D))
            {
                denOmegservat = new DocumentDoubleValue(Variables.Variable(EnumVariable.Av_Edg), shearItemResultDetailedVM.Av);
            }

            IDocumentValue kvconc;

            // Kvp is printed as an extra factor only when it differs from 1. A value of 1 leaves
            // the denominator as the bare D or Av chosen above.
            if (!Numeric.AreEquals(shearItemResultDetailedVM.Kvp, 1))
            {
                var denOmegservatkvc = new DocumentLaTeXTimes(denOmegservat,
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.k_v_conc), shearItemResultDetailedVM.Kvp));
                kvconc = denOmegservatkvc;
            }
            else
            {
                kvconc = denOmegservat;
            }

            // Metric form, added first; its right side has no scaling constant.
            DocumentEquationInLine equation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.tau_Rdc_0), shearItemResultDetailedVM.TauRdc0),
               new DocumentLaTeXTimes(
                   new DocumentLaTeXfraction(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.k_0_66), 0.66, 2),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.GammaV), shearItemResultDetailedVM.GammaV)),
                    new DocumentLaTeXPowerIntInt(
                        new DocumentLaTeXparen(new DocumentLaTeXTimes(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.k_100), 100.0, 0),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.RhoLTens), shearItemResultDetailedVM.RhoLTens),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), shearItemResultDetailedVM.Fck),
                            new DocumentLaTeXfraction(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.dg), shearItemResultDetailedVM.Ddg),
                                kvconc)
                            )
                           ),
                       1, 3)), UnitSystem.METRIC);
            AddEquation(equation);
                // Repeats the metric tree node for node and appends the 0.276 constant as a
                // further factor, so an edit to the formula must be made in both trees to keep
                // them in step.
                DocumentEquationInLine equationImp = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.tau_Rdc_0), shearItemResultDetailedVM.TauRdc0),
               new DocumentLaTeXTimes(
                   new DocumentLaTeXfraction(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.k_0_66), 0.66, 2),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.GammaV), shearItemResultDetailedVM.GammaV)),
                    new DocumentLaTeXPowerIntInt(
                        new DocumentLaTeXparen(new DocumentLaTeXTimes(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.k_100), 100.0, 0),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.RhoLTens), shearItemResultDetailedVM.RhoLTens),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), shearItemResultDetailedVM.Fck),
                            new DocumentLaTeXfraction(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.dg), shearItemResultDetailedVM.Ddg),
                                kvconc)
                            )
                           ),
                       1, 3), new DocumentKConstantValue(Variables.Variable(EnumVariable.k_0_276), "0.276", true)), UnitSystem.IMPERIAL);
            AddEquation(equationImp);
            AddReference("", "8.2.2 (2)");
        }
    }
}
