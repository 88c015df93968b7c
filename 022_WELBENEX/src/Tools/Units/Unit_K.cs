namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// K
    /// </summary>
    public class Unit_K : UnitImpl
    {
        /// <summary>K</summary>
        public const string UNIT_STR = "K";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_K()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// Coefficient produced by the unit
        /// </summary>
        public override double getCoefficient() { return 1.0; }
    }
}
