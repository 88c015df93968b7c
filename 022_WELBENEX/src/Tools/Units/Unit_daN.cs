namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// daN
    /// </summary>
    public class Unit_daN : UnitImpl
    {
        /// <summary>daN</summary>
        public const string UNIT_STR = "daN";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_daN()
            : base(UNIT_STR)
		{
            
		}
		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 10; }
    }
}
