using MelnoVex.Results;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_9_4_1_EquationVariables : HtmlEquation
    {
        public AASHTO_5_9_4_1_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var code = detailingRulesResultVM.Results.Find(c => c is MinSpacingPreTendonsAASHTOVM) as MinSpacingPreTendonsAASHTOVM;
            if (code != null)
            {
                DocumentExpressValue exp = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.dg), code.Dg));
                AddEquation(exp);

                exp = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.EDGE_DISTANCE_OF_TENDON), code.MinCenterDistance));
                AddEquation(exp);

                exp = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Diameter), code.DiameterTendon1));
                AddEquation(exp);

                // Uses the same Numeric.AreEquals test as AASHTO_5_9_4_1_Equation, so the listed
                // variables match the terms printed in that equation.
                if (!Numeric.AreEquals(code.DiameterTendon1, code.DiameterTendon2))
                {
                    exp = new DocumentExpressValue(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Diameter), code.DiameterTendon2));
                    AddEquation(exp);
                }

                exp = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SPACING_OF_TENDONS), code.Value));
                AddEquation(exp);
            }
        }

        /// <summary>
        /// Joins all added equations through GetStringEquationUsingStringBuilder.
        /// </summary>
        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
