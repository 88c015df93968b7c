namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// MPascal.
	/// </summary>
    public class Unit_MPa : UnitImpl
	{
		/// <summary>MPa</summary>
        public const string UNIT_STR = "MPa";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_MPa()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1000000.0; }
	}
}
