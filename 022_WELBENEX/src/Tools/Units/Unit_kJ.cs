namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// kJ
	/// </summary>
    public class Unit_kJ : UnitImpl
	{
		/// <summary>kJ</summary>
        public const string UNIT_STR = "kJ";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kJ()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1E3; }
	}
}
