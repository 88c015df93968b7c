/*
 * Adds one unitless equation that shows DeltaFtdt from an EC23 interaction result, labelled with
 * the Alpha_mt variable descriptor.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class DeltaFtdtEquationEC23 : HtmlEquation
    {
        public DeltaFtdtEquationEC23(InteractionResultEC23VM interactionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var docVals = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha_mt), interactionResultVM.DeltaFtdt), UnitSystem.NONE);
            AddEquation(docVals);
        }
    }
}
