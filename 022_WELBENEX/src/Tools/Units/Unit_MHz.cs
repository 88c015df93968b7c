namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// MHz.
	/// </summary>
    public class Unit_MHz : UnitImpl
	{
		/// <summary>MHz</summary>
        public const string UNIT_STR = "MHz";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_MHz()
            : base(UNIT_STR)
		{
            
		}
        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1E6; }
	}
}
