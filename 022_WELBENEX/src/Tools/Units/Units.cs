/*
 * Compound units built from the simple unit sets. Each constructor inserts one unit set per slot
 * into m_units and picks a default entry for each slot by name with setSelect. From then on
 * getCoefficient multiplies and divides the coefficients of the entries held in m_selUnits into
 * the powers shown by the unit's name. The position constants of each class index both m_units and
 * m_selUnits, so a slot's set and its selection share one index. name rebuilds its text from the
 * current selections on every read, and the conversion overrides hand the value to the base class
 * unchanged.
 */
namespace WELBENEX.Tools.Units
{
    public class ExUnit_m__s2 : ExUnitImpl
    {
        /// <summary>
        /// Slot 0 gets the length set and slot 1 the time set; the inserts run in position order,
        /// so each index equals the number of sets already inserted.
        /// </summary>
        public ExUnit_m__s2()
            : base("ExUnit_m__s2[m/s^2]")
        {
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            m_units.Insert(POS_TIME, UnitSets.TimeUnits());

            setSelect(POS_LENGTH, "m");
            setSelect(POS_TIME, "sec");
        }

        /// <summary>
        /// Rebuilt from the current selections on every read; with "m" and "sec" selected it reads
        /// "  m/sec^2", two leading spaces included.
        /// </summary>
        public override string name
        {
            get { return string.Format("  {0}/{1}^2", m_selUnits[POS_LENGTH].name, m_selUnits[POS_TIME].name); }
        }

        /// <summary>
        /// Passes the value to the base conversion unchanged; the same holds for every conversion
        /// override in this file.
        /// </summary>
        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Length over time squared: a length coefficient of 2 and a time coefficient of 4 give 2 /
        /// (4 * 4) = 0.125.
        /// </summary>
        public override double getCoefficient()
        {
            return m_selUnits[POS_LENGTH].getCoefficient() /
                   (m_selUnits[POS_TIME].getCoefficient() * m_selUnits[POS_TIME].getCoefficient());
        }
        /// <summary>
        /// Changing a position constant without changing the matching Insert would make name and
        /// getCoefficient read a different slot than the one filled.
        /// </summary>
        private const int POS_LENGTH = 0;
        private const int POS_TIME = 1;
    }

    // [m^2]
    public class ExUnit_m2 : ExUnitImpl
    {
        public const string UNIT_STR = "m^2";

        /// <summary>
        /// One slot only, filled with the length set and set to "m".
        /// </summary>
        public ExUnit_m2()
            : base("ExUnit_m2[m^2]")
        {
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());

            setSelect(POS_LENGTH, "m");
        }

        public override string name
        {
            get { return string.Format("  {0}^2", m_selUnits[POS_LENGTH].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Squares the single length coefficient: 3 gives 9.
        /// </summary>
        public override double getCoefficient()
        {
            return m_selUnits[POS_LENGTH].getCoefficient() * m_selUnits[POS_LENGTH].getCoefficient();
        }
        private const int POS_LENGTH = 0;
    }

    // [m^2/day]
    public class ExUnit_m2__day : ExUnitImpl
    {
        /// <summary>
        /// The time slot defaults to "day" rather than "sec", so the default display is "
        /// m^2/day".
        /// </summary>
        public ExUnit_m2__day()
            : base("ExUnit_m2__day[m^2/day]")
        {
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            m_units.Insert(POS_TIME, UnitSets.TimeUnits());
            setSelect(POS_LENGTH, "m");
            setSelect(POS_TIME, "day");
        }

        public override string name
        {
            get { return string.Format("  {0}^2/{1}", m_selUnits[POS_LENGTH].name, m_selUnits[POS_TIME].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Length squared over time: length 3 and time 2 give 9 / 2 = 4.5.
        /// </summary>
        public override double getCoefficient()
        {
            return m_selUnits[POS_LENGTH].getCoefficient() * m_selUnits[POS_LENGTH].getCoefficient() /
                   m_selUnits[POS_TIME].getCoefficient();
        }
        private const int POS_LENGTH = 0;
        private const int POS_TIME = 1;
    }

    // [m^2/m]
    public class ExUnit_m2__m : ExUnitImpl
    {
        /// <summary>
        /// Both slots get separate length sets, so numerator and denominator can be switched
        /// independently, although both start at "m".
        /// </summary>
        public ExUnit_m2__m()
            : base("ExUnit_m2__m[m^2/m]")
        {
            m_units.Insert(POS_LENGTH_UP, UnitSets.LenghtUnits());
            m_units.Insert(POS_LENGTH_DOWN, UnitSets.LenghtUnits());
            setSelect(POS_LENGTH_UP, "m");
            setSelect(POS_LENGTH_DOWN, "m");
        }

        public override string name
        {
            get { return string.Format("  {0}^2/{1}", m_selUnits[POS_LENGTH_UP].name, m_selUnits[POS_LENGTH_DOWN].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// UP squared over DOWN: 3 and 2 give 9 / 2 = 4.5; equal coefficients c reduce to c, for
        /// example 2 * 2 / 2 = 2.
        /// </summary>
        public override double getCoefficient()
        {
            return m_selUnits[POS_LENGTH_UP].getCoefficient() * m_selUnits[POS_LENGTH_UP].getCoefficient() /
                   m_selUnits[POS_LENGTH_DOWN].getCoefficient();
        }
        private const int POS_LENGTH_UP = 0;
        private const int POS_LENGTH_DOWN = 1;
    }

    // [m^2/N]
    public class ExUnit_m2__N : ExUnitImpl
    {
        public ExUnit_m2__N()
            : base("ExUnit_m2__N[m^2/N]")
        {
            // Length first in slot 0, then force in slot 1, matching the order of the two names in
            // the display string.
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            m_units.Insert(POS_FORCE, UnitSets.ForceUnits());

            setSelect(POS_LENGTH, "m");
            setSelect(POS_FORCE, "N");
        }

        public override string name
        {
            get { return string.Format("  {0}^2/{1}", m_selUnits[POS_LENGTH].name, m_selUnits[POS_FORCE].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Length squared over force: length 2 and force 4 give 4 / 4 = 1.
        /// </summary>
        public override double getCoefficient()
        {
            return m_selUnits[POS_LENGTH].getCoefficient() * m_selUnits[POS_LENGTH].getCoefficient() /
                   m_selUnits[POS_FORCE].getCoefficient();
        }
        private const int POS_LENGTH = 0;
        private const int POS_FORCE = 1;
    }

    // [m^3]
    public class ExUnit_m3 : ExUnitImpl
    {
        public ExUnit_m3()
            : base("ExUnit_m3[m^3]")
        {
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            setSelect(POS_LENGTH, "m");
        }

        public override string name
        {
            get { return string.Format("  {0}^3", m_selUnits[POS_LENGTH].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// The coefficient is read once into len and cubed: 2 gives 8.
        /// </summary>
        public override double getCoefficient()
        {
            double len = m_selUnits[POS_LENGTH].getCoefficient();
            return len * len * len;
        }
        private const int POS_LENGTH = 0;
    }

    // [m^3/day]
    public class ExUnit_m3__day : ExUnitImpl
    {
        public ExUnit_m3__day()
            : base("ExUnit_m3__day[m^3/day]")
        {
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            m_units.Insert(POS_TIME, UnitSets.TimeUnits());

            setSelect(POS_LENGTH, "m");
            // Like ExUnit_m2__day, the time slot defaults to "day", so the default display is "
            // m^3/day".
            setSelect(POS_TIME, "day");
        }

        public override string name
        {
            get { return string.Format("  {0}^3/{1}", m_selUnits[POS_LENGTH].name, m_selUnits[POS_TIME].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Length cubed over time: 2 and 4 give 8 / 4 = 2.
        /// </summary>
        public override double getCoefficient()
        {
            double len = m_selUnits[POS_LENGTH].getCoefficient();
            return len * len * len / m_selUnits[POS_TIME].getCoefficient();
        }
        private const int POS_LENGTH = 0;
        private const int POS_TIME = 1;
    }

    // [m^4]
    public class ExUnit_m4 : ExUnitImpl
    {
        public ExUnit_m4()
            : base("ExUnit_m4[m^4]")
        {
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            setSelect(POS_LENGTH, "m");
        }

        public override string name
        {
            get { return string.Format("  {0}^4", m_selUnits[POS_LENGTH].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Fourth power of one length coefficient: 2 gives 16.
        /// </summary>
        public override double getCoefficient()
        {
            double len = m_selUnits[POS_LENGTH].getCoefficient();
            return len * len * len * len;
        }
        private const int POS_LENGTH = 0;
    }

    // [m^4/m]
    public class ExUnit_m4__m : ExUnitImpl
    {
        public ExUnit_m4__m()
            : base("ExUnit_m4__m[m^4/m]")
        {
            m_units.Insert(POS_LENGTH_UP, UnitSets.LenghtUnits());
            m_units.Insert(POS_LENGTH_DOWN, UnitSets.LenghtUnits());
            setSelect(POS_LENGTH_UP, "m");
            setSelect(POS_LENGTH_DOWN, "m");
        }

        public override string name
        {
            get { return string.Format("  {0}^4/{1}", m_selUnits[POS_LENGTH_UP].name, m_selUnits[POS_LENGTH_DOWN].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// UP to the fourth power over DOWN: 2 and 4 give 16 / 4 = 4.
        /// </summary>
        public override double getCoefficient()
        {
            double len = m_selUnits[POS_LENGTH_UP].getCoefficient();
            return len * len * len * len /
                   m_selUnits[POS_LENGTH_DOWN].getCoefficient();
        }
        private const int POS_LENGTH_UP = 0;
        private const int POS_LENGTH_DOWN = 1;
    }

    // [m^6]
    public class ExUnit_m6 : ExUnitImpl
    {
        public ExUnit_m6()
            : base("ExUnit_m6[m^6]")
        {
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            setSelect(POS_LENGTH, "m");
        }

        public override string name
        {
            get { return string.Format("  {0}^6", m_selUnits[POS_LENGTH].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Sixth power: 2 gives 64, and any relative error in the length coefficient grows about
        /// sixfold in the result.
        /// </summary>
        public override double getCoefficient()
        {
            double len = m_selUnits[POS_LENGTH].getCoefficient();
            return len * len * len * len * len * len;
        }
        private const int POS_LENGTH = 0;
    }

    // [N/m]
    public class ExUnit_N__m : ExUnitImpl
    {
        /// <summary>
        /// Here force sits in slot 0 and length in slot 1, the reverse of the length-first classes
        /// above; the inserts still run in index order.
        /// </summary>
        public ExUnit_N__m()
            : base("ExUnit_N__m[N/m]")
        {
            m_units.Insert(POS_FORCE, UnitSets.ForceUnits());
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            setSelect(POS_FORCE, "N");
            setSelect(POS_LENGTH, "m");
        }

        public override string name
        {
            get { return string.Format("  {0}/{1}", m_selUnits[POS_FORCE].name, m_selUnits[POS_LENGTH].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Force over length: 6 and 3 give 2.
        /// </summary>
        public override double getCoefficient()
        {
            return m_selUnits[POS_FORCE].getCoefficient() /
                m_selUnits[POS_LENGTH].getCoefficient();
        }
        private const int POS_FORCE = 0;
        private const int POS_LENGTH = 1;
    }

    // [N/m^2]
    public class ExUnit_N__m2 : ExUnitImpl
    {
        public ExUnit_N__m2()
            : base("ExUnit_N__m2[N/m^2]")
        {
            m_units.Insert(POS_FORCE, UnitSets.ForceUnits());
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            setSelect(POS_FORCE, "N");
            setSelect(POS_LENGTH, "m");
        }

        public override string name
        {
            get { return string.Format("  {0}/{1}^2", m_selUnits[POS_FORCE].name, m_selUnits[POS_LENGTH].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Force over length squared: 8 and 2 give 8 / 4 = 2.
        /// </summary>
        public override double getCoefficient()
        {
            return m_selUnits[POS_FORCE].getCoefficient() /
                (m_selUnits[POS_LENGTH].getCoefficient() * m_selUnits[POS_LENGTH].getCoefficient());
        }
        private const int POS_FORCE = 0;
        private const int POS_LENGTH = 1;
    }

    // [N/m^3]
    public class ExUnit_N__m3 : ExUnitImpl
    {
        public ExUnit_N__m3()
            : base("ExUnit_N__m3[N/m^3]")
        {
            m_units.Insert(POS_FORCE, UnitSets.ForceUnits());
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            setSelect(POS_FORCE, "N");
            setSelect(POS_LENGTH, "m");
        }

        public override string name
        {
            get { return string.Format("  {0}/{1}^3", m_selUnits[POS_FORCE].name, m_selUnits[POS_LENGTH].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Force over length cubed: 16 and 2 give 16 / 8 = 2.
        /// </summary>
        public override double getCoefficient()
        {
            double len = m_selUnits[POS_LENGTH].getCoefficient();
            return m_selUnits[POS_FORCE].getCoefficient() /
                (len * len * len);
        }
        private const int POS_FORCE = 0;
        private const int POS_LENGTH = 1;
    }

    // [N/rad]
    public class ExUnit_N__rad : ExUnitImpl
    {
        public ExUnit_N__rad()
            : base("ExUnit_N__rad[N/rad]")
        {
            m_units.Insert(POS_FORCE, UnitSets.ForceUnits());
            m_units.Insert(POS_ANGLE, UnitSets.AngleUnits());
            setSelect(POS_FORCE, "N");
            setSelect(POS_ANGLE, "rad");
        }

        public override string name
        {
            get { return string.Format("  {0}/{1}", m_selUnits[POS_FORCE].name, m_selUnits[POS_ANGLE].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// Force over angle: 6 and 2 give 3; only the angle selection changes the divisor.
        /// </summary>
        public override double getCoefficient()
        {
            return m_selUnits[POS_FORCE].getCoefficient() /
                m_selUnits[POS_ANGLE].getCoefficient();
        }
        private const int POS_FORCE = 0;
        private const int POS_ANGLE = 1;
    }

    // Nm^2
    public class ExUnit_N_m2 : ExUnitImpl
    {
        public const string UNIT_STR = "Nm^2";

        public ExUnit_N_m2()
            : base("ExUnit_N_m2[Nm^2]")
        {
            m_units.Insert(POS_FORCE, UnitSets.ForceUnits());
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            setSelect(POS_FORCE, "N");
            setSelect(POS_LENGTH, "m");
        }

        /// <summary>
        /// No separator sits between the two names, so with "N" and "m" selected it reads "  Nm^2".
        /// </summary>
        public override string name
        {
            get { return string.Format("  {0}{1}^2", m_selUnits[POS_FORCE].name, m_selUnits[POS_LENGTH].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// A product rather than a quotient: force 2 and length 3 give 2 * 3 * 3 = 18.
        /// </summary>
        public override double getCoefficient()
        {
            return m_selUnits[POS_FORCE].getCoefficient() * m_selUnits[POS_LENGTH].getCoefficient() *
                m_selUnits[POS_LENGTH].getCoefficient();
        }
        private const int POS_FORCE = 0;
        private const int POS_LENGTH = 1;
    }

    // Nm^2/m^2
    public class ExUnit_N_m2__m2 : ExUnitImpl
    {
        /// <summary>
        /// Slot 0 takes the stress set rather than the force set, and slot 1 the length set.
        /// </summary>
        public ExUnit_N_m2__m2()
            : base("ExUnit_m2__m2[Nm^2/m^2]")
        {
            m_units.Insert(POS_FORCE, UnitSets.StressUnits());
            m_units.Insert(POS_LENGTH, UnitSets.LenghtUnits());
            setSelect(POS_FORCE, "Nm^2");
            setSelect(POS_LENGTH, "m^2");
        }

        public override string name
        {
            get { return string.Format("  {0}/{1}^2", m_selUnits[POS_FORCE].name, m_selUnits[POS_LENGTH].name); }
        }

        public override double convDef2User(double _value)
        {
            return base.convDef2User(_value);
        }

        public override double convUser2Def(double _value)
        {
            return base.convUser2Def(_value);
        }

        /// <summary>
        /// With f equal to 8 and l equal to 2 the result is 8 / (2 * 2) = 2.
        /// </summary>
        public override double getCoefficient()
        {
            double f = m_selUnits[POS_FORCE].getCoefficient();
            double l = m_selUnits[POS_LENGTH].getCoefficient();
            // Only the length coefficient is squared here: f/(l*l). The displayed name shows only one
            // power for the force part.
            return f / (l * l);
        }
        private const int POS_FORCE = 0;
        private const int POS_LENGTH = 1;
    }
}
