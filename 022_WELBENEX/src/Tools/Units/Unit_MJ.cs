namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// MJ
    /// </summary>
    public class Unit_MJ : UnitImpl
    {

        /// <summary>MJ</summary>
        public const string UNIT_STR = "MJ";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_MJ()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 1E6; }
    }
}
