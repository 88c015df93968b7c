/*
 * Renders the 9.5.2 (4) maximum spacing check for column longitudinal reinforcement as actual
 * spacing over limit, using the general MaxColumnLongReinfDistanceECVM rather than a DIN-specific
 * one.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec_DIN_9_5_2_4_Equation : HtmlEquation
    {
        /// <summary>
        /// Takes the first matching entry from the result set; when none exists, no equation or
        /// reference is added.
        /// </summary>
        public Ec_DIN_9_5_2_4_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            if (detailingRulesResultVM.Results.Find((OneDetailingRulesLineVM c) => c is MaxColumnLongReinfDistanceECVM) is MaxColumnLongReinfDistanceECVM vm)
            {
                PresentEquation(vm);
            }
        }

        public Ec_DIN_9_5_2_4_Equation(MaxColumnLongReinfDistanceECVM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        void PresentEquation(MaxColumnLongReinfDistanceECVM vm)
        {
            // Renders CheckValue = MAXDIST / SMAX from vm.Value and vm.LimitValue, for example 250
            // / 300. The left side comes straight from the view model.
            DocumentEquationInLine documentEquation =
                new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Value), vm.CheckValue),
                                           AppendPercentageFactor(Variables, new DocumentLaTeXfraction(
                                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.MAXDIST), vm.Value),
                                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.SMAX), vm.LimitValue))), UnitSystem.NONE);

            AddEquation(documentEquation);
            AddReference("DIN 1-1", "9.5.2 (4)");
        }
    }
}
