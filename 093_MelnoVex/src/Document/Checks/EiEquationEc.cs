/*
 * Turns a second-order effect result into the shared EiEquation construction. The constructor
 * stores the main-axis flag first and then calls CreateEquation with the result's own Thetai. The
 * overrides answer the base's questions about the reference, the isolated-member case and the axis
 * mode.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EiEquationEc : EiEquation
    {
        private readonly bool isCalculationInMainAxis;

        public EiEquationEc(SecondOrderEffectResultECVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Stored before CreateEquation so that IsCalculationInMainAxis already returns it if
            // CreateEquation consults it.
            isCalculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;

            CreateEquation(secondOrderEffectResultVM, direction, secondOrderEffectResultVM.Thetai);
        }

        protected override void AddEiReference()
        {
            AddReference("1-1", "5.1 (7)");
        }

        /// <summary>
        /// Always returns false, so this type never writes an isolated-member equation.
        /// </summary>
        protected override bool CreateEquationIzolatedMember(double eiValue, double l0, EnumVariable eiEnum, EnumVariable l0Enum)
        {
            return false;
        }

        protected override bool IsCalculationInMainAxis()
        {
            return this.isCalculationInMainAxis;
        }
    }
}
