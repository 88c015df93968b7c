/*
 * Builds the DIN second-order e2 equation for a Eurocode result. It passes the result's c factor
 * and the C1_2 label to the CreateEquation logic of E2Equation_DIN, and supplies the reference
 * that logic appends at its end.
 */
using MelnoVex.Results;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Document;
using IxveTix;
using MelnoVex;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// E2Equation
    /// </summary>
    public class E2EquationEC_DIN : E2Equation_DIN
    {
        public E2EquationEC_DIN(SecondOrderEffectResultECVM secondOrderEffectResultEcVM, SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            double factorC = secondOrderEffectResultEcVM.SecondOrder_c;
            CreateEquation(secondOrderEffectResultEcVM, direction, factorC, EnumVariable.NL_SecondOrderEffectDIN_C1_2);
        }

        /// <summary>
        /// Called from the base CreateEquation at the end of the DIN path, so it runs while the
        /// constructor is still executing.
        /// </summary>
        protected override void AddReference()
        {
            AddReference("1-1", "5.8.8.2 (3)");
        }
    }
}
