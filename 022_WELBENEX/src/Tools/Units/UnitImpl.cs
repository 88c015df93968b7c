/*
 * Base for a single unit: getCoefficient gives the factor that turns a value in this unit into the
 * default unit, and the two conversions divide or multiply by it.
 */
using WELBENEX.Tools.DBC;

namespace WELBENEX.Tools.Units
{
    public abstract class UnitImpl
    {
        private readonly string m_name;

        public abstract double getCoefficient();

        public UnitImpl(string _name)
        {
            // The null check must stay first, because the Length check on the next line would fail
            // on a null name before its own message could be raised.
            DBCCond.Require(_name != null, "Name of units must be valid string");
            DBCCond.Require(_name.Length > 0, "Name of units must be valid string");
            m_name = _name;
        }

        /// <summary>
        /// With a coefficient of 1000, a default value of 2500 shows as 2.5 and a user value of 2.5
        /// is stored as 2500.
        /// </summary>
        public virtual double convDef2User(double _value) { return _value / getCoefficient(); }
        public virtual double convUser2Def(double _value) { return _value * getCoefficient(); }
        public virtual string name { get { return m_name; } }
    }
}
