/*
 * Builds one inline report equation for kvp: the stored value shown beside max(1 +
 * (NEd/|VEd|)·(d/(3·Acs)), 0.1), with every symbol filled from the detailed shear result. The
 * equation is added first, then tagged with clause 8.2.2 (4) and an empty first reference
 * argument.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class KvpEquationEC23 : HtmlEquation
    {
        public KvpEquationEC23(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Both ShearCheckVM and ShearDetailedResult are null-forgiven, so a shear check must
            // already be computed; otherwise the member reads below throw.
            var result = shearResultVM.ShearCheckVM!.ShearDetailedResult!;

            // The kvp value is read from the result, and the expression beside it is only
            // rendered, not evaluated here.
            var kvp = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kvp),
                        (result).Kvp),
                new DocumentLaTeXMax(
                    new DocumentLaTeXPlus(new DocumentConstantValue(Variables.Variable(EnumVariable.One), 1, 0), new DocumentLaTeXTimes(
                            new DocumentLaTeXfraction(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), result.NEd),
                                new DocumentLaTeXAbs(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), result.VEd))),
                            new DocumentLaTeXfraction(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.HightPrincipalTop), result.D),
                                new DocumentLaTeXTimes(
                                    new DocumentConstantValue(Variables.Variable(EnumVariable.One), 3, 0),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.ACompress), result.Acs))))),
            new DocumentConstantValue(Variables.Variable(EnumVariable.One), 0.1, 1)
            ));

            AddEquation(kvp);
            AddReference("", "8.2.2 (4)");
        }
    }
}
