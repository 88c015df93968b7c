namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Tonf.
	/// </summary>
    public class Unit_tonf : UnitImpl
	{
		/// <summary>Tonf</summary>
        public const string UNIT_STR = "tonf";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_tonf()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 9806.65; }
	}
}
