namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// kPascal.
	/// </summary>
    public class Unit_kPa : UnitImpl
	{
		/// <summary>kPa</summary>
        public const string UNIT_STR = "kPa";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kPa()
            : base(UNIT_STR)
		{
            
		}
        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1000.0; }
	}
}
