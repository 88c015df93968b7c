namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// daN__mm2
    /// </summary>
    public class Unit_daN__mm2 : UnitImpl
    {

        /// <summary>daN__mm2</summary>
        public const string UNIT_STR = "daN/mm^2";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_daN__mm2()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
        public override double getCoefficient() { return (10.0) / (1E-3 * 1e-3); }
    }
}
