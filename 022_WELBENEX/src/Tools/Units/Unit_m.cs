namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// m
    /// </summary>
    public class Unit_m : UnitImpl
    {

        /// <summary>m</summary>
        public const string UNIT_STR = "m";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_m()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 1.0; }
    }
}
