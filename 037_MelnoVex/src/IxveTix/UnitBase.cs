/*
 * Converts values between the basic units the calculation works in and the units shown in a
 * document. Each concrete unit class holds a static table of UnitDefinition rows, and UnitBase
 * picks one row at construction by using SettingsUnit.Value as an index; ToBasic and FromBasic
 * then apply that row's factor and offset. LengthUnit raises the chosen length factor and symbol
 * to a power, and QuotientUnit divides the factors and joins the symbols of two other units. The
 * index means something different in each table: 0 is km for lengths but m² for areas.
 */
using System;
using System.Globalization;

namespace IxveTix
{
    /// <summary>
    /// Converts one kind of quantity between the basic unit the calculation works in and the unit
    /// shown in a document.
    /// </summary>
    public interface IUnitsConverter
    {
        string Name { get; }
        int NumberOfDigits { get; }
        string TexAbbreviation { get; }
        string HtmlAbbreviation { get; }
        double ToBasic(double value);
        double FromBasic(double value);
    }

    /// <summary>
    /// Looks up conversion, symbol and digits by a dimension string rather than through a converter
    /// object.
    /// </summary>
    public interface IUnits
    {
        UnitSystem UnitSystem { get; }
        double convertIn(string dimension, double value);
        double convertOut(string dimension, double value);
        string Symbol(string dimension);
        int NumberOfDigits(string dimension);
    }

    /// <summary>
    /// One shown unit: its symbols, the size of one shown unit in basic units and the zero offset
    /// (temperatures), and the unit system it belongs to (NONE for units every system shares).
    /// </summary>
    public sealed class UnitDefinition
    {
        /// <summary>
        /// Only the temperature rows below pass an offset; every other row keeps 0, so its
        /// conversion is a plain scale.
        /// </summary>
        public UnitDefinition(string tex, string html, double factor, UnitSystem unitSystem, double offset = 0.0)
        {
            Tex = tex;
            Html = html;
            Factor = factor;
            UnitSystem = unitSystem;
            Offset = offset;
        }

        public string Tex { get; }
        public string Html { get; }
        /// <summary>
        /// Basic units per shown unit: ft is 0.3048 because 1 ft is 0.3048 m.
        /// </summary>
        public double Factor { get; }
        public double Offset { get; }
        public UnitSystem UnitSystem { get; }
    }

    /// <summary>
    /// A converter whose shown unit is picked by SettingsUnit.Value from the list of its kind.
    /// Basic units are SI (m, m², rad, Pa, N, Nm, N/m³, kg, °C), days for time and plain ratios
    /// for percentages, strains, utilisations and coefficients.
    /// </summary>
    public abstract class UnitBase : IUnitsConverter
    {
        /// <summary>
        /// The row chosen at construction; it still supplies UnitSystem and Offset where a subclass
        /// overrides the factor and symbols.
        /// </summary>
        private readonly UnitDefinition _definition;

        /// <summary>
        /// SettingsUnit.Value indexes the table, so a value outside the table's range throws
        /// IndexOutOfRangeException before the object exists.
        /// </summary>
        protected UnitBase(SettingsUnit settingsUnit, string name, UnitDefinition[] definitions)
            : this(settingsUnit, name, definitions[settingsUnit.Value])
        {
        }

        protected UnitBase(SettingsUnit settingsUnit, string name, UnitDefinition definition)
        {
            SettingsUnit = settingsUnit;
            Name = name;
            _definition = definition;
        }

        public string Name { get; }

        public SettingsUnit SettingsUnit { get; }

        /// <summary>
        /// Digits come from the shared SettingsUnit, not from the chosen row.
        /// </summary>
        public int NumberOfDigits => SettingsUnit.NumberOfDigits;

        /// <summary>
        /// Falls back to the invariant culture when the settings carry none, so callers still get a
        /// culture.
        /// </summary>
        public CultureInfo DocumentCultureInfo => SettingsUnit.DocumentCultureInfo ?? CultureInfo.InvariantCulture;

        public virtual UnitSystem UnitSystem => _definition.UnitSystem;

        public virtual string TexAbbreviation => _definition.Tex;

        public virtual string HtmlAbbreviation => _definition.Html;

        /// <summary>
        /// Size of one shown unit in basic units.
        /// </summary>
        public virtual double Factor => _definition.Factor;

        /// <summary>
        /// UnityCheckUnit below returns true for its plain-ratio row; the base reports false.
        /// </summary>
        public virtual bool IsRatio => false;

        /// <summary>
        /// basic = shown × Factor + Offset. Example: 300 K gives 300 × 1 − 273.15 = 26.85 °C, and
        /// 212 °F gives 212 × 5/9 − 160/9 = 100 °C.
        /// </summary>
        public double ToBasic(double value) => value * Factor + _definition.Offset;

        /// <summary>
        /// Inverts ToBasic by removing the offset before dividing; 100 °C shown in °F gives (100 +
        /// 160/9) / (5/9) = 212.
        /// </summary>
        public double FromBasic(double value) => (value - _definition.Offset) / Factor;

        /// <summary>
        /// These shorthands fix the unit system and leave the offset at 0.
        /// </summary>
        protected static UnitDefinition Metric(string tex, string html, double factor) => new UnitDefinition(tex, html, factor, UnitSystem.METRIC);

        protected static UnitDefinition Imperial(string tex, string html, double factor) => new UnitDefinition(tex, html, factor, UnitSystem.IMPERIAL);

        protected static UnitDefinition Neutral(string tex, string html, double factor) => new UnitDefinition(tex, html, factor, UnitSystem.NONE);
    }

    public class LengthUnit : UnitBase
    {
        /// <summary>
        /// Row order is the index that SettingsUnit.Value selects, so 5 is m and 6 is mm;
        /// reordering rows changes which unit existing settings pick.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Metric("km", "km", 1e3), Metric("dm", "dm", 0.1), Metric("cm", "cm", 0.01), Imperial("ft", "ft", 0.3048),
            Imperial("in", "in", 0.0254), Metric("m", "m", 1.0), Metric("mm", "mm", 1e-3),
        };

        /// <summary>
        /// A power of the chosen length: 2 for areas, 3 and 4 for section moduli and moments of
        /// area, -1 for an inverse length.
        /// </summary>
        public LengthUnit(SettingsUnit settingsUnit, int power, string name)
            : base(settingsUnit, name, Definitions)
        {
            Power = power;
        }

        public int Power { get; }

        /// <summary>
        /// Reads the row again on each access from the current SettingsUnit.Value, unlike the base
        /// row, which is stored once at construction.
        /// </summary>
        private UnitDefinition Length => Definitions[SettingsUnit.Value];

        /// <summary>
        /// Example: mm (1e-3) with Power 2 gives 1e-6, so 250 mm² becomes 2.5e-4 m²; Power −1 gives
        /// 1000.
        /// </summary>
        public override double Factor => Math.Pow(Length.Factor, Power);

        /// <summary>
        /// Power 1 shows the bare symbol; any other power becomes a TeX superscript such as mm^{2}
        /// or mm^{-1}.
        /// </summary>
        public override string TexAbbreviation => Power == 1 ? Length.Tex : Length.Tex + "^{" + Power + "}";

        /// <summary>
        /// Same rule as the TeX form, e.g. mm&lt;sup&gt;3&lt;/sup&gt;.
        /// </summary>
        public override string HtmlAbbreviation => Power == 1 ? Length.Html : Length.Html + "<sup>" + Power + "</sup>";
    }

    public class AngleUnit : UnitBase
    {
        /// <summary>
        /// gon is π/200 rad and a degree is π/180 rad, so 90° becomes π/2 ≈ 1.5708 rad; the rows
        /// are neutral because every system shares them.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Neutral("gon", "gon", Math.PI / 200), Neutral("^{\\circ}", "&#176;", Math.PI / 180), Neutral("mrad", "mrad", 1e-3), Neutral("rad", "rad", 1.0),
        };

        public AngleUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class AreaUnit : UnitBase
    {
        /// <summary>
        /// The factors are squares of the length factors, e.g. ft² is 0.3048² = 0.09290304 m² and
        /// in² is 0.0254² = 6.4516e-4 m².
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Metric("m^{2}", "m<sup>2</sup>", 1.0), Metric("dm^{2}", "dm<sup>2</sup>", 1e-2), Metric("cm^{2}", "cm<sup>2</sup>", 1e-4),
            Metric("mm^{2}", "mm<sup>2</sup>", 1e-6), Imperial("ft^{2}", "ft<sup>2</sup>", 0.09290304), Imperial("in^{2}", "in<sup>2</sup>", 6.4516e-4),
        };

        public AreaUnit(SettingsUnit settingsUnit, int power, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class StressUnit : UnitBase
    {
        /// <summary>
        /// N/mm² and MPa both have factor 1e6 Pa, and kN/m² and kPa both have 1e3, so each pair
        /// differs only in symbol.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Metric("Pa", "Pa", 1.0), Metric("kPa", "kPa", 1e3), Metric("N/mm^{2}", "N/mm<sup>2</sup>", 1e6), Metric("kN/m^{2}", "kN/m<sup>2</sup>", 1e3),
            Metric("MPa", "MPa", 1e6), Metric("GPa", "GPa", 1e9), Imperial("psf", "psf", 47.880258980), Imperial("psi", "psi", 6894.7572932),
            Imperial("ksi", "ksi", 6894757.2932),
        };

        public StressUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class ForceUnit : UnitBase
    {
        /// <summary>
        /// kip is 1000 lbf: 1000 × 4.4482216153 = 4448.2216153 N.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Metric("N", "N", 1.0), Metric("daN", "daN", 10.0), Metric("kN", "kN", 1e3), Metric("MN", "MN", 1e6),
            Imperial("kip", "kip", 4448.2216153), Imperial("lbf", "lbf", 4.4482216153),
        };

        public ForceUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class MomentUnit : UnitBase
    {
        /// <summary>
        /// kip·ft is 12 × kip·in: 12 × 112.98482934 ≈ 1355.818 Nm.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Metric("Nm", "Nm", 1.0), Metric("daNm", "daNm", 10.0), Metric("kNm", "kNm", 1e3), Metric("MNm", "MNm", 1e6),
            Imperial("kip\\cdot in", "kip&#183;in", 112.98482934), Imperial("kip\\cdot ft", "kip&#183;ft", 1355.8179483),
        };

        public MomentUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class TemperatureUnit : UnitBase
    {
        /// <summary>
        /// °C is the basic unit, so it has no offset; K and °F shift by the offsets that ToBasic
        /// adds.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            new UnitDefinition("K", "K", 1.0, UnitSystem.METRIC, -273.15),
            new UnitDefinition("^{\\circ}F", "&#176;F", 5.0 / 9.0, UnitSystem.IMPERIAL, -32.0 * 5.0 / 9.0),
            Neutral("^{\\circ}C", "&#176;C", 1.0),
        };

        public TemperatureUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class TimeUnit : UnitBase
    {
        /// <summary>
        /// Days are basic, so 1 s is 1/86400 day and a year counts 365.25 days; 36 h becomes 1.5
        /// days.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Neutral("s", "s", 1.0 / 86400), Neutral("min", "min", 1.0 / 1440), Neutral("h", "h", 1.0 / 24), Neutral("years", "years", 365.25),
            Neutral("days", "days", 1.0),
        };

        public TimeUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class SpecificWeightUnit : UnitBase
    {
        /// <summary>
        /// lbf/ft³ is 4.4482216153 / 0.3048³ ≈ 157.087 N/m³, and kip/ft³ is 1000 times that.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Metric("N/m^{3}", "N/m<sup>3</sup>", 1.0), Metric("MN/m^{3}", "MN/m<sup>3</sup>", 1e6), Imperial("lbf/ft^{3}", "lbf/ft<sup>3</sup>", 157.08746061),
            Metric("kN/m^{3}", "kN/m<sup>3</sup>", 1e3), Imperial("kip/ft^{3}", "kip/ft<sup>3</sup>", 157087.46061),
        };

        public SpecificWeightUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class WeightUnit : UnitBase
    {
        /// <summary>
        /// Weights are masses in kg; lb is 0.45359237 kg.
        /// </summary>
        private static readonly UnitDefinition[] Definitions = { Metric("kg", "kg", 1.0), Imperial("lb", "lb", 0.45359237) };

        public WeightUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class AxialBendingStiffnessUnit : UnitBase
    {
        private static readonly UnitDefinition[] Definitions = { Metric("MN", "MN", 1e6), Imperial("kip", "kip", 4448.2216153) };

        public AxialBendingStiffnessUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class BendingStiffnessUnit : UnitBase
    {
        /// <summary>
        /// The basic unit is Nm², so MNm² is 1e6 and kip·in² is 4448.2216153 × 0.0254² ≈ 2.8698.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Metric("MNm^{2}", "MNm<sup>2</sup>", 1e6), Imperial("kip\\cdot in^{2}", "kip&#183;in<sup>2</sup>", 2.8697606),
        };

        public BendingStiffnessUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    public class PercentageUnit : UnitBase
    {
        /// <summary>
        /// Basic is the plain ratio: 5 % becomes 0.05, 5 ‰ becomes 0.005, and '-' leaves the value
        /// unchanged.
        /// </summary>
        private static readonly UnitDefinition[] Definitions =
        {
            Neutral("\\%", "%", 0.01), Neutral("\\permil", "&#8240;", 0.001), Neutral("-", "-", 1.0),
        };

        public PercentageUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    /// <summary>
    /// Utilisation: 0 shows a percentage, 1 the plain ratio.
    /// </summary>
    public class UnityCheckUnit : UnitBase
    {
        private static readonly UnitDefinition[] Definitions = { Neutral("\\%", "%", 0.01), Neutral("-", "-", 1.0) };

        public UnityCheckUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }

        /// <summary>
        /// Value 1 selects the '-' row, the plain ratio, so IsRatio follows the chosen row.
        /// </summary>
        public override bool IsRatio => SettingsUnit.Value == 1;
    }

    public class CoefficientUnit : UnitBase
    {
        /// <summary>
        /// With a single row, SettingsUnit.Value has to be 0; values pass through unchanged and the
        /// symbol is empty.
        /// </summary>
        private static readonly UnitDefinition[] Definitions = { Neutral(string.Empty, string.Empty, 1.0) };

        public CoefficientUnit(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    /// <summary>
    /// Plain numbers (counts, text captions): no unit and no conversion, only the digits.
    /// </summary>
    public class ValueSettings : UnitBase
    {
        private static readonly UnitDefinition[] Definitions = { Neutral(string.Empty, string.Empty, 1.0) };

        public ValueSettings(SettingsUnit settingsUnit, string name) : base(settingsUnit, name, Definitions) { }
    }

    /// <summary>
    /// A quotient of two chosen units, e.g. reinforcement area per length (mm²/m).
    /// </summary>
    public abstract class QuotientUnit : UnitBase
    {
        private readonly UnitBase _numerator;
        private readonly UnitBase _denominator;

        /// <summary>
        /// Settings, digits and culture come from the numerator's SettingsUnit. The stored row has
        /// no symbols and factor 1 because Factor and both abbreviations are overridden, and its
        /// UnitSystem combines both parts by bitwise OR.
        /// </summary>
        protected QuotientUnit(UnitBase numerator, UnitBase denominator, string name)
            : base(numerator.SettingsUnit, name, new UnitDefinition(null, null, 1.0, numerator.UnitSystem | denominator.UnitSystem))
        {
            _numerator = numerator;
            _denominator = denominator;
        }

        /// <summary>
        /// Example: mm² (1e-6) per m (1.0) gives 1e-6, so 500 mm²/m becomes 5e-4 m²/m; kN per m
        /// gives 1000.
        /// </summary>
        public override double Factor => _numerator.Factor / _denominator.Factor;

        /// <summary>
        /// The symbols are joined with a plain slash, e.g. mm^{2}/m.
        /// </summary>
        public override string TexAbbreviation => _numerator.TexAbbreviation + "/" + _denominator.TexAbbreviation;

        public override string HtmlAbbreviation => _numerator.HtmlAbbreviation + "/" + _denominator.HtmlAbbreviation;
    }

    public class AreaPerLengthUnit : QuotientUnit
    {
        public AreaPerLengthUnit(AreaUnit area, LengthUnit length, string name) : base(area, length, name) { }
    }

    public class LengthPerLengthUnit : QuotientUnit
    {
        /// <summary>
        /// Each part is a LengthUnit with its own SettingsUnit, so mm per m gives the factor 1e-3 /
        /// 1 = 1e-3.
        /// </summary>
        public LengthPerLengthUnit(LengthUnit numerator, LengthUnit denominator, string name) : base(numerator, denominator, name) { }
    }

    public class ForcePerLengthUnit : QuotientUnit
    {
        public ForcePerLengthUnit(ForceUnit force, LengthUnit length, string name) : base(force, length, name) { }
    }
}
