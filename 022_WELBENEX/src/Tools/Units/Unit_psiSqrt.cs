using System;


namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// psiSqrt
    /// </summary>
    public class Unit_psiSqrt : UnitImpl
    {

        /// <summary>psi</summary>
        public const string UNIT_STR = "psi";

        /// <summary>
        /// Constructor
        /// </summary>
        public Unit_psiSqrt()
            : base(UNIT_STR)
        {
            
        }

        /// <summary>
        /// Coefficient produced by the unit
        /// </summary>
        public override double getCoefficient() {
                // The result is sqrt(0.0068947588) × 1e6, about 0.083035 × 1e6 ≈ 83035.
                return System.Math.Sqrt(0.006894758799999999) * 1E6; 
        }
    }
}
