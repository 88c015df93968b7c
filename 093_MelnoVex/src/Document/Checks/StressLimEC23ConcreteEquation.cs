/*
 * Shows the concrete stress limit for the EC check type eConcrete_table_9_2 as σ = kc · fck. The
 * limit comes from the result line, and fck comes from the concrete material of the component the
 * line refers to. Any missing link in that chain leaves the block empty.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23ConcreteEquation : HtmlEquation
    {
        public StressLimEC23ConcreteEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                Results.StressLimitationResultVM stressLimitationResultVM,
                                DocumentSettings documentSettings,
                                Variables variables)
            : base(documentSettings, variables)
        {


            // Takes the first EC23 line of this check type. Without one, nothing is added, not
            // even the reference.
            Results.StressLimitationResultsLineEC23VM resultLine = stressLimitationResultVM.ResultTable.Find(x => x is Results.StressLimitationResultsLineEC23VM && (x as Results.StressLimitationResultsLineEC23VM).CheckType == Results.EStressLimitCheckTypeEC23.eConcrete_table_9_2) as Results.StressLimitationResultsLineEC23VM;
            if (resultLine == null)
                return;

            // The component is matched by the line's IdCompoment. The material must be the EC23
            // concrete type, or nothing is shown.
            CrossSectionComponentVM compVM = reinforcedCrossSectionVM.Components.Find(c => c.Id == resultLine.IdCompoment);
            if (compVM == null)
                return;
            ConcreteMaterialEc23Vm concMat = compVM.Material as ConcreteMaterialEc23Vm;
            if (concMat == null)
                return;


            // kc is derived backwards from the stored limit: kc = Sigma_lim / -Fck, and fck is
            // shown negated so that the product reproduces Sigma_lim. For example, Sigma_lim = -18
            // and Fck = 30 give kc = 0.6, and the right side reads 0.6 · -30. If Fck is 0, the
            // division yields an infinity or NaN.
            var svgEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLimC), resultLine.Sigma_lim), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.kc), resultLine.Sigma_lim / -concMat.Fck), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), -concMat.Fck)), UnitSystem.NONE);
            AddEquation(svgEq);
            AddReference("", "9.2.1 (6)");



        }

    }
}
