namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// kip
	/// </summary>
    public class Unit_kip : UnitImpl
	{
		/// <summary>kip</summary>
        public const string UNIT_STR = "kip";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kip()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 4448.2; }
	}
}
