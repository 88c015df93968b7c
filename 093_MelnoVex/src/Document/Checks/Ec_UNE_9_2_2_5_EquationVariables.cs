/*
 * Lists the five inputs of the minimum shear reinforcement ratio equation (Fctm, Fyk, bw, Asw and
 * alpha) from the MinShearRatioEC_UNE_VM result. They are joined through the shared
 * GetStringEquationUsingStringBuilder helper.
 */
using IxveTix;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_2_2_5_EquationVariables: HtmlEquation
    {
        public Ec_UNE_9_2_2_5_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MinShearRatioEC_UNE_VM) as MinShearRatioEC_UNE_VM;

            // With no matching result the equations list stays empty.
            if (vm == null) return;

            // Entries are listed in this order, which differs from the order in which the terms
            // appear in the equation.
            var expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), vm.Fctm),
                UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), vm.Fyk),
                UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.ANCHORECUANTIAMIN), vm.Bw),
                UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.AREAESTRIBOS), vm.Asw),
              UnitSystem.NONE);
            AddEquation(expres);



            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), vm.Alpha),
                UnitSystem.NONE);
            AddEquation(expres);


        }


        public override string GetStringEquation()
        {
            // Hands the whole inherited list to the base helper, so any entries added here are
            // printed in order.
            return GetStringEquationUsingStringBuilder(equations);
        }

    }
}
