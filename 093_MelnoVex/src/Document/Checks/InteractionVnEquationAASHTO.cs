/*
 * Shows the nominal shear resistance as Vn = Vc + Vs, with all three values taken from the
 * interaction result rather than summed here.
 */
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class InteractionVnEquationAASHTO : HtmlEquation
    {
        public InteractionVnEquationAASHTO(
            InteractionResultAASHTOVM interactionResultVM,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // Only one equation is built, and it is tagged with the imperial unit system. No
            // metric counterpart is added, unlike the Veff and Vs equations.
            var equationSI = new DocumentEquationInLine(
                            new DocumentDoubleValue(
                                Variables.Variable(EnumVariable.Vn),
                                interactionResultVM.Vn),
                            new DocumentLaTeXPlus(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Vc), interactionResultVM.Vc),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Vs), interactionResultVM.Vs)),
                            IxveTix.UnitSystem.IMPERIAL);
            AddEquation(equationSI);

        }
    }
}
