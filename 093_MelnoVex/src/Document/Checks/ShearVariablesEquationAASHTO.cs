/*
 * Lists six AASHTO shear inputs as value statements in a fixed order, then joins them into one
 * line separated by semicolons and spaces. The constructor fills the inherited equations list, and
 * GetStringEquation reads it back by position. The two must therefore agree on count and order.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    ///     intermediate variables of the shear check
    /// </summary>
    public class ShearVariablesEquationAASHTO : HtmlEquation
    {
        #region constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="resultVM">results</param>
        /// <param name="documentSettings">setting for the document</param>
        /// <param name="variables">variables used to display intermediate results</param>
        public ShearVariablesEquationAASHTO(ShearResultAASHTOVM resultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The strain Epss is shown under the EpsX label, and Lambda is shown later under
            // LAMBDADUCT.
            DocumentExpressValue equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.EpsX),
                resultVM.ShearCheckVM.ShearDetailedResult.Epss),
                UnitSystem.NONE);

            AddEquation(equation);

            // One local variable is reused for each entry. Each instance is handed to AddEquation
            // before the variable is replaced.
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.LAMBDADUCT),
                resultVM.ShearCheckVM.ShearDetailedResult.Lambda),
                UnitSystem.NONE);
            AddEquation(equation);

            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.BV),
                resultVM.ShearCheckVM.ShearDetailedResult.Bv),
                UnitSystem.NONE);
            AddEquation(equation);

            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.DV),
                resultVM.ShearCheckVM.ShearDetailedResult.Dv),
                UnitSystem.NONE);
            AddEquation(equation);

            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Av),
                resultVM.ShearCheckVM.ShearDetailedResult.Av),
                UnitSystem.NONE);
            AddEquation(equation);

            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy),
                resultVM.ShearCheckVM.ShearDetailedResult.Fy),
                UnitSystem.NONE);
            AddEquation(equation);
        }
        /// <summary>
        /// Builds the combined string from fixed indexes 0 to 5. Removing an AddEquation call
        /// leaves an index past the end of the list. Adding a seventh call leaves the new entry out
        /// of the output.
        /// </summary>
        public override string GetStringEquation()
        {
            // Six entries get five semicolon-and-space separators, with none after the last: εx;
            // λ; bv; dv; Av; fy.
            return equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                equations[5].GetStringEquation();
        }
        #endregion

        #region methods
        #endregion
    }
}
