namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// kN__cm2
    /// </summary>
    public class Unit_kN__cm2 : UnitImpl
    {
        /// <summary>kN__cm2</summary>
        public const string UNIT_STR = "kN/cm^2";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kN__cm2()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 1000.0 / (0.01 * 0.01); }
    }
}
