namespace WELBENEX.Tools.Units
{
	/// <summary>
	/// rad.
	/// </summary>
    public class Unit_rad : UnitImpl
	{
		/// <summary>rad</summary>
        public const string UNIT_STR = "rad";

		/// <summary>
		/// Constructor
		/// </summary>
        public Unit_rad()
            : base(UNIT_STR)
		{
            
		}

		/// <summary>
		/// get coefficient for conversion
		/// </summary>
		public override double getCoefficient() { return 1.0; }
	}
}
