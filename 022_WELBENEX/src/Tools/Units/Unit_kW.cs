namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// kW.
	/// </summary>
    public class Unit_kW : UnitImpl
	{
		/// <summary>kW</summary>
        public const string UNIT_STR = "kW";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kW()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// get coefficient for conversion
		/// </summary>
		/// <returns>Coefficient</returns>
        public override double getCoefficient() { return 1E3; }
	}
}
