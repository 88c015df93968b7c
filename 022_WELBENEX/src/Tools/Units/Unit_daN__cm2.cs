namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// daN__cm2
    /// </summary>
    public class Unit_daN__cm2 : UnitImpl
    {

        /// <summary>daN__cm2</summary>
        public const string UNIT_STR = "daN/cm^2";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_daN__cm2()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
        public override double getCoefficient() { return 10.0 / (0.01 * 0.01); }
    }
}
