namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// MW.
	/// </summary>
    public class Unit_MW : UnitImpl
	{
		/// <summary>MW</summary>
        public const string UNIT_STR = "MW";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_MW()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// get coefficient for conversion
		/// </summary>
		/// <returns>Coefficient</returns>
        public override double getCoefficient() { return 1E6; }
	}
}
