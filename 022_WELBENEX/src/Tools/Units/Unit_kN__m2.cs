namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// kN__m2
	/// </summary>
    public class Unit_kN__m2 : UnitImpl
	{
		/// <summary>kN__m2</summary>
        public const string UNIT_STR = "kN/m^2";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kN__m2()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
        public override double getCoefficient() { return 1000.0; }
	}
}
