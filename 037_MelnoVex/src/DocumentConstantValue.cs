/*
 * Renders a fixed number as document text. The number is written with a set count of decimals in
 * the dependent value's document culture. Value puts a one-line metadata record before it,
 * carrying the exact number and the rendered length. DocumentSpecialConstantValue only passes its
 * arguments to the base constructor.
 */
using System.Globalization;

namespace MelnoVex
{
    public class DocumentConstantValue : DocumentValue
    {
        private readonly int _numberofDigits;
        private readonly double _value;

        public DocumentConstantValue(DependentValue dependentValue, double value, int numberofDigits) : base(dependentValue)
        {
            _value = value;
            _numberofDigits = numberofDigits;
        }

        /// <summary>
        /// Shown with the number of digits of the dependent value's unit.
        /// </summary>
        public DocumentConstantValue(DependentValue dependentValue, double value) : this(dependentValue, value, dependentValue.Numdigits)
        {
        }

        public override string Value
        {
            get
            {
                // The metadata record comes first and the formatted number follows on the next
                // line.
                return Metadata + '\n' + FormattedValue;
            }
        }

        public string FormattedValue
        {
            get
            {
                return _value.ToString("F" + _numberofDigits.ToString(), DependentValue.DocumentCultureInfo);
            }
        }

        public string Metadata
        {
            get
            {
                // G17 with the invariant culture keeps full double precision with a '.' separator,
                // independent of the display text, e.g. 0.1 gives 0.10000000000000001.
                var numberValueToString = _value.ToString("G17", CultureInfo.InvariantCulture);
                var lenghtOfValue = EquationMetadata.RenderedLength(FormattedValue);
                // The unit key is left empty and the type key is set to NOUNIT, since this value
                // carries no unit; the doubled braces in the interpolated string produce literal {
                // and }.
                return $"%{{{"dt-v"}:{numberValueToString},{"dt-u"}:,{"dt-t"}:NOUNIT,{"dt-l"}:{lenghtOfValue}}}%";
            }
        }

        public override string TeXUnitAbbrevitation => string.Empty;

        public override string TeXAbbrevitation => FormattedValue;

        /// <summary>
        /// Counts only the formatted number, not the metadata line that Value adds.
        /// </summary>
        public override int LengthOfValue => FormattedValue.Length;

        public override int LengthOfDescription => DependentValue.LengthOfDescription;

        public override double ConvertedValue => _value;
    }


    public class DocumentSpecialConstantValue : DocumentConstantValue
    {
        public DocumentSpecialConstantValue(DependentValue dependentValue, double iniValue, int numberofDigits) : base(dependentValue, iniValue, numberofDigits)
        {
        }
    }
}
