namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Millilitre.
	/// </summary>
    public class Unit_ml : UnitImpl
	{
		/// <summary>ml</summary>
        public const string UNIT_STR = "ml";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_ml()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1.0 / 1000; }
	}
}
