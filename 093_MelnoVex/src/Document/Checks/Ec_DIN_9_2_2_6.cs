/*
 * Renders the DIN 9.2.2 (6) maximum stirrup spacing check for shear and lists its inputs. Both
 * classes read a MaxShearStirrupsDistanceEC_DIN_VM found in a DetailingRulesResultVM, and the
 * equation class can also take one directly. The equation class shows the actual spacing over the
 * allowed spacing. The allowed spacing is either a plain product or a minimum against a separate
 * cap. The variables class collects up to six value rows and keeps a flag for whether the optional
 * Fck row was added, which its string output relies on.
 */
using System.Text;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec_DIN_9_2_2_6_Equation : HtmlEquation
    {
        public Ec_DIN_9_2_2_6_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            if (detailingRulesResultVM.Results.Find(c => c is MaxShearStirrupsDistanceEC_DIN_VM) is MaxShearStirrupsDistanceEC_DIN_VM vm)
            {
                PresentEquation(vm);
            }
        }

        public Ec_DIN_9_2_2_6_Equation(MaxShearStirrupsDistanceEC_DIN_VM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        void PresentEquation(MaxShearStirrupsDistanceEC_DIN_VM vm)
        {
            IDocumentValue equation = null;
            // A MaxDistValue that Numeric.IsZero treats as zero means there is no separate cap, so
            // the denominator is just gamma·CoeffH × H. Otherwise it becomes min(gamma·CoeffH × H,
            // SMAX). For CoeffH 0.7, H 500 and MaxDistValue 300, the denominator renders as
            // min(0.7 · 500, 300).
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

            // Value sits over the allowed spacing. The result shown on the left is vm.CheckValue
            // as supplied, not a value evaluated from this tree.
            IDocumentValue equationToPrinter = new DocumentLaTeXfraction(
                                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.MAXDIST), vm.Value), equation);

            DocumentEquation documentEquation =
                new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Value), vm.CheckValue),
                                           AppendPercentageFactor(Variables, equationToPrinter), UnitSystem.NONE);

            AddEquation(documentEquation);
            AddReference("DIN 1-1", "9.2.2 (6)");
        }
    }

    public class Ec_DIN_9_2_2_6_EquationVariables : HtmlEquation
    {
        /// <summary>
        /// Set only when the Fck row is appended, so true means equations holds exactly six
        /// entries.
        /// </summary>
        bool breakLine = false;
        public Ec_DIN_9_2_2_6_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            if (detailingRulesResultVM.Results.Find(c => c is MaxShearStirrupsDistanceEC_DIN_VM) is MaxShearStirrupsDistanceEC_DIN_VM vm)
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
                // Fck is shown only when non-zero; a zero Fck leaves five rows and breakLine
                // false.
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
                // Writes the six rows by index, each followed by a semicolon and a space, which is
                // the same pattern the loop below produces.
                return $"{equations[0].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[1].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[2].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[3].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[4].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}{equations[5].GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}";
            }

            // This path handles five rows, or an empty list when no matching view model was found,
            // which yields an empty string.
            StringBuilder sb = new();
            foreach (var item in equations)
            {
                sb.Append($"{item.GetStringEquation()}{Symbols.Semicolon.Tex}{Symbols.Space.Tex}");
            }

            return sb.ToString();
        }
    }
}
