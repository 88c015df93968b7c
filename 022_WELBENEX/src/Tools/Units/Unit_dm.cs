namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Decimetre.
	/// </summary>
    public class Unit_dm : UnitImpl
	{
		/// <summary>dm</summary>
        public const string UNIT_STR = "dm";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_dm()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1.0 / 10; }
	}
}
