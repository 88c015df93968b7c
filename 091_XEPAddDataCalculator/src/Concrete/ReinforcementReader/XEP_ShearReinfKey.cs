/*
 * Describes one stirrup as a grouping key: detailing flag, diameter, spacing and whether its shape
 * is open. Equality takes the flags exactly and the two doubles within
 * XEP_LongReinfReadKeyBeam.c_preccision. The hash uses only the flags, so keys that compare equal
 * always share a hash.
 */
using System;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using PrideLor.Math;

namespace XEP_AddDataCalculator.Concrete.ReinforcementReader
{
    public class XEP_ShearReinfKey : IXEP_ShearReinfKey
    {
        public XEP_ShearReinfKey()
        {
            Detailing = false;
            Diameter = 0.0d;
            Spacing = 0.0d;
            IsOpenShape = false;
        }

        public bool Detailing { get; set; }

        public double Diameter { get; set; }

        public double Spacing { get; set; }

        public bool IsOpenShape { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // An object of any other type becomes null here and compares unequal.
            var nobj = obj as XEP_ShearReinfKey;
            return Equals(nobj);
        }

        public override int GetHashCode()
        {
            // The doubles are left out, since Equals compares them within a tolerance.
            var hashBuilder = Tuple.Create(Detailing, IsOpenShape);
            return hashBuilder.GetHashCode();
        }

        public bool Equals(IXEP_ShearReinfKey other)
        {
            if (other == null)
            {
                return false;
            }

            // Flags are checked first, so the tolerance comparisons run only when both flags
            // match.
            return IsOpenShape.Equals(other.IsOpenShape)
                   && Detailing.Equals(other.Detailing)
                   && XEP_MathUtils.CompareDouble(Diameter, other.Diameter, XEP_LongReinfReadKeyBeam.c_preccision)
                   && XEP_MathUtils.CompareDouble(Spacing, other.Spacing, XEP_LongReinfReadKeyBeam.c_preccision);
        }
    }
}
