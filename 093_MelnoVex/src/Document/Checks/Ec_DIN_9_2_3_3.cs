/*
 * Renders the DIN 9.2.3 (3) maximum stirrup spacing check for torsion and lists its inputs. It
 * follows the same two-class pattern as the shear spacing check, but adds an extra limit taken
 * from U. Both classes look up a MaxTorsionStirrupsDistanceEC_DIN_VM in a DetailingRulesResultVM,
 * and the equation class also accepts one directly. The equation class adds one inline equation
 * comparing the actual spacing with the smallest limit, plus a reference. The variables class adds
 * up to six value rows, with a flag that tells its string output whether the optional Fck row
 * exists.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec_DIN_9_2_3_3_Equation : HtmlEquation
    {
        public Ec_DIN_9_2_3_3_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            if (detailingRulesResultVM.Results.Find(c => c is MaxTorsionStirrupsDistanceEC_DIN_VM) is MaxTorsionStirrupsDistanceEC_DIN_VM vm)
            {
                PresentEquation(vm);
            }
        }

        public Ec_DIN_9_2_3_3_Equation(MaxTorsionStirrupsDistanceEC_DIN_VM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        /// <summary>
        /// Without a MaxDistValue the height limit is gamma·CoeffH × H; with one it is
        /// min(gamma·CoeffH × H, SMAX), as in the shear spacing check.
        /// </summary>
        void PresentEquation(MaxTorsionStirrupsDistanceEC_DIN_VM vm)
        {
            IDocumentValue equation = null;
            if (Numeric.IsZero(vm.MaxDistValue))
            {
                equation = new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.gamma), vm.CoeffH, 2),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak), vm.H));
            }
            else
            {
                equation = new DocumentLaTeXMin(
                                     new DocumentLaTeXTimes(
                                            new DocumentConstantValue(Variables.Variable(EnumVariable.gamma), vm.CoeffH, 2),
                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak), vm.H)),
                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.SMAX), vm.MaxDistValue));
            }

            // The allowed spacing nests two minimums: min(U / 8, height limit). With U 1600,
            // CoeffH 0.75, H 400 and MaxDistValue 300, the denominator renders as min(1600 / 8,
            // min(0.75 · 400, 300)), under MAXDIST = vm.Value.
            IDocumentValue equationToPrinter = new DocumentLaTeXfraction(
                                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.MAXDIST), vm.Value), new DocumentLaTeXMin(
                                                    new DocumentLaTeXDivide(
                                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.U), vm.U),
                                                        new DocumentConstantValue(Variables.Variable(EnumVariable.gamma), 8, 0)), equation));

            // The left side shows vm.CheckValue from the view model; nothing in the rendered tree
            // is evaluated here.
            DocumentEquation documentEquation =
                new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Value), vm.CheckValue),
                                           AppendPercentageFactor(Variables, equationToPrinter), UnitSystem.NONE);

            AddEquation(documentEquation);
            AddReference("DIN 1-1", "9.2.3 (3)");
        }
    }

    public class Ec_DIN_9_2_3_3_EquationVariables : HtmlEquation
    {
        /// <summary>
        /// True only after the Fck row is added, so GetStringEquation can index six entries.
        /// </summary>
        bool breakLine = false;
        public Ec_DIN_9_2_3_3_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Rows are added in the fixed order MAXDIST, Ak, VEd, VRdc, VRdmax, and the output
            // string keeps that order. With no matching view model the list stays empty.
            if (detailingRulesResultVM.Results.Find(c => c is MaxTorsionStirrupsDistanceEC_DIN_VM) is MaxTorsionStirrupsDistanceEC_DIN_VM vm)
            {



                DocumentExpressValue documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.MAXDIST), vm.Value), UnitSystem.NONE);
                AddEquation(documentExpressValue);

                documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak), vm.H), UnitSystem.NONE);
                AddEquation(documentExpressValue);

                documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), vm.Ved), UnitSystem.NONE);
                AddEquation(documentExpressValue);

                documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdc), vm.Vrdc), UnitSystem.NONE);
                AddEquation(documentExpressValue);

                documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdmax), vm.Vrdmax), UnitSystem.NONE);
                AddEquation(documentExpressValue);
                // A zero Fck, by Numeric.IsZero, leaves five rows and breakLine false.
                if (!Numeric.IsZero(vm.Fck))
                {
                    breakLine = true;
                    documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), vm.Fck), UnitSystem.NONE);
                    AddEquation(documentExpressValue);
                }
            }
        }
        public override string GetStringEquation()
        {
            if (breakLine)
            {
                // Index-based join of the six rows, each followed by a semicolon and a space,
                // matching the loop's output.
                return $"{equations[0].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[1].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[2].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[3].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[4].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[5].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}";
            }

            // Handles five rows, or none, giving an empty string when no view model was found.
            System.Text.StringBuilder sb = new();
            foreach (var item in equations)
            {
                sb.Append($"{item.GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}");
            }

            return sb.ToString();
        }
    }
}
