/*
 * Renders the torsion limit inequality TEd ≤ VEd·bw/4.5 from the stored detailed shear result and
 * tags it with its clause reference. Only display elements are built, so whether the inequality
 * holds is not decided here.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    ///     inequation of the torsion against the shear force
    /// </summary>
    public class ShearTEdVEdInequation : HtmlEquation
    {
        #region constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="shearResultVM">shear check result view model</param>
        /// <param name="documentSettings">setting for the document</param>
        /// <param name="variables">variables used to display intermediate results</param>
        public ShearTEdVEdInequation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
        : base(documentSettings, variables)
        {
            // The shear force VEd is shown under the V label, and the divisor 4.5 is a fixed
            // constant. VEd = 90 and bw = 0.3 give a right side of 27/4.5 = 6.0, which is set
            // against the stored TEd.
            DocumentInequationInLine equation = new DocumentInequationInLine(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.TEd),
                       shearResultVM.ShearCheckVM.ShearDetailedResult.TEd),
                       new DocumentLaTeXLessThanOrEqualTo(),
                        new DocumentLaTeXfraction(
                            new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.V),
                            shearResultVM.ShearCheckVM.ShearDetailedResult.VEd),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w),
                            shearResultVM.ShearCheckVM.ShearDetailedResult.B_w)),
                                new DocumentConstantValue(
                                Variables.Variable(EnumVariable.ONE),
                                4.5, 1)), UnitSystem.NONE);
            AddEquation(equation);
            // Cites the same code and clause as the combined shear and torsion inequality.
            AddReference("DIN 1-1", "6.3.2 (5)");
        }

        #endregion

        #region methods

        #endregion
    }
}
