/*
 * Collects the input values behind the minimum longitudinal reinforcement result as a list of
 * separate value expressions and joins them into one semicolon-separated string. The constructor
 * looks up the first MinLongReinfAsForCrackWidthVM among the detailing results. It then appends
 * kc, k, fct,eff and Act in that fixed order, followed by either the fyd,min limit or the fyk
 * pair. Optional sigma_p and r entries come last. The constructor also sets breakLine, which
 * GetStringEquation reads to pick its joining path.
 */
using System;
using System.Linq;
using System.Text;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_7_3_2_2_EquationVariables : HtmlEquation
    {
        /// <summary>
        /// Set only inside the constructor, and only when a sigma_p or r entry is added; it is true
        /// in that case only if the fyk branch was taken.
        /// </summary>
        private readonly bool breakLine;

        /// <summary>
        /// When no MinLongReinfAsForCrackWidthVM is among the results, no expressions are added and
        /// breakLine stays false, so GetStringEquation returns an empty string.
        /// </summary>
        public Ec_7_3_2_2_EquationVariables(DetailingRulesResultVM detailingRulesResultVM,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            var resultVm = detailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidthVM) as MinLongReinfAsForCrackWidthVM;
            if (resultVm != null)
            {
                DocumentExpressValue val2;
                val2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.KC), resultVm.Kc));
                AddEquation(val2);

                val2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.K), resultVm.K));
                AddEquation(val2);

                val2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.FceEff), resultVm.Fce_eff));
                AddEquation(val2);

                val2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Act), resultVm.Act));
                AddEquation(val2);

                // A zero AllLayersFyk switches the list to a single fyd,min entry showing
                // LimitValue. This check also keeps the ratio below from dividing by zero.
                if (Numeric.IsZero(resultVm.AllLayersFyk))
                {
                    val2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.FydMin), resultVm.LimitValue));
                    AddEquation(val2);
                }
                else
                {
                    // With a nonzero fyk, both fyk and the ratio LimitValue / fyk are listed, for
                    // example 400 / 500 giving 0.8.
                    val2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), resultVm.AllLayersFyk));
                    AddEquation(val2);
                    val2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.num1), resultVm.LimitValue / resultVm.AllLayersFyk));
                    AddEquation(val2);
                }

                // sigma_p is listed only when the prestressing effect is nonzero; it follows the
                // limit entries because expressions are rendered in insertion order.
                if (!Numeric.IsZero(resultVm.PrestressingEffect))
                {
                    breakLine = !Numeric.IsZero(resultVm.AllLayersFyk);
                    val2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaP), resultVm.PrestressingEffect));
                    AddEquation(val2);
                }

                // The cement class coefficient r is listed only when nonzero, after any sigma_p
                // entry.
                if (!Numeric.IsZero(resultVm.CementClassCoeff_r))
                {
                    breakLine = !Numeric.IsZero(resultVm.AllLayersFyk);
                    val2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.R), resultVm.CementClassCoeff_r));
                    AddEquation(val2);
                }
            }
        }

        public override string GetStringEquation()
        {
            var stringBuilder = new StringBuilder();

            if (breakLine)
            {
                var equationsNumber = equations.Count();
                string res = string.Empty;
                for (var i=0; i< Math.Min(equationsNumber, 5); i++)
                {
                    res += equations[i].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
                }

                if (equationsNumber>5)
                {
                    res += equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;

                    for (var i = 6; i < equationsNumber; i++)
                    {
                        res += equations[i].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
                    }
                }
                else
                {
                    res += equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex; ;
                }

                stringBuilder.Append(res);

            }
            else
            {
                // Every expression, including the last, is followed by a semicolon and a space, so
                // the string always ends with that separator when the list is not empty.
                foreach (var equation in equations)
                {
                    stringBuilder.Append(equation.GetStringEquation() + Symbols.Semicolon.Tex + MelnoVex.Symbols.Space.Tex);
                }
            }
            
            return stringBuilder.ToString();
        }
    }
}
