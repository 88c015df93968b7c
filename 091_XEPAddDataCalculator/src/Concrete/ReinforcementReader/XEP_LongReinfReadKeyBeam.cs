/*
 * Describes one longitudinal beam bar as a grouping key: its vertical position, diameter,
 * detailing flag and side of the axis. Equality compares the two doubles within c_preccision and
 * the flags exactly, while the hash uses only the flags, so keys that compare equal always share a
 * hash and can count equal bars in a dictionary. Material is stored but takes no part in equality
 * or hashing.
 */
using System;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using PrideLor.Math;

namespace XEP_AddDataCalculator.Concrete.ReinforcementReader
{
    public class XEP_LongReinfReadKeyBeam : IEquatable<IXEP_LongReinfReadKeyBeam>, IXEP_LongReinfReadKeyBeam
    {
        /// <summary>
        /// Used as the comparison tolerance both by this key and by XEP_ShearReinfKey.
        /// </summary>
        public const double c_preccision = 0.0001;

        public XEP_LongReinfReadKeyBeam()
        {
            VerticalPos = 0.0d;
            Material = string.Empty;
            Detailing = false;
            Diameter = 0.0d;
            AboveZero = true;
        }

        public double VerticalPos { get; set; }

        public String Material { get; set; }

        public bool Detailing { get; set; }

        public double Diameter { get; set; }

        public bool AboveZero { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any object that is not this concrete class becomes null here and so compares
            // unequal.
            var nobj = obj as XEP_LongReinfReadKeyBeam;
            return Equals(nobj);
        }

        public override int GetHashCode()
        {
            // The hash leaves out the doubles, since Equals compares them within a 0.0001 tolerance
            // and no exact value of them would keep keys that compare equal in the same group.
            var hashBuilder = Tuple.Create(Detailing, AboveZero);
            return hashBuilder.GetHashCode();
        }

        public bool Equals(IXEP_LongReinfReadKeyBeam other)
        {
            if (other == null)
            {
                return false;
            }

            return XEP_MathUtils.CompareDouble(VerticalPos, other.VerticalPos, c_preccision)
                   && XEP_MathUtils.CompareDouble(Diameter, other.Diameter, c_preccision)
                   && Detailing.Equals(other.Detailing)
                   && AboveZero.Equals(other.AboveZero);
        }
    }
}
