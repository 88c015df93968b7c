/*
 * Each call builds new unit objects. The single-unit methods return convUser2Def of one unit and
 * give 0.0 for a unit they do not handle. The combined methods multiply or divide raw
 * getCoefficient values, and for an unknown unit they fall back to newton and metre instead of
 * returning 0.
 */
using System;

using WELBENEX.Tools.Units;

using WELBENEX.Tools.Logger;

namespace CyvaLia
{
    /// <summary>
    /// Converts values given in the source program's units into the suite's default units through
    /// the WELBENEX unit classes.
    /// </summary>
    public static class UnitCoversion
    {
        #region Public API
        /// <summary>
        /// Converts a length by the convUser2Def of the unit chosen from _from.
        /// </summary>
        public static Double toTortetraUnitLen(double _value, UnitLenTypes _from)
        {
            switch (_from)
            {
                case UnitLenTypes.inch:
                // NOTE: yard == inch
                // And Etabs uses inch instead.
                // Yard doesn't exists at all
                    return new Unit_inch().convUser2Def(_value);
                case UnitLenTypes.mile:
                    return new Unit_ml().convUser2Def(_value);
                case UnitLenTypes.feet:
                    return new Unit_ft().convUser2Def(_value);
                case UnitLenTypes.meter:
                    return new Unit_m().convUser2Def(_value);
                case UnitLenTypes.kilometer:
                    return new Unit_km().convUser2Def(_value);
                case UnitLenTypes.centimeter:
                    return new Unit_cm().convUser2Def(_value);
                case UnitLenTypes.millimeter:
                    return new Unit_mm().convUser2Def(_value);
                // Reached for yard and for any value cast outside the enum; a caller cannot tell
                // this 0.0 from a zero input.
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Result is value × force coefficient × length coefficient. For a force coefficient of 4
        /// and a length coefficient of 0.5, a value of 3 gives 6.
        /// </summary>
        public static Double toTortetraUnitForceMoment(double _value, UnitForceType _fromForce, UnitLenTypes _fromLen)
        {
            UnitImpl forceUnit = null;
            UnitImpl lenUnit = null;

            switch (_fromForce)
            {
                case UnitForceType.KiloNewton:
                    forceUnit = new Unit_kN();
                    break;
                case UnitForceType.kip:
                    forceUnit = new Unit_kip();
                    break;
                case UnitForceType.libra:
                    forceUnit = new Unit_lbf();
                    break;
                case UnitForceType.Newton:
                    forceUnit = new Unit_N();
                    break;
                case UnitForceType.Ton:
                    forceUnit = new Unit_tonf();
                    break;
                case UnitForceType.kilogramme_force:
                    forceUnit = new Unit_kgf();
                    break;
                // Unlike toTortetraUnitForce, an unknown force unit falls back to newton rather
                // than 0.0.
                default:
                    forceUnit = new Unit_N();
                    break;
            }
            switch (_fromLen)
            {
                case UnitLenTypes.inch:
                    lenUnit = new Unit_inch();
                    break;
                case UnitLenTypes.mile:
                    lenUnit = new Unit_ml();
                    break;
                case UnitLenTypes.feet:
                    lenUnit = new Unit_ft();
                    break;
                case UnitLenTypes.meter:
                    lenUnit = new Unit_m();
                    break;
                case UnitLenTypes.kilometer:
                    lenUnit = new Unit_km();
                    break;
                case UnitLenTypes.centimeter:
                    lenUnit = new Unit_cm();
                    break;
                case UnitLenTypes.millimeter:
                    lenUnit = new Unit_mm();
                    break;
                // yard lands here and is treated as metre.
                default:
                    lenUnit = new Unit_m();
                    break;
            }
            // Uses the raw coefficients, not convUser2Def.
            return _value * (forceUnit.getCoefficient() * lenUnit.getCoefficient());
        }
        public static Double toTortetraUnitForce(double _value, UnitForceType _from)
        {
            switch (_from)
            {
                case UnitForceType.KiloNewton:
                    return new Unit_kN().convUser2Def(_value);
                case UnitForceType.kip:
                    return new Unit_kip().convUser2Def(_value);
                case UnitForceType.libra:
                    return new Unit_lbf().convUser2Def(_value);
                case UnitForceType.Newton:
                    return new Unit_N().convUser2Def(_value);
                case UnitForceType.Ton:
                    return new Unit_tonf().convUser2Def(_value);
                case UnitForceType.kilogramme_force:
                    return new Unit_kgf().convUser2Def(_value);

                // All six enum members have cases, so this is reached only by values cast outside
                // the enum.
                default:
                    return 0.0;
            }

        }
        /// <summary>
        /// Converts a force per length, or per area when isSquad is true, by dividing the force
        /// coefficient by the length coefficient or its square.
        /// </summary>
        public static Double toTortetraUnitForce(double _value, UnitForceType _fromForce, UnitLenTypes _fromLen, Boolean isSquad)
        {
            Double divider = 0.0;
            UnitImpl forceUnit;
            UnitImpl lenUnit;
            switch (_fromForce)
            {
                case UnitForceType.KiloNewton:
                    forceUnit = new Unit_kN();
                    break;
                case UnitForceType.kip:
                    forceUnit = new Unit_kip();
                    break;
                case UnitForceType.libra:
                    forceUnit = new Unit_lbf();
                    break;
                case UnitForceType.Newton:
                    forceUnit = new Unit_N();
                    break;
                case UnitForceType.Ton:
                    forceUnit = new Unit_tonf();
                    break;
                case UnitForceType.kilogramme_force:
                    forceUnit = new Unit_kgf();
                    break;
                default:
                    forceUnit = new Unit_N();
                    break;
            }
            switch (_fromLen)
            {
                case UnitLenTypes.inch:
                    lenUnit = new Unit_inch();
                    break;
                case UnitLenTypes.mile:
                    lenUnit = new Unit_ml();
                    break;
                case UnitLenTypes.feet:
                    lenUnit = new Unit_ft();
                    break;
                case UnitLenTypes.meter:
                    lenUnit = new Unit_m();
                    break;
                case UnitLenTypes.kilometer:
                    lenUnit = new Unit_km();
                    break;
                case UnitLenTypes.centimeter:
                    lenUnit = new Unit_cm();
                    break;
                case UnitLenTypes.millimeter:
                    lenUnit = new Unit_mm();
                    break;
                default:
                    lenUnit = new Unit_m();
                    break;
            }
            // Example: force coefficient 4, length coefficient 0.5 and value 3. With isSquad the
            // divider is 0.25 and the result is 48; without it the divider is 0.5 and the result
            // is 24.
            divider = isSquad ? lenUnit.getCoefficient() * lenUnit.getCoefficient() : lenUnit.getCoefficient();
            return _value * (forceUnit.getCoefficient() / divider);

        }
        #endregion //Public API

        /// <summary>
        /// yard is declared, but only the m fallbacks above accept it; toTortetraUnitLen gives 0.0 for
        /// it.
        /// </summary>
        public enum UnitLenTypes
        {
            /// <summary>
            /// Implicit values run from meter = 0 to feet = 7; reordering the members changes any
            /// stored numeric value.
            /// </summary>
            meter, kilometer, centimeter, millimeter,
            inch, yard, mile, feet
        }
        /// <summary>
        /// Implicit values run from libra = 0 to Ton = 5.
        /// </summary>
        public enum UnitForceType
        {
            libra, kip, KiloNewton,
            kilogramme_force, Newton, Ton
        }
    }
}
