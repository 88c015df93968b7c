namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// J
	/// </summary>
    public class Unit_J : UnitImpl
	{
		/// <summary>J</summary>
        public const string UNIT_STR = "J";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_J()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1.0; }
	}
}
