namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Centilitre.
	/// </summary>
    public class Unit_cl : UnitImpl
	{
		/// <summary>cl</summary>
        public const string UNIT_STR = "cl";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_cl()
            : base(UNIT_STR)
		{
            
		}
        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1.0 / (100.0); }
	}
}
