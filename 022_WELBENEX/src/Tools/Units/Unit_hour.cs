namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Hour.
	/// </summary>
    public class Unit_hour : UnitImpl
	{
		/// <summary>hour</summary>
        public const string UNIT_STR = "hour";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_hour()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 60.0 * 60.0; }
	}
}
