/*
 * Adds an M0Ed equation for one direction of a result not calculated in the main axes, with an
 * eccentricity term that can be bounded by EdMin. The constructor picks the MEdMin variable and
 * then calls CreateEquationM0EdInclEimin, which selects the direction result and NEd and passes
 * them to the base CreateEquation. The overridden GetEccFormula wraps the base (e0 + ei) term in a
 * min or a max against EdMin.
 */
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation that calculates M0Ed depending on e0, ei and NEd
    /// </summary>
    public class M0EdInclEiminEquation : M0EdEquation
    {
        /// <summary>
        /// GetEccFormula reads this during construction, so it must be set before
        /// CreateEquationM0EdInclEimin runs.
        /// </summary>
        private readonly EnumVariable edMinEnum = EnumVariable.MEdMin_Y;

        public M0EdInclEiminEquation(SecondOrderEffectResultVM secondOrderEffectResultVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Not calculated in EC2
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                // In main-axis mode this constructor adds no equation.
                return;
            }

            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
                edMinEnum = EnumVariable.MEdMin_Z;

            CreateEquationM0EdInclEimin(secondOrderEffectResultVM, direction);
        }

        protected void CreateEquationM0EdInclEimin(SecondOrderEffectResultVM secondOrderEffectResultVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            // Not calculated in EC2
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                return;
            }

            var resultDirection = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                ? secondOrderEffectResultVM.DirY
                : secondOrderEffectResultVM.DirZ;

            // GetNValue is virtual and reaches derived overrides even though it runs inside this
            // constructor.
            var nEd = GetNValue(secondOrderEffectResultVM);

            // Passing false keeps GetEnums out of its main-axis branch, which matches the guard
            // above.
            CreateEquation(resultDirection, nEd, direction, false);
        }

        /// <summary>
        /// Get NEd value to compose the equation
        /// </summary>
        protected virtual double GetNValue(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            return secondOrderEffectResultVM.NEd;
        }

        protected override IDocumentValue GetEccFormula(
            SecondOrderEffectResultDirectionVM secondOrderEffectResultDirectionVM, double e0, double ei,
            double takeSignEi,
            EnumVariable e0Enum, EnumVariable eiEnum)
        {
            var baseEccFormula = base.GetEccFormula(secondOrderEffectResultDirectionVM, e0, ei, takeSignEi,
                e0Enum, eiEnum);
            // The direction result is read as the EC23 type and used without a null check, so it
            // is expected to be one.
            var resultDirEC23 = secondOrderEffectResultDirectionVM as SecondOrderEffectResultDirectionEC23VM;
            if (resultDirEC23.IsEdMinUsed)
            {
                // takeSignEi holds the sign source from CreateEquation (e0, or -M0Ed when e0 is
                // zero). A negative source, for example e0 = -0.01, gives min of the term and
                // EdMin passed through TakeSignFrom with that source. Any other source gives max
                // of the term and EdMin as stored.
                if (Numeric.IsLess(takeSignEi, 0))
                    return new DocumentLaTeXMin(baseEccFormula,
                        new DocumentDoubleValue(Variables.Variable(edMinEnum),
                        resultDirEC23.EdMin.TakeSignFrom(takeSignEi)));

                return new DocumentLaTeXMax(baseEccFormula, new DocumentDoubleValue(Variables.Variable(edMinEnum), resultDirEC23.EdMin));
            }
            return baseEccFormula;
        }
    }
}
