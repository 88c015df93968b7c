namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// Pascal
    /// </summary>
    public class Unit_Pa : UnitImpl
    {

        /// <summary>Pa</summary>
        public const string UNIT_STR = "Pa";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_Pa()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
		public override double getCoefficient() { return 1.0; }
    }
}
