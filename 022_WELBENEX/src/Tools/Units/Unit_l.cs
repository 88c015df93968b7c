namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// l
    /// </summary>
    public class Unit_l : UnitImpl
    {
        /// <summary>l</summary>
        public const string UNIT_STR = "l";

        /// <summary>
        /// Constructor
        /// </summary>
        public Unit_l()
            : base(UNIT_STR)
        {
        }

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient()
        {
            // The litre is the reference capacity unit, so its factor is 1. Other capacity units
            // are expressed in litres.
            return 1.0;
        }
    }
}
