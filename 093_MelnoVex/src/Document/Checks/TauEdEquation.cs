/*
 * Builds the printable equation for the design shear stress τEd from the detailed shear result.
 * The numerator is the applied force V, reduced by Vtcd and Vbcd when either of them is non-zero,
 * and it is divided by bw·z. The stored TauEd value appears on the left and is not recomputed
 * here. Two forms are added in order, a metric one scaled by a 1000 constant and an imperial one
 * without it, followed by a clause reference.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class TauEdEquation : HtmlEquation
    {
        public TauEdEquation(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            IDocumentValue leftexpression;
            // Precision.IsZero is applied to both terms, so the subtraction is dropped only when
            // both are zero within its tolerance. If either term is non-zero, both are printed;
            // for example, V − 0 − Vbcd appears when only Vbcd is present.
            if (Precision.IsZero(shearResultVM.ShearCheckVM.ShearDetailedResult.Vtcd) && Precision.IsZero(shearResultVM.ShearCheckVM.ShearDetailedResult.Vbcd))
            {
                leftexpression = new DocumentDoubleValue(Variables.Variable(EnumVariable.V), shearResultVM.ShearCheckVM.ShearDetailedResult.VEd);

            }
            else
            {
                leftexpression = new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.V), shearResultVM.ShearCheckVM.ShearDetailedResult.VEd),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Vtcd), shearResultVM.ShearCheckVM.ShearDetailedResult.Vtcd),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Vbcd), shearResultVM.ShearCheckVM.ShearDetailedResult.Vbcd));
            }
            // The same fraction node is placed in both the metric and the imperial equation below,
            // so any change to it affects both forms.
            IDocumentValue leftformula = new DocumentLaTeXfraction(
                leftexpression,
                new DocumentLaTeXTimes(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.Bw),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Z), shearResultVM.ShearCheckVM.ShearDetailedResult.Z)));
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.TauEd), shearResultVM.ShearCheckVM.ShearDetailedResult.TauEd),
                new DocumentLaTeXTimes(
                    leftformula,
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.k_1000), "1000", true)), UnitSystem.METRIC);
            AddEquation(equation);
            // Reuses the variable; the metric equation has already been passed to AddEquation, so
            // replacing it here does not remove it.
            equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.TauEd), shearResultVM.ShearCheckVM.ShearDetailedResult.TauEd),
                leftformula, UnitSystem.IMPERIAL);
            AddEquation(equation);
            AddReference("", "8.2.1 (3)");
        }
    }
}
