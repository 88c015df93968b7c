/*
 * Builds one display equation for the duct correction factor λduct and attaches its clause
 * reference. The constructor does all the work. Nothing is computed here, because the left-hand
 * value is read straight from the detailed shear result.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    ///     equation of the lambda duct factor
    /// </summary>
    public class ShearLambdaDuctEquationAASHTO : HtmlEquation
    {
        #region constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="shearResultVM">shear check result view model</param>
        /// <param name="documentSettings">setting for the document</param>
        /// <param name="variables">variables used to display intermediate results</param>
        public ShearLambdaDuctEquationAASHTO(ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The left side shows the stored LambdaDuct. The right side renders 1 − k1·(dr/bw)²
            // from DuctDiameter and the gross web width BwGross, with k1 shown as a fixed 2. For
            // dr = 2 and bw = 8, the shown expression gives 1 − 2·0.0625 = 0.875, and units are
            // suppressed through UnitSystem.NONE.
            DocumentEquationInLine equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.LAMBDA_DUCT), shearResultVM.ShearCheckVM.ShearDetailedResult.LambdaDuct),
                        new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.ONE), 1, 1),
                            new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.K1),2),
                                new DocumentLaTeXPowerDouble(new DocumentLaTeXparen(
                                    new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.DR),shearResultVM.ShearCheckVM.ShearDetailedResult.DuctDiameter),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.BwGross))),
                            new DocumentConstantValue(Variables.Variable(EnumVariable.ONE), 2, 1)))), UnitSystem.NONE);
            AddEquation(equation);
            // Only the clause label is passed here, with no code name, unlike the torsion
            // inequalities.
            AddReference("5.7.3.3-5");
        }

        #endregion

        #region methods

        #endregion
    }
}
