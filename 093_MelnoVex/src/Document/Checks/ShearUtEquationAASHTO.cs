using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    ///     equation of the shear check utilization
    /// </summary>
    public class ShearUtEquationAASHTO : HtmlEquation
    {
        #region constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="shearResultVM">shear check result view model</param>
        /// <param name="documentSettings">setting for the document</param>
        /// <param name="variables">variables used to display intermediate results</param>
        public ShearUtEquationAASHTO(ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Displays u = |V_u| / V_r with the percentage factor. For example, V_u = 450 and V_r
            // = 500 give 90 %. The absolute value keeps a negative shear from giving a negative
            // utilization.
            DocumentEquationInLine equation = new DocumentEquationInLine(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.U), shearResultVM.ShearCheckVM.ShearDetailedResult.U),
                       AppendPercentageFactor(variables, new DocumentLaTeXfraction(
                           new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.VU),
                       shearResultVM.ShearCheckVM.ShearDetailedResult.Vu)),
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.VR),
                       shearResultVM.ShearCheckVM.ShearDetailedResult.Vr))), UnitSystem.NONE);
            AddEquation(equation);
        }

        #endregion

        #region methods

        #endregion
    }
}
