
/*
 * Renders the factored shear resistance as one inline equation, Vr = resistance factor × Vn,
 * taking Vr, ShearResistanceFactor and Vn directly from the detailed shear result.
 */
namespace MelnoVex.Document.Checks
{
    public class ShearVrEquationAASHTO : HtmlEquation
    {
        public ShearVrEquationAASHTO(Results.ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // No unit system argument is passed, so only one form is built here rather than a
            // metric and imperial pair.
            DocumentEquationInLine equationEnLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vr), shearResultVM.ShearCheckVM.ShearDetailedResult.Vr)
                 , new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.ResistanceFactor), shearResultVM.ShearCheckVM.ShearDetailedResult.ShearResistanceFactor)
                 , new DocumentDoubleValue(Variables.Variable(EnumVariable.Vn), shearResultVM.ShearCheckVM.ShearDetailedResult.Vn)));
            AddEquation(equationEnLine);

            AddReference("5.7.2.1-1");
        }
    }
}
