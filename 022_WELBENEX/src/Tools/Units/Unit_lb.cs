namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Pound
	/// </summary>
    public class Unit_lb : UnitImpl
	{
		/// <summary>lb</summary>
        public const string UNIT_STR = "lb";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_lb()
            : base(UNIT_STR)
		{
            
		}
        /// <summary>
        /// Coefficient produced by the unit
        /// </summary>
        public override double getCoefficient() { return 0.4535923; }
	}
}
