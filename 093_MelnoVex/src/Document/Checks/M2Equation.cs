/*
 * Builds the equations that report the second-order moment M2 as NEd times the eccentricity e2 for
 * one direction. CreateEquation chooses the variables and then defers to four abstract members for
 * the e2 value, how NEd and M2 are displayed, and which reference is added, so each variant
 * supplies only those. A zero e2 produces a single statement of M2 instead of the product
 * equations.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;
using System.Linq.Expressions;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation that calculates M2 based on e2 from eqn7.16 and NEd
    /// </summary>
    public abstract class M2Equation : HtmlEquation
    {
        protected abstract void AddReference();

        protected abstract double GetE2Value(SecondOrderEffectResultDirectionVM secondOrderEffectResultDirectionVM);

        protected abstract IDocumentValue GetNedDocumentValue(double nEd);

        protected abstract IDocumentValue GetM2DocumentValue(double m2, EnumVariable m2Enum);

        protected M2Equation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
        }

        protected virtual void CreateEquation(SecondOrderEffectResultVM secondOrderEffectResultVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            // Only Y selects DirY; any other direction value uses DirZ.
            var secondOrderEffectResultDirectionVM = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;

            var calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
            var nEd = secondOrderEffectResultVM.NEd;
            // Redclare enums for default 
            var m2Enum = EnumVariable.M2y;
            var e2Enum = EnumVariable.E2Y_7_16;

            // Main-axis mode uses the 5_10 e2 variables and the main-axis M2 variables. Otherwise
            // Y keeps the 7_16 defaults and Z switches to the z ones.
            if (calculationInMainAxis)
            {
                m2Enum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                    ? EnumVariable.M2_MainAxis_Y
                    : EnumVariable.M2_MainAxis_Z;
                e2Enum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                    ? EnumVariable.E2Y_5_10
                    : EnumVariable.E2Z_5_10;
            }
            else
            {
                if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
                {
                    m2Enum = EnumVariable.M2z;
                    e2Enum = EnumVariable.E2Z_7_16;
                }
            }

            var e2Value = GetE2Value(secondOrderEffectResultDirectionVM);

            // The zero test reads the stored E2, not e2Value. This branch shows M2 as stored
            // without going through GetM2DocumentValue, and it adds no reference.
            if (Numeric.IsZero(secondOrderEffectResultDirectionVM.E2))
            {
                var equationAbsM2 = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(m2Enum), secondOrderEffectResultDirectionVM.M2),
                    UnitSystem.METRIC);
                AddEquation(equationAbsM2);
                return;
            }

            // The first equation includes the 0.001 constant k and the second leaves it out. The
            // display methods are called again for the second equation so that each equation gets
            // its own value objects.
            var m2 = GetM2DocumentValue(secondOrderEffectResultDirectionVM.M2, m2Enum);
            var nedDocumentValue = GetNedDocumentValue(nEd);
            var timesNedE2 =
                new DocumentLaTeXTimes(nedDocumentValue, new DocumentDoubleValue(Variables.Variable(e2Enum), e2Value),
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.K), "0.001", true));
            AddEquation(new DocumentEquationInLine(m2, timesNedE2, UnitSystem.METRIC));

            var m2Second = GetM2DocumentValue(secondOrderEffectResultDirectionVM.M2, m2Enum);
            var timesNed = new DocumentLaTeXTimes(GetNedDocumentValue(nEd),
                new DocumentDoubleValue(Variables.Variable(e2Enum), e2Value));
            AddEquation(new DocumentEquationInLine(m2Second, timesNed, UnitSystem.METRIC));
            // The reference is added only after both product equations.
            AddReference();
        }
    }
}
