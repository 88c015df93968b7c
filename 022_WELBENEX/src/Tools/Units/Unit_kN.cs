namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// kilo Newton.
	/// </summary>
    public class Unit_kN : UnitImpl
	{
		/// <summary>kN</summary>
        public const string UNIT_STR = "kN";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kN()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1000.0; }
	}
}
