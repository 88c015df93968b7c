/*
 * Shows the shear resistance from transverse reinforcement, Vs = Av·fv·dv·cot θ, as a metric
 * equation and an imperial one, added in that order. The metric version appends a 0.0001
 * k-constant factor that the imperial version does not have.
 */
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class InteractionVsEquationAASHTO : HtmlEquation
    {
        public InteractionVsEquationAASHTO(
            InteractionResultAASHTOVM interactionResultVM,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // The left side uses the VsShear symbol, and the result's Vs supplies its value. fv·dv
            // is a nested product inside the outer DocumentLaTeXTimes, and dv is shown with the Dv
            // symbol rather than DvInteraction.
            var equationSI = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.VsShear), interactionResultVM.Vs),
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Av), interactionResultVM.Av),
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Fv), interactionResultVM.Fv),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Dv), interactionResultVM.Dv)),
                    new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), interactionResultVM.Theta), 1),
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.k_Constant), "0.0001", true)
                    ),
                IxveTix.UnitSystem.METRIC);
            AddEquation(equationSI);
            // Example in imperial terms: Av = 0.4, fv = 60 and dv = 30 with cot θ = 1 give
            // 0.4·60·30·1 = 720.
            var US = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.VsShear), interactionResultVM.Vs),
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Av), interactionResultVM.Av),
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Fv), interactionResultVM.Fv),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Dv), interactionResultVM.Dv)),
                    new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), interactionResultVM.Theta), 1)
                    ),
                IxveTix.UnitSystem.IMPERIAL);
            AddEquation(US);
        }
    }
}
