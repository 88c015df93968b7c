namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Newton.
	/// </summary>
    public class Unit_N : UnitImpl
	{
		/// <summary>N</summary>
        public const string UNIT_STR = "N";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_N()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1.0; }
	}
}
