/*
 * Lists the stirrup spacing, d, the shear force and the maximum shear resistance from the
 * MaxShearStirrupsDistanceEC_UNE_VM result as the inputs of the shear stirrup spacing check.
 */
using System.Text;
using IxveTix;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_2_2_6_EquationVariables: HtmlEquation
    {
       
        public Ec_UNE_9_2_2_6_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM,  DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MaxShearStirrupsDistanceEC_UNE_VM) as MaxShearStirrupsDistanceEC_UNE_VM;

            // Without a matching result nothing is listed.
            if (vm == null) return;

            var expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.SEPESTRIBOS), vm.Value),
                 UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.D),
                 UnitSystem.NONE);
            AddEquation(expres);


            // vm.Ved is printed under the VrdCri variable symbol.
            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.VrdCri), vm.Ved),
                 UnitSystem.NONE);
            AddEquation(expres);


            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdmax), vm.Vrdmax),
                UnitSystem.NONE);
            AddEquation(expres);



        }


        /// <summary>
        /// Joins however many entries the constructor added, each followed by a semicolon and a
        /// space, so with no result it returns an empty string rather than failing.
        /// </summary>
        public override string GetStringEquation()
        {
            var result = new StringBuilder();

            foreach (var item in equations)
            {
                result.Append(item.GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            }

            return result.ToString();
        }
    }
}
