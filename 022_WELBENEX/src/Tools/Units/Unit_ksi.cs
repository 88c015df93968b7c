namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// ksi
    /// </summary>
    public class Unit_ksi : UnitImpl
    {

        /// <summary>ksi</summary>
        public const string UNIT_STR = "ksi";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_ksi()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
        public override double getCoefficient() { return 6894758.8; }
    }
}
