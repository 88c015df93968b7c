namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// kHz.
	/// </summary>
    public class Unit_kHz : UnitImpl
	{
		/// <summary>kHz</summary>
        public const string UNIT_STR = "kHz";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kHz()
            : base(UNIT_STR)
		{
            
		}
        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1E3; }
	}
}
