namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// Seconds
    /// </summary>
    public class Unit_sec : UnitImpl
    {

        /// <summary>sec</summary>
        public const string UNIT_STR = "sec";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_sec()
            : base(UNIT_STR)
		{
            
		}
		
		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 1.0; }
    }
}
