/*
 * Renders the combined check VEd·[1 + 4.5·TEd/(VEd·bw)] ≤ VRdc for shear with torsion, with every
 * value read from the detailed shear result. It pairs with the plain torsion limit inequality and
 * shares its 4.5 factor and clause reference. It decides nothing itself.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    ///     inequation of the combined shear force and torsion against the shear resistance
    /// </summary>
    public class ShearTEdVEdVRdcInequation : HtmlEquation
    {
        #region constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="shearResultVM">shear check result view model</param>
        /// <param name="documentSettings">setting for the document</param>
        /// <param name="variables">variables used to display intermediate results</param>
        public ShearTEdVEdVRdcInequation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
        : base(documentSettings, variables)
        {
            // VEd appears twice, as the outer factor and inside the denominator, so both leaves
            // must stay in step if the source property changes. With VEd = 100, TEd = 5 and bw =
            // 0.3, the bracket is 1 + 22.5/30 = 1.75. The left side is then 175, which is compared
            // against VRdc.
            DocumentInequationInLine equation = new DocumentInequationInLine(
                   new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.V),
                       shearResultVM.ShearCheckVM.ShearDetailedResult.VEd),
                       new DocumentLaTeXbrack(new DocumentLaTeXPlus(new DocumentConstantValue(Variables.Variable(EnumVariable.ONE), 1, 0),
                            new DocumentLaTeXfraction
                            (new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.ONE), 4.5, 1),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.TEd), shearResultVM.ShearCheckVM.ShearDetailedResult.TEd)),
                                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.V),
                                shearResultVM.ShearCheckVM.ShearDetailedResult.VEd),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w),
                                shearResultVM.ShearCheckVM.ShearDetailedResult.B_w)))))),
                                new DocumentLaTeXLessThanOrEqualTo(),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.VRCC),
                                    shearResultVM.ShearCheckVM.ShearDetailedResult.VRdc), UnitSystem.NONE);
            AddEquation(equation);
            // Uses the same code and clause as the plain torsion limit inequality, so both cite
            // one place.
            AddReference("DIN 1-1", "6.3.2 (5)");
        }

        #endregion

        #region methods

        #endregion
    }
}
