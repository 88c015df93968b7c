namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// ft
    /// </summary>
    public class Unit_ft : UnitImpl
    {
        /// <summary>
        /// ft
        /// </summary>
        public const string UNIT_STR = "ft";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_ft()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 12.0*0.0254;}
    }
}
