namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// kgf
    /// </summary>
    public class Unit_kgf : UnitImpl
    {

        /// <summary>kgf</summary>
        public const string UNIT_STR = "kgf";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_kgf()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 9.80665; }
    }
}
