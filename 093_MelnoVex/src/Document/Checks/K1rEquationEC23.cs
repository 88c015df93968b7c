/*
 * Renders the Kr factor from K1_r, either as a bare value when it equals 1.0 or as a fraction
 * explaining it, and adds a reference labelled 9.9 in both cases.
 */
using MelnoVex.Results;
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public class K1rEquationEC23 : HtmlEquation
    {
        public K1rEquationEC23(CrackWidthOneResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The comparison goes through Numeric.AreEquals rather than ==, so the bare-value form
            // is chosen by that helper's notion of equality.
            if (Numeric.AreEquals(crackWidthResultVM.K1_r, 1.0))
            {
                DocumentExpressValue eqUmax1 = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Kr), crackWidthResultVM.K1_r), UnitSystem.NONE);
                AddEquation(eqUmax1);
            }
            else
            {
                // The shown value is the stored K1_r; the fraction is (H − X) over a three-operand
                // minus of H, Ayi and X. Example: H 0.5 and X 0.1 give a numerator of 0.4.
                DocumentEquationInLine eqUmax1 = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Kr), crackWidthResultVM.K1_r),
                     new DocumentLaTeXfraction(
                         new DocumentLaTeXMinus(
                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Hi), crackWidthResultVM.H),
                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Xi), crackWidthResultVM.X)),
                             new DocumentLaTeXMinus(
                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Hi), crackWidthResultVM.H),
                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Ay9_26), crackWidthResultVM.Ayi),
                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Xi), crackWidthResultVM.X)

                             )

                ), UnitSystem.NONE);
                AddEquation(eqUmax1);
            }

            AddReference(string.Empty, "9.9");
        }
    }
}
