/*
 * Renders the AASHTO factored interface shear Vui = (Beta·Vu)/(Dv·Bvi)·Acv, or only its value when
 * Beta is zero. For nonzero Beta the constructor adds two forms of the same equation in sequence.
 * The first is a UnitSystem.METRIC form with an extra UNIT_CONVERSION factor shown as 1000000; the
 * second is a UnitSystem.NONE form without it. All values, Vui included, come from
 * JointDetailedResult.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class JointVuiEquationAASHTO : HtmlEquation
    {
        #region Constructors

        public JointVuiEquationAASHTO(ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Both locals are assigned only in the nonzero-Beta branch; the zero branch builds its
            // own DocumentExpressValue instead.
            DocumentEquationInLine equation;
            DocumentEquationInLine equValueWUnit;

            // Check if Beta is 0 to avoid a caclulation break
            if (!Precision.IsZero(shearResultVM.JointCheckVM.JointDetailedResult.Beta, 1e-9))
            {
                // Metric form: the fraction Beta·Vu over Dv·Bvi is multiplied by Acv and by the
                // 1000000 constant, which is passed as a string to DocumentKConstantValue. Any
                // Beta that Precision.IsZero accepts at tolerance 1e-9 never reaches this form.
                equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_VUI), shearResultVM.JointCheckVM.JointDetailedResult.Vui),
                    new DocumentLaTeXTimes(
                            new DocumentLaTeXfraction(
                                new DocumentLaTeXTimes(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_BETA), shearResultVM.JointCheckVM.JointDetailedResult.Beta),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_VALUE_VU), shearResultVM.JointCheckVM.JointDetailedResult.Vu)),
                                new DocumentLaTeXTimes(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_DV), shearResultVM.JointCheckVM.JointDetailedResult.Dv),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_BVI), shearResultVM.JointCheckVM.JointDetailedResult.Bvi))),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_AREA), shearResultVM.JointCheckVM.JointDetailedResult.Acv),
                            new DocumentKConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), "1000000")),
                        UnitSystem.METRIC);

                // The metric form is added before the unit-free form.
                AddEquation(equation);

                // Unit-free form: the same fraction times Acv, with the 1000000 factor left out.
                // Both forms show the same stored Vui on the left.
                equValueWUnit = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_VUI), shearResultVM.JointCheckVM.JointDetailedResult.Vui),
                    new DocumentLaTeXTimes(
                            new DocumentLaTeXfraction(
                                new DocumentLaTeXTimes(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_BETA), shearResultVM.JointCheckVM.JointDetailedResult.Beta),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_VALUE_VU), shearResultVM.JointCheckVM.JointDetailedResult.Vu)),
                                new DocumentLaTeXTimes(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_DV), shearResultVM.JointCheckVM.JointDetailedResult.Dv),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_BVI), shearResultVM.JointCheckVM.JointDetailedResult.Bvi))),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_AREA), shearResultVM.JointCheckVM.JointDetailedResult.Acv)),
                 UnitSystem.NONE);

                AddEquation(equValueWUnit);
            }
            else
            {
                // Beta value is Zero => No effect on result
                DocumentExpressValue equationZero = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_VUI), shearResultVM.JointCheckVM.JointDetailedResult.Vui));
                // Only the symbol and the stored Vui are printed here, with no formula.
                AddEquation(equationZero);
            }
        }

        #endregion Constructors
    }
}
