/*
 * Shows the prestress stress change as a single expressed value, and only for result points that
 * involve a tendon.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Results;

    public class DeltaSigmaPEquation : HtmlEquation
    {
        public DeltaSigmaPEquation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // NaN means no value is available, so nothing is added.
            if (double.IsNaN(crackWidthResultVM.deltaSigmaP)) return;
            // Point types other than these two also leave the block empty.
            if (crackWidthResultVM.PointType == Results.PointType.eReinAndTendon || crackWidthResultVM.PointType == Results.PointType.eTendon) {
                var eq1 = new DocumentExpressValue(
                    new DocumentDoubleValue(variables.Variable(EnumVariable.DeltaSigmaP), crackWidthResultVM.deltaSigmaP), UnitSystem.NONE);
                this.AddEquation(eq1);
            }
        }
    }
}
