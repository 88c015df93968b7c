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
            // The result is 6.8947588e6 × sqrt(0.0254), about 1.0988e6.
            return 6.8947588E6 * System.Math.Sqrt(0.0254);
        }
    }
}
