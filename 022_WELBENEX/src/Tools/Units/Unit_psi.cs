namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// psi
    /// </summary>
    public class Unit_psi : UnitImpl
    {

        /// <summary>psi</summary>
        public const string UNIT_STR = "psi";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_psi()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 6894.7588; }
    }
}
