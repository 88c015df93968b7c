/*
 * Prints Vbcd as Fb·sin βb from the stored detailed shear result, as a single equation with no
 * unit-system tag and no reference. The same Vbcd value is one of the two terms TauEdEquation
 * subtracts from V, and it appears there only when it or Vtcd is non-zero.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class VbcdEquationEC23 : HtmlEquation
    {
        public VbcdEquationEC23(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {            
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Vbcd), shearResultVM.ShearCheckVM.ShearDetailedResult.Vbcd),
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fb), shearResultVM.ShearCheckVM.ShearDetailedResult.Fb),
                    new DocumentLaTeXSin(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Betab), shearResultVM.ShearCheckVM.ShearDetailedResult.Betab)
                        , 1)
                    ));
            AddEquation(equation);
        }
    }
}
