/*
 * Collects the seventeen input quantities of the shear check as separate DocumentExpressValue
 * items, each pairing a symbol with its value from the detailed shear result. The constructor
 * fixes their order through its AddEquation calls. GetStringEquation joins them into one TeX
 * string and depends on that order, because it writes a different separator after two fixed
 * positions.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class ShearVariablesEquationEC23 : HtmlEquation
    {
        public ShearVariablesEquationEC23(ShearResultEC23VM resultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Items are added in display order, from index 0 (VEd) to index 16 (fywd). Inserting
            // or removing one shifts the positions where GetStringEquation changes its separator.
            var ved = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), resultVM.ShearCheckVM.ShearDetailedResult.VEd));
            AddEquation(ved);

            var bw = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), resultVM.ShearCheckVM.ShearDetailedResult.Bw));
            AddEquation(bw);

            var z = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Z), resultVM.ShearCheckVM.ShearDetailedResult.Z));
            AddEquation(z);

            var d = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.HightPrincipalTop), resultVM.ShearCheckVM.ShearDetailedResult.D));
            AddEquation(d);

            var dg = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.dg), resultVM.ShearCheckVM.ShearDetailedResult.Ddg));
            AddEquation(dg);

            var gammav = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.GammaV), resultVM.ShearCheckVM.ShearDetailedResult.GammaV));
            AddEquation(gammav);

            var acs = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.ACompress), resultVM.ShearCheckVM.ShearDetailedResult.Acs));
            AddEquation(acs);

            var av = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.AvCompl), resultVM.ShearCheckVM.ShearDetailedResult.Av));
            AddEquation(av);

            var fck = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.FckHeader), resultVM.ShearCheckVM.ShearDetailedResult.Fck));
            AddEquation(fck);

            var fcd = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), resultVM.ShearCheckVM.ShearDetailedResult.Fcd));
            AddEquation(fcd);

            var nu1 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Nu1), resultVM.ShearCheckVM.ShearDetailedResult.Nu));
            AddEquation(nu1);

            var theta = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Angle), resultVM.ShearCheckVM.ShearDetailedResult.Theta));
            AddEquation(theta);

            var aslten = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.AslTen), resultVM.ShearCheckVM.ShearDetailedResult.AslTens));
            AddEquation(aslten);

            var fyd = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), resultVM.ShearCheckVM.ShearDetailedResult.Fyd));
            AddEquation(fyd);

            var rholten = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.RhoLTen), resultVM.ShearCheckVM.ShearDetailedResult.RhoLTens));
            AddEquation(rholten);

            var asw = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.AswSpacing), resultVM.ShearCheckVM.ShearDetailedResult.Asw));
            AddEquation(asw);

            var fywd = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.FywdRebar), resultVM.ShearCheckVM.ShearDetailedResult.Fywd));
            AddEquation(fywd);
        }

        /// <summary>
        /// Replaces the base joining: every item is printed into one string, and each item except
        /// the last is followed by a TeX semicolon and then either Symbols.SemicolonSpace or, at
        /// two fixed positions, Symbols.Space.Tex.
        /// </summary>
        public override string GetStringEquation()
        {
            var stringFormula = string.Empty;

            // Indices are zero-based, so index 4 is dg and index 10 is nu1; the separator after
            // these two items differs from the rest.
            var indexFormula = 4;
            var secondIndexFormula = 10;
            for (var i = 0; i < equations.Count; i++)
            {
                stringFormula += equations[i].GetStringEquation();
                // No separator follows the last item, so 17 items get 16 separators.
                if (i < equations.Count - 1)
                {
                    stringFormula += Symbols.Semicolon.Tex;
                    // After item 4 the output gets Semicolon.Tex then Space.Tex; after item 3 it
                    // gets Semicolon.Tex then SemicolonSpace.
                    if (i == indexFormula || i == secondIndexFormula)
                    {
                        stringFormula += Symbols.Space.Tex;
                    }
                    else
                    {
                        stringFormula += Symbols.SemicolonSpace;
                    }
                }
            }
            return stringFormula;
        }
    }
}
