/*
 * Maps dimension keys to unit converters built from one UnitsSettings, and answers conversions,
 * symbols and digit counts by key. The constructor first fills the map from the settings entries.
 * It then adds derived entries that reuse converters already in the map, so those steps must
 * follow the initializer. The typed properties look up a fixed key and cast the entry on every
 * read. The four lookup methods share one rule: a null or unknown key returns the value unchanged,
 * an empty symbol or two digits.
 */
using System.Collections.Generic;

namespace IxveTix
{
    public sealed class Units : IUnits
    {
        /// <summary>
        /// Keyed by dimension name; each converter also receives its own key as its name. Lookups
        /// use the default ordinal, case-sensitive comparer, so "force" does not find "FORCE".
        /// </summary>
        private readonly Dictionary<string, IUnitsConverter> _unitMap;

        /// <summary>
        /// unitsSettings must be non-null, because the initializer reads its entries at once. Each
        /// entry is passed straight to the converter for that key.
        /// </summary>
        public Units(UnitsSettings unitsSettings)
        {
            _unitMap = new Dictionary<string, IUnitsConverter>
            {
                ["ANGLE"] = new AngleUnit(unitsSettings.ANGLE, "ANGLE"),
                ["ANGLED"] = new AngleUnit(unitsSettings.ANGLED, "ANGLED"),

                ["STATION"] = new LengthUnit(unitsSettings.STATION, 1, "STATION"),
                ["LSTRUCTD"] = new LengthUnit(unitsSettings.LSTRUCTD, 1, "LSTRUCTD"),
                ["LSTRUCT"] = new LengthUnit(unitsSettings.LSTRUCT, 1, "LSTRUCT"),
                ["LCROSSD"] = new LengthUnit(unitsSettings.LCROSSD, 1, "LCROSSD"),
                ["LCROSS"] = new LengthUnit(unitsSettings.LCROSS, 1, "LCROSS"),

                ["TEMP"] = new TemperatureUnit(unitsSettings.TEMP, "TEMP"),

                ["ASTRAND"] = new AreaUnit(unitsSettings.ASTRAND, 2, "ASTRAND"),
                ["AREINF"] = new AreaUnit(unitsSettings.AREINF, 2, "AREINF"),

                ["EMOD"] = new StressUnit(unitsSettings.EMOD, "EMOD"),
                ["STRESS"] = new StressUnit(unitsSettings.STRESS, "STRESS"),
                ["TSTRESS"] = new StressUnit(unitsSettings.TSTRESS, "TSTRESS"),
                ["RSTRESS"] = new StressUnit(unitsSettings.RSTRESS, "RSTRESS"),

                ["FORCE"] = new ForceUnit(unitsSettings.FORCE, "FORCE"),
                ["MOMENT"] = new MomentUnit(unitsSettings.MOMENT, "MOMENT"),
                ["LSMALL"] = new LengthUnit(unitsSettings.LSMALL, 1, "LSMALL"),
                ["TLSMALL"] = new LengthUnit(unitsSettings.TLSMALL, 1, "TLSMALL"),
                ["RLSMALL"] = new LengthUnit(unitsSettings.RLSMALL, 1, "RLSMALL"),

                ["GAMMA"] = new SpecificWeightUnit(unitsSettings.GAMMA, "GAMMA"),

                ["WEIGHT"] = new WeightUnit(unitsSettings.WEIGHT, "WEIGHT"),
                ["AXIAL_STIFFNESS"] = new AxialBendingStiffnessUnit(unitsSettings.AXIAL_STIFFNESS, "AXIAL_STIFFNESS"),
                ["BENDING_STIFFNESS"] = new BendingStiffnessUnit(unitsSettings.BENDING_STIFFNESS, "BENDING_STIFFNESS"),
                ["TIME"] = new TimeUnit(unitsSettings.TIME, "TIME"),

                ["COEFF"] = new CoefficientUnit(unitsSettings.COEFF, "COEFF"),
                ["PERCEN"] = new PercentageUnit(unitsSettings.PERCEN, "PERCEN"),
                ["UTIL"] = new UnityCheckUnit(unitsSettings.UTIL, "UTIL"),
                ["STRAIN"] = new PercentageUnit(unitsSettings.STRAIN, "STRAIN"),

                ["LCRACK"] = new LengthUnit(unitsSettings.LCRACK, 1, "LCRACK"),
                ["LDEFLECTION"] = new LengthUnit(unitsSettings.LDEFLECTION, 1, "LDEFLECTION"),
                ["WEIGHTVOLUME"] = new SpecificWeightUnit(unitsSettings.WEIGHTVOLUME, "WEIGHTVOLUME"),

                ["VALUESETTINGS"] = new ValueSettings(unitsSettings.VALUESETTINGS, "VALUESETTINGS"),
            };

            // APL combines the AREINF and STATION converters already in the map, so it must come
            // after the initializer. The casts throw InvalidCastException if those keys ever hold
            // another converter type.
            _unitMap["APL"] = new AreaPerLengthUnit((AreaUnit)_unitMap["AREINF"], (LengthUnit)_unitMap["STATION"], "APL");
            // These entries share the LCROSSD or LCROSS SettingsUnit instance with their base key
            // but pass 2, 3, 4 or -1 where the base entries pass 1.
            _unitMap["LCROSSD2"] = new LengthUnit(unitsSettings.LCROSSD, 2, "LCROSSD2");
            _unitMap["LCROSSD3"] = new LengthUnit(unitsSettings.LCROSSD, 3, "LCROSSD3");
            _unitMap["LCROSSD4"] = new LengthUnit(unitsSettings.LCROSSD, 4, "LCROSSD4");
            _unitMap["LCROSSD_1"] = new LengthUnit(unitsSettings.LCROSSD, -1, "LCROSSD_1");
            _unitMap["LCROSS2"] = new LengthUnit(unitsSettings.LCROSS, 2, "LCROSS2");
            _unitMap["LCROSS3"] = new LengthUnit(unitsSettings.LCROSS, 3, "LCROSS3");
            _unitMap["LCROSS4"] = new LengthUnit(unitsSettings.LCROSS, 4, "LCROSS4");

            // LPL pairs the LSMALL and LSTRUCT converters and FPL pairs FORCE and LSTRUCT, so
            // changing those base entries changes these compound units too.
            _unitMap["LPL"] = new LengthPerLengthUnit((LengthUnit)_unitMap["LSMALL"], (LengthUnit)_unitMap["LSTRUCT"], "LPL");
            _unitMap["FPL"] = new ForcePerLengthUnit((ForceUnit)_unitMap["FORCE"], (LengthUnit)_unitMap["LSTRUCT"], "FPL");
        }

        public UnitSystem UnitSystem { get; private set; }

        /// <summary>
        /// Several properties read a key that differs from their own name: ANGLESTRUCTURE reads
        /// "ANGLE", ANGLERESULT reads "ANGLED", AGE reads "TIME", TEMPERATURE reads "TEMP" and
        /// SETTINGS reads "VALUESETTINGS".
        /// </summary>
        public AngleUnit ANGLESTRUCTURE =>  (AngleUnit)_unitMap["ANGLE"];
        public AngleUnit ANGLERESULT => (AngleUnit)_unitMap["ANGLED"];

        public LengthUnit STATION => (LengthUnit)_unitMap["STATION"];

        public SpecificWeightUnit GAMMA => (SpecificWeightUnit)_unitMap["GAMMA"];
        public WeightUnit WEIGHT => (WeightUnit)_unitMap["WEIGHT"];

        public TimeUnit AGE => (TimeUnit)_unitMap["TIME"];

        public AxialBendingStiffnessUnit AXIAL_STIFFNESS => (AxialBendingStiffnessUnit)_unitMap["AXIAL_STIFFNESS"];
        public BendingStiffnessUnit BENDING_STIFFNESS => (BendingStiffnessUnit)_unitMap["BENDING_STIFFNESS"];

        public AreaPerLengthUnit APL => (AreaPerLengthUnit)_unitMap["APL"];

        public TemperatureUnit TEMPERATURE => (TemperatureUnit)_unitMap["TEMP"];

        public StressUnit EMOD => (StressUnit)_unitMap["EMOD"];
        public StressUnit STRESS => (StressUnit)_unitMap["STRESS"];
        public StressUnit TSTRESS => (StressUnit)_unitMap["TSTRESS"];
        public StressUnit RSTRESS => (StressUnit)_unitMap["RSTRESS"];

        public ForceUnit FORCE => (ForceUnit)_unitMap["FORCE"];
        public MomentUnit MOMENT => (MomentUnit)_unitMap["MOMENT"];
        public LengthUnit LSMALL => (LengthUnit)_unitMap["LSMALL"];
        public LengthUnit TLSMALL => (LengthUnit)_unitMap["TLSMALL"];
        public LengthUnit RLSMALL => (LengthUnit)_unitMap["RLSMALL"];

        public PercentageUnit PERCEN => (PercentageUnit)_unitMap["PERCEN"];
        public UnityCheckUnit UTIL => (UnityCheckUnit)_unitMap["UTIL"];
        public CoefficientUnit COEFF => (CoefficientUnit)_unitMap["COEFF"];
        public PercentageUnit STRAIN => (PercentageUnit)_unitMap["STRAIN"];

        public AreaUnit ASTRAND => (AreaUnit)_unitMap["ASTRAND"];
        public AreaUnit AREINF => (AreaUnit)_unitMap["AREINF"];

        public LengthUnit LCROSS => (LengthUnit)_unitMap["LCROSS"];

        public LengthUnit LCROSS2 => (LengthUnit)_unitMap["LCROSS2"];
        public LengthUnit LCROSS3 => (LengthUnit)_unitMap["LCROSS3"];
        public LengthUnit LCROSS4 => (LengthUnit)_unitMap["LCROSS4"];

        public LengthUnit LCROSSD => (LengthUnit)_unitMap["LCROSSD"];
        public LengthUnit LCROSSD2 => (LengthUnit)_unitMap["LCROSSD2"];
        public LengthUnit LCROSSD3 => (LengthUnit)_unitMap["LCROSSD3"];
        public LengthUnit LCROSSD4 => (LengthUnit)_unitMap["LCROSSD4"];
        public LengthUnit LCROSSD_1 => (LengthUnit)_unitMap["LCROSSD_1"];
        public LengthUnit LSTRUCTD => (LengthUnit)_unitMap["LSTRUCTD"];
        public LengthUnit LSTRUCT => (LengthUnit)_unitMap["LSTRUCT"];
        public LengthUnit LCRACK => (LengthUnit)_unitMap["LCRACK"];
        public LengthUnit LDEFLECTION => (LengthUnit)_unitMap["LDEFLECTION"];
        public SpecificWeightUnit WEIGHTVOLUME => (SpecificWeightUnit)_unitMap["WEIGHTVOLUME"];

        public ValueSettings SETTINGS => (ValueSettings)_unitMap["VALUESETTINGS"];

        public LengthPerLengthUnit LPL => (LengthPerLengthUnit)_unitMap["LPL"];
        public ForcePerLengthUnit FPL => (ForcePerLengthUnit)_unitMap["FPL"];

        /// <summary>
        /// The switch sends a null key to null, because Dictionary.TryGetValue throws
        /// ArgumentNullException on a null key. A missing converter leaves the value as is, so
        /// convertIn("NOPE", 3.5) returns 3.5. Otherwise the value is passed through ToBasic.
        /// </summary>
        public double convertIn(string dimension, double value)
        {
            var unit = dimension switch
            {
                null => null,
                _ => _unitMap.TryGetValue(dimension, out var u) ? u : null
            };

            return unit == null ? value : unit.ToBasic(value);
        }

        /// <summary>
        /// Same lookup as convertIn, but in the opposite direction through FromBasic; a null or
        /// unknown key returns the value unchanged.
        /// </summary>
        public double convertOut(string dimension, double value)
        {
            var unit = dimension switch
            {
                null => null,
                _ => _unitMap.TryGetValue(dimension, out var u) ? u : null
            };

            return unit == null ? value : unit.FromBasic(value);
        }

        /// <summary>
        /// Returns the converter's TexAbbreviation, or an empty string when the key is null or
        /// unknown.
        /// </summary>
        public string Symbol(string dimension)
        {
            var unit = dimension switch
            {
                null => null,
                _ => _unitMap.TryGetValue(dimension, out var u) ? u : null
            };

            return unit == null ? string.Empty : unit.TexAbbreviation;
        }

        /// <summary>
        /// Falls back to 2 digits when the key is null or has no converter.
        /// </summary>
        public int NumberOfDigits(string dimension)
        {
            var unit = dimension switch
            {
                null => null,
                _ => _unitMap.TryGetValue(dimension, out var u) ? u : null
            };

            return unit == null ? 2 : unit.NumberOfDigits;
        }
    }
}
