using System;


namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// ksiSqrt
    /// </summary>
    public class Unit_ksiSqrt : UnitImpl
    {

        /// <summary>ksi</summary>
        public const string UNIT_STR = "ksi";

        /// <summary>
        /// Constructor
        /// </summary>
        public Unit_ksiSqrt()
            : base(UNIT_STR)
        {
            
        }

        /// <summary>
        /// Coefficient produced by the unit
        /// </summary>
        public override double getCoefficient() { 
            // The result is sqrt(6.8947588e15) × 1e9, about 8.3035e7 × 1e9 ≈ 8.3035e16.
            return System.Math.Sqrt(6.8947588E15) * 1E9;
        }
    }
}
