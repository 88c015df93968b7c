using WELBENEX.Tools;
using WELBENEX.Tools.DBC;

namespace WELBENEX.Tools.Units
{
    /// <summary>
    /// W.
    /// </summary>
    public class Unit_W : UnitImpl
    {

        /// <summary>W</summary>
        public const string UNIT_STR = "W";

        /// <summary>
        /// Constructor
        /// </summary>
        public Unit_W() :
            base(UNIT_STR)
        {

        }

        /// <summary>
        /// get coefficient for conversion
        /// </summary>
        public override double getCoefficient() { return 1.0; }
    }
}
