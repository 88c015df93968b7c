namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// inch
    /// </summary>
    public class Unit_inch : UnitImpl
    {

        /// <summary>inch</summary>
        public const string UNIT_STR = "inch";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_inch()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 0.0254; }
    }
}
