namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// deg (degres)
	/// </summary>
    public class Unit_deg : UnitImpl
	{
		/// <summary>deg</summary>
        public const string UNIT_STR = "deg";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_deg()
            : base(UNIT_STR)
		{
            
		}

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return System.Math.PI / 180.0; }
	}
}
