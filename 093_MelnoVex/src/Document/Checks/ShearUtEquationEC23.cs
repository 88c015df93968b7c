/*
 * Adds one inline equation that shows the stored utilization U beside |τEd|/τRd from the detailed
 * shear result, wrapped by AppendPercentageFactor.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class ShearUtEquationEC23 : HtmlEquation
    {
        public ShearUtEquationEC23(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var ut = shearResultVM.ShearCheckVM.ShearDetailedResult;
            // U is printed as stored, not recomputed from the fraction shown next to it.
            var utEquationValue = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.UtilizationRate),
                  ut.U),
                  AppendPercentageFactor(variables,
                    new DocumentLaTeXfraction(
                      new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.TauEd), ut.TauEd)),
                      new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRd), ut.TauRd))));
            AddEquation(utEquationValue);
        }
    }
}
