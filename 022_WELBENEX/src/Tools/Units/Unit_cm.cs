namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// cm
    /// </summary>
    public class Unit_cm : UnitImpl
    {

        /// <summary>cm</summary>
        public const string UNIT_STR = "cm";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_cm()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 1e-2; }
    }
}
