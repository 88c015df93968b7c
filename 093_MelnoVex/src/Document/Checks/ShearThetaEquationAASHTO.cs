/*
 * Renders the AASHTO crack angle formula, with the stored Theta on the left and the stored strain
 * Epss on the right, then attaches the clause reference. Theta is only displayed, not recalculated
 * from the shown terms.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    ///     equation of the theta value
    /// </summary>
    public class ShearThetaEquationAASHTO : HtmlEquation
    {
        #region constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="shearResultVM">shear check result view model</param>
        /// <param name="documentSettings">setting for the document</param>
        /// <param name="variables">variables used to display intermediate results</param>
        public ShearThetaEquationAASHTO(ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The product holds three factors: 3500, εx and a fixed 0.001 shown as a constant.
            // Taken literally, εx = 0.5 gives 3500·0.5·0.001 = 1.75, so the right side reads 29 +
            // 1.75 = 30.75. Epss is shown under the EpsX label.
            DocumentEquationInLine equation = new DocumentEquationInLine(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.THETA), shearResultVM.ShearCheckVM.ShearDetailedResult.Theta),
                        new DocumentLaTeXPlus(new DocumentConstantValue(Variables.Variable(EnumVariable.ONE), 29, 0),
                        new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.ONE), 3500, 0),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.EpsX), shearResultVM.ShearCheckVM.ShearDetailedResult.Epss),
                        new DocumentKConstantValue(Variables.Variable(EnumVariable.ONE), "0.001", true))), UnitSystem.NONE);
            AddEquation(equation);
            // Only the clause label is given as the reference.
            AddReference("5.7.3.4.2-3");
        }

        #endregion

        #region methods

        #endregion
    }
}
