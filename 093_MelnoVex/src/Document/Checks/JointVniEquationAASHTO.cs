/*
 * Renders the AASHTO nominal interface shear Vni as the least of three terms: C·Acv + Mi·(Afv·Fy +
 * Pc), K1·Fc·Acv and K2·Acv. The constructor adds two versions of the same equation in sequence.
 * The first is tagged UnitSystem.METRIC and carries UNIT_CONVERSION factors; the second is tagged
 * UnitSystem.NONE and has none. It then attaches reference 5.7.4.3. Every value, Vni on the left
 * included, comes from JointDetailedResult. The two versions must be edited together, or they will
 * show different formulas for the same stored result.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class JointVniEquationAASHTO : HtmlEquation
    {
        #region Constructors

        /// <summary>
        /// Both versions read the same JointDetailedResult fields, so Acv appears in all three
        /// terms of each minimum and is read six times in total.
        /// </summary>
        public JointVniEquationAASHTO(ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Metric version: each Acv product ends with a UNIT_CONVERSION constant shown as 1000,
            // and the Afv·Fy product ends with one shown as 0.1. Both constants are passed as
            // strings to DocumentKConstantValue. The DocumentLaTeXbrack node keeps Afv·Fy + Pc
            // grouped as the single factor multiplied by Mi, so the sum is not split by the
            // surrounding product.
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_VNI), shearResultVM.JointCheckVM.JointDetailedResult.Vni),
                new DocumentLaTeXMin(
                        new DocumentLaTeXPlus(
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_CONCRETE_FACTOR), shearResultVM.JointCheckVM.JointDetailedResult.C),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_AREA), shearResultVM.JointCheckVM.JointDetailedResult.Acv),
                                new DocumentKConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), "1000")),
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_EMAX), shearResultVM.JointCheckVM.JointDetailedResult.Mi),
                                new DocumentLaTeXbrack(
                                    new DocumentLaTeXPlus(
                                        new DocumentLaTeXTimes(
                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_LONG_REINFORCEMENT), shearResultVM.JointCheckVM.JointDetailedResult.Afv),
                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), shearResultVM.JointCheckVM.JointDetailedResult.Fy),
                                            new DocumentKConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), "0.1")),
                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_PC), shearResultVM.JointCheckVM.JointDetailedResult.Pc))))),
                        new DocumentLaTeXTimes(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_CDF_MAXSTRENGTH), shearResultVM.JointCheckVM.JointDetailedResult.K1),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), shearResultVM.JointCheckVM.JointDetailedResult.Fc),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_AREA), shearResultVM.JointCheckVM.JointDetailedResult.Acv),
                            new DocumentKConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), "1000")),
                        new DocumentLaTeXTimes(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_MAX_STRENGTH), shearResultVM.JointCheckVM.JointDetailedResult.K2),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_AREA), shearResultVM.JointCheckVM.JointDetailedResult.Acv),
                            new DocumentKConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), "1000"))),
                    UnitSystem.METRIC);

            // The metric form is added first; the unit-free form below is added second.
            AddEquation(equation);

            // Unit-free version: the same tree with every UNIT_CONVERSION factor removed, so
            // C·Acv, Afv·Fy, K1·Fc·Acv and K2·Acv appear as bare products. Keep the three terms of
            // the minimum in the same order as in the metric form above, so the two equations line
            // up term by term.
            DocumentEquationInLine equationITalic = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_VNI), shearResultVM.JointCheckVM.JointDetailedResult.Vni),
                new DocumentLaTeXMin(
                       new DocumentLaTeXPlus(
                           new DocumentLaTeXTimes(
                               new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_CONCRETE_FACTOR), shearResultVM.JointCheckVM.JointDetailedResult.C),
                               new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_AREA), shearResultVM.JointCheckVM.JointDetailedResult.Acv)),
                           new DocumentLaTeXTimes(
                               new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_EMAX), shearResultVM.JointCheckVM.JointDetailedResult.Mi),
                               new DocumentLaTeXbrack(
                                   new DocumentLaTeXPlus(
                                       new DocumentLaTeXTimes(
                                           new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_LONG_REINFORCEMENT), shearResultVM.JointCheckVM.JointDetailedResult.Afv),
                                           new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), shearResultVM.JointCheckVM.JointDetailedResult.Fy)),
                                       new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_PC), shearResultVM.JointCheckVM.JointDetailedResult.Pc))))),
                       new DocumentLaTeXTimes(
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_CDF_MAXSTRENGTH), shearResultVM.JointCheckVM.JointDetailedResult.K1),
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), shearResultVM.JointCheckVM.JointDetailedResult.Fc),
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_AREA), shearResultVM.JointCheckVM.JointDetailedResult.Acv)),
                       new DocumentLaTeXTimes(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_MAX_STRENGTH), shearResultVM.JointCheckVM.JointDetailedResult.K2),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_JOINT_AREA), shearResultVM.JointCheckVM.JointDetailedResult.Acv))),
                    UnitSystem.NONE);

            // Added after the metric form; both show the same stored Vni on the left.
            AddEquation(equationITalic);

            // A single reference covers the pair of equations and is attached only after both are
            // added.
            AddReference("5.7.4.3");
        }

        #endregion Constructors
    }
}
