namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Hectolitre.
	/// </summary>
    public class Unit_hl : UnitImpl
	{
		/// <summary>hl</summary>
        public const string UNIT_STR = "hl";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_hl()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 100.0; }
	}
}
