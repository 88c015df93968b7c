namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// km
    /// </summary>
    public class Unit_km : UnitImpl
    {

        /// <summary>km</summary>
        public const string UNIT_STR = "km";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_km()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 1000.0; }
    }
}
