namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// Kips
    /// </summary>
    public class Unit_mass_kips : UnitImpl
    {

        /// <summary>kips</summary>
        public const string UNIT_STR = "kips";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_mass_kips()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 453.5923; }
    }
}
