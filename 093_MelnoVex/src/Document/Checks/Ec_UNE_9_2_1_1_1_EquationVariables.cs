/*
 * Builds the list of input values shown for the minimum reinforcement check in joint cores, taken
 * from the MinReinfAreaEC_UNE_VM result when one is present. The constructor fills the inherited
 * equations list and, when asked, records the result's component id. GetStringEquation then joins
 * the six entries into one semicolon-separated string, putting a translated unit label first when
 * an id was recorded.
 */
using System.Collections.Generic;
using System.Text;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Lists the input values for the minimum reinforcement check in joint cores. GetStringEquation
    /// reads exactly six entries, so the constructor must add all six, in this order, or none.
    /// </summary>
    public class Ec_UNE_9_2_1_1_1_EquationVariables: HtmlEquation
    {
        /// <summary>
        /// Stays -1 unless the caller asks for the unit id, so the default never passes the
        /// greater-than-zero test in GetStringEquation and no unit label is printed.
        /// </summary>
        int unitId = -1;

        //Comprobacion de cuantía mínima y verificación de tracciones indirectas en núcleos de unión sin presencia de armadura transversal
        public Ec_UNE_9_2_1_1_1_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM, bool presentUnitId, MelnoVex.Document.DocumentSettings documentSettings, MelnoVex.Variables variables)
            : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c=> c is Results.MinReinfAreaEC_UNE_VM) as Results.MinReinfAreaEC_UNE_VM;

            if (vm == null) return;

            // Lists nothing when both the required and limit values are zero and the check value
            // is above 1.0, for example Value 0, LimitValue 0, CheckValue 1.2. With a CheckValue
            // of 1.0 or less, the entries are still added.
            if (Numeric.IsZero(vm.Value) && Numeric.IsZero(vm.LimitValue) && !Numeric.IsLessOrEqual(vm.CheckValue, 1.0))
            {
                return;
            }

            // The id is read only when presentUnitId is true; otherwise it keeps its default.
            if (presentUnitId)
            {
                unitId = vm.IdCompoment;
            }

            var expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.RECOVA), vm.W),
                         UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.NUCUNI), vm.H),
                 UnitSystem.NONE);
            AddEquation(expres);

            // The dilated core depth is shown as 80 percent of H, so an H of 0.5 prints 0.4.
            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.NUCDIL), 0.8 * vm.H),
                UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), vm.Fctm_fl),
                 UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), vm.Fyd),
                UnitSystem.NONE);
            AddEquation(expres);

            expres = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.As_min), vm.Value),
                UnitSystem.NONE);
            AddEquation(expres);
        }

        public override string GetStringEquation()
        {
            // The constructor lists nothing when there is no result or nothing to list.
            if (equations.Count == 0)
            {
                return string.Empty;
            }

            var result = new StringBuilder();

            // Ids of zero or below are treated as absent.
            if (unitId > 0)
            {
                var unit = new VALTETIAStringItConsistsOf(new List<VALTETIAString> {
                    new VALTETIAStringTranslate("GUI_Unit"),
                    new VALTETIAStringDoesNotTranslate(" "),
                    new VALTETIAStringDoesNotTranslate(unitId.ToString() + Symbols.Semicolon.Tex +Symbols.Space.Tex)
                });
                result.Append(unit.Value);
            }

            // Every entry, the last included, is followed by a semicolon and a space.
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
