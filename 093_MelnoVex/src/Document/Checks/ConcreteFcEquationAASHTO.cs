/*
 * Builds an inline equation for a concrete component's strength at its age, fc(t) = t / (a + b·t)
 * · fc,28, using the component's AASHTO concrete material. Nothing is added when no component
 * matches, the material is of another type, or a or b is zero.
 */
namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation for concrete fc(t)
    /// </summary>
    public class ConcreteFcEquationAASHTO : HtmlEquation
    {
        public ConcreteFcEquationAASHTO(ReinforcedCrossSectionVM reinforcedCrossSectionVM, int componentId, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // A componentId of 0 takes the first component in the list. Any other value must match
            // a component Id, or Find returns null.
            var component = reinforcedCrossSectionVM.Components.Find(c => componentId == 0 || c.Id == componentId);
            if (component is null) return;
            var cMat = component.Material as ConcreteMaterialAashtoVm;
            // Skips materials whose a or b is within 1e-6 of zero, and materials of other types,
            // for which the cast yields null.
            if (cMat is null || Numeric.IsZero(cMat.A, 1e-6) || Numeric.IsZero(cMat.B, 1e-6)) return;

            // fc(t)
            var fcEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), cMat.FcAtTime),
                new DocumentLaTeXTimes(
                    new DocumentLaTeXfraction(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.t), component.Age),
                        new DocumentLaTeXPlus(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.a), cMat.A),
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.b), cMat.B),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.t), component.Age)))),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc_28), cMat.Fc)
                    ));
            AddEquation(fcEquation);
        }
    }
}
