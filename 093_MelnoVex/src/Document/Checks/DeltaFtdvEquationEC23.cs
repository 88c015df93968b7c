/*
 * Adds one unitless equation that shows DeltaFtdv from an EC23 interaction result, labelled with
 * the Alpha_mv variable descriptor.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class DeltaFtdvEquationEC23 : HtmlEquation
    {
        public DeltaFtdvEquationEC23(InteractionResultEC23VM interactionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var docVals = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha_mv), interactionResultVM.DeltaFtdv), UnitSystem.NONE);
            AddEquation(docVals);
        }
    }
}
