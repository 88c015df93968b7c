/*
 * Prints the resistance VRd as τRd·bw·z, read from the stored shear result. Unlike the stress
 * equations, it builds two separate trees rather than one shared node: the metric one carries an
 * extra 0.001 constant factor and the imperial one does not. No clause reference is added.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class VRdEquationEC23 : HtmlEquation
    {
        public VRdEquationEC23(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Metric form; the factors print in the order τRd, bw, z, then the constant.
            DocumentEquationInLine equation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.VRd), shearResultVM.ShearCheckVM.ShearDetailedResult.VRd),
               new DocumentLaTeXTimes(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRd), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRd),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.Bw),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Z), shearResultVM.ShearCheckVM.ShearDetailedResult.Z),
                      new DocumentKConstantValue(Variables.Variable(EnumVariable.k_kN), "0.001", true)), UnitSystem.METRIC);
            AddEquation(equation);
            // Imperial form, rebuilt with fresh value nodes and no scaling constant.
            equation = new DocumentEquationInLine(
              new DocumentDoubleValue(Variables.Variable(EnumVariable.VRd), shearResultVM.ShearCheckVM.ShearDetailedResult.VRd),
              new DocumentLaTeXTimes(
                  new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRd), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRd),
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.Bw),
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.Z), shearResultVM.ShearCheckVM.ShearDetailedResult.Z)), UnitSystem.IMPERIAL);
            AddEquation(equation);
        }
    }
}
