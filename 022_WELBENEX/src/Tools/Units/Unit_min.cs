namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Minute.
	/// </summary>
    public class Unit_min : UnitImpl
	{
		/// <summary>min</summary>
        public const string UNIT_STR = "min";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_min()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 60.0; }
	}
}
