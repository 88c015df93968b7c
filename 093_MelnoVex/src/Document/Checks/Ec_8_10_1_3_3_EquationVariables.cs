/*
 * Builds a list of name = value lines for the duct spacing check from the first
 * MinPostTendonDuctSpacingECVM in the results. The fixed order is duct diameter, optional k1,
 * minimum clear distance, optional dg and k2, then the resulting spacing. When no such entry
 * exists, the list stays empty. GetStringEquation joins the lines with the shared string builder
 * helper.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using System;

namespace MelnoVex.Document.Checks
{
    public class Ec_8_10_1_3_3_EquationVariables : HtmlEquation
    {

        public Ec_8_10_1_3_3_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
        : base(documentSettings, variables)
        {
            var equationVM = detailingRulesResultVM.Results.Find(c=> c is MinPostTendonDuctSpacingECVM ) as MinPostTendonDuctSpacingECVM;
            if (equationVM != null)
            {
                DocumentEquation equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.PhiL), equationVM.DuctDiameter));
                AddEquation(equation);

                // k1 is listed only when it is not 1, so K1 = 1.0 adds no line here.
                if (!Numeric.AreEquals(1, equationVM.K1))
                {
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.k1_EC), equationVM.K1));
                    AddEquation(equation);
                }

                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Min_Clear_Distance_Between_Ducts), equationVM.MinDistance));
                AddEquation(equation);

                // dg and k2 are listed together, and only when both are above zero, so Dg = 16
                // with K2 = 0 lists neither.
                if (Numeric.IsMore(equationVM.Dg, 0) && Numeric.IsMore(equationVM.K2, 0))
                {
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.dg),equationVM.Dg));
                    AddEquation(equation);

                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.k2), equationVM.K2));
                    AddEquation(equation);
                }
               

                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.MinPreTendonsSpacing_EC), equationVM.Value ));
                AddEquation(equation);
            }
            
        }


        public override String GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }

    }
    
}
