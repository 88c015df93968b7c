namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// day
    /// </summary>
    public class Unit_basicday : UnitImpl
    {
        /// <summary>day</summary>
        public const string UNIT_STR = "day";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_basicday()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// Coefficient produced by the unit
        /// </summary>
        public override double getCoefficient()
        {
            // A day is taken as 86400 seconds: 60 × 60 × 24.
            return 60.0 * 60.0 * 24;
        }
    }
}
