namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// t
    /// </summary>
    public class Unit_t : UnitImpl
    {

        /// <summary>t</summary>
        public const string UNIT_STR = "t";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_t()
            : base(UNIT_STR)
		{

		}

		/// <summary>
		/// Coefficient produced by the unit
		/// </summary>
        public override double getCoefficient() { return 1E3; }
    }
}
