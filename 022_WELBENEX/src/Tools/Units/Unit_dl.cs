namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Decilitre.
	/// </summary>
    public class Unit_dl : UnitImpl
	{
		/// <summary>dl</summary>
        public const string UNIT_STR = "dl";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_dl()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1.0 / 10.0; }
	}
}
