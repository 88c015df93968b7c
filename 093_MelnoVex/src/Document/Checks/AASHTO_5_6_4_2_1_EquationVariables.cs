/*
 * Lists the input values behind a reinforcement area check, read from a MaxReinfAreaAASHTOVM found
 * among a DetailingRulesResultVM's results; nothing is added when none is found. As and Ag are
 * always listed first, and the prestressing values and fy follow only when a prestressing term is
 * present.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_6_4_2_1_EquationVariables : HtmlEquation
    {
        public AASHTO_5_6_4_2_1_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var maxAsVM = detailingRulesResultVM.Results.Find(c => c is Results.MaxReinfAreaAASHTOVM) as Results.MaxReinfAreaAASHTOVM;
            if (maxAsVM != null)
            {
                DocumentExpressValue equation;
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.As_mm2), maxAsVM.As), UnitSystem.METRIC);
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ag_mm2), maxAsVM.Ag), UnitSystem.METRIC);
                AddEquation(equation);
                // Prestressing is shown when either ApsFpu or Aps passes Numeric.IsMore. If
                // neither does, the list stops at two entries and fy is left out too.
                if (Numeric.IsMore(maxAsVM.ApsFpu) || Numeric.IsMore(maxAsVM.Aps))
                {
                    // Separate Aps and fpu entries need both values to pass. For example, Aps
                    // present but fpu not falls back to the single ApsFpu entry, giving four
                    // entries in all instead of five.
                    if (Numeric.IsMore(maxAsVM.Aps) && Numeric.IsMore(maxAsVM.Fpu))
                    {
                        equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Aps_mm2), maxAsVM.Aps), UnitSystem.METRIC);
                        AddEquation(equation);
                        equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpu_MPa), maxAsVM.Fpu), UnitSystem.METRIC);
                        AddEquation(equation);
                    }
                    else
                    {
                        equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.ApsFpu_N), maxAsVM.ApsFpu), UnitSystem.METRIC);
                        AddEquation(equation);
                    }
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy_MPa), maxAsVM.Fy), UnitSystem.METRIC);
                    AddEquation(equation);
                }
            }
        }

        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }        
    }
}
