/*
 * Renders the AASHTO shear factor Beta = 4.8/(1 + 750·Epss·0.001) as an inline equation and cites
 * equation 5.7.3.4.2-1.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class ShearBetaEquationAASHTO : HtmlEquation
    {
        #region Constructors

        public ShearBetaEquationAASHTO(ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // 4.8, 1.0 and 750 are literal constants here, while Beta is the stored result, so the
            // printed formula and the value are never compared. Worked through the displayed form,
            // an Epss shown as 2 gives 1 + 750·2·0.001 = 2.5, and 4.8/2.5 = 1.92.
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_VALUE_BETA), shearResultVM.ShearCheckVM.ShearDetailedResult.Beta),
                new DocumentLaTeXfraction(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), 4.8, 1),
                    new DocumentLaTeXPlus(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), 1.0, 0),
                        new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), 750, 0),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_EPSILON_S), shearResultVM.ShearCheckVM.ShearDetailedResult.Epss),
                        new DocumentKConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), "0.001")))));

            AddEquation(equation);

            AddReference("5.7.3.4.2-1");
        }

        #endregion Constructors
    }
}
