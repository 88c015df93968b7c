/*
 * Shows the factored shear resistance as Vr = φ·Vn, pairing the Phi symbol with the result's
 * ShearResistanceFactor.
 */
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class InteractionVrEquationAASHTO : HtmlEquation
    {
        public InteractionVrEquationAASHTO(
            InteractionResultAASHTOVM interactionResultVM,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // A single imperial-tagged equation is added. The Vn shown here is the same result
            // value that the Vn equation displays.
            var equationSI = new DocumentEquationInLine(
                new DocumentDoubleValue(
                    Variables.Variable(EnumVariable.Vr),
                    interactionResultVM.Vr),
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Phi), interactionResultVM.ShearResistanceFactor),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Vn), interactionResultVM.Vn)),
                IxveTix.UnitSystem.IMPERIAL);
            AddEquation(equationSI);
        }


    }
}
