using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    ///     equation of the shear check utilization
    /// </summary>
    public class ShearUtEquation : HtmlEquation
    {
        #region constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="shearResultVM">Shear check result view model</param>
        /// <param name="documentSettings">setting for the document</param>
        /// <param name="variables">variables used to display intermediate results</param>
        public ShearUtEquation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
        : base(documentSettings, variables)
        {
            // Displays the utilization u as |V_Ed| / V_Rd with the percentage factor appended. The
            // absolute value keeps a negative shear from giving a negative utilization. For
            // example, V_Ed = -300 and V_Rd = 600 give 50 %. BYPASS is used here, while the AASHTO
            // version uses NO_UNIT.
            DocumentEquationInLine equation = new DocumentEquationInLine(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.U), shearResultVM.ShearCheckVM.ShearDetailedResult.U),
                       AppendPercentageFactor(variables, new DocumentLaTeXfraction(
                           new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.V),
                       shearResultVM.ShearCheckVM.ShearDetailedResult.VEd)),
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.VRd),
                       shearResultVM.ShearCheckVM.ShearDetailedResult.VRd))), UnitSystem.NONE);
            AddEquation(equation);
        }

        #endregion

        #region methods

        #endregion
    }
}
