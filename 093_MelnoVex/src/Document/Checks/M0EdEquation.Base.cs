/*
 * Builds the pair of inline equations that report the first-order moment M0Ed as NEd times a
 * bracketed sum of e0 and ei. CreateEquation lets GetEnums choose the document variables and
 * GetForcesValues choose the moment and e0, then hands a sign source to GetEccFormula for the
 * bracketed term. Derived classes change the result by overriding these three virtual methods.
 * CreateEquation adds the equation with the 0.001 factor k first and the one without it second.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation that calculates M0Ed depending on e0, ei and NEd
    /// </summary>
    public abstract class M0EdEquation : HtmlEquation
    {
        protected M0EdEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
        }

        protected void CreateEquation(SecondOrderEffectResultDirectionVM secondOrderEffectResultDirectionVM,
            double nEd,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            bool calculationInMainAxis)
        {
            // Setting enums for default equation
            var e0Enum = EnumVariable.E0y;
            var eiEnum = EnumVariable.Ei;
            var m0EdEnum = EnumVariable.M0Edy;
            var nEdEnum = EnumVariable.NEd;

            // Both shown versions of GetEnums assign all four variables themselves, so the
            // defaults above only matter to an override that leaves some untouched.
            GetEnums(direction, calculationInMainAxis, ref e0Enum, ref eiEnum, ref m0EdEnum, ref nEdEnum);

            // Getting Forces
            double mValue = 0;
            double e0Value = 0;
            // Both start at 0, so an override that assigns nothing gives a zero moment and a zero
            // e0.
            GetForcesValues(secondOrderEffectResultDirectionVM, ref mValue, ref e0Value);

            // Sign source for Ei: e0 when it is non-zero, otherwise the negated moment. For
            // example, e0 = 0 and M0Ed = 25 give signed = -25, while e0 = 0.02 gives 0.02 whatever
            // the moment.
            var signed = Numeric.IsZero(e0Value)
            ? -mValue : e0Value;

            var takesignEi = secondOrderEffectResultDirectionVM.Ei.TakeSignFrom(signed);

            // Arguments map by position: takesignEi fills the ei parameter and signed fills the
            // takeSignEi parameter, so overrides receive the sign source itself under that name.
            var formula = GetEccFormula(secondOrderEffectResultDirectionVM, e0Value, takesignEi, signed, e0Enum,
                eiEnum);

            var moment = new DocumentDoubleValue(Variables.Variable(m0EdEnum), mValue);
            var normalForce = new DocumentDoubleValue(Variables.Variable(nEdEnum), nEd);
            var k = new DocumentKConstantValue(Variables.Variable(EnumVariable.K), "0.001", true);
            var timesEccNedK = new DocumentLaTeXTimes(normalForce, formula, k);

            AddEquation(new DocumentEquationInLine(moment, timesEccNedK, UnitSystem.METRIC));

            // The second equation rebuilds the moment and NEd values as new objects and shares
            // only the eccentricity formula with the first.
            var timesEccNed = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(nEdEnum), nEd), formula);
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(m0EdEnum), mValue), timesEccNed, UnitSystem.METRIC));
        }

        protected virtual void GetForcesValues(SecondOrderEffectResultDirectionVM secondOrderEffectResultDirectionVM,
            ref double mValue, ref double e0Value)
        {
            e0Value = secondOrderEffectResultDirectionVM.E0;
            mValue = secondOrderEffectResultDirectionVM.M0Ed;
        }

        /// <summary>
        /// In main-axis mode this picks the Y or Z main-axis variants and the ULS moment variables
        /// and leaves nEdEnum as NEd. Otherwise Y keeps the defaults and only Z switches e0, ei and
        /// M0Ed to their z variables.
        /// </summary>
        protected virtual void GetEnums(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            bool calculationInMainAxis,
            ref EnumVariable e0Enum, ref EnumVariable eiEnum, ref EnumVariable m0EdEnum, ref EnumVariable nEdEnum)
        {
            // Redclare enums for default 
            e0Enum = EnumVariable.E0y;
            eiEnum = EnumVariable.Ei;
            m0EdEnum = EnumVariable.M0Edy;
            nEdEnum = EnumVariable.NEd;

            if (calculationInMainAxis)
            {
                e0Enum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                    ? EnumVariable.E0MainAxis_Y
                    : EnumVariable.E0MainAxis_Z;
                eiEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                    ? EnumVariable.EiMainAxis_Y
                    : EnumVariable.EiMainAxis_Z;
                m0EdEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                    ? EnumVariable.M0Ed_Y_ULS
                    : EnumVariable.M0Ed_Z_ULS;
                return;
            }


            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                e0Enum = EnumVariable.E0z;
                eiEnum = EnumVariable.EiZ;
                m0EdEnum = EnumVariable.M0Edz;
            }
        }

        /// <summary>
        /// Returns (e0 + ei) in brackets. The direction result and takeSignEi are unused here but
        /// are passed on for overrides.
        /// </summary>
        protected virtual IDocumentValue GetEccFormula(SecondOrderEffectResultDirectionVM secondOrderEffectResultDirectionVM, double e0, double ei,
            double takeSignEi,
            EnumVariable e0Enum, EnumVariable eiEnum)
        {
            var e01 = new DocumentDoubleValue(Variables.Variable(e0Enum), e0);
            var ei1 = new DocumentDoubleValue(Variables.Variable(eiEnum), ei);
            var baseFormula = new DocumentLaTeXPlus(e01, ei1);
            return new DocumentLaTeXparen(baseFormula);
        }
    }
}
