namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// mm
    /// </summary>
    public class Unit_mm : UnitImpl
    {


        /// <summary>mm</summary>
        public const string UNIT_STR = "mm";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_mm()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 1e-3; }
    }
}
