namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// MN.
	/// </summary>
    public class Unit_MN : UnitImpl
	{
		/// <summary>MN</summary>
        public const string UNIT_STR = "MN";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_MN()
            : base(UNIT_STR)
		{
            
		}
        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1000000.0; }
	}
}
