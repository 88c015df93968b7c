/*
 * Factories for the unit lists that compound units draw from. Each method returns a new array of
 * freshly built unit objects, so every slot of a compound unit holds its own instances, even when
 * one unit has two length slots. Array order is the listing order below, while the constructors in
 * Units.cs pick their default entry by name, not by index.
 */
namespace WELBENEX.Tools.Units
{
    public static class UnitSets
    {
        /// <summary>
        /// Seven length entries; ExUnit_m2__m and ExUnit_m4__m call this twice, once for each of
        /// their two length slots.
        /// </summary>
        public static UnitImpl[] LenghtUnits()
        {
            return new UnitImpl[]{ new Unit_m(), 
                                    new Unit_mm(), 
                                    new Unit_cm(), 
                                    new Unit_dm(), 
                                    new Unit_inch(), 
                                    new Unit_ft(),
                                    new Unit_mim()};
        }

        /// <summary>
        /// Four angle entries, used by ExUnit_N__rad for its angle slot.
        /// </summary>
        public static UnitImpl[] AngleUnits() 
        {
            return new UnitImpl[]{new Unit_rad(),
                                    new Unit_mrad(),
                                    new Unit_deg(),
                                    new Unit_grad()};
        }
        
        /// <summary>
        /// Five capacity entries; no compound unit in Units.cs inserts this set.
        /// </summary>
        public static UnitImpl[] CapacityUnits() 
        {
            return new UnitImpl[]{new Unit_l(),
                                    new Unit_ml(),
                                    new Unit_cl(),
                                    new Unit_dl(),
                                    new Unit_hl()};
        }

        /// <summary>
        /// Three entries each here and in the frequency and heat sets below.
        /// </summary>
        public static UnitImpl[] DischargeUnits() 
        {
            return new UnitImpl[]{new Unit_W(),
                                    new Unit_kW(),
                                    new Unit_MW()};
        }

        public static UnitImpl[] ForceUnits() 
        {
            // The force set begins with Unit_N: "N", which compound units select by default,
            // must be the name of one of these entries for setSelect to succeed.
            return new UnitImpl[]{new Unit_N(),
                                    new Unit_daN(),
                                    new Unit_kN(),
                                    new Unit_tonf(),
                                    new Unit_MN(),
                                    new Unit_kip(),
                                    new Unit_lbf()};
        }

        public static UnitImpl[] FreqUnits() 
        {
            return new UnitImpl[]{new Unit_Hz(),
                                    new Unit_kHz(),
                                    new Unit_MHz()};
        }

        public static UnitImpl[] HeatUnits() 
        {
            return new UnitImpl[]{new Unit_J(),
                                    new Unit_kJ(),
                                    new Unit_MJ()};
        }
        /// <summary>
        /// Five mass entries, starting with Unit_g.
        /// </summary>
        public static UnitImpl[] MassUnits() 
        {
            return new UnitImpl[]{new Unit_g(),
                                    new Unit_kg(),
                                    new Unit_t(),
                                    new Unit_lb(),
                                    new Unit_mass_kips()};
        }

        /// <summary>
        /// Eight stress entries; ExUnit_N_m2__m2 inserts this set into its first slot.
        /// </summary>
        public static UnitImpl[] StressUnits() 
        {
            return new UnitImpl[]{new Unit_Pa(),
                                    new Unit_kPa(),
                                    new Unit_MPa(),
                                    new Unit_kN__cm2(),
                                    new Unit_psi(),
                                    new Unit_ksi(),
                                    new Unit_daN__mm2(),
                                    new Unit_daN__cm2()};
        }

        /// <summary>
        /// Same order as StressUnits; only positions 4 and 5 differ, where Unit_psiSqrt and
        /// Unit_ksiSqrt take the places of Unit_psi and Unit_ksi.
        /// </summary>
        public static UnitImpl[] StressUnitsSqrt() 
        {
            return new UnitImpl[]{new Unit_Pa(),
                                    new Unit_kPa(),
                                    new Unit_MPa(),
                                    new Unit_kN__cm2(),
                                    new Unit_psiSqrt(),
                                    new Unit_ksiSqrt(),
                                    new Unit_daN__mm2(),
                                    new Unit_daN__cm2()};
        }

        /// <summary>
        /// Two temperature entries, Unit_K first.
        /// </summary>
        public static UnitImpl[] TemperatureUnits() 
        {
            return new UnitImpl[]{new Unit_K(),
                                    new Unit_C()};
        }

        /// <summary>
        /// Four time entries; the compound units select "sec" or "day" from this set by name.
        /// </summary>
        public static UnitImpl[] TimeUnits() 
        {
            return new UnitImpl[]{new Unit_sec(),
                                    new Unit_min(),
                                    new Unit_hour(),
                                    new Unit_basicday()};
        }
    }
}
