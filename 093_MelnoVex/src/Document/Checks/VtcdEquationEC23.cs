/*
 * Prints Vtcd as Ft·sin βt from the stored detailed shear result, as a single equation with no
 * unit-system tag and no reference. The same Vtcd value is one of the two terms TauEdEquation
 * subtracts from V, and it appears there only when it or Vbcd is non-zero.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class VtcdEquationEC23 : HtmlEquation
    {
        public VtcdEquationEC23(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Vtcd), shearResultVM.ShearCheckVM.ShearDetailedResult.Vtcd),
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ft), shearResultVM.ShearCheckVM.ShearDetailedResult.Ft),
                    new DocumentLaTeXSin(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Beta_t), shearResultVM.ShearCheckVM.ShearDetailedResult.Betat)
                        , 1)
                    ));
            AddEquation(equation);
        }
    }
}
