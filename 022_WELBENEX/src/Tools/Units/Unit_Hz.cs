namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// Hz
    /// </summary>
    public class Unit_Hz : UnitImpl
    {

        /// <summary>Hz</summary>
        public const string UNIT_STR = "Hz";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_Hz()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 1.0; }
    }
}
