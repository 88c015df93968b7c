/*
 * Lists the six inputs of the torsion stirrup spacing check from the
 * MaxTorsionStirrupsDistanceEC_UNE_VM result: spacing, perimeter u, d, alpha, shear force and
 * maximum shear resistance. A flag set by the constructor tells GetStringEquation whether the list
 * was filled, since that method reads the six entries by fixed index.
 */
using System.Text;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_2_3_3_EquationVariables: HtmlEquation
    {
        /// <summary>
        /// Set only after a result is found, just before the six entries are added; false means the
        /// list is empty.
        /// </summary>
        private bool hasResult;
        public Ec_UNE_9_2_3_3_EquationVariables(MelnoVex.Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is Results.MaxTorsionStirrupsDistanceEC_UNE_VM) as Results.MaxTorsionStirrupsDistanceEC_UNE_VM;

            if (vm == null) return;
            hasResult = true;


            var expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.SEPESTRIBOS), vm.Value),
                UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.PERIMETROUVUELTA), vm.U),
               UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.D),
              UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), vm.Alpha),
                 UnitSystem.NONE);
            AddEquation(expres);

            // vm.Ved is printed under the VrdCri variable symbol, as in the shear spacing
            // variables.
            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.VrdCri), vm.Ved),
                UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdmax), vm.Vrdmax),
                 UnitSystem.NONE);
            AddEquation(expres);


        }

        public override string GetStringEquation()
        {

            var result = new StringBuilder();
            // Without a result the empty builder's string is returned, which keeps the fixed
            // indexes below from running on an empty list.
            if (!hasResult) return result.ToString();

            // Indexes 0 to 5 follow the order of the AddEquation calls in the constructor; each
            // entry, the last included, ends with a semicolon and a space.
            result.Append(equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            result.Append(equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            result.Append(equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            result.Append(equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            result.Append(equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            result.Append(equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);

            return result.ToString();
        }
    }
}
