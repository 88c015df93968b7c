namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// Pound Force.
	/// </summary>
    public class Unit_lbf : UnitImpl
	{
		/// <summary>lbf</summary>
        public const string UNIT_STR = "lbf";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_lbf()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 4.4482216152605; }
	}
}
