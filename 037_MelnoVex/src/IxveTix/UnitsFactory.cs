/*
 * Picks metric or imperial unit settings for a unit system and wraps them in a Units map.
 */
namespace IxveTix
{
    public static class UnitsFactory
    {
        /// <summary>
        /// Any value other than METRIC or IMPERIAL yields null, which CreateUnits passes on to the
        /// Units constructor.
        /// </summary>
        public static UnitsSettings CreateUnitsSettings(UnitSystem unitSystem)
        {
            UnitsSettings unitsSettings = unitSystem switch
            {
                UnitSystem.METRIC => new MetricUnitsSettings(),
                UnitSystem.IMPERIAL => new ImperialUnitsSettings(),
                _ => null
            };

            return unitsSettings;
        }

        public static Units CreateUnits(UnitSystem unitSystem) => new Units(CreateUnitsSettings(unitSystem));
    }
}
